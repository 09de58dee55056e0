/*
 * Extends RadGridView with scroll-position preservation around updates and refreshes, row repaint
 * helpers, and row lookup and navigation that behave the same whether or not the grid is grouped.
 * When group descriptors exist, the first-row, next/previous and containment lookups walk the
 * DataGroup contents instead of the flat ChildRows. One saved scroll value links
 * SaveCurrentScrollPosition to RestoreSavedScrollPosition, so BeginUpdateKeepScrollPos should
 * precede EndUpdateKeepScrollPos. The constructor hooks cell formatting that blanks integer zeros
 * in decimal columns unless a setting shows them.
 */
using QuickCalc.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;


namespace QCRadUI
{
    public class QCRadGridView : RadGridView
    {
        /// <summary>
        /// Vertical scroll value shared between save and restore; it starts at 0, so restoring
        /// without a prior save sets the value to 0.
        /// </summary>
        int _SavedScrollPos;

        public void SaveCurrentScrollPosition()
        {
            _SavedScrollPos = TableElement.VScrollBar.Value;
        }

        public void RestoreSavedScrollPosition()
        {
            TableElement.VScrollBar.Value = (_SavedScrollPos);
        }

        /// <summary>
        /// The position is saved before BeginUpdate, so it reflects the grid as the user last saw
        /// it.
        /// </summary>
        public void BeginUpdateKeepScrollPos()
        {
            SaveCurrentScrollPosition();
            BeginUpdate();
        }

        /// <summary>
        /// EndUpdate runs first so that the restored value applies to the rebuilt layout.
        /// </summary>
        public void EndUpdateKeepScrollPos(bool notify = true)
        {
            EndUpdate(notify);
            RestoreSavedScrollPosition();
        }

        public void InvalidateSelectedRows()
        {
            foreach(GridViewRowInfo row in SelectedRows) { row.InvalidateRow(); }  
        }
        public void InvalidateAllRows()
        {
            foreach (GridViewRowInfo row in Rows) { row.InvalidateRow(); }
        }
        /// <summary>
        /// VisualRows can hold non-data elements such as group headers; the type check skips them
        /// and repaints only on-screen data rows.
        /// </summary>
        public void InvalidateVisibleRows()
        {
            foreach (GridRowElement rowElem in TableElement.VisualRows)
            {
                if (rowElem is GridDataRowElement rowElemRef) { rowElemRef.RowInfo.InvalidateRow();}
            }
        }
        public void RefreshKeepScrollPos() //attempt to refresh the grid and restore the scroll position
        {
            int savedScrollPos = this.TableElement.VScrollBar.Value;
            this.MasterTemplate.Refresh();
            // If the old value cannot be set, for example because the range shrank, it falls back
            // to mid-range: a Maximum of 400 gives 200.
            try { this.TableElement.VScrollBar.Value = savedScrollPos; } catch { this.TableElement.VScrollBar.Value = this.TableElement.VScrollBar.Maximum / 2; }
        }
        public List<T> GetSelectedRowsDataBoundItems<T>() where T : class
        {
            // Rows whose bound item is not a T give null entries, so the list length equals the
            // number of selected rows.
            return SelectedRows.Select(row => row.DataBoundItem as T).ToList();
        }

        /// <summary>
        /// Returns null when there are no rows; when grouped, it returns the first item of the
        /// first non-empty group.
        /// </summary>
        public GridViewRowInfo GetFirstRow()
        {
            if (this.GroupDescriptors.Count == 0)
            {
                return ChildRows.Count > 0 ? ChildRows[0] : null;
            }
            else
            {
                foreach (DataGroup group in this.Groups)
                {
                    if (group.ItemCount > 0) return group[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Needs a non-null CurrentRow. When grouped, the index and count are taken within the
        /// current row's group. With a group of 3 and the current index 2, 3 &gt; 3 fails, so
        /// turnaround returns the row before (index 1) and no turnaround wraps to index 0.
        /// </summary>
        public GridViewRowInfo GetRowAfterCurrent(bool turnaround = true)
        {
            int curIndex = CurrentRow.Index;
            int rowCount = 0;
            GridViewChildRowCollection rows = ChildRows;

            if (this.GroupDescriptors.Count == 0)
            {
                rowCount = ChildRows.Count;
                
            }
            else
            {
                DataGroup group = CurrentRow.Group;
                rowCount = group.ItemCount;
                rows = group.GroupRow.ChildRows;
            }

            if (rowCount > (curIndex + 1))
            {
                return rows.FirstOrDefault(r => r.Index == (curIndex + 1));
            }
            else 
            {
                if (turnaround) { return GetRowBeforeCurrent(); }
                else { return rows.FirstOrDefault(r => r.Index == 0); }
            }
        }

        public GridViewRowInfo GetRowBeforeCurrent()
        {
            int curIndex = CurrentRow.Index;
            int rowCount = 0;
            GridViewChildRowCollection rows = ChildRows;

            if (this.GroupDescriptors.Count == 0)
            {
                rowCount = ChildRows.Count;
            }
            else
            {
                DataGroup group = CurrentRow.Group;
                rowCount = group.ItemCount;
                rows = group.GroupRow.ChildRows;
            }

            // At index 0 this wraps to the last row, index rowCount - 1.
            if (curIndex > 0) { return rows.FirstOrDefault(r => r.Index == (curIndex - 1)); }
            else { return rows.FirstOrDefault(r => r.Index == (rowCount - 1)); }
        }

        /// <summary>
        /// Selects only the first row matching the index, and the group key when one is given,
        /// compared as text; if nothing matches, the selection stays empty. The current row changes
        /// only when none exists or setCurrentRow is true.
        /// </summary>
        public void SelectIndex(int index, string groupKey = null, bool setCurrentRow = false)
        {
            ClearSelection();
            foreach (GridViewRowInfo row in Rows)
            {
                if (groupKey != null)
                {
                    row.IsSelected = row.Group.Key.ToString().Equals(groupKey) && row.Index == index;
                }
                else
                {
                    row.IsSelected = row.Index == index;
                }

                if ((CurrentRow == null || setCurrentRow) && row.IsSelected) { CurrentRow = row; }
                if (row.IsSelected) { break; }
            }
        }

        public bool ContainsRow(GridViewRowInfo row)
        {
            if (this.GroupDescriptors.Count == 0)
            {
                return this.ChildRows.Contains(row);

            }
            else
            {
                foreach (DataGroup group in Groups)
                {
                    if (group.Contains(row)) { return true; }
                }
            }
            return false;
        }

        public QCRadGridView()
        {
            // Uses the base grid's theme class so that themes styled for RadGridView also apply to
            // this subclass.
            this.ThemeClassName = "Telerik.WinControls.UI.RadGridView";
            this.CellFormatting += QCRadGridView_CellFormatting;
        }

        /// <summary>
        /// Only boxed int values are blanked; decimal or other value types keep their text.
        /// </summary>
        private void QCRadGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            //Hides the value in the cell if its a zero and hide zeros is checked in setting.
            if (e.Column is GridViewDecimalColumn && e.CellElement.Value is int && (int)e.CellElement.Value == 0 
                && !QuickCalcSettings.Default.App_GridView_ShowZeroCounts) { e.CellElement.Text = ""; }
        }

        public GridDataCellElement GetCellAtPoint(Point clickPoint)
        {
            // clickPoint is in screen coordinates and is converted to client coordinates; the
            // result is null unless the point is over a data cell.
            return this.ElementTree.GetElementAtPoint(PointToClient(clickPoint)) as GridDataCellElement;
        }

    }
}
