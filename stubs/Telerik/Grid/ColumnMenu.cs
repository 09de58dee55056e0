// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The default menu of a column header: sorting, the column chooser, hiding and showing
    /// columns, pinning and best fit. Its items are named by what they do, their texts are
    /// plain defaults the program may replace.
    /// </summary>
    internal static class ColumnMenu
    {
        public static RadDropDownMenu For(GridViewDataColumn column)
        {
            GridViewTemplate template = column.OwnerTemplate;
            var menu = new RadDropDownMenu();
            if (template.EnableSorting)
            {
                SortDescriptor sorted = template.SortDescriptors.FirstOrDefault(d => d.PropertyName == column.Name);
                menu.Items.Add(Item("SortAscending", "Sort ascending", () => Sort(template, column, ListSortDirection.Ascending)));
                menu.Items.Add(Item("SortDescending", "Sort descending", () => Sort(template, column, ListSortDirection.Descending)));
                menu.Items.Add(Item("ClearSorting", "Clear sorting", () => template.SortDescriptors.Remove(sorted))).Enabled = sorted != null;
                menu.Items.Add(new RadMenuSeparatorItem());
            }
            if (template.AllowColumnChooser)
            {
                RadItem chooser = null;
                chooser = menu.Items.Add(Item("ColumnChooser", "Column chooser", () => ShowChooser(template, chooser.Text)));
            }
            menu.Items.Add(Item("HideColumn", "Hide column", () => column.IsVisible = false)).Enabled = template.Columns.Count(c => c.IsVisible) > 1;
            var unhide = (RadMenuItem)Item("UnhideColumn", "Unhide column", null);
            foreach (GridViewDataColumn hidden in template.Columns.Where(c => !c.IsVisible && c.VisibleInColumnChooser))
            {
                unhide.Items.Add(Item("", hidden.HeaderText, () => hidden.IsVisible = true));
            }
            unhide.Enabled = unhide.Items.Count > 0;
            menu.Items.Add(unhide);
            var pinned = (RadMenuItem)Item("PinnedState", "Pinned state", null);
            pinned.Items.Add(Pin("PinAtLeft", "Pin at left", column, PinnedColumnSide.Left));
            pinned.Items.Add(Pin("PinAtRight", "Pin at right", column, PinnedColumnSide.Right));
            pinned.Items.Add(Pin("UnpinColumn", "Unpin column", column, PinnedColumnSide.None));
            menu.Items.Add(pinned);
            menu.Items.Add(new RadMenuSeparatorItem());
            menu.Items.Add(Item("BestFit", "Best fit", column.BestFit));
            return menu;
        }

        private static RadItem Item(string name, string text, Action click)
        {
            // The text stays the fixed English default given here. Telerik takes these menu texts
            // from its grid localization provider.
            var item = new RadMenuItem(text) { Name = name };
            if (click != null)
            {
                item.Click += (s, e) => click();
            }
            return item;
        }

        private static RadItem Pin(string name, string text, GridViewColumn column, PinnedColumnSide side)
        {
            var item = (RadMenuItem)Item(name, text, () => column.Pinned = side);
            item.IsChecked = column.Pinned == side && side != PinnedColumnSide.None;
            item.Enabled = column.Pinned != side;
            return item;
        }

        private static void Sort(GridViewTemplate template, GridViewColumn column, ListSortDirection direction)
        {
            template.SortDescriptors.Clear();
            template.SortDescriptors.Add(column.Name, direction);
        }

        /// <summary>A small window listing the template's columns; a ticked column shows.</summary>
        private static void ShowChooser(GridViewTemplate template, string title)
        {
            // A plain checked list stands in for Telerik's column chooser, where columns are
            // dragged between the chooser and the header. Here a click on a row shows or hides its
            // column at once.
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            var columns = template.Columns.Where(c => c.VisibleInColumnChooser).ToList();
            foreach (GridViewDataColumn column in columns)
            {
                list.Items.Add(column.HeaderText, column.IsVisible);
            }
            list.ItemCheck += (s, e) => columns[e.Index].IsVisible = e.NewValue == CheckState.Checked;
            var window = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(200, 250),
                Location = Control.MousePosition,
                Owner = template.Owner.FindForm(),
            };
            window.Controls.Add(list);
            template.Owner.Disposed += (s, e) => window.Dispose();
            window.Show();
        }
    }
}
