/*
 * Tests run against a real QCRadGridView on a shown form, bound to 30 variables named len0 to
 * len29. Each variable's Category cycles through Walls, Roof and Floor, and its Value equals its
 * index. The tests check which rows become visual elements, the order of selected items, filtering
 * and grouping, moving to the next or previous row within a group or filter, the summary row, and
 * cell formatting. xUnit builds a new instance for every test, so each test starts with a fresh
 * form and grid, and Dispose closes the form afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QCDatabase.Entities;
using QCRadUI;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>A shown QCRadGridView bound to variables, with the columns the variable pane gives them.</summary>
    public class GridTests : IDisposable
    {
        private readonly Form form = new Form { Width = 500, Height = 300 };
        /// <summary>
        /// AutoGenerateColumns is off, so only the three columns added in the constructor exist.
        /// The cell count in CellFormattingSeesEveryVisibleCell depends on there being exactly
        /// three.
        /// </summary>
        private readonly QCRadGridView grid = new QCRadGridView { Dock = DockStyle.Fill, MultiSelect = true, AutoGenerateColumns = false };
        private readonly List<Variable> variables = new List<Variable>();

        public GridTests()
        {
            string[] categories = { "Walls", "Roof", "Floor" };
            for (int i = 0; i < 30; i++)
            {
                // Index i gets category i % 3, so i = 4 is Roof. Values 0 to 29 add up to 435,
                // which the summary test expects.
                variables.Add(new Variable { VariableName = "len" + i, Category = categories[i % 3], Value = i });
            }
            // This column is named Name but reads VariableName. The other two columns take names
            // that match their properties.
            grid.Columns.Add(new GridViewTextBoxColumn("Name") { FieldName = "VariableName" });
            grid.Columns.Add(new GridViewDecimalColumn("Value"));
            grid.Columns.Add(new GridViewTextBoxColumn("Category"));
            form.Controls.Add(grid);
            grid.DataSource = variables;
            form.Show();
            // DoEvents lets the shown form lay out and create its visual rows before any test
            // reads them.
            Application.DoEvents();
        }

        public void Dispose() => form.Dispose();

        private void Repaint()
        {
            // A Reset update rebuilds the table element's rows, so the formatting events fire
            // again during the DoEvents that follows.
            grid.TableElement.Update(GridUINotifyAction.Reset);
            Application.DoEvents();
        }

        [Fact]
        public void RowsShowAndSelectedRowsGiveTheirItems()
        {
            Assert.Contains(grid.TableElement.VisualRows, r => r is GridDataRowElement && r.RowInfo.DataBoundItem == variables[0]);
            grid.ClearSelection();
            grid.Rows[3].IsSelected = true;
            grid.Rows[1].IsSelected = true;
            // Row 3 was selected before row 1, and the expected order is 3 then 1. The items
            // therefore come back in the order they were selected, not in grid order.
            Assert.Equal(new[] { variables[3], variables[1] }, grid.GetSelectedRowsDataBoundItems<Variable>());
        }

        [Fact]
        public void FilterAndGroupDescriptorsChangeChildRows()
        {
            grid.FilterDescriptors.Add("VariableName", FilterOperator.Contains, "LEN1");
            // Eleven rows match: len1 and len10 to len19. The match must ignore case, because the
            // filter text is upper case.
            Assert.Equal(11, grid.ChildRows.Count);
            grid.GroupDescriptors.Add("Category", ListSortDirection.Ascending);
            // Ascending grouping puts the keys in alphabetical order, so group index 1 is Roof.
            Assert.Equal(new object[] { "Floor", "Roof", "Walls" }, grid.ChildRows.Select(r => r.Group.Key));
            Assert.All(grid.ChildRows, r => Assert.IsType<GridViewGroupRowInfo>(r));
            Assert.Equal(11, grid.ChildRows.Sum(r => r.ChildRows.Count));
        }

        [Fact]
        public void RowAfterCurrentStaysInItsGroup()
        {
            grid.GroupDescriptors.Add("Category", ListSortDirection.Ascending);
            // Roof holds i = 1, 4, …, 28, which is 10 rows, numbered 0 to 9 within the group.
            DataGroup roof = grid.Groups[1];
            grid.CurrentRow = roof[2];
            Assert.Same(roof[3], grid.GetRowAfterCurrent());
            grid.CurrentRow = roof[roof.ItemCount - 1];
            // From Roof's last row, passing false wraps to the group's first row. The default call
            // then gives row 8, which shows that the first call did not move CurrentRow.
            Assert.Same(roof[0], grid.GetRowAfterCurrent(false));
            Assert.Same(roof[roof.ItemCount - 2], grid.GetRowAfterCurrent());
        }

        /// <summary>The row before the first shown row of a filtered grid is the last shown row.</summary>
        [Fact]
        public void RowBeforeFirstWrapsToLastShownRowWhenFiltered()
        {
            grid.FilterDescriptors.Add("VariableName", FilterOperator.Contains, "LEN1");
            grid.CurrentRow = grid.ChildRows[0];
            // With the 11 filtered rows, the row before the first one wraps to the eleventh, not
            // to a hidden row.
            Assert.Same(grid.ChildRows[grid.ChildRows.Count - 1], grid.GetRowBeforeCurrent());
        }

        [Fact]
        public void SummaryRowSumsAColumn()
        {
            var texts = new List<string>();
            // Only summary cells of the Value column are recorded. Their text is what the grid
            // shows after applying the "{0:N2}" format.
            grid.ViewCellFormatting += (s, e) => { if (e.CellElement is GridSummaryCellElement && e.Column.Name == "Value") texts.Add(e.CellElement.Text); };
            grid.SummaryRowsBottom.Add(new GridViewSummaryRowItem(new[] { new GridViewSummaryItem("Value", "{0:N2}", GridAggregateFunction.Sum) }));
            grid.MasterView.SummaryRows[0].PinPosition = PinnedRowPosition.Bottom;
            Repaint();
            // The expected text is built with ToString("N2") under the current culture, so the
            // test does not depend on the decimal or group separators.
            Assert.Contains(435.0.ToString("N2"), texts);
        }

        [Fact]
        public void CellFormattingSeesEveryVisibleCell()
        {
            var seen = new HashSet<Tuple<object, string>>();
            grid.CellFormatting += (s, e) => seen.Add(Tuple.Create(e.Row.DataBoundItem, e.Column.Name));
            Repaint();
            List<object> shown = grid.TableElement.VisualRows.OfType<GridDataRowElement>().Select(r => r.RowInfo.DataBoundItem).ToList();
            // The 300-pixel form shows at least 5 of the 30 rows but not all of them, so
            // formatting applies only to rows that have visual elements.
            Assert.InRange(shown.Count, 5, variables.Count - 1);
            Assert.Equal(variables.Take(shown.Count), shown);
            // A HashSet is used so that cells formatted more than once count once. Every shown row
            // times three columns must give exactly one entry.
            Assert.Equal(shown.Count * grid.Columns.Count, seen.Count);
        }
    }
}
