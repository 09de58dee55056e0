using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using QuickCalc.Properties;

namespace QuickCalc
{
    /// <summary>
    /// Options, menu texts and saved status shared by the program's grids. A grid's status (its
    /// layout, current and selected rows by a key column, and scroll position) is kept for the
    /// running program under the names of its form and grid.
    /// </summary>
    public static class GridViewExtensions
    {
        private class GridViewStatus
        {
            public byte[] Layout;
            public string KeyColumn;
            public object CurrentKey;
            public List<object> SelectedKeys = new List<object>();
            public int ScrollValue;
        }

        private static readonly Dictionary<string, GridViewStatus> _savedStatus = new Dictionary<string, GridViewStatus>();

        /// <summary>
        /// Gives the grid's own menu items (named by what they do) the texts of the RadGrid_Text
        /// resources; the program's items keep theirs.
        /// </summary>
        public static void SetQCDefaultMenuItems(this RadDropDownMenu menu)
        {
            SetMenuItemTexts(menu.Items);
        }

        private static void SetMenuItemTexts(RadItemOwnerCollection items)
        {
            foreach (RadItem item in items)
            {
                switch (item.Name)
                {
                    case "BestFit": item.Text = Resources.RadGrid_Text_BestFit; break;
                    case "ClearSorting": item.Text = Resources.RadGrid_Text_ClearSorting; break;
                    case "ColumnChooser": item.Text = Resources.RadGrid_Text_ColumnChooser; break;
                    case "HideColumn": item.Text = Resources.RadGrid_Text_HideColumn; break;
                    case "PinAtLeft": item.Text = Resources.RadGrid_Text_PinAtLeft; break;
                    case "PinAtRight": item.Text = Resources.RadGrid_Text_PinAtRight; break;
                    case "PinnedState": item.Text = Resources.RadGrid_Text_PinnedState; break;
                    case "SortAscending": item.Text = Resources.RadGrid_Text_SortAscending; break;
                    case "SortDescending": item.Text = Resources.RadGrid_Text_SortDescending; break;
                    case "UnhideColumn": item.Text = Resources.RadGrid_Text_UnhideColumn; break;
                    case "UnpinColumn": item.Text = Resources.RadGrid_Text_UnpinColumn; break;
                }
                if (item is RadMenuItemBase menuItem)
                    SetMenuItemTexts(menuItem.Items);
            }
        }

        /// <summary>
        /// Options of a list grid: no rows added or deleted in the grid, no group panel, one or
        /// several selected rows, filtering on or off, and rows sorted by sortColumn if one is named.
        /// </summary>
        public static void SetDefaultOptions(this RadGridView gv, string sortColumn, bool multiSelect = false, bool enableFiltering = false)
        {
            gv.AllowAddNewRow = false;
            gv.AllowDeleteRow = false;
            gv.ShowGroupPanel = false;
            gv.MultiSelect = multiSelect;
            gv.EnableFiltering = enableFiltering;
            if (!string.IsNullOrEmpty(sortColumn))
            {
                gv.SortDescriptors.Clear();
                gv.SortDescriptors.Add(sortColumn, ListSortDirection.Ascending);
            }
        }

        public static void EnsureCurrentRowVisibility(this RadGridView gv, int scrollPos = -1)
        {
            // Only a positive scroll position is applied; the default -1 and 0 leave the scroll
            // bar where it is.
            if (scrollPos > 0)
                gv.TableElement.VScrollBar.Value = scrollPos;
            if (gv.CurrentRow != null)
                gv.CurrentRow.EnsureVisible();
        }

        /// <summary>
        /// Keeps the grid's status; rows are remembered by their value in keyColumn (a column's
        /// name or field name).
        /// </summary>
        public static void SaveGridViewStatus(this RadGridView gv, string keyColumn)
        {
            var status = new GridViewStatus { KeyColumn = keyColumn, ScrollValue = gv.TableElement.VScrollBar.Value };
            using (var stream = new MemoryStream())
            {
                gv.SaveLayout(stream);
                status.Layout = stream.ToArray();
            }
            string key = KeyColumnName(gv, keyColumn);
            if (key != null)
            {
                status.CurrentKey = gv.CurrentRow?.Cells[key].Value;
                status.SelectedKeys = gv.SelectedRows.Select(r => r.Cells[key].Value).ToList();
            }
            _savedStatus[StatusName(gv)] = status;
        }

        /// <summary>
        /// Puts back the status kept by SaveGridViewStatus, if there is one. The selection handler
        /// is detached meanwhile and then called once for the restored selection.
        /// </summary>
        public static void LoadGridViewStatus(this RadGridView gv, EventHandler selectionChanged = null)
        {
            if (!_savedStatus.TryGetValue(StatusName(gv), out GridViewStatus status))
                return;
            if (selectionChanged != null)
                gv.SelectionChanged -= selectionChanged;
            try
            {
                using (var stream = new MemoryStream(status.Layout))
                    gv.LoadLayout(stream);
                string key = KeyColumnName(gv, status.KeyColumn);
                if (key != null)
                {
                    gv.ClearSelection();
                    foreach (GridViewRowInfo row in gv.Rows)
                    {
                        object value = row.Cells[key].Value;
                        if (status.CurrentKey != null && Equals(value, status.CurrentKey))
                            gv.CurrentRow = row;
                        if (status.SelectedKeys.Any(k => Equals(k, value)))
                            row.IsSelected = true;
                    }
                }
                // The grid may reach less far now (fewer rows, not laid out yet).
                gv.TableElement.VScrollBar.Value = Math.Min(status.ScrollValue, gv.TableElement.VScrollBar.Maximum);
            }
            finally
            {
                if (selectionChanged != null)
                    gv.SelectionChanged += selectionChanged;
            }
            selectionChanged?.Invoke(gv, EventArgs.Empty);
        }

        private static string StatusName(RadGridView gv)
        {
            return gv.FindForm()?.Name + "." + gv.Name;
        }

        private static string KeyColumnName(RadGridView gv, string keyColumn)
        {
            return gv.Columns.FirstOrDefault(c => c.Name == keyColumn || c.FieldName == keyColumn)?.Name;
        }
    }
}
