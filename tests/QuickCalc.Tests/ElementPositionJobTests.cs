/*
 * Runs the main window's jobs on project elements and their positions by calling its private
 * handlers and setting its private properties through reflection on MainFormFixture's shared form.
 * AddElements writes new elements, each with its own position linked at factor 2, reloads the
 * project and makes the first one current; AddCataloguePosition writes catalogue positions for
 * insertions and replacements. Handlers that open dialogs run inside Answering, whose timer
 * answers them in the order given. Results are read back through StoredLinks and Stored, and
 * Dispose deletes what a test added, so the shared project is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// The jobs on the project's elements and their positions, run through the main window's
    /// handlers on elements the test adds to the window's project (and takes out again).
    /// </summary>
    [Collection("MainForm")]
    public class ElementPositionJobTests : IClassFixture<MainFormFixture>, IDisposable
    {
        private readonly MainFormFixture _main;
        /// <summary>
        /// IDs of the elements the test added, in order; AddElements uses the count for sort
        /// indexes and to find them again, and Dispose deletes them.
        /// </summary>
        private readonly List<Guid> _added = new List<Guid>();
        /// <summary>
        /// Catalogue positions the test added, removed again in Dispose.
        /// </summary>
        private readonly List<Position> _cataloguePositions = new List<Position>();

        public ElementPositionJobTests(MainFormFixture main) => _main = main;

        /// <summary>
        /// Both grids are private fields of the main form, fetched by name through the fixture.
        /// </summary>
        private QCRadUI.QCRadGridView Elements => _main.Field<QCRadUI.QCRadGridView>("gvProjectElements");
        private QCRadUI.QCRadGridView ElementPositions => _main.Field<QCRadUI.QCRadGridView>("gvProjectElementPositions");

        /// <summary>
        /// currentProjectElement is a private property of the form, so setting it runs the form's
        /// own setter.
        /// </summary>
        private Element Current
        {
            get => (Element)Prop("currentProjectElement");
            set => typeof(QuickCalcMainForm).GetProperty("currentProjectElement", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(_main.Form, value);
        }

        private object Prop(string name) =>
            typeof(QuickCalcMainForm).GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(_main.Form);

        /// <summary>
        /// Adds an element of each name to the window's project, each with one position of its
        /// own (numbered as the name), reloads the project and makes the first one current.
        /// </summary>
        private Element[] AddElements(params string[] names)
        {
            var data = _main.Data;
            var prj = data.CurrentProject;
            foreach (var name in names)
            {
                // SortIndex places new elements after the project's own and after earlier
                // additions: with 5 project elements and none added yet, the first gets 6, and
                // _added grows after each one.
                var element = new Element(prj) { NameColumn = name, FactorString = "1", Factor = 1, SortIndex = prj.Elements.Count + _added.Count + 1 };
                element.SetProject(prj);
                data.AddEntityToDb(element);
                // The position number is the name in upper case, for example "fav1" gives "FAV1",
                // which the # searches look for.
                var position = new Position { PositionNumber = name.ToUpper(), Name = name };
                position.SetProject(prj);
                data.AddEntityToDb(position);
                var link = new ElementHasPosition { FactorString = "2", Factor = 2 };
                link.SetProject(prj);
                link.SetElement(element);
                link.SetPosition(position);
                data.AddEntityToDb(link);
                _added.Add(element.ElementID);
            }
            // The reload leaves the old entities stale, so every added element is looked up again
            // in the new CurrentProject. Since _added covers earlier calls in the same test too,
            // added[0] is the first element of the test, not of this call.
            data.LoadProject(prj.ProjectID);
            var added = _added.Select(id => data.CurrentProject.Elements.Single(e => e.ElementID == id)).ToArray();
            Current = added[0];
            return added;
        }

        /// <summary>Adds a position to the window's catalogue and makes it the current catalogue position.</summary>
        private Position AddCataloguePosition(string number)
        {
            var data = _main.Data;
            var position = new Position { PositionNumber = number, Name = "catalogue " + number };
            position.SetProject(data.CurrentCatalogue);
            data.AddEntityToDb(position);
            _cataloguePositions.Add(position);
            // Reloading the catalogue and looking the position up again gives the instance the
            // window's catalogue holds, and that one becomes currentCataloguePosition.
            data.LoadCatalogue(data.CurrentCatalogue.ProjectID);
            var shown = data.CurrentCatalogue.Positions.Single(p => p.PositionID == position.PositionID);
            SetProp("currentCataloguePosition", shown);
            return shown;
        }

        private void SetProp(string name, object value) =>
            typeof(QuickCalcMainForm).GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(_main.Form, value);

        private T Control<T>(string name) where T : Control => _main.Field<T>(name);

        /// <summary>
        /// The query runs in a new edit context and ToList reads the rows before the context is
        /// disposed.
        /// </summary>
        private List<T> Stored<T>(Func<QCData, IQueryable<T>> query)
        {
            using (var db = _main.Data.GetNewEditContext(true, false))
                return query(db).ToList();
        }

        /// <summary>
        /// Include loads each link's Position with it, so PositionNumber can be read after the
        /// context is gone; the links are then sorted by SortIndex in memory.
        /// </summary>
        private List<ElementHasPosition> StoredLinks(Element element) =>
            Stored(db => db.ElementPositions.Include("Position").Where(ep => ep.Element_ElementID == element.ElementID && ep.ProjectID == element.ProjectID)).OrderBy(ep => ep.SortIndex).ToList();

        /// <summary>
        /// Runs the action while a timer answers, in turn, the dialogs of the given types that it
        /// opens; a message beyond them is answered No and fails the test.
        /// </summary>
        private static void Answering(Action action, params (Type Type, Action<Form> Answer)[] answers)
        {
            // Forms are matched in the order of answers: each tick looks for a visible form of the
            // type expected next that has not been answered yet. Once every answer is used, next
            // is No, so any further message box is refused and counted, which makes the final
            // count exceed answers.Length and fails the assert. A dialog that never appears leaves
            // the count short and fails it too.
            var answered = new List<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var next = answered.Count < answers.Length ? answers[answered.Count] : No;
                    var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && next.Type.IsInstanceOfType(f) && !answered.Contains(f));
                    if (dlg == null) return;
                    answered.Add(dlg);
                    // Setting DialogResult on a modal form closes it, which lets the blocked
                    // action go on.
                    next.Answer(dlg);
                };
                timer.Start();
                action();
            }
            Assert.Equal(answers.Length, answered.Count);
        }

        /// <summary>
        /// Yes and No answer a RadMessageBoxForm by setting its DialogResult.
        /// </summary>
        private static (Type Type, Action<Form> Answer) Yes => (typeof(RadMessageBoxForm), f => f.DialogResult = DialogResult.Yes);
        private static (Type Type, Action<Form> Answer) No => (typeof(RadMessageBoxForm), f => f.DialogResult = DialogResult.No);

        /// <summary>
        /// Calculator answers a CalcMassDlg by typing the formula into its calculation box and
        /// pressing OK; "3*4", for example, is expected to give a factor of 12.
        /// </summary>
        private static (Type, Action<Form>) Calculator(string formula) => (typeof(CalcMassDlg), f =>
        {
            f.Controls.Find("tbCalcString", true)[0].Text = formula;
            ((IButtonControl)f.Controls.Find("btOK", true)[0]).PerformClick();
        });

        /// <summary>
        /// Only rows bound to elements this test added count, so the shared project's other
        /// elements do not affect the asserts.
        /// </summary>
        private List<Element> Shown() => Elements.ChildRows.Select(r => r.DataBoundItem).OfType<Element>().Where(e => _added.Contains(e.ElementID)).ToList();

        /// <summary>
        /// Runs after every test. The added elements are deleted from the current project, which is
        /// then reloaded; catalogue positions are removed, and the catalogue is reloaded only if
        /// there were any.
        /// </summary>
        public void Dispose()
        {
            var data = _main.Data;
            foreach (var element in data.CurrentProject.Elements.Where(e => _added.Contains(e.ElementID)).ToList())
                element.Delete(data);
            data.LoadProject(data.CurrentProject.ProjectID);
            foreach (var position in _cataloguePositions)
                data.RemoveEntityFromDb(position);
            if (_cataloguePositions.Count > 0)
                data.LoadCatalogue(data.CurrentCatalogue.ProjectID);
        }

        [Fact]
        public void FavouriteElementIsFoundAgain()
        {
            var elements = AddElements("fav1", "fav2");
            // The second element is marked as favourite and then the first made current, so going
            // to the favourite must move back to the second.
            Current = elements[1];
            _main.Call("btProjectElementsSetFavourite_Click", null, null);
            Current = elements[0];

            _main.Call("btProjectElementsGotoFavourite_Click", null, null);

            // The favourite is kept in the settings by element ID, and Current must be the loaded
            // instance elements[1] itself.
            Assert.Equal(elements[1].ElementID, QuickCalcSettings.Default.ProjectElementFavourite);
            Assert.Same(elements[1], Current);
        }
        [Fact]
        public void SearchBoxShowsOnlyTheElementsNamed()
        {
            AddElements("srchwall", "srchroof");
            var search = Control<RadTextBox>("tbProjectElementSearch");

            // Setting Text filters the grid straight away; "roof" matches only srchroof.
            search.Text = "roof";
            Assert.Equal(new[] { "srchroof" }, Shown().Select(e => e.Name));

            _main.Call("btProjectElementsClearSearchBox_Click", null, null);
            Assert.Equal(2, Shown().Count);
        }

        [Fact]
        public void GroupingButtonGroupsByElementGroupAndBack()
        {
            AddElements("grp1");
            _main.Call("btProjectElementGrouping_Click", null, null);
            Assert.Equal(1, QuickCalcSettings.Default.GridViewProjectElementsGrouped);
            // The first click groups by one descriptor on GroupID and records 1 in the settings;
            // the second removes it and records 0.
            Assert.Equal("GroupID", Elements.GroupDescriptors.Single().GroupNames.Single().PropertyName);

            _main.Call("btProjectElementGrouping_Click", null, null);
            Assert.Equal(0, QuickCalcSettings.Default.GridViewProjectElementsGrouped);
            Assert.Empty(Elements.GroupDescriptors);
        }

        [Fact]
        public void OptionalFlagFormulaViewAndNoteOfTheElement()
        {
            var element = AddElements("opt1")[0];
            var text = Control<RadTextBoxControl>("tbProjectElementText");

            // In the formula view the box shows the element's FactorString "1" and is read-only;
            // the note view makes it editable.
            Control<RadRadioButton>("rbProjectElementCalcShown").IsChecked = true;
            Assert.Equal("1", text.Text);
            Assert.True(text.IsReadOnly);

            Control<RadRadioButton>("rbProjectElementTextShown").IsChecked = true;
            text.Text = "rough plaster";
            // The Leave handler is called directly, as leaving the box would, and the note is
            // expected to be stored then.
            _main.Call("tbProjectElementText_Leave", null, null);

            // the element's context menu holds the window's check box
            var optional = _main.Field<RadContextMenu>("cmProjectElements").Items.OfType<RadMenuHostItem>().Select(i => i.HostedControl).OfType<RadCheckBox>()
                .Single(c => c.Text == Control<RadCheckBox>("cbProjectElementIsOptional").Text);
            optional.Checked = true;

            var stored = Stored(db => db.Elements.Where(e => e.ElementID == element.ElementID)).Single();
            Assert.Equal("rough plaster", stored.NoteColumn);
            Assert.True(stored.IsOptional);
        }

        [Fact]
        public void PositionAddedToAndDeletedFromAllSelectedElements()
        {
            var elements = AddElements("edit1", "edit2");
            AddCataloguePosition("EDITADD");
            Elements.SelectAll();

            // The add job first opens the calculator, answered with factor 3, then asks one
            // question, answered Yes; each selected element must then hold the position at that
            // factor.
            Answering(() => _main.Call("miProjectElementEditPositions_Add_Click", null, null), Calculator("3"), Yes);
            Assert.All(elements, e => Assert.Contains(StoredLinks(e), ep => ep.Position.PositionNumber == "EDITADD" && ep.Factor == 3));

            // Searching #EDITADD leaves only the elements that hold the position, and the delete
            // job asks one question, answered Yes.
            Control<RadTextBox>("tbProjectElementSearch").Text = "#EDITADD";
            Elements.SelectAll();
            Answering(() => _main.Call("miProjectElementEditPositions_Delete_Click", null, null), Yes);
            Assert.All(elements, e => Assert.DoesNotContain(StoredLinks(e), ep => ep.Position.PositionNumber == "EDITADD"));
        }

        [Fact]
        public void PositionReplacedInAllSelectedElements()
        {
            var elements = AddElements("repl1");
            AddCataloguePosition("REPLNEW");
            Control<RadTextBox>("tbProjectElementSearch").Text = "#REPL1";
            Elements.SelectAll();

            // Both questions of the replace job are answered Yes, and the new link must keep the
            // old factor 2; when the second is answered No, a calculator supplies the factor
            // instead.
            Answering(() => _main.Call("miProjectElementEditPositions_Replace_Click", null, null), Yes, Yes);

            var link = StoredLinks(elements[0]).Single();
            Assert.Equal("REPLNEW", link.Position.PositionNumber);
            Assert.Equal(2, link.Factor);
        }

        [Fact]
        public void PositionAttributesDialogWritesThePosition()
        {
            var unit = new Unit { UnitString = "attr" };
            unit.SetProject(_main.Data.CurrentProject);
            _main.Data.AddEntityToDb(unit);
            var element = AddElements("attr1")[0];
            _main.Call("btProjectElementPositionAttributes_Click", null, null);
            // The attributes button leaves the main form's _elePosDialog open without blocking, so
            // its fields are filled directly.
            var dlg = _main.Field<PositionRowDlg>("_elePosDialog");
            dlg.Controls.Find("tbName", true).Single().Text = "Clinker";
            var units = (RadDropDownList)dlg.Controls.Find("ddUnit", true).Single();
            units.SelectedIndex = units.Items.IndexOf(units.Items.Single(i => i.Text == "attr"));
            // ValidateChildren runs the dialog's validation before OK is pressed; Answering with
            // no answers fails the test if any message box appears.
            dlg.ValidateChildren();
            var ok = (RadButton)dlg.Controls.Find("btOK", true).Single();
            dlg.ActiveControl = ok;
            Answering(() => ok.PerformClick());

            var stored = StoredLinks(element).Single().Position;
            Assert.Equal("Clinker", stored.Name);
            Assert.Equal(unit.UnitID, stored.UnitRow_UnitID);
        }

        [Fact]
        public void PositionAttributesKeepTheUnitChosenBeforeTheProductGroup()
        {
            var prj = _main.Data.CurrentProject;
            var unit = new Unit { UnitString = "order" };
            unit.SetProject(prj);
            _main.Data.AddEntityToDb(unit);
            var group = new ProductGroup { ShortName = "PNT", Name = "Paints" };
            group.SetProject(prj);
            _main.Data.AddEntityToDb(group);
            var element = AddElements("order1")[0];
            _main.Call("btProjectElementPositionAttributes_Click", null, null);
            var dlg = _main.Field<PositionRowDlg>("_elePosDialog");
            // The unit is chosen before the product group, each box taking focus first, and the
            // stored position must keep both choices.
            foreach (var (box, text) in new[] { ("ddUnit", "order"), ("ddProductGroup", "PNT Paints") })
            {
                // the user's choice; the product group's reloads the dialog from the position
                var choice = MainFormFixture.Find<RadDropDownList>(dlg, box);
                choice.Focus();
                choice.SelectedIndex = choice.Items.IndexOf(choice.Items.Single(i => i.Text == text));
            }
            var ok = MainFormFixture.Find<RadButton>(dlg, "btOK");
            ok.Focus();
            Answering(() => ok.PerformClick());

            var stored = StoredLinks(element).Single().Position;
            Assert.Equal(unit.UnitID, stored.UnitRow_UnitID);
            Assert.Equal(group.ProductGroupID, stored.ProductGroup_ProductGroupID);
        }

        [Fact]
        public void ElementPositionFactorFromTheCalculator()
        {
            var element = AddElements("fac1")[0];
            // The calculator's "3*4" must be stored as FactorString and give Factor 12.
            Answering(() => _main.Call("btProjectElementPositionFactor_Click", null, null), Calculator("3*4"));

            var link = StoredLinks(element).Single();
            Assert.Equal(12, link.Factor);
            Assert.Equal("3*4", link.FactorString);
        }

        [Fact]
        public void F5TakesTheFactorOfTheNextElementPosition()
        {
            var element = AddElements("next1")[0];
            AddCataloguePosition("NEXTCAT");
            // The inserted catalogue position adds a second link to the element; F5 in the grid
            // must then give it the factor of the next element position, so both links read "2".
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);

            _main.Call("gvProjectElementPositions_KeyUp", null, new KeyEventArgs(Keys.F5));

            Assert.Equal(new[] { "2", "2" }, StoredLinks(element).Select(ep => ep.FactorString));
        }

        [Fact]
        public void ThirdElementPositionReplacedByACataloguePositionOfAnotherNumber()
        {
            var element = AddElements("rep3")[0];
            AddCataloguePosition("REP3B");
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);
            AddCataloguePosition("REP3C");
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);
            // The price gives the new position a value, so the project total changes with the
            // replacement.
            AddCataloguePosition("REP3NEW").Price1_Default = 5;
            // After two insertions the element holds three links; the last by SortIndex is made
            // current and its number kept, to check that no project position of that number is
            // left afterwards.
            SetProp("currentProjectElementPosition", element.ElementPositions.OrderBy(ep => ep.SortIndex).Last());
            var replaced = ((ElementHasPosition)Prop("currentProjectElementPosition")).Position.PositionNumber;

            Answering(() => _main.Call("btProjectElementPositionReplace_Click", null, null), Yes);

            Assert.Contains(StoredLinks(element), ep => ep.Position.PositionNumber == "REP3NEW");
            Assert.Empty(Stored(db => db.Positions.Where(p => p.ProjectID == element.ProjectID && p.PositionNumber == replaced)));
            var project = _main.Data.CurrentProject;
            // The status bar must show ProjectSumInclAdd formatted with N2, a space and the short
            // currency unit.
            Assert.Equal(project.ProjectSumInclAdd.ToString("N2") + " " + project.CurrencyUnitShort, _main.Field<RadLabelElement>("lStatusProjectTotal").Text);
        }

        [Fact]
        public void InsertedCataloguePositionShowsTheNewProjectTotal()
        {
            AddElements("tot1");
            AddCataloguePosition("TOTCAT").Price1_Default = 7;
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);

            var project = _main.Data.CurrentProject;
            Assert.Equal(project.ProjectSumInclAdd.ToString("N2") + " " + project.CurrencyUnitShort, _main.Field<RadLabelElement>("lStatusProjectTotal").Text);
        }

        [Fact]
        public void ElementPositionDeleted()
        {
            var element = AddElements("del1")[0];
            Answering(() => _main.Call("btProjectElementPositionDelete_Click", null, null), Yes);

            // The element's only link must be gone after a Yes.
            Assert.Empty(StoredLinks(element));
        }

        [Fact]
        public void CataloguePositionsInsertedAndMovedInTheElement()
        {
            var element = AddElements("ins1")[0];
            AddCataloguePosition("INSCAT");
            // The inserted catalogue position comes first, before the element's own, and moving
            // down swaps the two.
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);
            Assert.Equal(new[] { "INSCAT", "INS1" }, StoredLinks(element).Select(ep => ep.Position.PositionNumber));

            _main.Call("btProjectElementPositionMoveDown_Click", null, null);
            Assert.Equal(new[] { "INS1", "INSCAT" }, StoredLinks(element).Select(ep => ep.Position.PositionNumber));
        }

        /// <summary>
        /// Two elements (name1, name2) of which the second uses the first one's position too; the
        /// first one's position is deactivated, the choice of the other elements answered.
        /// </summary>
        private Element[] DeactivateSharedPosition(string name, Action<Form> choice)
        {
            // The catalogue position gets the first element's position number, ACT1 for "act", so
            // inserting it into the second element gives that element the first one's position
            // too. With the first element current again, clearing its active box opens an
            // ElementListDlg for the other elements, which choice answers.
            var elements = AddElements(name + "1", name + "2");
            Current = elements[1];
            AddCataloguePosition(name.ToUpper() + "1");
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);
            Current = elements[0];
            Answering(() => Control<RadCheckBox>("cbProjectElementPositionActive").Checked = false, (typeof(ElementListDlg), choice));
            return elements;
        }

        [Fact]
        public void ElementPositionDeactivatedHereAndInTheChosenElements()
        {
            var elements = DeactivateSharedPosition("act", f => ((IButtonControl)f.Controls.Find("btOK", true)[0]).PerformClick());

            // Pressing OK deactivates the shared position in the second element as well;
            // cancelling leaves it active there.
            Assert.True(StoredLinks(elements[0]).Single().PosInActive);
            Assert.True(StoredLinks(elements[1]).Single(ep => ep.Position.PositionNumber == "ACT1").PosInActive);
        }

        [Fact]
        public void ActiveBoxKeepsTheChosenPositionSoTwoClicksActOnIt()
        {
            var element = AddElements("keep1")[0];
            AddCataloguePosition("KEEPCAT");
            _main.Call("btProjectElementPositionInsertRootPosition_Click", null, null);
            // The grid's second row is made current, and the check box is toggled twice; the
            // current row must stay put between the toggles, so both act on the same link and it
            // ends active again.
            ElementPositions.Focus();
            var chosen = ElementPositions.ChildRows[1];
            ElementPositions.CurrentRow = chosen;
            var active = Control<RadCheckBox>("cbProjectElementPositionActive");

            active.Checked = !active.Checked;
            Assert.Same(chosen, ElementPositions.CurrentRow);
            active.Checked = !active.Checked;

            Assert.All(StoredLinks(element), ep => Assert.False(ep.PosInActive));
        }

        [Fact]
        public void PositionLongTextEditedInline()
        {
            var element = AddElements("long1")[0];
            // Text typed in the long text box is expected in the position's Description once Leave
            // has run.
            Control<RadTextBoxControl>("tbProjectElementPositionLongText").Text = "two coats";
            _main.Call("tbProjectElementPositionLongText_Leave", null, null);

            Assert.Equal("two coats", StoredLinks(element).Single().Position.Description);
        }

        [Fact]
        public void HiddenInactivePositionsShownAgain()
        {
            var element = AddElements("hid1")[0];
            var show = Control<RadButton>("btElePosPrjShowHidden");
            // With this setting on, deactivating the element's only position empties the grid once
            // the element is current again, and the show-hidden button appears.
            QuickCalcSettings.Default.ElePos_OnlyShowActive_Project = true;
            try
            {
                Control<RadCheckBox>("cbProjectElementPositionActive").Checked = false;
                // the user goes back to the elements window
                _main.Field<Telerik.WinControls.UI.Docking.RadDock>("dockMain").ActiveWindow = _main.Field<Telerik.WinControls.UI.Docking.DockWindow>("winProjectElements");
                Current = element;
                Assert.Empty(ElementPositions.ChildRows);
                Assert.True(show.Visible);

                _main.Call("btElePosPrjShowHidden_Click", null, null);
                Assert.Single(ElementPositions.ChildRows);
            }
            finally
            {
                QuickCalcSettings.Default.ElePos_OnlyShowActive_Project = false;
            }
        }

        [Fact]
        public void ProjectFilteredByThePositionNumber()
        {
            var elements = AddElements("num1", "num2");
            Current = elements[1];
            // The filter menu item writes #NUM2, the current element's position number, into the
            // search box, which leaves only that element.
            _main.Call("mi_ProjectElementPositionFilterInProject_Click", null, null);

            Assert.Equal("#NUM2", Control<RadTextBox>("tbProjectElementSearch").Text);
            Assert.Equal(new[] { elements[1] }, Shown());
        }
        [Fact]
        public void QuotedSearchMatchesWholeNamesAndPositionSearchWholeNumbers()
        {
            AddElements("qwall", "qwallpaper");
            var search = Control<RadTextBox>("tbProjectElementSearch");

            // Quotes make the name match whole, so qwallpaper is left out; # matches whole
            // position numbers, QWALL but not QWALLPAPER. Clear empties the box of the shared
            // window afterwards.
            search.Text = "\"qwall\"";
            Assert.Equal(new[] { "qwall" }, Shown().Select(e => e.Name));

            search.Text = "#QWALL";
            Assert.Equal(new[] { "qwall" }, Shown().Select(e => e.Name));
            search.Clear();
        }

        [Fact]
        public void ReplacedPositionTakesANewFactorWhenTheOldIsNotKept()
        {
            var elements = AddElements("newf1");
            AddCataloguePosition("NEWFCAT");
            Control<RadTextBox>("tbProjectElementSearch").Text = "#NEWF1";
            Elements.SelectAll();

            // Answering the second question No brings up a calculator, whose 5 becomes the new
            // link's factor.
            Answering(() => _main.Call("miProjectElementEditPositions_Replace_Click", null, null), Yes, No, Calculator("5"));

            var link = StoredLinks(elements[0]).Single();
            Assert.Equal("NEWFCAT", link.Position.PositionNumber);
            Assert.Equal(5, link.Factor);
        }

        [Fact]
        public void CataloguePositionOfTheSameNumberReplacesTheProjectPosition()
        {
            var element = AddElements("same1")[0];
            AddCataloguePosition("SAME1");
            // The catalogue position has the number of the element's own position, so one project
            // position of that number must remain, now with the catalogue's name and linked to the
            // element.
            Answering(() => _main.Call("btProjectElementPositionReplace_Click", null, null), Yes);

            var position = Stored(db => db.Positions.Where(p => p.ProjectID == element.ProjectID && p.PositionNumber == "SAME1")).Single();
            Assert.Equal("catalogue SAME1", position.Name);
            Assert.Equal(position.PositionID, StoredLinks(element).Single().Position.PositionID);
        }

        [Fact]
        public void DeactivationLeavesOtherElementsWhenTheChoiceIsCancelled()
        {
            // Cancelling the element list deactivates the position only in the first element.
            var elements = DeactivateSharedPosition("can", f => f.DialogResult = DialogResult.Cancel);

            Assert.True(StoredLinks(elements[0]).Single().PosInActive);
            Assert.False(StoredLinks(elements[1]).Single(ep => ep.Position.PositionNumber == "CAN1").PosInActive);
        }
    }
}
