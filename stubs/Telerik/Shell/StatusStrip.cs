// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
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

    public class RadStatusStrip : RadControl
    {
        public RadStatusStrip()
        {
            StatusBarElement = new RadStatusBarElement();
            RootElement.Children.Add(StatusBarElement);
        }

        public RadStatusBarElement StatusBarElement { get; }
        public RadItemOwnerCollection Items => StatusBarElement.Items;
    }
}
