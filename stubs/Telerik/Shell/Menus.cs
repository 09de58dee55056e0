// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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
    /// A drop-down of RadItems. Show fills a native ContextMenuStrip from Items: menu items
    /// (with their sub-items), separators and host items; a click on a native item clicks the RadItem.
    /// </summary>
    public class RadDropDownMenu : Component
    {
        private ContextMenuStrip strip;

        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public bool IsShown => strip != null && strip.Visible;

        public void Show(Control control, Point location)
        {
            Hide();
            var shown = new ContextMenuStrip();
            strip = shown;
            foreach (RadItem item in Items)
            {
                shown.Items.Add(ToNative(item));
            }
            // Once closed (and its click handled) the native menu goes.
            shown.Closed += (s, e) =>
            {
                if (!shown.IsDisposed)
                {
                    shown.BeginInvoke((Action)(() => DisposeNative(shown)));
                }
            };
            if (control != null)
            {
                shown.Show(control, location);
            }
            else
            {
                shown.Show(location);
            }
        }

        public void Show(Point screenLocation)
        {
            Show(null, screenLocation);
        }

        public void Hide()
        {
            ContextMenuStrip shown = strip;
            strip = null;
            if (shown != null)
            {
                shown.Close();
                DisposeNative(shown);
            }
        }

        private static void DisposeNative(ContextMenuStrip shown)
        {
            if (!shown.IsDisposed)
            {
                Release(shown.Items);
                shown.Dispose();
            }
        }

        /// <summary>Disposes native menu items, but only takes out those that host a control: the control stays with its RadItem.</summary>
        internal static void Release(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToList())
            {
                items.Remove(item);
                if (!(item is ToolStripControlHost))
                {
                    if (item is ToolStripDropDownItem dropDown)
                    {
                        Release(dropDown.DropDownItems);
                    }
                    item.Dispose();
                }
            }
        }

        internal static ToolStripItem ToNative(RadItem item)
        {
            if (item is RadMenuSeparatorItem)
            {
                return new ToolStripSeparator();
            }
            if (item is RadMenuHostItem host)
            {
                // A control made in code has no size yet: it gets the one its content asks for.
                Control control = host.HostedControl;
                if (control.Height < 10)
                {
                    control.Size = (control.Controls.Count > 0 ? control.Controls[0] : control).PreferredSize + new Size(4, 4);
                }
                return NativeItems.NewHost(control);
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
