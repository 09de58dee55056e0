// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren, Fit }
    public enum RadFitToSizeMode { FitToParentBounds, FitToParentContent, FitToParentPadding }
    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, OfficeGlassRect, Gel, Vista }

    /// <summary>
    /// A node of an element tree: a plain object (not a control) with a property store, children,
    /// a parent and layout values. CreateChildElements runs from the constructor; subclasses build
    /// their fixed children there.
    /// </summary>
    public class RadElement : RadObject
    {
        /// <summary>
        /// BackColor, ForeColor and Font are declared on RadElement in this stub, though registered
        /// with VisualElement as owner; in the library they are properties of VisualElement only.
        /// </summary>
        public static readonly RadProperty BackColorProperty = RadProperty.Register("BackColor", typeof(Color), typeof(VisualElement), Color.Empty);
        public static readonly RadProperty ForeColorProperty = RadProperty.Register("ForeColor", typeof(Color), typeof(VisualElement), Color.Empty);
        public static readonly RadProperty FontProperty = RadProperty.Register("Font", typeof(Font), typeof(VisualElement), null);
        public static readonly RadProperty VisibilityProperty = RadProperty.Register("Visibility", typeof(ElementVisibility), typeof(RadElement), ElementVisibility.Visible);
        public static readonly RadProperty EnabledProperty = RadProperty.Register("Enabled", typeof(bool), typeof(RadElement), true);
        public static readonly RadProperty ToolTipTextProperty = RadProperty.Register("ToolTipText", typeof(string), typeof(RadElement), "");
        public static readonly RadProperty GradientStyleProperty = RadProperty.Register("GradientStyle", typeof(GradientStyles), typeof(RadElement), GradientStyles.Linear);

        private RadElementTree elementTree;

        public RadElement()
        {
            Children = new RadElementCollection(this);
            CreateChildElements();
        }

        public RadElementCollection Children { get; }
        public RadElement Parent { get; internal set; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }

        public RadElementTree ElementTree
        {
            get => elementTree ?? Parent?.ElementTree;
            internal set => elementTree = value;
        }

        public RadElement GetChildAt(int index) => Children[index];

        /// <summary>All descendants of the given type, depth first.</summary>
        public RadElement[] GetChildrenByType(Type type)
        {
            var found = new List<RadElement>();
            foreach (RadElement child in Children)
            {
                if (type.IsInstanceOfType(child))
                {
                    found.Add(child);
                }
                found.AddRange(child.GetChildrenByType(type));
            }
            return found.ToArray();
        }

        /// <summary>Builds the element's fixed children; called once from the constructor.</summary>
        protected virtual void CreateChildElements()
        {
        }

        protected virtual Type ThemeEffectiveType => GetType();

        public ElementVisibility Visibility
        {
            get => (ElementVisibility)GetValue(VisibilityProperty);
            set => SetValue(VisibilityProperty, value);
        }

        public virtual bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        public virtual Color BackColor
        {
            get => (Color)GetValue(BackColorProperty);
            set => SetValue(BackColorProperty, value);
        }

        public virtual Color ForeColor
        {
            get => (Color)GetValue(ForeColorProperty);
            set => SetValue(ForeColorProperty, value);
        }

        public virtual Font Font
        {
            get => (Font)GetValue(FontProperty) ?? Parent?.Font ?? ElementTree?.Control?.Font ?? Control.DefaultFont;
            set => SetValue(FontProperty, value);
        }

        public virtual GradientStyles GradientStyle
        {
            get => (GradientStyles)GetValue(GradientStyleProperty);
            set => SetValue(GradientStyleProperty, value);
        }

        public virtual string ToolTipText
        {
            get => (string)GetValue(ToolTipTextProperty);
            set => SetValue(ToolTipTextProperty, value);
        }

        // Layout values; a change lays the elements out again.
        private Size size, minSize, maxSize;
        private Padding margin, padding;

        private void SetLayoutValue<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                InvalidateLayout();
            }
        }

        public Size Size { get => size; set => SetLayoutValue(ref size, value); }
        public Size MinSize { get => minSize; set => SetLayoutValue(ref minSize, value); }
        public Size MaxSize { get => maxSize; set => SetLayoutValue(ref maxSize, value); }
        public Padding Margin { get => margin; set => SetLayoutValue(ref margin, value); }
        public Padding Padding { get => padding; set => SetLayoutValue(ref padding, value); }
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool StretchHorizontally { get; set; } = true;
        public bool AutoSize { get; set; } = true;
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
        /// <summary>
        /// AngleTransform and FlipText are only stored in this stub, and neither Arrange nor Paint
        /// reads them; in the library AngleTransform turns the element by that many degrees and
        /// FlipText turns its text over.
        /// </summary>
        public float AngleTransform { get; set; }
        public bool FlipText { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool ShouldHandleMouseInput { get; set; } = true;
        public bool NotifyParentOnMouseInput { get; set; }
        public Rectangle Bounds { get; set; }

        /// <summary>The element's bounds in the coordinates of the control that shows it.</summary>
        public Rectangle ControlBoundingRectangle
        {
            get
            {
                Rectangle r = Bounds;
                for (RadElement p = Parent; p != null; p = p.Parent)
                {
                    r.Offset(p.Bounds.Location);
                }
                return r;
            }
        }

        /// <summary>The size the element asked for in the last Measure, margin included.</summary>
        public SizeF DesiredSize { get; private set; }

        /// <summary>Works out DesiredSize: an explicit Size wins, else the content and children; MinSize and MaxSize bound it.</summary>
        public void Measure(SizeF availableSize)
        {
            if (Visibility == ElementVisibility.Collapsed)
            {
                DesiredSize = SizeF.Empty;
                return;
            }
            SizeF inner = Bound(new SizeF(Math.Max(0, availableSize.Width - Margin.Horizontal), Math.Max(0, availableSize.Height - Margin.Vertical)), true);
            SizeF size = MeasureOverride(inner);
            if (Size.Width > 0)
            {
                size.Width = Size.Width;
            }
            if (Size.Height > 0)
            {
                size.Height = Size.Height;
            }
            size = Bound(size, false);
            DesiredSize = new SizeF(size.Width + Margin.Horizontal, size.Height + Margin.Vertical);
        }

        private SizeF Bound(SizeF size, bool maxOnly)
        {
            if (MaxSize.Width > 0) size.Width = Math.Min(size.Width, MaxSize.Width);
            if (MaxSize.Height > 0) size.Height = Math.Min(size.Height, MaxSize.Height);
            if (!maxOnly)
            {
                size.Width = Math.Max(size.Width, MinSize.Width);
                size.Height = Math.Max(size.Height, MinSize.Height);
            }
            return size;
        }

        /// <summary>The size of the element's own content (text, image) and of its children, padding included.</summary>
        internal virtual SizeF MeasureOverride(SizeF availableSize)
        {
            var inner = new SizeF(Math.Max(0, availableSize.Width - Padding.Horizontal), Math.Max(0, availableSize.Height - Padding.Vertical));
            SizeF size = MeasureContent(inner);
            foreach (RadElement child in Children)
            {
                child.Measure(inner);
                size = new SizeF(Math.Max(size.Width, child.DesiredSize.Width), Math.Max(size.Height, child.DesiredSize.Height));
            }
            return new SizeF(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        /// <summary>The size the element's own text or image needs.</summary>
        internal virtual SizeF MeasureContent(SizeF availableSize) => SizeF.Empty;

        /// <summary>Places the element (finalRect is in its parent's coordinates and holds the margin) and lays out its children.</summary>
        public void Arrange(RectangleF finalRect)
        {
            Bounds = Rectangle.Round(new RectangleF(finalRect.X + Margin.Left, finalRect.Y + Margin.Top,
                Math.Max(0, finalRect.Width - Margin.Horizontal), Math.Max(0, finalRect.Height - Margin.Vertical)));
            ArrangeOverride(Bounds.Size);
        }

        /// <summary>Lays the children over each other in the area inside the padding.</summary>
        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            var area = new RectangleF(Padding.Left, Padding.Top, Math.Max(0, finalSize.Width - Padding.Horizontal), Math.Max(0, finalSize.Height - Padding.Vertical));
            foreach (RadElement child in Children)
            {
                child.Arrange(child.AlignIn(area));
            }
            return finalSize;
        }

        /// <summary>The part of area this element takes: all of it where it stretches, else its desired size placed by Alignment.</summary>
        internal RectangleF AlignIn(RectangleF area)
        {
            SizeF size = area.Size;
            if (!StretchHorizontally || Size.Width > 0)
            {
                size.Width = Math.Min(area.Width, DesiredSize.Width);
            }
            if (Size.Height > 0)
            {
                size.Height = Math.Min(area.Height, DesiredSize.Height);
            }
            float x = area.X, y = area.Y;
            int a = (int)Alignment;
            if ((a & 0x222) != 0) x += (area.Width - size.Width) / 2;
            else if ((a & 0x444) != 0) x += area.Width - size.Width;
            if ((a & 0x070) != 0) y += (area.Height - size.Height) / 2;
            else if ((a & 0x700) != 0) y += area.Height - size.Height;
            return new RectangleF(x, y, size.Width, size.Height);
        }

        /// <summary>Paints the element and then its children, in the coordinates of the control that shows it.</summary>
        internal void Paint(Graphics graphics)
        {
            if (Visibility != ElementVisibility.Visible || Bounds.Width <= 0 || Bounds.Height <= 0)
            {
                return;
            }
            PaintElement(graphics, ControlBoundingRectangle);
            foreach (RadElement child in Children)
            {
                child.Paint(graphics);
            }
        }

        /// <summary>Draws the element's own fill, border, image or text.</summary>
        internal virtual void PaintElement(Graphics graphics, Rectangle bounds)
        {
        }

        /// <summary>Tells the control that shows the element to lay its elements out and paint them again.</summary>
        internal void InvalidateLayout()
        {
            if (ElementTree?.Control is RadControl control)
            {
                control.InvalidateElements();
            }
        }

        // Focus and mouse
        // An item shown outside any control's tree (on a ribbon, a strip or a menu) keeps the focus here.
        private static RadElement looseFocus;

        public virtual bool IsFocused => ElementTree?.Control is RadControl c ? c.FocusedElement == this : looseFocus == this;
        public virtual bool ContainsFocus => IsFocused || Children.Any(c => c.ContainsFocus);

        public virtual bool Focus()
        {
            if (ElementTree?.Control is RadControl c)
            {
                c.FocusedElement = this;
                return true;
            }
            looseFocus = this;
            return true;
        }

        public event EventHandler Click;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        protected internal virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected internal virtual void OnMouseEnter(EventArgs e) => MouseEnter?.Invoke(this, e);
        protected internal virtual void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);

        /// <summary>The deepest visible element that takes mouse input and whose control-relative bounds hold the point.</summary>
        public RadElement HitTest(Point point)
        {
            if (Visibility != ElementVisibility.Visible)
            {
                return null;
            }
            for (int i = Children.Count - 1; i >= 0; i--)
            {
                RadElement hit = Children[i].HitTest(point);
                if (hit != null)
                {
                    return hit;
                }
            }
            return ShouldHandleMouseInput && ControlBoundingRectangle.Contains(point) ? this : null;
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            InvalidateLayout();
            ElementTree?.Control?.Invalidate();
        }

        protected override void DisposeManagedResources()
        {
            foreach (RadElement child in Children.ToList())
            {
                child.Dispose();
            }
            base.DisposeManagedResources();
        }
    }

    public class VisualElement : RadElement
    {
    }

    public class RadComponentElement : VisualElement
    {
    }

    /// <summary>An element with text that can be clicked.</summary>
    public class RadItem : RadComponentElement, ISupportDrag, ISupportDrop
    {
        public static readonly RadProperty TextProperty = RadProperty.Register("Text", typeof(string), typeof(RadItem), "");

        public virtual string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value ?? "");
        }

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Orientation TextOrientation { get; set; }
        public string KeyTip { get; set; }

        public event EventHandler TextChanged;

        protected virtual void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TextProperty)
            {
                OnTextChanged(EventArgs.Empty);
            }
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        public virtual object GetDataContext() => null;
    }

    /// <summary>The root of a control's element tree.</summary>
    public class RootRadElement : RadItem
    {
        /// <summary>
        /// ApplyShapeToControl is only stored in this stub, with no effect on the control; in the
        /// library it cuts the hosting control to the root element's shape.
        /// </summary>
        public bool ApplyShapeToControl { get; set; }
    }

    /// <summary>An element that carries a native WinForms control; the owning RadControl shows it.</summary>
    public class RadHostItem : RadItem
    {
        public RadHostItem(Control c)
        {
            HostedControl = c;
            if (c != null)
            {
                c.TextChanged += (sender, e) => OnTextChanged(e);
            }
        }

        public Control HostedControl { get; }

        public override bool ContainsFocus => HostedControl?.ContainsFocus ?? base.ContainsFocus;

        public override bool IsFocused => HostedControl?.Focused ?? base.IsFocused;

        internal override SizeF MeasureContent(SizeF availableSize) => HostedControl?.PreferredSize ?? SizeF.Empty;

        public override bool Focus() => HostedControl?.Focus() ?? base.Focus();

        public override string Text
        {
            get => HostedControl != null ? HostedControl.Text : base.Text;
            set { if (HostedControl != null) HostedControl.Text = value; else base.Text = value; }
        }
    }

    /// <summary>Joins a control and the root of its element tree.</summary>
    public class RadElementTree
    {
        public RadElementTree(Control control)
        {
            Control = control;
        }

        public Control Control { get; }
        public RootRadElement RootElement { get; internal set; }

        public RadElement GetElementAtPoint(Point point)
        {
            if (Control is RadControl radControl)
            {
                return radControl.GetElementAtPoint(point);
            }
            return RootElement?.HitTest(point);
        }
    }

    public class ComponentThemableElementTree : RadElementTree
    {
        public ComponentThemableElementTree(Control control) : base(control)
        {
        }
    }
}
