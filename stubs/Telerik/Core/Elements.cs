// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls
{
    public enum RadDropDownStyle { DropDown, DropDownList }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : VisualElement
    {
    }

    /// <summary>The background fill of an element.</summary>
    public class FillPrimitive : BasePrimitive
    {
    }

    public class BorderPrimitive : BasePrimitive
    {
        public float Width { get; set; } = 1;
    }

    public class TextPrimitive : BasePrimitive
    {
        public string Text { get; set; } = "";
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
    }

    public class ImagePrimitive : BasePrimitive
    {
        public Image Image { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class UIItemBase : RadItem
    {
    }

    /// <summary>An element that draws its own fill, border, image and text.</summary>
    public class LightVisualElement : UIItemBase
    {
        public static readonly RadProperty ImageProperty = RadProperty.Register("Image", typeof(Image), typeof(LightVisualElement), null);

        public virtual Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public ImageLayout ImageLayout { get; set; }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public TextImageRelation TextImageRelation { get; set; }
        public bool TextWrap { get; set; }
        public bool DrawFill { get; set; }
        public int NumberOfColors { get; set; } = 2;
        public bool EnableImageTransparency { get; set; }
        public float BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; }
    }

    /// <summary>A picture element.</summary>
    public class RadImageItem : RadItem
    {
        public Image Image { get; set; }
        public ImageLayout ImageLayout { get; set; }
    }

    public class RadScrollBarElement : RadItem
    {
        public int Value { get; set; }
        public int Maximum { get; set; } = 100;
    }

    /// <summary>Shows one element (its Viewport) in a scrollable area.</summary>
    public class RadScrollViewer : RadItem
    {
        private RadElement viewport;

        public bool ShowFill { get; set; } = true;
        public bool ShowBorder { get; set; } = true;

        public RadElement Viewport
        {
            get => viewport;
            set
            {
                if (viewport != null)
                {
                    Children.Remove(viewport);
                }
                viewport = value;
                if (value != null)
                {
                    Children.Add(value);
                }
            }
        }
    }

    public class StackLayoutElement : LightVisualElement
    {
    }
}

namespace Telerik.WinControls.UI.Gauges
{
    public class RadLinearGaugeElement : LightVisualElement
    {
        public RadLinearGaugeElement()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; }
        public float RangeStart { get; set; }
        public float RangeEnd { get; set; } = 100;
    }

    public class LinearGaugeBar : LightVisualElement
    {
        public float Offset { get; set; }
        public float Width { get; set; }
        public float Width2 { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    public enum Dock { Left, Top, Right, Bottom }

    public class LayoutPanel : RadElement
    {
    }

    public class StackLayoutPanel : LayoutPanel
    {
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool EqualChildrenWidth { get; set; }
        public bool EqualChildrenHeight { get; set; }
    }

    public class DockLayoutPanel : LayoutPanel
    {
        private static readonly RadProperty DockProperty = RadProperty.Register("Dock", typeof(Dock), typeof(DockLayoutPanel), Dock.Left);

        public bool LastChildFill { get; set; } = true;

        public static void SetDock(RadElement element, Dock dock) => element.SetValue(DockProperty, dock);

        public static Dock GetDock(RadElement element) => (Dock)element.GetValue(DockProperty);
    }
}
