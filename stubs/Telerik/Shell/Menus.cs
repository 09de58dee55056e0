// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadMenuItemBase : RadButtonItem
    {
        public RadMenuItemBase()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; }
    }

    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            Text = text;
        }

        public RadMenuItem(string text, object tag) : this(text)
        {
            Tag = tag;
        }

        public bool IsChecked { get; set; }
    }

    public class RadMenuSeparatorItem : RadMenuItemBase
    {
    }

    /// <summary>A menu item that shows a control.</summary>
    public class RadMenuHostItem : RadMenuItemBase
    {
        public RadMenuHostItem(Control control)
        {
            HostedControl = control;
        }

        public Control HostedControl { get; set; }
    }

    /// <summary>
    /// A drop-down of RadItems. Show builds a native ContextMenuStrip from Items: menu items
    /// (with their sub-items), separators and host items; a click on a native item clicks the RadItem.
    /// </summary>
    public class RadDropDownMenu : Component
    {
        private ContextMenuStrip strip;

        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public bool IsShown => strip != null && strip.Visible;

        public void Show(Control control, Point location)
        {
            strip?.Dispose();
            strip = new ContextMenuStrip();
            foreach (RadItem item in Items)
            {
                strip.Items.Add(ToNative(item));
            }
            if (control != null)
            {
                strip.Show(control, location);
            }
            else
            {
                strip.Show(location);
            }
        }

        public void Show(Point screenLocation)
        {
            Show(null, screenLocation);
        }

        public void Hide() => strip?.Close();

        internal static ToolStripItem ToNative(RadItem item)
        {
            if (item is RadMenuSeparatorItem)
            {
                return new ToolStripSeparator();
            }
            if (item is RadMenuHostItem host)
            {
                return new ToolStripControlHost(host.HostedControl);
            }
            var native = new ToolStripMenuItem(item.Text, (item as RadButtonItem)?.Image)
            {
                Enabled = item.Enabled,
                ToolTipText = item.ToolTipText,
                Visible = item.Visibility == ElementVisibility.Visible,
                Checked = (item as RadMenuItem)?.IsChecked ?? false,
            };
            native.Click += (s, e) => item.PerformClick();
            if (item is RadMenuItemBase menuItem)
            {
                foreach (RadItem child in menuItem.Items)
                {
                    native.DropDownItems.Add(ToNative(child));
                }
            }
            return native;
        }
    }

    /// <summary>A context menu: Items shown in its DropDown.</summary>
    public class RadContextMenu : Component
    {
        public RadContextMenu()
        {
        }

        public RadContextMenu(IContainer container)
        {
            container?.Add(this);
        }

        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public RadItemOwnerCollection Items => DropDown.Items;

        public void Show(Control control, Point location) => DropDown.Show(control, location);
        public void Show(Point screenLocation) => DropDown.Show(screenLocation);
    }
}
