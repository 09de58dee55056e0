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

    /// <summary>A form cut to an outline (Shape).</summary>
    public class ShapedForm : Form
    {
        private ElementShape shape;

        public ElementShape Shape
        {
            get => shape;
            set { shape = value; ApplyShape(); }
        }

        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyShape();
        }

        private void ApplyShape()
        {
            Region = shape == null ? null : new Region(shape.CreatePath(new Rectangle(Point.Empty, Size)));
        }
    }
}
