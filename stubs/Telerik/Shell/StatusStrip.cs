// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>The status bar element: Children[0] its border, Children[1] its fill (the colour strip).</summary>
    public class RadStatusBarElement : RadItem
    {
        protected override void CreateChildElements()
        {
            Children.Add(new BorderPrimitive());
            Children.Add(new FillPrimitive());
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
    }

    /// <summary>A status strip: its Items in a row on a native strip painted in the fill's BackColor.</summary>
    public class RadStatusStrip : RadControl
    {
        private readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Renderer = new FlatStripRenderer() };

        public RadStatusStrip()
        {
            StatusBarElement = new RadStatusBarElement();
            RootElement.Children.Add(StatusBarElement);
            HostControl(strip, false);
            RadElement fill = StatusBarElement.Children[1];
            fill.RadPropertyChanged += (s, e) =>
            {
                if (e.Property == RadElement.BackColorProperty)
                {
                    strip.BackColor = fill.BackColor.IsEmpty ? SystemColors.Control : fill.BackColor;
                }
            };
            Items.CollectionChanged += (s, e) =>
            {
                strip.Items.Clear();
                foreach (RadItem item in Items)
                {
                    strip.Items.Add(NativeItems.For(item));
                }
            };
        }

        protected override Size DefaultSize => new Size(200, 26);

        public RadStatusBarElement StatusBarElement { get; }
        public RadItemOwnerCollection Items => StatusBarElement.Items;
    }
}
