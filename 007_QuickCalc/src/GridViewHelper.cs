/*
 * Finds, selects and counts rows of Telerik RadGridView controls by their bound objects, by
 * Position numbers or by cell values. Each search walks the grid's top-level ChildRows and, where
 * a row has children (as group rows do when grouping is on), one level below it. The single-item
 * lookup compares objects by reference, while the multi-select uses List.Contains.
 * GetNextDataBoundItemAfterSelection picks a neighbour of the current selection, and
 * GetSelectedRowsDataBoundItems casts the bound items of the selected rows.
 */
namespace QuickCalc
{
    using System.Collections.Generic;
    using Telerik.WinControls.UI;
    using System.ComponentModel;
    using System.Linq;
    using System;
    using Telerik.WinControls.Data;
    using QCDatabase;
    using QCDatabase.Entities;
    using QCRadUI;

    [DesignerCategory("Code")]
    public static class GridViewHelper
    {
        /// <summary>
        /// Makes the row bound to item current and selected, returning false for null arguments, an
        /// empty grid or no match. If item is already current, it only scrolls, selects and calls
        /// selChangedHandler. Otherwise it clears the selection and scans, and selChangedHandler is
        /// not called on that path.
        /// </summary>
        public static bool GridViewSetCurrentItemByDataboundObject(RadGridView gv, object item, bool scrollTo = true, EventHandler selChangedHandler = null)
        {
            if (gv == null || item == null)
            {
                return false;
            }

            if (gv.RowCount == 0)
            {
                return false;
            }

            if (gv.CurrentRow != null && gv.CurrentRow.DataBoundItem != null)
            {
                if (gv.CurrentRow.DataBoundItem == item)
                {
                    gv.EnsureCurrentRowVisibility();
                    gv.CurrentRow.IsSelected = true;
                    if (selChangedHandler != null)
                    {
                        selChangedHandler(gv, null);
                    }
                    return true;
                }
            }

            gv.ClearSelection();
            gv.CurrentRow = null;

            // Each top-level row's children are checked before the row itself. The first hit ends
            // the scan, so with duplicate bindings the earliest row wins; == on object compares
            // references.
            foreach (GridViewRowInfo row in gv.ChildRows)
            {
                if (row.HasChildRows())
                {
                    var found = false;
                    foreach (var childrow in row.ChildRows)
                    {
                        if (childrow.DataBoundItem != null)
                        {
                            if (childrow.DataBoundItem == item)
                            {
                                gv.CurrentRow = childrow;
                                found = true;
                                break;
                            }
                        }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                if (row.DataBoundItem != null)
                {
                    if (row.DataBoundItem == item)
                    {
                        gv.CurrentRow = row;
                        break;
                    }
                }
            }

            // If no row matched, no row is current or selected, and the method returns false.
            if (gv.CurrentRow == null)
            {
                return false;
            }

            gv.CurrentRow.IsSelected = true;
            if (scrollTo)
                gv.EnsureCurrentRowVisibility();
            return true;
        }

        /// <summary>
        /// Makes current the row bound to the Position whose PositionNumber equals item exactly,
        /// case included. The existing selection is not cleared, and the row is always scrolled
        /// into view whatever scrollTo says. selChangedHandler runs only on success.
        /// </summary>
        public static bool GridViewSetCurrentItemByPositionNumber(RadGridView gv, string item, bool scrollTo = true, EventHandler selChangedHandler = null)
        {
            if (gv == null || item == null)
            {
                return false;
            }

            if (gv.RowCount == 0)
            {
                return false;
            }

            gv.CurrentRow = null;

            foreach (GridViewRowInfo row in gv.ChildRows)
            {
                if (row.HasChildRows())
                {
                    var found = false;
                    foreach (var childrow in row.ChildRows)
                    {
                        if (childrow.DataBoundItem != null && childrow.DataBoundItem is Position && (childrow.DataBoundItem as Position).PositionNumber == item)
                        {
                            gv.CurrentRow = childrow;
                            gv.CurrentRow.IsSelected = true;
                            found = true;
                            break;
                        }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                if (row.DataBoundItem != null && row.DataBoundItem is Position && (row.DataBoundItem as Position).PositionNumber == item)
                {
                    gv.CurrentRow = row;
                    break;
                }
            }

            if (gv.CurrentRow == null)
            {
                return false;
            }

            gv.CurrentRow.EnsureVisible(true);
            if (selChangedHandler != null)
            {
                selChangedHandler(gv, null);
            }
            return true;
        }

        /// <summary>
        /// Selects every row whose bound object is in selItems and makes the first such row, in
        /// scan order, current. Returns how many rows end up selected; with no match the grid has
        /// no current row and the result is 0.
        /// </summary>
        public static int SelectRowsByDataboundObjects(this RadGridView gv, List<QCDbItem> selItems)
        {
            gv.ClearSelection();
            gv.CurrentRow = null;
            foreach (GridViewRowInfo row in gv.ChildRows)
            {
                if (row.HasChildRows())
                {
                    foreach (var childrow in row.ChildRows)
                    {
                        childrow.IsSelected = false;
                        if (selItems.Contains(childrow.DataBoundItem))
                        {
                            if (gv.CurrentRow == null)
                            {
                                gv.CurrentRow = childrow;
                            }
                            childrow.IsSelected = true;
                        }
                    }
                }
                row.IsSelected = false;
                if (selItems.Contains(row.DataBoundItem))
                {
                    if (gv.CurrentRow == null)
                    {
                        gv.CurrentRow = row;
                    }
                    row.IsSelected = true;
                }
            }
            return gv.SelectedRows.Count;
        }

        /// <summary>
        /// Selects rows whose cell in column columName holds a value in selItems; Contains uses
        /// Equals, so boxed numbers match by value. The current row is left as it was.
        /// </summary>
        public static void SelectRowsByColumnValues(this RadGridView gv, string columName, List<object> selItems )
        {
            gv.ClearSelection();
            foreach (GridViewRowInfo row in gv.ChildRows)
            {
                if (row.HasChildRows())
                {
                    foreach (var childrow in row.ChildRows)
                    {
                        childrow.IsSelected = false;
                        if (selItems.Contains(childrow.Cells[columName].Value))
                        {
                            childrow.IsSelected = true;
                        }
                    }
                }
                row.IsSelected = false;
                if (selItems.Contains(row.Cells[columName].Value))
                {
                    row.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Casts the untyped result; a null result stays null for reference types.
        /// </summary>
        public static T GetNextDataBoundItemAfterSelection<T>(this RadGridView gv)
        {
            return (T)GetNextDataBoundItemAfterSelection(gv);
        }

        /// <summary>
        /// Without grouping, returns the row after the highest selected index, otherwise the row
        /// before the lowest, otherwise null. Example: five rows with rows 3 and 4 selected; there
        /// is no row 5, so row 2 is returned. Needs at least one selected row, since Max over an
        /// empty selection throws.
        /// </summary>
        public static object GetNextDataBoundItemAfterSelection(this RadGridView gv)
        {
            object nextItem = null;
            if (gv.GroupDescriptors.Count == 0)
            {
                var biggestSelIndex = gv.SelectedRows.Max(r => r.Index);
                if (gv.ChildRows.Count > biggestSelIndex + 1)
                {
                    return gv.ChildRows[biggestSelIndex + 1].DataBoundItem;
                }
                else
                {
                    var minSelIndex = gv.SelectedRows.Min(r => r.Index);
                    if (minSelIndex >= 1)
                    {
                        return gv.ChildRows[minSelIndex - 1].DataBoundItem;
                    }
                    return null;
                }
            }

            // With grouping, the current row's group is scanned forward from its Index for an
            // unselected row, then backward, and finally all groups are searched. Returns null if
            // every row is selected.
            var grp = gv.CurrentRow.Group;
            for (int i = gv.CurrentRow.Index; i < grp.ItemCount; i++)
            {
                if (!grp[i].IsSelected)
                {
                    return grp[i].DataBoundItem;
                }
            }

            for (int i = gv.CurrentRow.Index; i >= 0; i--)
            {
                if (!grp[i].IsSelected)
                {
                    return grp[i].DataBoundItem;
                }
            }


            foreach (var groupRow in gv.ChildRows)
            {
                foreach (var childrow in groupRow.ChildRows)
                {
                    if (!childrow.IsSelected)
                    {
                        return childrow.DataBoundItem;
                    }
                }
            }

            return nextItem;
        }

        /// <summary>
        /// Ungrouped, returns the top-level row count. Grouped, returns the sum of the rows under
        /// each group row, so headers are not counted; two groups of 3 and 4 rows give 7.
        /// </summary>
        public static int GetVisibleRowCount(RadGridView gv)
        {
            if (gv.GroupDescriptors.Count == 0)
                return gv.ChildRows.Count;

            int sum = 0;
            foreach (var groupRow in gv.ChildRows)
            {
                sum += groupRow.ChildRows.Count;
            }
            return sum;
        }

        /// <summary>
        /// Collects the bound items of the selected rows in SelectedRows order. Every selected row
        /// must be bound to a T, or the cast throws.
        /// </summary>
        public static List<T> GetSelectedRowsDataBoundItems<T>(RadGridView gv)
        {
            var l = new List<T>();
            foreach (GridViewRowInfo ri in gv.SelectedRows)
            {
                l.Add((T)ri.DataBoundItem);
            }
            return l;
        }
    }
}
