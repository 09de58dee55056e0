// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Base of the Rad forms: a plain Form with a root element and a theme name.</summary>
    public class RadFormControlBase : Form, ISupportInitialize
    {
        public RadFormControlBase()
        {
            ElementTree = new ComponentThemableElementTree(this);
            RootElement = new RootRadElement { ElementTree = ElementTree };
            ElementTree.RootElement = RootElement;
        }

        public RootRadElement RootElement { get; }
        public ComponentThemableElementTree ElementTree { get; }
        public string ThemeName { get; set; } = "";

        /// <summary>Stops layout and painting until ResumeUpdate.</summary>
        public void SuspendUpdate() => SuspendLayout();

        public void ResumeUpdate()
        {
            ResumeLayout();
            Invalidate(true);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; in the library they bracket designer
        /// initialization of the form, so layout and theming wait until EndInit.
        /// </summary>
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class RadForm : RadFormControlBase
    {
    }

    /// <summary>A form with a ribbon bar at its top.</summary>
    public class RadRibbonForm : RadFormControlBase
    {
        private RadRibbonBar ribbonBar;

        public RadRibbonBar RibbonBar
        {
            get => ribbonBar;
            set
            {
                ribbonBar = value;
                if (value != null && value.Parent != this)
                {
                    value.Dock = DockStyle.Top;
                    Controls.Add(value);
                }
            }
        }
    }

    /// <summary>A form cut to an outline (Shape), its edge drawn BorderWidth wide in BorderColor.</summary>
    public class ShapedForm : Form
    {
        private ElementShape shape;
        private Color borderColor;
        private int borderWidth;

        public ElementShape Shape
        {
            get => shape;
            set { shape = value; ApplyShape(); }
        }

        public Color BorderColor
        {
            get => borderColor;
            set { borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get => borderWidth;
            set { borderWidth = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderWidth <= 0 || borderColor.IsEmpty)
            {
                return;
            }
            var edge = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            using (var pen = new Pen(borderColor, borderWidth) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset })
            using (var path = shape?.CreatePath(edge))
            {
                if (path != null)
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.DrawPath(pen, path);
                }
                else
                {
                    e.Graphics.DrawRectangle(pen, edge);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyShape();
        }

        private void ApplyShape()
        {
            Region = shape == null ? null : new Region(shape.CreatePath(new Rectangle(Point.Empty, Size)));
            Invalidate();
        }
    }
}
