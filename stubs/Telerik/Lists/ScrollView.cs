// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Lets an element show a long run of elements (list items, tree nodes, property rows) in its
    /// bounds with a vertical scroll bar, a native VScrollBar of the control that shows the
    /// element. Only the elements in view become the element's children, so nothing is drawn
    /// outside it. The element calls Arrange from its ArrangeOverride.
    /// </summary>
    internal sealed class ElementScroller
    {
        private readonly RadElement owner;
        private readonly Func<IList<RadElement>> elements;
        private readonly Func<IList<RadElement>, int, Rectangle[]> place;
        private readonly Dictionary<RadElement, Rectangle> places = new Dictionary<RadElement, Rectangle>();
        private VScrollBar scrollBar;
        private int offset;
        private int contentHeight;
        private bool settingScrollBar;
        private RadElement pending;

        /// <param name="elements">Every element that may be shown, in order.</param>
        /// <param name="place">The places of the measured elements in a content area of that width, from its top.</param>
        public ElementScroller(RadElement owner, Func<IList<RadElement>> elements, Func<IList<RadElement>, int, Rectangle[]> place)
        {
            this.owner = owner;
            this.elements = elements;
            this.place = place;
        }

        public event EventHandler Scrolled;

        public int Offset
        {
            get => offset;
            set
            {
                value = Math.Max(0, Math.Min(value, contentHeight - owner.Bounds.Height));
                if (value != offset)
                {
                    offset = value;
                    Scrolled?.Invoke(this, EventArgs.Empty);
                    owner.InvalidateLayout();
                }
            }
        }

        /// <summary>Scrolls so that the element is in view, at the next layout if it has no place yet.</summary>
        public void EnsureVisible(RadElement element)
        {
            if (element == null)
            {
                return;
            }
            if (!places.TryGetValue(element, out Rectangle place))
            {
                pending = element;
                owner.InvalidateLayout();
                return;
            }
            Offset = OffsetShowing(place, owner.Bounds.Height);
        }

        private int OffsetShowing(Rectangle place, int height)
        {
            return place.Top < offset ? place.Top : place.Bottom > offset + height ? place.Bottom - height : offset;
        }

        /// <summary>Measures and places the elements, makes those in view the owner's children and arranges them.</summary>
        public void Arrange(SizeF finalSize)
        {
            IList<RadElement> all = elements();
            int width = (int)finalSize.Width, height = (int)finalSize.Height;
            Rectangle[] rects = Measure(all, width);
            bool scrolling = rects.Length > 0 && rects.Max(r => r.Bottom) > height;
            if (scrolling)
            {
                rects = Measure(all, width - SystemInformation.VerticalScrollBarWidth);
            }
            contentHeight = rects.Length == 0 ? 0 : rects.Max(r => r.Bottom);
            places.Clear();
            for (int i = 0; i < all.Count; i++)
            {
                places[all[i]] = rects[i];
            }
            if (pending != null && places.TryGetValue(pending, out Rectangle wanted))
            {
                offset = OffsetShowing(wanted, height);
                pending = null;
            }
            offset = Math.Max(0, Math.Min(offset, contentHeight - height));
            var inView = new List<RadElement>();
            for (int i = 0; i < all.Count; i++)
            {
                if (rects[i].Bottom > offset && rects[i].Top < offset + height)
                {
                    inView.Add(all[i]);
                }
            }
            if (!inView.SequenceEqual(owner.Children))
            {
                owner.Children.Clear();
                owner.Children.AddRange(inView);
            }
            foreach (RadElement element in inView)
            {
                Rectangle rect = places[element];
                rect.Offset(0, -offset);
                element.Arrange(rect);
            }
            SetScrollBar(scrolling, height);
        }

        private Rectangle[] Measure(IList<RadElement> all, int width)
        {
            width = Math.Max(0, width);
            foreach (RadElement element in all)
            {
                element.Measure(new SizeF(width, float.PositiveInfinity));
            }
            return place(all, width);
        }

        private void SetScrollBar(bool visible, int height)
        {
            Control control = owner.ElementTree?.Control;
            if (control == null || (scrollBar == null && !visible))
            {
                return;
            }
            if (scrollBar == null)
            {
                scrollBar = new VScrollBar { SmallChange = 20 };
                scrollBar.ValueChanged += (s, e) =>
                {
                    if (!settingScrollBar)
                    {
                        Offset = scrollBar.Value;
                    }
                };
                control.Controls.Add(scrollBar);
            }
            settingScrollBar = true;
            Rectangle bounds = owner.ControlBoundingRectangle;
            scrollBar.Bounds = new Rectangle(bounds.Right - SystemInformation.VerticalScrollBarWidth, bounds.Top, SystemInformation.VerticalScrollBarWidth, bounds.Height);
            scrollBar.Maximum = Math.Max(0, contentHeight - 1);
            scrollBar.LargeChange = Math.Max(1, height);
            scrollBar.Value = Math.Min(offset, scrollBar.Maximum);
            scrollBar.Visible = visible;
            settingScrollBar = false;
        }
    }
}
