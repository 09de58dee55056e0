/*
 * Tests drive the shared main window through the fixture: they put elements, positions and their
 * links straight into the current catalogue and the database, make elements current in the
 * elements grid, then call the window's handlers by name with null sender and arguments, answering
 * the dialogs and message boxes those handlers open. Each result is checked on the in-memory
 * catalogue objects and, through Stored, on a fresh read from the database. Names and numbers
 * carry a random suffix from NewName, so tests that share one window and one database never match
 * each other's rows. The xUnit collection attribute keeps these tests from running in parallel
 * with the others of the "MainForm" collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Dialogs;
using QCDatabase.Entities;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;
using static QuickCalc.Tests.MainFormFixture;

namespace QuickCalc.Tests
{
    /// <summary>The catalogue's elements and positions, as the main window's buttons and menus work on them.</summary>
    [Collection("MainForm")]
    public class CatalogueJobTests : IClassFixture<MainFormFixture>
    {
        /// <summary>
        /// One fixture instance, injected by xUnit through IClassFixture, serves every test of the
        /// class.
        /// </summary>
        private readonly MainFormFixture _main;

        public CatalogueJobTests(MainFormFixture main) => _main = main;

        /// <summary>
        /// Read on every access, so it follows whatever catalogue the data layer holds as current.
        /// </summary>
        private Project Catalogue => _main.Data.CurrentCatalogue;

        private RadGridView Elements => _main.Field<RadGridView>("gvCatalogueElements");

        /// <summary>
        /// Answer for confirmation questions: presses the Yes button of a Telerik message box.
        /// </summary>
        private static void Yes(RadMessageBoxForm box) => Click(box, "radMessageBoxButtonYes");

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens; the first 8 become the suffix, e.g.
        /// "Wall 3f2a9c1b".
        /// </summary>
        private static string NewName(string what) => what + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A catalogue element, stored and made the current one of the window.</summary>
        private Element AddElement(string name)
        {
            // Added to the catalogue's list before Select, since Select looks for the element
            // among the grid's rows and would find no row otherwise.
            var element = new Element(Catalogue) { NameColumn = name };
            element.SetProject(Catalogue);
            Catalogue.Elements.Add(element);
            _main.Data.AddEntityToDb(element);
            Select(element);
            return element;
        }

        /// <summary>
        /// The search box is emptied first, so a filter left by an earlier step cannot hide the
        /// rows. The current row is the first match in grid order, not in argument order; with no
        /// match, rows[0] throws ArgumentOutOfRangeException.
        /// </summary>
        private void Select(params Element[] elements)
        {
            _main.Field<Control>("tbRootElementSearch").Text = "";
            Elements.ClearSelection();
            var rows = Elements.Rows.Where(r => elements.Contains(r.DataBoundItem)).ToList();
            Elements.CurrentRow = rows[0];
            rows.ForEach(r => r.IsSelected = true);
            // Processes the window messages queued by the selection change before the test goes
            // on.
            Application.DoEvents();
        }

        private Position AddPosition(string number)
        {
            // Only stored, not selected: position tests set the current row of the positions grid
            // themselves.
            var position = new Position { PositionNumber = number, Name = "Pos " + number };
            position.SetProject(Catalogue);
            Catalogue.Positions.Add(position);
            _main.Data.AddEntityToDb(position);
            return position;
        }

        private ElementHasPosition Link(Element element, Position position, double factor)
        {
            // Both the number and its text form are set, e.g. a factor of 2 gives FactorString "2"
            // under the current culture.
            var link = new ElementHasPosition { Factor = factor, FactorString = factor.ToString() };
            link.SetProject(Catalogue);
            link.SetElement(element);
            link.SetPosition(position);
            // The link goes into the element's own list and into the catalogue's list.
            element.ElementPositions.Add(link);
            Catalogue.ElementPositions.Add(link);
            _main.Data.AddEntityToDb(link);
            return link;
        }

        private Element Stored(Element element)
        {
            // A new edit context per call reads what the database holds rather than the in-memory
            // objects; null means no row has that ID, which the delete tests rely on.
            using (var db = _main.Data.GetNewEditContext(true, false))
                return db.Elements.SingleOrDefault(e => e.ElementID == element.ElementID);
        }

        private Position Stored(Position position)
        {
            using (var db = _main.Data.GetNewEditContext(true, false))
                return db.Positions.SingleOrDefault(p => p.PositionID == position.PositionID);
        }

        private RadGridView Positions => _main.Field<RadGridView>("gvCataloguePositions");

        /// <summary>
        /// Answer for the number prompt of new, duplicate and renumber: types the number into
        /// tbValue and presses OK.
        /// </summary>
        private static Action<InputDialog> Number(string number) => input =>
        {
            Find<RadTextBox>(input, "tbValue").Text = number;
            Click(input, "btOK");
        };

        [Fact]
        public void NewElementIsStoredAndBecomesCurrent()
        {
            string name = NewName("Wall");
            // The first delegate fills in the dialog that the second one, the create handler,
            // opens.
            MainFormFixture.WithDialog<ElementAttributesDlg>(dlg =>
            {
                Find<RadTextBox>(dlg, "tbShortText").Text = name;
                Click(dlg, "btOK");
            }, () => _main.Call("miRootElementCreateNew_Click", null, null));

            // Single throws unless exactly one element has the name, which the random suffix makes
            // a reliable check.
            var element = Catalogue.Elements.Single(e => e.Name == name);
            Assert.Same(element, Elements.CurrentRow.DataBoundItem);
            // Stored reads the database, so this proves the name was saved and not just set in
            // memory.
            Assert.Equal(name, Stored(element).NameColumn);
        }

        [Fact]
        public void AttributesOfTheCurrentElementAreSaved()
        {
            var element = AddElement(NewName("Slab"));
            string name = NewName("Ceiling");
            MainFormFixture.WithDialog<ElementAttributesDlg>(dlg =>
            {
                Find<RadTextBox>(dlg, "tbShortText").Text = name;
                Find<RadTextBox>(dlg, "tbLongText").Text = "note";
                Click(dlg, "btOK");
            }, () => _main.Call("miRootElementAttributes_Click", null, null));

            // Each Stored call opens its own context, so both reads go to the database.
            Assert.Equal(name, Stored(element).NameColumn);
            Assert.Equal("note", Stored(element).NoteColumn);
        }

        [Fact]
        public void DuplicateTakesTheNameGivenAndThePositions()
        {
            var element = AddElement(NewName("Roof"));
            Link(element, AddPosition(NewName("R")), 2);
            string name = NewName("Roof copy");
            // The name prompt of the duplicate handler is answered with the new name.
            AnswerAll<TextEditDlg>(dlg =>
            {
                dlg.EditText = name;
                Click(dlg, "btOK");
            }, () => _main.Call("miRootElementDuplicate_Click", null, null));

            var copy = Catalogue.Elements.Single(e => e.Name == name);
            Assert.Same(copy, Elements.CurrentRow.DataBoundItem);
            Assert.Equal(name, Stored(copy).NameColumn);
            // The copy has the one link of the original, with the same factor 2.
            Assert.Equal(2, copy.ElementPositions.Single().Factor);
        }

        [Fact]
        public void SeveralElementsAreDuplicatedAndDeletedTogether()
        {
            var originals = new[] { AddElement(NewName("Beam")), AddElement(NewName("Post")) };
            Select(originals);
            // With two elements selected no name is asked for; the copies are found by the
            // original name plus the String_Copy resource.
            _main.Call("miRootElementDuplicate_Click", null, null);

            var copies = originals.Select(o => Catalogue.Elements.Single(e => e.Name == o.Name + Properties.Resources.String_Copy)).ToArray();
            Assert.All(copies, c => Assert.NotNull(Stored(c)));
            // After duplicating, the two copies are the selected rows, so the delete below acts on
            // them and not on the originals.
            Assert.Equal(2, Elements.SelectedRows.Count);
            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("miRootElementDelete_Click", null, null));
            Assert.All(copies, c => Assert.Null(Stored(c)));
            Assert.All(originals, o => Assert.NotNull(Stored(o)));
        }

        [Fact]
        public void DeleteRemovesTheElementButNotALockedOne()
        {
            var element = AddElement(NewName("Door"));
            // The first call locks the current element; the delete then only shows a box, answered
            // with OK, and the element stays.
            _main.Call("miRootElementLock_Click", null, null);
            Assert.True(Stored(element).IsLocked);
            AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonOK"), () => _main.Call("miRootElementDelete_Click", null, null));
            Assert.NotNull(Stored(element));

            // The same handler called again unlocks it, and the delete, confirmed with Yes, goes
            // through.
            _main.Call("miRootElementLock_Click", null, null);
            Assert.False(Stored(element).IsLocked);
            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("miRootElementDelete_Click", null, null));
            Assert.Null(Stored(element));
            // Removed from the catalogue's in-memory list as well as from the database.
            Assert.DoesNotContain(element, Catalogue.Elements);
        }

        [Fact]
        public void ElementSheetShowsTheSelectedElement()
        {
            string name = NewName("Window");
            AddElement(name);
            string shown = null;
            MainFormFixture.WithDialog<PreviewDlg>(dlg =>
            {
                // The report is built only on refresh; its text is read and the dialog closed
                // inside the handler.
                Click(dlg, "btRefreshReport");
                shown = dlg.qcReportViewer.Text;
                dlg.Close();
            }, () => _main.Call("miRootElementPrint_Click", null, null));

            Assert.Contains(name, shown);
        }

        /// <summary>
        /// Elements exported from the catalogue are imported into it again, without the project's
        /// element group, and a file chosen after a first import is the one imported next.
        /// </summary>
        [Fact]
        public void ExportedElementIsImportedIntoTheCatalogue()
        {
            // Exports the current element to a temp file, with exportFile given as the chosen
            // file; the OK box that follows is answered, and the file must exist afterwards.
            string Export(string exported)
            {
                string exportFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), exported + ".qce");
                AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonOK"),
                    () => ChooseFile(exportFile, () => _main.Call("miRootElementExport_Click", null, null)));
                Assert.True(System.IO.File.Exists(exportFile));
                return exportFile;
            }
            string name = NewName("Export"), next = NewName("Next");
            var element = AddElement(name);
            Link(element, AddPosition(NewName("E")), 3);
            string file = Export(name);
            AddElement(next);
            // AddElement made next the current element, so this second export holds only it.
            string nextFile = Export(next);
            // A four-character ID from a new GUID; the group goes into the current project, not
            // the catalogue, and must not be given to the imported elements.
            var group = new ElementGroup { ElementGroupID = Guid.NewGuid().ToString("N").Substring(0, 4), Description = "Project group" };
            group.SetProject(_main.Data.CurrentProject);
            _main.Data.CurrentProject.ElementGroups.Add(group);
            _main.Data.AddEntityToDb(group);

            // The files are handed out in order: the first import takes file, then choosing a file
            // takes nextFile and the second import imports it.
            ChooseFiles(new[] { file, nextFile }, () => MainFormFixture.WithDialog<ImportElementDlg>(dlg =>
            {
                Click(dlg, "btStartImport");
                Click(dlg, "btChooseFile");
                Click(dlg, "btStartImport");
                Click(dlg, "btClose");
            }, () => _main.Call("btCatalogueImportElements_Click", null, null)));

            var copies = Catalogue.Elements.Where(e => e.Name == name).ToList();
            // The original plus the imported copy, each with its single link of factor 3.
            Assert.Equal(2, copies.Count);
            Assert.All(copies, e => Assert.Equal(3, e.ElementPositions.Single().Factor));
            Assert.Equal(2, Catalogue.Elements.Count(e => e.Name == next));
            // No element of either name, original or imported, is in a group.
            Assert.All(Catalogue.Elements.Where(e => e.Name == name || e.Name == next), e => Assert.Null(e.GroupRow));
            System.IO.File.Delete(file);
            System.IO.File.Delete(nextFile);
        }

        [Fact]
        public void SearchFiltersAndSyncSearchesTheProject()
        {
            string name = NewName("Stair");
            var element = AddElement(name);
            AddElement(NewName("Other"));
            var search = _main.Field<Control>("tbRootElementSearch");
            // Setting the text filters at once: one row is left, and it becomes the current one.
            search.Text = name;
            Assert.Same(element, Elements.ChildRows.Single().DataBoundItem);
            Assert.Same(element, Elements.CurrentRow.DataBoundItem);

            _main.Call("miRootElementsSync_Click", null, null);
            // Sync copies the name, in double quotes, into the project's element search box.
            Assert.Equal("\"" + name + "\"", _main.Field<Control>("tbProjectElementSearch").Text);
            // Emptied so the project grid stays unfiltered for later tests.
            _main.Field<Control>("tbProjectElementSearch").Text = "";

            _main.Call("btRootElementClearSearchBox_Click", null, null);
            // Clearing the search shows every catalogue element again.
            Assert.Equal(Catalogue.Elements.Count, Elements.ChildRows.Count);
        }

        [Fact]
        public void GroupingTogglesOnAndOff()
        {
            AddElement(NewName("Group"));
            // The same handler switches grouping on and, called again, off.
            _main.Call("btRootElementGroup_Click", null, null);
            Assert.NotEmpty(Elements.GroupDescriptors);
            _main.Call("btRootElementGroup_Click", null, null);
            Assert.Empty(Elements.GroupDescriptors);
        }

        [Fact]
        public void FlagIsCleared()
        {
            var flag = new Flag { Name = NewName("Flag") };
            flag.SetProject(Catalogue);
            Catalogue.Flags.Add(flag);
            _main.Data.AddEntityToDb(flag);
            var element = AddElement(NewName("Flagged"));
            element.SetFlag(flag);
            // Stored through the data layer so the database holds the flag ID before the clear.
            _main.Data.SaveElementFlags(flag, new List<Element> { element }, Catalogue);
            Assert.Equal(flag.FlagID, Stored(element).FlagRow_FlagID);

            // Acts on the current element, which AddElement made the flagged one.
            _main.Call("btCatalogueElementClearFlag_Click", null, null);
            Assert.Null(Stored(element).FlagRow_FlagID);
            // The clear reaches the database and the in-memory element.
            Assert.Null(element.FlagRow);
        }

        [Fact]
        public void InfoPanelEditsAndDocumentationMarkAreSaved()
        {
            var element = AddElement(NewName("Info"));
            var text = _main.Field<Control>("tbRootElementLongText");
            text.Text = "long text";
            // The text is saved when the box is left, and the element is then marked as needing a
            // documentation update.
            _main.Call("tbRootElementLongText_Leave", null, null);
            Assert.Equal("long text", Stored(element).NoteColumn);
            Assert.True(Stored(element).DocumentationNeedsUpdate);

            // This button clears that mark again.
            _main.Call("btRootElementDescriptionsEdited_Click", null, null);
            Assert.False(Stored(element).DocumentationNeedsUpdate);
        }

        /// <summary>Leaving the long text box while no element is current stores nothing.</summary>
        [Fact]
        public void LongTextLeftWithoutACurrentElementIsIgnored()
        {
            var element = AddElement(NewName("Info"));
            // With no current row, the leave handler has no element to write to.
            Elements.CurrentRow = null;
            _main.Field<Control>("tbRootElementLongText").Text = "long text";

            _main.Call("tbRootElementLongText_Leave", null, null);

            // The note was never set, so it must still differ from the typed text.
            Assert.NotEqual("long text", Stored(element).NoteColumn);
        }

        [Fact]
        public void PositionSearchEditsThePositionsOfAllFoundElements()
        {
            var old = AddPosition(NewName("Old"));
            var extra = AddPosition(NewName("Extra"));
            var replacement = AddPosition(NewName("New"));
            var first = AddElement(NewName("First"));
            var second = AddElement(NewName("Second"));
            Link(first, old, 1);
            Link(second, old, 1);
            var positions = _main.Field<RadGridView>("gvCataloguePositions");
            var search = _main.Field<Control>("tbRootElementSearch");
            // A search of "#" plus a position number selects every element that uses that
            // position, here both.
            search.Text = "#" + old.PositionNumber;
            Assert.Equal(2, Elements.SelectedRows.Count);

            // The position current in the positions grid is the one that the edit menu adds,
            // replaces with or deletes.
            positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == extra);
            // Adding is confirmed with Yes, then the factor is given as "2*2", so both elements
            // get extra with a factor of 4.
            AnswerAll<RadMessageBoxForm>(Yes, () => MainFormFixture.WithDialog<CalcMassDlg>(dlg =>
            {
                Find<Control>(dlg, "tbCalcString").Text = "2*2";
                Click(dlg, "btOK");
            }, () => _main.Call("miRootElementEditPositionsAddNew_Click", null, null)));
            Assert.All(new[] { first, second }, e => Assert.Equal(4, e.ElementPositions.Single(p => p.Position.PositionID == extra.PositionID).Factor));

            positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == replacement);
            // After replacing, both elements link replacement and both stay found by the search.
            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("miRootElementEditPositionsReplace_Click", null, null));
            Assert.All(new[] { first, second }, e => Assert.Contains(e.ElementPositions, p => p.Position.PositionID == replacement.PositionID));
            Assert.Equal(2, Elements.ChildRows.Count);

            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("miRootElementEditPositionsDelete_Click", null, null));
            // After the delete each element keeps only its link to extra; neither old nor
            // replacement remains.
            Assert.All(new[] { first, second }, e => Assert.Equal(extra.PositionID, e.ElementPositions.Single().Position.PositionID));
            // Emptied so later tests see every element row.
            search.Text = "";
        }

        [Fact]
        public void ElementPositionsAreInsertedMovedAndDeleted()
        {
            var element = AddElement(NewName("Column"));
            var a = AddPosition(NewName("A"));
            var b = AddPosition(NewName("B"));
            var positions = _main.Field<RadGridView>("gvCataloguePositions");
            // Each insert puts the current catalogue position into the element before its current
            // link, so a then b ends as b, a.
            foreach (var pos in new[] { a, b })
            {
                positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == pos);
                _main.Call("btRootElementPositionInsertFromRootPositions_Click", null, null);
            }
            // each goes in before the current one
            Assert.Equal(new[] { b.PositionID, a.PositionID }, element.ElementPositions.OrderBy(p => p.SortIndex).Select(p => p.Position.PositionID));

            // Moves the current link, b, down one place, giving a, b.
            _main.Call("btRootElementPositionMoveDown_Click", null, null);
            Assert.Equal(new[] { a.PositionID, b.PositionID }, element.ElementPositions.OrderBy(p => p.SortIndex).Select(p => p.Position.PositionID));

            var elementPositions = _main.Field<RadGridView>("gvCatalogueElementPositions");
            var current = (ElementHasPosition)elementPositions.CurrentRow.DataBoundItem;
            Assert.Equal(b.PositionID, current.Position.PositionID);
            // The factor of the current link is given as "3*2", so the database holds 6.
            MainFormFixture.WithDialog<CalcMassDlg>(dlg =>
            {
                Find<Control>(dlg, "tbCalcString").Text = "3*2";
                Click(dlg, "btOK");
            }, () => _main.Call("btRootElementPositionFactor_Click", null, null));
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(6, db.ElementPositions.Single(ep => ep.ElementHasPositionID == current.ElementHasPositionID).Factor);

            var c = AddPosition(NewName("C"));
            positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == c);
            // c is current in the catalogue positions and the b link in the element's positions,
            // so replace swaps b for c in that link.
            elementPositions.CurrentRow = elementPositions.Rows.Single(r => r.DataBoundItem == current);
            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("btRootElementPositionReplace_Click", null, null));
            Assert.Equal(c.PositionID, current.Position.PositionID);

            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("btRootElementPositionDelete_Click", null, null));
            // Deleting the current link leaves only the link to a.
            Assert.Equal(a.PositionID, element.ElementPositions.Single().Position.PositionID);
        }

        [Fact]
        public void PositionSearchFiltersThePositionsWindow()
        {
            var pos = AddPosition(NewName("Find"));
            AddPosition(NewName("Other"));
            var positions = _main.Field<RadGridView>("gvCataloguePositions");
            // Filtering by the full number leaves one row; clearing shows every catalogue position
            // again.
            _main.Field<Control>("tbRootPositionSearch").Text = pos.PositionNumber;
            Assert.Same(pos, positions.ChildRows.Single().DataBoundItem);
            _main.Call("btRootPositionClearSearchBox_Click", null, null);
            Assert.Equal(Catalogue.Positions.Count, positions.ChildRows.Count);
        }

        [Fact]
        public void PositionsAreImportedFromAWorkbook()
        {
            string number = NewName("X");
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), number + ".xlsx");
            // EPPlus writes a header row and one data row from A1 and saves the workbook to the
            // temp file.
            using (var package = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(file)))
            {
                package.Workbook.Worksheets.Add("Positions").Cells["A1"].LoadFromArrays(new[]
                {
                    new object[] { "Nr", "Text" },
                    new object[] { number, "Plaster" },
                });
                package.Save();
            }
            ChooseFile(file, () => MainFormFixture.WithDialog<ImportPositionsDlg>(dlg =>
            {
                // The assign button is pressed twice before importing, with new positions allowed;
                // the OK box after the import is answered.
                Click(dlg, "btAssignToTarget");
                Click(dlg, "btAssignToTarget");
                Find<RadCheckBox>(dlg, "cbImportNewPos").Checked = true;
                AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonOK"), () => Click(dlg, "btStartImport"));
                Click(dlg, "btClose");
            }, () => _main.Call("btSyncPositions_Click", null, null)));

            // Numbers are stored in upper case, e.g. "X 3f2a9c1b" becomes "X 3F2A9C1B".
            var position = Catalogue.Positions.Single(p => p.PositionNumber == number.ToUpper());
            Assert.Equal("Plaster", position.Name);
            Assert.Contains(_main.Field<RadGridView>("gvCataloguePositions").Rows, r => r.DataBoundItem == position);
            System.IO.File.Delete(file);
        }

        [Fact]
        public void PositionMaintenance()
        {
            var used = AddPosition(NewName("Used"));
            var unused = AddPosition(NewName("Unused"));
            Link(AddElement(NewName("User")), used, 1);
            // Confirmed with Yes, the delete removes only the position that no element links.
            AnswerAll<RadMessageBoxForm>(Yes, () => _main.Call("miRootPositionsDeleteUnused_Click", null, null));
            Assert.Contains(used, Catalogue.Positions);
            Assert.DoesNotContain(unused, Catalogue.Positions);

            var positions = _main.Field<RadGridView>("gvCataloguePositions");
            positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == used);
            // Filtering in the catalogue writes "#" plus the number into the element search; it is
            // emptied afterwards.
            _main.Call("miRootPositionFilterInRoot_Click", null, null);
            Assert.Equal("#" + used.PositionNumber, _main.Field<Control>("tbRootElementSearch").Text);
            _main.Field<Control>("tbRootElementSearch").Text = "";

            _main.Call("miRootPositionGroupToggle_Click", null, null);
            Assert.NotEmpty(positions.GroupDescriptors);
            _main.Call("miRootPositionGroupToggle_Click", null, null);
            Assert.Empty(positions.GroupDescriptors);

            // The radio buttons switch the grid's data source between the project's and the
            // catalogue's position lists.
            _main.Field<RadRadioButton>("rbShowProjectPositions").IsChecked = true;
            Assert.Same(_main.Data.CurrentProject.Positions, positions.DataSource);
            _main.Field<RadRadioButton>("rbShowCataloguePositions").IsChecked = true;
            Assert.Same(Catalogue.Positions, positions.DataSource);
        }

        [Fact]
        public void NewPositionTakesTheNumberGivenAndIsStoredByThePositionDialog()
        {
            // A unit of the catalogue, so the position dialog's unit list has an entry to choose.
            var unit = new Unit { UnitString = NewName("m") };
            unit.SetProject(Catalogue);
            Catalogue.Units.Add(unit);
            _main.Data.AddEntityToDb(unit);
            string number = NewName("n");
            MainFormFixture.WithDialog(Number(number), () => _main.Call("miRootPositionNew_Click", null, null));
            var position = Catalogue.Positions.Single(p => p.PositionNumber == number.ToUpper());
            Assert.Same(position, Positions.CurrentRow.DataBoundItem);

            // The position dialog is reached through the window's field and edited directly.
            var dlg = _main.Field<PositionRowDlg>("_elePosDialog");
            Find<RadTextBox>(dlg, "tbName").Text = "Render";
            var units = Find<RadDropDownList>(dlg, "ddUnit");
            // Selects the unit by the index of the item whose text is the unit string.
            units.SelectedIndex = units.Items.IndexOf(units.Items.Single(i => i.Text == unit.UnitString));
            Click(dlg, "btOK");
            Assert.Equal("Render", Stored(position).NameColumn);
        }

        [Fact]
        public void DuplicateIsAStoredCopyUnderTheNumberGiven()
        {
            var source = AddPosition(NewName("D"));
            Positions.CurrentRow = Positions.Rows.Single(r => r.DataBoundItem == source);
            string number = NewName("D");
            MainFormFixture.WithDialog(Number(number), () => _main.Call("miRootPositionDuplicate_Click", null, null));

            var copy = (Position)Positions.CurrentRow.DataBoundItem;
            // A new position with its own ID, the number given in upper case and the source's
            // name.
            Assert.NotEqual(source.PositionID, copy.PositionID);
            Assert.Equal(number.ToUpper(), Stored(copy).PositionNumber);
            Assert.Equal(source.Name, Stored(copy).NameColumn);
        }

        [Fact]
        public void DeleteKeepsThePositionsThatAnElementUses()
        {
            var used = AddPosition(NewName("Used"));
            var unused = AddPosition(NewName("Unused"));
            Link(AddElement(NewName("User")), used, 1);
            Positions.ClearSelection();
            var rows = Positions.Rows.Where(r => r.DataBoundItem == used || r.DataBoundItem == unused).ToList();
            Positions.CurrentRow = rows[0];
            rows.ForEach(r => r.IsSelected = true);
            // Yes to the question, OK to the refusal
            AnswerAll<RadMessageBoxForm>(box => Descendants(box).OfType<RadButton>().First(b => b.DialogResult == DialogResult.Yes || b.DialogResult == DialogResult.OK).PerformClick(),
                () => _main.Call("miRootPositionDelete_Click", null, null));

            // The used position stays in memory and in the database; the unused one is gone from
            // both.
            Assert.Contains(used, Catalogue.Positions);
            Assert.NotNull(Stored(used));
            Assert.DoesNotContain(unused, Catalogue.Positions);
            Assert.Null(Stored(unused));
        }

        [Fact]
        public void ChangePosNrRenumbersThePositionOfTheElementsButNotToATakenNumber()
        {
            var taken = AddPosition(NewName("T"));
            var position = AddPosition(NewName("C"));
            Link(AddElement(NewName("Wall")), position, 1);
            Positions.CurrentRow = Positions.Rows.Single(r => r.DataBoundItem == position);
            // Already upper case, so it matches the stored number as is.
            string number = NewName("C").ToUpper();
            MainFormFixture.WithDialog(Number(number), () => _main.Call("btRootPositionChangePosNr_Click", null, null));
            Assert.Equal(number, Stored(position).PositionNumber);
            // The element, current since Link's AddElement, shows the new number in its one
            // position row.
            Assert.Equal(number, _main.Field<RadGridView>("gvCatalogueElementPositions").Rows.Single().Cells["PositionNumber"].Value);

            // Renumbering to a number already taken shows a box, answered with OK, and the number
            // stays as it was.
            AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonOK"),
                () => MainFormFixture.WithDialog(Number(taken.PositionNumber), () => _main.Call("btRootPositionChangePosNr_Click", null, null)));
            Assert.Equal(number, Stored(position).PositionNumber);
        }
    }
}
