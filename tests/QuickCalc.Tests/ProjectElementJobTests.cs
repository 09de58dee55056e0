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

namespace QuickCalc.Tests
{
    /// <summary>
    /// The project element jobs of the main window, each through its button's handler on the
    /// fixture's project; the elements a test makes are deleted after it (the demo allows few).
    /// </summary>
    [Collection("MainForm")]
    public class ProjectElementJobTests : IDisposable
    {
        private readonly MainFormFixture _main;
        private readonly List<Element> _before;

        public ProjectElementJobTests(MainFormFixture main)
        {
            _main = main;
            _before = Prj.Elements.ToList();
        }

        public void Dispose()
        {
            foreach (var ele in Prj.Elements.Except(_before).ToList()) ele.Delete(_main.Data);
            Grid("gvProjectElements").RefreshKeepScrollPos();
        }

        private Project Prj => _main.Data.CurrentProject;
        private Project Cat => _main.Data.CurrentCatalogue;
        private QCRadGridView Grid(string name) => _main.Field<QCRadGridView>(name);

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
            var ele = new Element(prj) { NameColumn = name, FactorString = formula, SortIndex = prj.Elements.Count + 1 };
            ele.SetProject(prj);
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
            _main.Call("set_currentProjectElement", ele);
            return ele;
        }

        private Element Stored(Element ele)
        {
            using (var db = _main.Data.GetNewEditContext(true, false))
                return db.Elements.SingleOrDefault(e => e.ElementID == ele.ElementID && e.ProjectID == ele.ProjectID);
        }

        private static void Calc(Form dlg, string formula)
        {
            dlg.Controls.Find("tbCalcString", true).Single().Text = formula;
            Click(dlg, "btOK");
        }

        private static void Yes(Form box) => Click(box, "radMessageBoxButtonYes");

        [Fact]
        public void CatalogueElementDroppedOnTheProjectComesInWithGroupAndQuantity()
        {
            var source = NewElement(Cat, "Wall " + Guid.NewGuid(), "1");
            var catalogue = Grid("gvCatalogueElements");
            catalogue.RefreshKeepScrollPos();
            _main.Call("set_currentCatalogueElement", source);
            ((QCGridBehavior)catalogue.GridBehavior).SelectedRows.Add(catalogue.CurrentRow);
            var dragged = catalogue.TableElement.VisualRows.First(r => r.RowInfo == catalogue.CurrentRow);
            var drop = new RadDropEventArgs(new SnapshotDragItem(dragged), Grid("gvProjectElements").TableElement);
            var group = Group("B");

            Answer(() => _main.Call("DragDropService_PreviewDragDrop", null, drop),
                dlg => { ((EntityEditDlg_ElementGroup)dlg).SelectedEntity = group; Click(dlg, "btClose"); },
                dlg => Calc(dlg, "2*3"));

            var added = Prj.Elements.Single(e => e.Name == source.Name);
            var stored = Stored(added);
            Assert.Equal(6, stored.Factor);
            Assert.Equal("2*3", stored.FactorString);
            Assert.Equal("B", stored.GroupRow_ElementGroupID);
            Assert.Same(added, _main.Call("get_currentProjectElement"));
            Assert.Single(Grid("gvProjectElements").Rows, r => r.DataBoundItem == added);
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
            Assert.Same(group, ele.GroupRow);
        }

        [Fact]
        public void EditValueStoresTheNewFormulaAndItsValue()
        {
            var ele = Current("Door", "1");

            Answer(() => _main.Call("btProjectElementEditValue_Click", null, null), dlg => Calc(dlg, "(2+3)*4"));

            Assert.Equal(20, Stored(ele).Factor);
            Assert.Equal("(2+3)*4", Stored(ele).FactorString);
        }

        [Fact]
        public void SetToZeroKeepsTheOldFormulaInBrackets()
        {
            var ele = Current("Window", "12*3");

            Answer(() => _main.Call("miProjectElementValueSetToZero_Click", null, null), Yes);

            Assert.Equal(0, Stored(ele).Factor);
            Assert.Equal("0 [12*3]", Stored(ele).FactorString);
        }

        [Fact]
        public void MultiplyWrapsTheFormula()
        {
            var ele = Current("Stairs", "12");

            Answer(() => _main.Call("miProjectElementValueMultiplicator_Click", null, null), dlg => Calc(dlg, "1.5"), Yes);

            Assert.Equal(18, Stored(ele).Factor);
            Assert.Equal("(12) * (1.5)", Stored(ele).FactorString);
        }

        [Fact]
        public void ReplaceVariablesPutsTheirValuesInTheFormula()
        {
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

            Assert.Equal("2*2.5", Stored(ele).FactorString);
        }

        [Fact]
        public void DuplicateAddsACopyBelowTheOriginal()
        {
            var ele = Current("Beam", "3");

            Answer(() => _main.Call("btProjectElementDuplicate_Click", null, null),
                dlg => Click(dlg, "btClose"), dlg => Calc(dlg, "4"));

            var copy = Prj.Elements.Single(e => e.Name == "Beam" && e != ele);
            Assert.Equal(4, Stored(copy).Factor);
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
        public void MoveFirstAndDownChangeTheSortIndex()
        {
            Current("Slab", "1");
            var second = Current("Plaster", "1");

            _main.Call("btProjectElementMoveFirst_Click", null, null);
            Assert.Equal(1, Stored(second).SortIndex);

            _main.Call("btProjectElementMoveDown_Click", null, null);
            Assert.Equal(2, Stored(second).SortIndex);
        }
    }
}
