// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Linq;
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
    /// <summary>A part of an element's look; the mouse passes through it to the element.</summary>
    public class BasePrimitive : VisualElement
    {
        public BasePrimitive()
        {
            ShouldHandleMouseInput = false;
        }
    }

    /// <summary>The background fill of an element.</summary>
    public class FillPrimitive : BasePrimitive
    {
        /// <summary>
        /// This stub fills with the single BackColor only, while Telerik's FillPrimitive can also
        /// paint gradients across several back colours.
        /// </summary>
        internal override void PaintElement(Graphics graphics, Rectangle bounds) => ElementPaint.Fill(graphics, bounds, BackColor);
    }

    /// <summary>
    /// BorderPrimitive has no painting in this stub, so it draws nothing whatever its Width, while
    /// Telerik's BorderPrimitive paints the element's border.
    /// </summary>
    public class BorderPrimitive : BasePrimitive
    {
        public float Width { get; set; } = 1;
    }

    public class TextPrimitive : BasePrimitive
    {
        private string text = "";

        public string Text
        {
            get => text;
            set { text = value ?? ""; InvalidateLayout(); }
        }

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        internal override SizeF MeasureContent(SizeF availableSize) => ElementPaint.MeasureText(Text, Font, availableSize, false);

        internal override void PaintElement(Graphics graphics, Rectangle bounds) => ElementPaint.DrawText(graphics, Text, Font, ForeColor, bounds, TextAlignment, false, Enabled);
    }

    public class ImagePrimitive : BasePrimitive
    {
        private Image image;

        public Image Image
        {
            get => image;
            set { image = value; InvalidateLayout(); }
        }

        internal override SizeF MeasureContent(SizeF availableSize) => image?.Size ?? SizeF.Empty;

        internal override void PaintElement(Graphics graphics, Rectangle bounds) => ElementPaint.DrawImage(graphics, image, bounds, Alignment);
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
        /// <summary>
        /// NumberOfColors and ImageLayout are only stored here and never read when painting, while
        /// Telerik's LightVisualElement uses them for gradient fills and image layout.
        /// </summary>
        public int NumberOfColors { get; set; } = 2;
        public bool EnableImageTransparency { get; set; }
        public float BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; }

        internal override SizeF MeasureContent(SizeF availableSize)
        {
            SizeF image = Image?.Size ?? SizeF.Empty;
            bool sideBySide = TextImageRelation == TextImageRelation.ImageBeforeText || TextImageRelation == TextImageRelation.TextBeforeImage;
            bool stacked = TextImageRelation == TextImageRelation.ImageAboveText || TextImageRelation == TextImageRelation.TextAboveImage;
            SizeF text = ElementPaint.MeasureText(Text, Font, new SizeF(availableSize.Width - (sideBySide ? image.Width : 0), availableSize.Height), TextWrap);
            return sideBySide ? new SizeF(image.Width + text.Width, Math.Max(image.Height, text.Height))
                : stacked ? new SizeF(Math.Max(image.Width, text.Width), image.Height + text.Height)
                : new SizeF(Math.Max(image.Width, text.Width), Math.Max(image.Height, text.Height));
        }

        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            if (DrawFill)
            {
                ElementPaint.Fill(graphics, bounds, BackColor);
            }
            if (!BorderColor.IsEmpty && BorderWidth > 0)
            {
                using (var pen = new Pen(BorderColor, BorderWidth))
                {
                    graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }
            Rectangle content = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top, bounds.Width - Padding.Horizontal, bounds.Height - Padding.Vertical);
            Rectangle textArea = content;
            if (Image != null)
            {
                switch (TextImageRelation)
                {
                    case TextImageRelation.ImageBeforeText:
                        ElementPaint.DrawImage(graphics, Image, new Rectangle(content.X, content.Y, Image.Width, content.Height), ContentAlignment.MiddleCenter);
                        textArea = new Rectangle(content.X + Image.Width, content.Y, content.Width - Image.Width, content.Height);
                        break;
                    case TextImageRelation.ImageAboveText:
                        ElementPaint.DrawImage(graphics, Image, new Rectangle(content.X, content.Y, content.Width, Image.Height), ContentAlignment.MiddleCenter);
                        textArea = new Rectangle(content.X, content.Y + Image.Height, content.Width, content.Height - Image.Height);
                        break;
                    default:
                        ElementPaint.DrawImage(graphics, Image, content, ImageAlignment);
                        break;
                }
            }
            ElementPaint.DrawText(graphics, Text, Font, ForeColor, textArea, TextAlignment, TextWrap, Enabled);
        }
    }

    /// <summary>A picture element.</summary>
    public class RadImageItem : RadItem
    {
        private Image image;

        public Image Image
        {
            get => image;
            set { image = value; InvalidateLayout(); ElementTree?.Control?.Invalidate(); }
        }

        public ImageLayout ImageLayout { get; set; }

        internal override SizeF MeasureContent(SizeF availableSize) => image?.Size ?? SizeF.Empty;

        internal override void PaintElement(Graphics graphics, Rectangle bounds) => ElementPaint.DrawImage(graphics, image, bounds, ContentAlignment.MiddleCenter);
    }

    /// <summary>
    /// Value and Maximum are plain stored values in this stub, with no Minimum and no change event,
    /// both of which Telerik's scroll bar element has.
    /// </summary>
    public class RadScrollBarElement : RadItem
    {
        public virtual int Value { get; set; }
        public virtual int Maximum { get; set; } = 100;
    }

    /// <summary>Shows one element (its Viewport) in a scrollable area.</summary>
    public class RadScrollViewer : RadItem
    {
        private RadElement viewport;

        public bool ShowFill { get; set; } = true;
        public bool ShowBorder { get; set; } = true;

        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            if (ShowFill)
            {
                ElementPaint.Fill(graphics, bounds, BackColor);
            }
            if (ShowBorder)
            {
                ControlPaint.DrawBorder(graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Setting Viewport only swaps the child element in this stub and nothing scrolls it or
        /// shows scroll bars, unlike Telerik's RadScrollViewer, which scrolls its viewport.
        /// </summary>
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

        /// <summary>Each bar runs left to right from zero (or the range's start) to its ValueEnd, as thick as its Width (percent of the height).</summary>
        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            base.PaintElement(graphics, bounds);
            float range = RangeEnd - RangeStart;
            if (range <= 0)
            {
                return;
            }
            Func<float, float> x = value => bounds.X + bounds.Width * (Math.Max(RangeStart, Math.Min(RangeEnd, value)) - RangeStart) / range;
            foreach (LinearGaugeBar bar in Items.OfType<LinearGaugeBar>())
            {
                float from = x(0), to = x(bar.ValueEnd);
                float height = bar.Width > 0 ? bounds.Height * Math.Min(100, bar.Width) / 100 : bounds.Height;
                using (var brush = new SolidBrush(bar.BackColor.IsEmpty ? Color.SteelBlue : bar.BackColor))
                {
                    graphics.FillRectangle(brush, Math.Min(from, to), bounds.Y + (bounds.Height - height) / 2, Math.Abs(to - from), height);
                }
            }
        }
    }

    public class LinearGaugeBar : LightVisualElement
    {
        public float Offset { get; set; }
        public float Width { get; set; }
        public float Width2 { get; set; }
        public float ValueEnd { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    public enum Dock { Left, Top, Right, Bottom }

    /// <summary>An element that only places its children; the mouse passes through it to its parent.</summary>
    public class LayoutPanel : RadElement
    {
        public LayoutPanel()
        {
            ShouldHandleMouseInput = false;
        }
    }

    /// <summary>Lays its children one after another, in a row or (Vertical) in a column.</summary>
    public class StackLayoutPanel : LayoutPanel
    {
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool EqualChildrenWidth { get; set; }
        public bool EqualChildrenHeight { get; set; }

        private bool Vertical => Orientation == Orientation.Vertical;

        internal override SizeF MeasureOverride(SizeF availableSize)
        {
            float along = 0, across = 0;
            foreach (RadElement child in Children)
            {
                child.Measure(availableSize);
                along += Vertical ? child.DesiredSize.Height : child.DesiredSize.Width;
                across = Math.Max(across, Vertical ? child.DesiredSize.Width : child.DesiredSize.Height);
            }
            return Vertical ? new SizeF(across, along) : new SizeF(along, across);
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float position = 0;
            foreach (RadElement child in Children)
            {
                RectangleF slot = Vertical
                    ? new RectangleF(0, position, finalSize.Width, child.DesiredSize.Height)
                    : new RectangleF(position, 0, child.DesiredSize.Width, finalSize.Height);
                RectangleF place = child.AlignIn(slot);
                if (Vertical && EqualChildrenWidth || !Vertical && EqualChildrenHeight)
                {
                    place = Vertical ? new RectangleF(0, place.Y, finalSize.Width, place.Height) : new RectangleF(place.X, 0, place.Width, finalSize.Height);
                }
                child.Arrange(place);
                position += Vertical ? slot.Height : slot.Width;
            }
            return finalSize;
        }
    }

    public class DockLayoutPanel : LayoutPanel
    {
        private static readonly RadProperty DockProperty = RadProperty.Register("Dock", typeof(Dock), typeof(DockLayoutPanel), Dock.Left);

        public bool LastChildFill { get; set; } = true;

        public static void SetDock(RadElement element, Dock dock) => element.SetValue(DockProperty, dock);

        public static Dock GetDock(RadElement element) => (Dock)element.GetValue(DockProperty);

        private bool Fills(RadElement child) => LastChildFill && child == Children[Children.Count - 1];

        internal override SizeF MeasureOverride(SizeF availableSize)
        {
            float usedWidth = 0, usedHeight = 0, width = 0, height = 0;
            foreach (RadElement child in Children)
            {
                child.Measure(new SizeF(Math.Max(0, availableSize.Width - usedWidth), Math.Max(0, availableSize.Height - usedHeight)));
                SizeF size = child.DesiredSize;
                Dock dock = GetDock(child);
                if (Fills(child))
                {
                    width = Math.Max(width, usedWidth + size.Width);
                    height = Math.Max(height, usedHeight + size.Height);
                }
                else if (dock == Dock.Top || dock == Dock.Bottom)
                {
                    width = Math.Max(width, usedWidth + size.Width);
                    usedHeight += size.Height;
                }
                else
                {
                    height = Math.Max(height, usedHeight + size.Height);
                    usedWidth += size.Width;
                }
            }
            return new SizeF(Math.Max(width, usedWidth), Math.Max(height, usedHeight));
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            var rest = new RectangleF(PointF.Empty, finalSize);
            foreach (RadElement child in Children)
            {
                SizeF size = child.DesiredSize;
                if (Fills(child))
                {
                    child.Arrange(rest);
                    continue;
                }
                switch (GetDock(child))
                {
                    case Dock.Top:
                        child.Arrange(new RectangleF(rest.X, rest.Y, rest.Width, Math.Min(size.Height, rest.Height)));
                        rest = RectangleF.FromLTRB(rest.Left, Math.Min(rest.Bottom, rest.Top + size.Height), rest.Right, rest.Bottom);
                        break;
                    case Dock.Bottom:
                        child.Arrange(new RectangleF(rest.X, Math.Max(rest.Top, rest.Bottom - size.Height), rest.Width, Math.Min(size.Height, rest.Height)));
                        rest = RectangleF.FromLTRB(rest.Left, rest.Top, rest.Right, Math.Max(rest.Top, rest.Bottom - size.Height));
                        break;
                    case Dock.Left:
                        child.Arrange(new RectangleF(rest.X, rest.Y, Math.Min(size.Width, rest.Width), rest.Height));
                        rest = RectangleF.FromLTRB(Math.Min(rest.Right, rest.Left + size.Width), rest.Top, rest.Right, rest.Bottom);
                        break;
                    default:
                        child.Arrange(new RectangleF(Math.Max(rest.Left, rest.Right - size.Width), rest.Y, Math.Min(size.Width, rest.Width), rest.Height));
                        rest = RectangleF.FromLTRB(rest.Left, rest.Top, Math.Max(rest.Left, rest.Right - size.Width), rest.Bottom);
                        break;
                }
            }
            return finalSize;
        }
    }
}

namespace Telerik.WinControls
{
    /// <summary>Drawing and measuring shared by the elements that paint themselves.</summary>
    internal static class ElementPaint
    {
        public static void Fill(Graphics graphics, Rectangle bounds, Color color)
        {
            if (color.IsEmpty || color.A == 0)
            {
                return;
            }
            using (var brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        private static TextFormatFlags Flags(ContentAlignment alignment, bool wrap)
        {
            int a = (int)alignment;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | (wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            flags |= (a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : (a & 0x444) != 0 ? TextFormatFlags.Right : TextFormatFlags.Left;
            flags |= (a & 0x070) != 0 ? TextFormatFlags.VerticalCenter : (a & 0x700) != 0 ? TextFormatFlags.Bottom : TextFormatFlags.Top;
            return flags;
        }

        public static SizeF MeasureText(string text, Font font, SizeF availableSize, bool wrap)
        {
            if (string.IsNullOrEmpty(text))
            {
                return SizeF.Empty;
            }
            int width = wrap && availableSize.Width > 0 && availableSize.Width < int.MaxValue ? (int)availableSize.Width : int.MaxValue;
            return TextRenderer.MeasureText(text, font, new Size(width, int.MaxValue), Flags(ContentAlignment.TopLeft, wrap));
        }

        public static void DrawText(Graphics graphics, string text, Font font, Color color, Rectangle bounds, ContentAlignment alignment, bool wrap, bool enabled)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Color textColor = !enabled ? SystemColors.GrayText : color.IsEmpty ? SystemColors.ControlText : color;
            TextRenderer.DrawText(graphics, text, font, bounds, textColor, Flags(alignment, wrap));
        }

        /// <summary>Draws the image at its size placed by alignment, scaled down (keeping its proportions) where it does not fit.</summary>
        public static void DrawImage(Graphics graphics, Image image, Rectangle bounds, ContentAlignment alignment)
        {
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height));
            var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
            int a = (int)alignment;
            int x = (a & 0x222) != 0 ? bounds.X + (bounds.Width - size.Width) / 2 : (a & 0x444) != 0 ? bounds.Right - size.Width : bounds.X;
            int y = (a & 0x070) != 0 ? bounds.Y + (bounds.Height - size.Height) / 2 : (a & 0x700) != 0 ? bounds.Bottom - size.Height : bounds.Y;
            graphics.DrawImage(image, new Rectangle(new Point(x, y), size));
        }
    }
}
