// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The ToolStripItem that shows a RadItem on a ribbon, status strip, command bar or backstage
    /// menu: made once per item and kept in step with the item's text, image, tooltip, enabled
    /// state, visibility and toggle state; a click on it clicks the item.
    /// </summary>
    internal static class NativeItems
    {
        private static readonly ConditionalWeakTable<RadItem, ToolStripItem> natives = new ConditionalWeakTable<RadItem, ToolStripItem>();

        public static ToolStripItem For(RadItem item) => natives.GetValue(item, Create);

        private static ToolStripItem Create(RadItem item)
        {
            ToolStripItem native;
            switch (item)
            {
                case RadMenuSeparatorItem _:
                case CommandBarSeparator _:
                    return new ToolStripSeparator();
                case RadTextBoxElement textBox:
                    native = Host(textBox.TextBoxItem.HostedControl, item);
                    break;
                case CommandBarDropDownList list:
                    native = Host(list.DropDownListElement.ComboBox, item);
                    break;
                case RadHostItem host:
                    native = Host(host.HostedControl, item);
                    break;
                case RadLabelElement _:
                    native = new ToolStripLabel();
                    break;
                case RadSplitButtonElement split:
                    var splitButton = new ToolStripSplitButton();
                    splitButton.ButtonClick += (s, e) =>
                    {
                        if (split.DefaultItem != null)
                        {
                            split.ActionButton.PerformClick();
                        }
                        else
                        {
                            splitButton.ShowDropDown();
                        }
                    };
                    FillOnOpening(splitButton, split.Items);
                    native = splitButton;
                    break;
                case RadDropDownButtonElement dropDown:
                    var dropDownButton = new ToolStripDropDownButton();
                    FillOnOpening(dropDownButton, dropDown.Items);
                    native = dropDownButton;
                    break;
                default:
                    native = new ToolStripButton();
                    // a click focuses the item, as on a control
                    native.Click += (s, e) => { item.Focus(); item.PerformClick(); };
                    break;
            }
            Bind(item, native);
            return native;
        }

        private static ToolStripItem Host(Control control, RadItem item)
        {
            int width = item.MinSize.Width > 0 ? item.MinSize.Width : item.Size.Width > 0 ? item.Size.Width : item.Bounds.Width;
            if (width > 0)
            {
                control.Width = width;
            }
            return NewHost(control);
        }

        /// <summary>
        /// A host for a control that outlives it: Mono's host disposes its control even from its
        /// finalizer (on the finalizer thread, racing the control's own buffers), so a host that
        /// is only dropped must not be finalized. Disposing the host still disposes the control.
        /// </summary>
        internal static ToolStripControlHost NewHost(Control control)
        {
            var host = new ToolStripControlHost(control);
            System.GC.SuppressFinalize(host);
            return host;
        }

        private static void FillOnOpening(ToolStripDropDownItem native, RadItemOwnerCollection items)
        {
            native.DropDownItems.Add(new ToolStripSeparator());
            native.DropDownOpening += (s, e) =>
            {
                RadDropDownMenu.Release(native.DropDownItems);
                foreach (RadItem child in items)
                {
                    native.DropDownItems.Add(RadDropDownMenu.ToNative(child));
                }
            };
        }

        private static Image ImageOf(RadItem item) => item is RadButtonItem button ? button.Image : (item as LightVisualElement)?.Image;

        /// <summary>Keeps the native item showing the element's current values.</summary>
        internal static void Bind(RadItem item, ToolStripItem native)
        {
            void Apply()
            {
                if (!(native is ToolStripControlHost))
                {
                    native.Text = item.Text;
                    native.Image = ImageOf(item);
                    // Command bar buttons show their picture only.
                    if (item is CommandBarButton)
                    {
                        native.DisplayStyle = native.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                    }
                }
                native.ToolTipText = item.ToolTipText;
                native.Enabled = item.Enabled;
                native.Available = item.Visibility == ElementVisibility.Visible;
                native.ForeColor = item.ForeColor;
                native.BackColor = item.BackColor;
                if (native is ToolStripButton button && (item is RadToggleButtonElement || item is CommandBarToggleButton))
                {
                    button.Checked = (item as RadToggleButtonElement)?.ToggleState == ToggleState.On
                        || (item as CommandBarToggleButton)?.ToggleState == ToggleState.On;
                }
            }
            native.Name = item.Name;
            if (item is RadButtonItem buttonItem && buttonItem.TextImageRelation != TextImageRelation.Overlay)
            {
                native.TextImageRelation = buttonItem.TextImageRelation;
            }
            Apply();
            item.RadPropertyChanged += (s, e) => Apply();
            if (item is RadToggleButtonElement toggle)
            {
                toggle.ToggleStateChanged += (s, e) => Apply();
            }
            if (item is CommandBarToggleButton commandToggle)
            {
                commandToggle.ToggleStateChanged += (s, e) => Apply();
            }
        }
    }

    /// <summary>Paints a strip flat in its BackColor, without border.</summary>
    internal class FlatStripRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
