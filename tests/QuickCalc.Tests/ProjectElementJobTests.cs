/*
 * Tests drive the main window's project element jobs by calling its private handlers and property
 * accessors by name through the shared MainFormFixture, hand the dialogs each handler raises to
 * answer callbacks, and then check the results. Checks read the database through a fresh edit
 * context or look at the in-memory entities and grids. The constructor records the project's
 * elements, and Dispose deletes every element added since then. Helpers create groups, elements
 * and descriptions in the current project or catalogue and store them. An element is always
 * refreshed into its grid before it is made current, because the grid row has to exist first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;
using static QuickCalc.Tests.EntityEditDlgTests;
using static QuickCalc.Tests.MainFormFixture;

namespace QuickCalc.Tests
{
    /// <summary>
    /// The project element jobs of the main window, each through its button's handler on the
    /// fixture's project; the elements a test makes are deleted after it (the demo allows few).
    /// </summary>
    [Collection("MainForm")]
    public class ProjectElementJobTests : IClassFixture<MainFormFixture>, IDisposable
    {
        private readonly MainFormFixture _main;
        /// <summary>
        /// Elements of the current project when this instance was built; xUnit builds one instance
        /// per test, so each test gets its own snapshot.
        /// </summary>
        private readonly List<Element> _before;

        public ProjectElementJobTests(MainFormFixture main)
        {
            _main = main;
            // ToList copies the elements now, so elements added later during the test stay out of
            // the snapshot.
            _before = Prj.Elements.ToList();
        }

        public void Dispose()
        {
            // The difference is turned into a list first, so the loop does not enumerate
            // Prj.Elements while elements are being deleted. Catalogue entities are not covered
            // here, so tests that create them delete them themselves.
            foreach (var ele in Prj.Elements.Except(_before).ToList()) ele.Delete(_main.Data);
            // Redraws the project grid so it no longer shows rows for the deleted elements.
            Grid("gvProjectElements").RefreshKeepScrollPos();
        }

        private Project Prj => _main.Data.CurrentProject;
        private Project Cat => _main.Data.CurrentCatalogue;
        private QCRadGridView Grid(string name) => _main.Field<QCRadGridView>(name);

        /// <summary>
        /// Returns the project's group with this ID, or creates, links and stores a new one.
        /// Repeated calls with "A", "B" or "C" therefore reuse one group across tests, and the
        /// group is never deleted.
        /// </summary>
        private ElementGroup Group(string id)
        {
            var grp = Prj.ElementGroups.FirstOrDefault(g => g.ElementGroupID == id);
            if (grp != null) return grp;
            grp = new ElementGroup { ElementGroupID = id, Description = "Group " + id };
            grp.SetProject(Prj);
            Prj.ElementGroups.Add(grp);
            _main.Data.AddEntityToDb(grp);
            return grp;
        }

        private Element NewElement(Project prj, string name, string formula)
        {
            // SortIndex puts the new element after the existing ones. For example, with 3 elements
            // in prj it gets 4.
            var ele = new Element(prj) { NameColumn = name, FactorString = formula, SortIndex = prj.Elements.Count + 1 };
            ele.SetProject(prj);
            // Only project elements get the default group "A"; catalogue elements get no group
            // here.
            if (prj == Prj) ele.SetElementGroup(Group("A"));
            ele.CalculateFactor();
            prj.Elements.Add(ele);
            _main.Data.AddEntityToDb(ele, prj);
            return ele;
        }

        // A project element, made current in the grid.
        private Element Current(string name, string formula)
        {
            var ele = NewElement(Prj, name, formula);
            Grid("gvProjectElements").RefreshKeepScrollPos();
            // Calls the currentProjectElement setter by name. The refresh above must come first so
            // the grid has a row for the new element.
            _main.Call("set_currentProjectElement", ele);
            return ele;
        }

        /// <summary>
        /// Reads the element back from a new context, keyed on ElementID and ProjectID, so
        /// assertions see what was saved rather than the in-memory entity. Returns null once the
        /// element has been deleted.
        /// </summary>
        private Element Stored(Element ele)
        {
            using (var db = _main.Data.GetNewEditContext(true, false))
                return db.Elements.SingleOrDefault(e => e.ElementID == ele.ElementID && e.ProjectID == ele.ProjectID);
        }

        private static void Calc(Form dlg, string formula)
        {
            // Find searches all nested controls, and Single throws unless exactly one formula box
            // exists. The answer is the formula typed and confirmed with OK.
            dlg.Controls.Find("tbCalcString", true).Single().Text = formula;
            Click(dlg, "btOK");
        }

        /// <summary>
        /// Answer that confirms a message box with its Yes button.
        /// </summary>
        private static void Yes(Form box) => Click(box, "radMessageBoxButtonYes");

        // Drags the selected rows of a catalogue grid onto the project's elements (onto the row of
        // dropOn, else below the rows).
        private void DropOnProject(string grid, Element dropOn, params Action<Form>[] answers)
        {
            var source = Grid(grid);
            // The behavior's drag list is cleared and refilled so the dragged set is exactly the
            // grid's current selection, which may be more than one row.
            var dragRows = ((QCGridBehavior)source.GridBehavior).SelectedRows;
            dragRows.Clear();
            dragRows.AddRange(source.SelectedRows);
            // The visual row of the current row serves as the drag item. It must be on screen,
            // because First throws otherwise.
            var dragged = source.TableElement.VisualRows.First(r => r.RowInfo == source.CurrentRow);
            var target = Grid("gvProjectElements").TableElement;
            // With no dropOn, the target is the grid's table element, which means below the rows.
            // Otherwise it is the first cell of dropOn's row.
            var drop = new RadDropEventArgs(new SnapshotDragItem(dragged), dropOn == null ? target
                : target.VisualRows.First(r => r.RowInfo.DataBoundItem == dropOn).Children.OfType<GridCellElement>().First());
            // Calls the PreviewDragDrop handler directly with the built event and answers the
            // dialogs the drop opens.
            Answer(() => _main.Call("DragDropService_PreviewDragDrop", null, drop), answers);
        }

        private Description NewDescription(Project prj, string text)
        {
            // The ID is the first 8 characters of a new GUID, so each call gets its own
            // description. The same text goes into the name, long text and match text.
            var desc = new Description { DescriptionID = Guid.NewGuid().ToString().Substring(0, 8), Name = text, LongText = text, MatchText = text };
            desc.SetProject(prj);
            prj.Descriptions.Add(desc);
            _main.Data.AddEntityToDb(desc);
            return desc;
        }

        [Fact]
        public void CatalogueElementDroppedOnTheProjectComesInWithGroupAndQuantity()
        {
            // The GUID in the name lets Single below find exactly this element's copy in the
            // project.
            var source = NewElement(Cat, "Wall " + Guid.NewGuid(), "1");
            Grid("gvCatalogueElements").RefreshKeepScrollPos();
            _main.Call("set_currentCatalogueElement", source);
            var group = Group("B");

            // The first answer picks group "B" in the group dialog and the second enters the
            // quantity. "2*3" evaluates to 6.
            DropOnProject("gvCatalogueElements", null,
                dlg => { ((EntityEditDlg_ElementGroup)dlg).SelectedEntity = group; Click(dlg, "btClose"); },
                dlg => Calc(dlg, "2*3"));

            var added = Prj.Elements.Single(e => e.Name == source.Name);
            var stored = Stored(added);
            Assert.Equal(6, stored.Factor);
            Assert.Equal("2*3", stored.FactorString);
            Assert.Equal("B", stored.GroupRow_ElementGroupID);
            // The dropped element also becomes the window's current project element and appears in
            // exactly one grid row.
            Assert.Same(added, _main.Call("get_currentProjectElement"));
            Assert.Single(Grid("gvProjectElements").Rows, r => r.DataBoundItem == added);
            // This catalogue element is removed and deleted here, because Dispose only removes
            // project elements.
            Cat.Elements.Remove(source);
            source.Delete(_main.Data);
        }

        [Fact]
        public void AttributesDialogRenamesTheElement()
        {
            var ele = Current("Floor", "1");

            Answer(() => _main.Call("btProjectElementAttributes_Click", null, null),
                dlg => { dlg.Controls.Find("tbShortText", true).Single().Text = "Floor tiled"; Click(dlg, "btOK"); });

            Assert.Equal("Floor tiled", Stored(ele).NameColumn);
        }

        [Fact]
        public void ChangeElementGroupStoresTheChosenGroup()
        {
            var ele = Current("Roof", "1");
            var group = Group("C");

            Answer(() => _main.Call("btProjectElementChangeElementGroup_Click", null, null),
                dlg => { ((EntityEditDlg_ElementGroup)dlg).SelectedEntity = group; Click(dlg, "btClose"); });

            Assert.Equal("C", Stored(ele).GroupRow_ElementGroupID);
            // Besides the stored group ID, the in-memory element points at the same group object.
            Assert.Same(group, ele.GroupRow);
        }

        [Fact]
        public void EditValueStoresTheNewFormulaAndItsValue()
        {
            var ele = Current("Door", "1");

            // The formula "(2+3)*4" is stored as typed and its value, 20, is stored as the factor.
            Answer(() => _main.Call("btProjectElementEditValue_Click", null, null), dlg => Calc(dlg, "(2+3)*4"));

            Assert.Equal(20, Stored(ele).Factor);
            Assert.Equal("(2+3)*4", Stored(ele).FactorString);
        }

        [Fact]
        public void SetToZeroKeepsTheOldFormulaInBrackets()
        {
            var ele = Current("Window", "12*3");

            // After a Yes, the factor becomes 0 and the old formula "12*3" is kept in brackets
            // after the zero.
            Answer(() => _main.Call("miProjectElementValueSetToZero_Click", null, null), Yes);

            Assert.Equal(0, Stored(ele).Factor);
            Assert.Equal("0 [12*3]", Stored(ele).FactorString);
        }

        [Fact]
        public void MultiplyWrapsTheFormula()
        {
            var ele = Current("Stairs", "12");

            // The answers come in order: multiplier "1.5", then Yes. 12 × 1.5 = 18, and the
            // formula becomes "(12) * (1.5)".
            Answer(() => _main.Call("miProjectElementValueMultiplicator_Click", null, null), dlg => Calc(dlg, "1.5"), Yes);

            Assert.Equal(18, Stored(ele).Factor);
            Assert.Equal("(12) * (1.5)", Stored(ele).FactorString);
        }

        /// <summary>Multiply wraps the factor of an element that has no formula.</summary>
        [Fact]
        public void MultiplyWrapsTheFactorOfAnElementWithoutFormula()
        {
            // With an empty formula the factor is set to 12 directly and stored. The wrapped
            // formula is then built from that value.
            var ele = Current("Slab", "");
            ele.Factor = 12;
            _main.Data.UpdateEntityInDb(ele);

            Answer(() => _main.Call("miProjectElementValueMultiplicator_Click", null, null), dlg => Calc(dlg, "1.5"), Yes);

            Assert.Equal(18, Stored(ele).Factor);
            Assert.Equal("(12) * (1.5)", Stored(ele).FactorString);
        }

        [Fact]
        public void ReplaceVariablesPutsTheirValuesInTheFormula()
        {
            // The variable "Height" is reused if present, or else created with 2.5, attached to
            // the project and stored. It is not removed afterwards.
            var height = Prj.Variables.FirstOrDefault(v => v.VariableName == "Height");
            if (height == null)
            {
                height = new Variable { VariableName = "Height", Value = 2.5 };
                height.SetProject(Prj);
                height.SetParentItem(Prj);
                Prj.Variables.Add(height);
                _main.Data.AddEntityToDb(height);
            }
            var ele = Current("Column", "2*{Height}");

            Answer(() => _main.Call("miProjectElementReplaceVariableWithValue_Click", null, null), Yes);

            // "{Height}" is replaced by its value 2.5, which gives "2*2.5".
            Assert.Equal("2*2.5", Stored(ele).FactorString);
        }

        [Fact]
        public void DuplicateAddsACopyBelowTheOriginal()
        {
            var ele = Current("Beam", "3");

            // The answers close the group dialog unchanged and give the copy the quantity 4.
            Answer(() => _main.Call("btProjectElementDuplicate_Click", null, null),
                dlg => Click(dlg, "btClose"), dlg => Calc(dlg, "4"));

            // The copy is found by name as the one "Beam" element that is not the original.
            var copy = Prj.Elements.Single(e => e.Name == "Beam" && e != ele);
            Assert.Equal(4, Stored(copy).Factor);
            // The copy sits right after the original: if the original has index 5, the copy has 6.
            Assert.Equal(ele.SortIndex + 1, Stored(copy).SortIndex);
            Assert.Same(copy, _main.Call("get_currentProjectElement"));
        }

        [Fact]
        public void DeleteRemovesTheElement()
        {
            var ele = Current("Ceiling", "1");

            Answer(() => _main.Call("btProjectElementDelete_Click", null, null), Yes);

            Assert.Null(Stored(ele));
            Assert.DoesNotContain(ele, Prj.Elements);
        }

        [Fact]
        public void CatalogueElementsDroppedOnARowComeInFrontOfItInTheirOrder()
        {
            // Two project elements are made, and "Top" ends up current. Two catalogue elements are
            // then made, with "first" current and "second" also selected, so both are dragged.
            Current("Base", "1");
            var target = Current("Top", "1");
            var first = NewElement(Cat, "Kerb " + Guid.NewGuid(), "1");
            var second = NewElement(Cat, "Gully " + Guid.NewGuid(), "1");
            var catalogue = Grid("gvCatalogueElements");
            catalogue.RefreshKeepScrollPos();
            _main.Call("set_currentCatalogueElement", first);
            catalogue.Rows.Single(r => r.DataBoundItem == second).IsSelected = true;

            // Dropping onto the "Top" row gives one group answer and one quantity answer for the
            // whole drop.
            DropOnProject("gvCatalogueElements", target, dlg => Click(dlg, "btClose"), dlg => Calc(dlg, "4"));

            var order = new[] { "Base", first.NameColumn, second.NameColumn, "Top" };
            // Other elements may exist in the project, so only these four names are kept before
            // their order is compared. The expected order is Base, first, second, Top.
            Assert.Equal(order, Prj.Elements.OrderBy(e => Stored(e).SortIndex).Select(e => e.NameColumn).Where(order.Contains));
            // After the insert the in-memory sort indexes are exactly 1 to n, with no gap or
            // duplicate.
            Assert.Equal(Enumerable.Range(1, Prj.Elements.Count), Prj.Elements.Select(e => e.SortIndex).OrderBy(i => i));
            foreach (var ele in new[] { first, second })
            {
                Cat.Elements.Remove(ele);
                ele.Delete(_main.Data);
            }
        }

        [Fact]
        public void CataloguePositionDroppedOnTheProjectBecomesAnElement()
        {
            // The position number is "01." plus four GUID characters, so each run adds a new
            // number.
            var position = new Position { PositionNumber = "01." + Guid.NewGuid().ToString().Substring(0, 4), Name = "Render" };
            position.SetProject(Cat);
            Cat.Positions.Add(position);
            _main.Data.AddEntityToDb(position);
            Grid("gvCataloguePositions").RefreshKeepScrollPos();
            Grid("gvCataloguePositions").CurrentRow = Grid("gvCataloguePositions").Rows.Single(r => r.DataBoundItem == position);
            Grid("gvCataloguePositions").CurrentRow.IsSelected = true;
            // over the catalogue element's positions with no catalogue element current it is refused
            var elements = Grid("gvCatalogueElements");
            // The catalogue element grid's current row is cleared for the drag over check and put
            // back before the assertion. A failing assertion therefore leaves the grid as it was.
            var shown = elements.CurrentRow;
            elements.CurrentRow = null;
            var over = new RadDragOverEventArgs(new SnapshotDragItem(Grid("gvCataloguePositions").TableElement.VisualRows.First(r => r.RowInfo == Grid("gvCataloguePositions").CurrentRow)),
                Grid("gvCatalogueElementPositions").TableElement);
            _main.Call("DragDropService_PreviewDragOver", null, over);
            elements.CurrentRow = shown;
            Assert.False(over.CanDrop);

            // The answers close the group dialog, give quantity 7, and confirm a message box with
            // OK.
            DropOnProject("gvCataloguePositions", null, dlg => Click(dlg, "btClose"), dlg => Calc(dlg, "7"), dlg => Click(dlg, "radMessageBoxButtonOK"));

            var added = Prj.Elements.Single(e => e.NameColumn == "Render");
            Assert.Equal(7, Stored(added).Factor);
            Assert.Equal(position.PositionNumber, added.ElementPositions.Single().Position.PositionNumber);
            // The element gets a position with the same number, not the catalogue's Position
            // object itself.
            Assert.NotSame(position, added.ElementPositions.Single().Position);
        }

        [Fact]
        public void ReplaceByCatalogueElementKeepsTheQuantity()
        {
            var source = NewElement(Cat, "Brick wall " + Guid.NewGuid(), "1");
            Grid("gvCatalogueElements").RefreshKeepScrollPos();
            _main.Call("set_currentCatalogueElement", source);
            var old = Current("Wood wall", "5*2");

            // The current catalogue element replaces the current project element after a Yes.
            Answer(() => _main.Call("btProjectElementReplace_Click", null, null), Yes);

            Assert.Null(Stored(old));
            var replaced = Prj.Elements.Single(e => e.NameColumn == source.NameColumn);
            // The replacement keeps the old quantity, 5*2 = 10, and takes the old element's sort
            // index.
            Assert.Equal(10, Stored(replaced).Factor);
            Assert.Equal(old.SortIndex, Stored(replaced).SortIndex);
            Cat.Elements.Remove(source);
            source.Delete(_main.Data);
        }

        [Fact]
        public void ImageOfTheProjectIsAssignedToTheElement()
        {
            // The image is stored with the project and is not deleted afterwards.
            var image = new QCDatabase.Entities.Image { Description = "Detail", Format = "png", ImageData = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="), CreationTime = DateTime.Now };
            image.SetProject(Prj);
            Prj.Images.Add(image);
            _main.Data.AddEntityToDb(image);
            var ele = Current("Facade", "1");

            Answer(() => _main.Call("btProjectElementPhoto_Click", null, null), dlg =>
            {
                // The dialog answer selects the image in the available list, moves it to the
                // assigned list, and closes the dialog.
                var available = (RadListView)dlg.Controls.Find("lvAvailableImages", true).Single();
                available.SelectedItem = available.Items.Single(i => i.DataBoundItem == image);
                Click(dlg, "btAddImageToAssigned");
                Click(dlg, "btClose");
            });

            Assert.Same(image, ele.ElementImages.Single().Image);
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Single(db.ElementImages.Where(i => i.Element_ElementID == ele.ElementID));
        }

        [Fact]
        public void DescriptionsWindowAssignsADescriptionToTheElement()
        {
            var desc = NewDescription(Prj, "Primer and two coats");
            var ele = Current("Paint", "1");

            // The descriptions window is not answered through Answer. Its instance is read from
            // the _descDialog field and driven directly.
            _main.Call("btProjectElementDescriptions_Click", null, null);
            var dlg = _main.Field<DescriptionEditDlg>("_descDialog");
            var available = (RadGridView)dlg.Controls.Find("gvAvailableDescriptions", true).Single();
            available.CurrentRow = available.Rows.Single(r => r.DataBoundItem == desc);
            Click(dlg, "btAddDesc");
            // The window is hidden at the end so it is not left showing for the next test.
            dlg.Visible = false;

            Assert.Same(ele, dlg.CurrentElementRow);
            Assert.Same(desc, ele.ElementDescriptions.Single().Description);
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Single(db.ItemDescriptions.Where(d => d.Parent_ItemID == ele.ElementID));
        }

        /// <summary>A description duplicated in the descriptions window is the one edited next; the original keeps its text.</summary>
        [Fact]
        public void DuplicatedDescriptionIsTheOneEdited()
        {
            var desc = NewDescription(Prj, "Two coats");
            Current("Door", "1");

            _main.Call("btProjectElementDescriptions_Click", null, null);
            var dlg = _main.Field<DescriptionEditDlg>("_descDialog");
            var available = Find<RadGridView>(dlg, "gvAvailableDescriptions");
            available.CurrentRow = available.Rows.Single(r => r.DataBoundItem == desc);
            Click(dlg, "btEditDuplicate");
            Find<RadTextBox>(dlg, "tbEditText").Text = "Three coats";
            Click(dlg, "btSaveEdit");
            dlg.Visible = false;

            // After saving, the grid's current row is the duplicate carrying the new text. The
            // stored original still has "Two coats".
            Assert.NotSame(desc, available.CurrentRow.DataBoundItem);
            Assert.Equal("Three coats", ((Description)available.CurrentRow.DataBoundItem).LongText);
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal("Two coats", db.Descriptions.Single(d => d.DescriptionID == desc.DescriptionID && d.ProjectID == Prj.ProjectID).LongText);
        }

        /// <summary>The position descriptions window opens for an element without positions.</summary>
        [Fact]
        public void PositionDescriptionsOpenForAnElementWithoutPositions()
        {
            Current("Lintel", "1");

            _main.Call("btProjectElementPositionDescriptions_Click", null, null);

            var dlg = _main.Field<DescriptionEditDlg>("_descDialog");
            Assert.True(dlg.Visible);
            dlg.Visible = false;
        }

        [Fact]
        public void NewDescriptionIsSavedWithoutABuildingStep()
        {
            Current("Plaster", "1");
            // Requires a project with no building steps; the description is then saved in that
            // state.
            Assert.Empty(Prj.BuildingSteps);

            _main.Call("btProjectElementDescriptions_Click", null, null);
            var dlg = _main.Field<DescriptionEditDlg>("_descDialog");
            Click(dlg, "btEditNew");
            // The new description is read from the current row right after btEditNew, before its
            // text is saved.
            var desc = (Description)Find<RadGridView>(dlg, "gvAvailableDescriptions").CurrentRow.DataBoundItem;
            Find<RadTextBox>(dlg, "tbEditText").Text = "Lime plaster, two coats";
            Click(dlg, "btSaveEdit");
            dlg.Visible = false;

            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal("Lime plaster, two coats", db.Descriptions.Single(d => d.DescriptionID == desc.DescriptionID && d.ProjectID == Prj.ProjectID).LongText);
        }

        [Fact]
        public void DescriptionOverviewShowsTheTextsOfTheSelectedElement()
        {
            var desc = NewDescription(Prj, "Sand and cement");
            var ele = NewElement(Prj, "Screed", "1");
            // The description link is built by hand between element and description. It is then
            // stored and added to the project.
            var link = new ItemHasDescription();
            link.SetProject(Prj);
            link.SetParent(ele);
            link.SetDescription(desc);
            _main.Data.AddEntityToDb(link);
            Prj.ItemDescriptions.Add(link);
            var overview = _main.Field<Telerik.WinControls.UI.Docking.ToolWindow>("winDescriptionOverview");
            // The overview's dock state is saved, set to AutoHide while the current element
            // changes, and then restored.
            var state = overview.DockState;
            overview.DockState = Telerik.WinControls.UI.Docking.DockState.AutoHide;

            Grid("gvProjectElements").RefreshKeepScrollPos();
            _main.Call("set_currentProjectElement", ele);
            overview.DockState = state;

            // StartsWith allows the text box to contain more than this one description's text.
            Assert.StartsWith("Sand and cement", _main.Field<Control>("tbDescriptionTexts").Text);
        }

        [Fact]
        public void MoveFirstAndDownChangeTheSortIndex()
        {
            Current("Slab", "1");
            var second = Current("Plaster", "1");

            // Both moves act on the current element, "Plaster". Moving it first gives index 1, and
            // moving it down once gives 2.
            _main.Call("btProjectElementMoveFirst_Click", null, null);
            Assert.Equal(1, Stored(second).SortIndex);

            _main.Call("btProjectElementMoveDown_Click", null, null);
            Assert.Equal(2, Stored(second).SortIndex);
        }
    }
}
