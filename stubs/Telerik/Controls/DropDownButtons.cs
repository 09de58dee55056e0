// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>The arrow part of a drop-down button: a small downward triangle.</summary>
    public class RadArrowButtonElement : RadButtonItem
    {
        internal override SizeF MeasureContent(SizeF availableSize) => new SizeF(12, 12);

        internal override void PaintElement(Graphics graphics, Rectangle bounds) => DrawArrow(graphics, bounds, Enabled);

        internal static void DrawArrow(Graphics graphics, Rectangle bounds, bool enabled)
        {
            int x = bounds.X + bounds.Width / 2, y = bounds.Y + bounds.Height / 2;
            graphics.FillPolygon(enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
        }
    }

    public class ActionButtonElement : RadButtonElement
    {
    }

    /// <summary>A button element with a drop-down of Items, shown in its DropDownMenu.</summary>
    public class RadDropDownButtonElement : RadButtonItem
    {
        protected override void CreateChildElements()
        {
            ActionButton = new ActionButtonElement();
            ArrowButton = new RadArrowButtonElement();
            Children.Add(ActionButton);
            Children.Add(ArrowButton);
            ActionButton.Click += (s, e) => OnActionClick(e);
            ArrowButton.Click += (s, e) => ShowDropDown();
            // Text and image of the drop-down button are shown by its action button.
            RadPropertyChanged += (s, e) =>
            {
                if (e.Property == TextProperty || e.Property == ImageProperty)
                {
                    ActionButton.SetValue(e.Property, e.NewValue);
                }
            };
        }

        // The action button takes the width the arrow button leaves.
        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float arrow = Math.Min(finalSize.Width, ArrowButton.DesiredSize.Width);
            ActionButton.Arrange(new RectangleF(0, 0, finalSize.Width - arrow, finalSize.Height));
            ArrowButton.Arrange(new RectangleF(finalSize.Width - arrow, 0, arrow, finalSize.Height));
            return finalSize;
        }

        internal override SizeF MeasureOverride(SizeF availableSize)
        {
            ActionButton.Measure(availableSize);
            ArrowButton.Measure(availableSize);
            return new SizeF(ActionButton.DesiredSize.Width + ArrowButton.DesiredSize.Width, Math.Max(ActionButton.DesiredSize.Height, ArrowButton.DesiredSize.Height));
        }

        public ActionButtonElement ActionButton { get; private set; }
        public RadArrowButtonElement ArrowButton { get; private set; }
        public RadDropDownMenu DropDownMenu { get; } = new RadDropDownMenu();
        public RadItemOwnerCollection Items => DropDownMenu.Items;

        public event EventHandler DropDownOpening;

        /// <summary>A click on the button part; a plain drop-down button opens its drop-down.</summary>
        protected virtual void OnActionClick(EventArgs e) => ShowDropDown();

        public virtual void ShowDropDown()
        {
            DropDownOpening?.Invoke(this, EventArgs.Empty);
            Control control = ElementTree?.Control;
            if (control != null)
            {
                // The menu opens under the element itself, which may be only part of the control.
                Rectangle bounds = ControlBoundingRectangle;
                DropDownMenu.Show(control, new Point(bounds.Left, bounds.Bottom));
            }
        }

        public virtual void HideDropDown()
        {
            DropDownMenu.Hide();
        }
    }

    /// <summary>A drop-down button whose button part runs DefaultItem.</summary>
    public class RadSplitButtonElement : RadDropDownButtonElement
    {
        public RadItem DefaultItem { get; set; }

        protected override void OnActionClick(EventArgs e)
        {
            if (DefaultItem != null)
            {
                DefaultItem.PerformClick();
            }
            else
            {
                ShowDropDown();
            }
        }
    }

    /// <summary>
    /// A button over a native Button that opens the drop-down of its DropDownButtonElement; a split
    /// button has a second, narrow native button at its right for the drop-down and runs its
    /// DefaultItem from the main one.
    /// </summary>
    public class RadDropDownButton : RadControl
    {
        private readonly Button button = new Button { TextImageRelation = TextImageRelation.ImageBeforeText };

        public RadDropDownButton()
        {
            DropDownButtonElement = CreateButtonElement();
            RootElement.Children.Add(DropDownButtonElement);
            HostControl(button);
            ForwardElement(DropDownButtonElement, button);
            button.Click += (s, e) => DropDownButtonElement.ActionButton.PerformClick();
            if (DropDownButtonElement is RadSplitButtonElement)
            {
                var arrow = new Button { Dock = DockStyle.Right, Width = 16 };
                arrow.Paint += (s, e) => DrawArrow(e.Graphics, arrow.ClientRectangle);
                arrow.Click += (s, e) => DropDownButtonElement.ArrowButton.PerformClick();
                EnabledChanged += (s, e) => arrow.Invalidate();
                Controls.Add(arrow);
            }
            else
            {
                button.Padding = new Padding(0, 0, 12, 0);
                button.Paint += (s, e) => DrawArrow(e.Graphics, new Rectangle(button.Width - 16, 0, 16, button.Height));
            }
        }

        private void DrawArrow(Graphics graphics, Rectangle bounds) => RadArrowButtonElement.DrawArrow(graphics, bounds, Enabled);

        protected virtual RadDropDownButtonElement CreateButtonElement() => new RadDropDownButtonElement();

        public RadDropDownButtonElement DropDownButtonElement { get; }
        public RadItemOwnerCollection Items => DropDownButtonElement.Items;

        public event EventHandler DropDownOpening
        {
            add => DropDownButtonElement.DropDownOpening += value;
            remove => DropDownButtonElement.DropDownOpening -= value;
        }
        public Image Image { get => button.Image; set => button.Image = value; }
    }

    public class RadSplitButton : RadDropDownButton
    {
        protected override RadDropDownButtonElement CreateButtonElement() => new RadSplitButtonElement();

        public RadItem DefaultItem
        {
            get => ((RadSplitButtonElement)DropDownButtonElement).DefaultItem;
            set => ((RadSplitButtonElement)DropDownButtonElement).DefaultItem = value;
        }
    }
}
