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

        // Layout values
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool StretchHorizontally { get; set; } = true;
        public bool AutoSize { get; set; } = true;
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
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

        public void Arrange(RectangleF finalRect)
        {
            Bounds = Rectangle.Round(finalRect);
            ArrangeOverride(finalRect.Size);
        }

        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            foreach (RadElement child in Children)
            {
                child.Arrange(new RectangleF(PointF.Empty, finalSize));
            }
            return finalSize;
        }

        // Focus and mouse
        public bool IsFocused => ElementTree?.Control is RadControl c && c.FocusedElement == this;
        public virtual bool ContainsFocus => IsFocused || Children.Any(c => c.ContainsFocus);

        public virtual bool Focus()
        {
            if (ElementTree?.Control is RadControl c)
            {
                c.FocusedElement = this;
                return true;
            }
            return false;
        }

        public event EventHandler Click;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        protected internal virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected internal virtual void OnMouseEnter(EventArgs e) => MouseEnter?.Invoke(this, e);
        protected internal virtual void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);

        /// <summary>The deepest visible element whose control-relative bounds hold the point.</summary>
        public RadElement HitTest(Point point)
        {
            for (int i = Children.Count - 1; i >= 0; i--)
            {
                RadElement hit = Children[i].Visibility == ElementVisibility.Visible ? Children[i].HitTest(point) : null;
                if (hit != null)
                {
                    return hit;
                }
            }
            return ControlBoundingRectangle.Contains(point) ? this : null;
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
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
