// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace Telerik.WinControls.UI
{
    public class RadLabelElement : RadItem
    {
        internal override SizeF MeasureContent(SizeF availableSize) => ElementPaint.MeasureText(Text, Font, availableSize, false);

        internal override void PaintElement(Graphics graphics, Rectangle bounds) => ElementPaint.DrawText(graphics, Text, Font, ForeColor, bounds, TextAlignment, false, Enabled);
    }

    /// <summary>
    /// A label over a native Label; LabelElement is its facade. With AutoSize (the default) it
    /// takes the size of its text; its back colour may be transparent.
    /// </summary>
    public class RadLabel : RadControl
    {
        private readonly Label label = new Label { AutoEllipsis = false };

        public RadLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            LabelElement = new RadLabelElement();
            RootElement.Children.Add(LabelElement);
            HostControl(label);
            ForwardElement(LabelElement, label);
            label.TextChanged += (s, e) => { LabelElement.Text = label.Text; FitText(); };
            base.AutoSize = true;
        }

        public RadLabelElement LabelElement { get; }

        public ContentAlignment TextAlignment { get => label.TextAlign; set => label.TextAlign = value; }

        public override bool AutoSize
        {
            get => base.AutoSize;
            set { base.AutoSize = value; FitText(); }
        }

        public override Size GetPreferredSize(Size proposedSize) => label.GetPreferredSize(proposedSize);

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitText();
        }

        private void FitText()
        {
            if (AutoSize)
            {
                Size = label.PreferredSize;
            }
        }
    }

    /// <summary>Draws the group box's frame with its caption (Text) in the top line.</summary>
    public class RadGroupBoxElement : RadItem
    {
        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            Size caption = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, Font);
            int top = bounds.Y + Font.Height / 2, left = bounds.X, right = bounds.Right - 1, bottom = bounds.Bottom - 1;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                graphics.DrawLine(pen, left, top, left, bottom);
                graphics.DrawLine(pen, left, bottom, right, bottom);
                graphics.DrawLine(pen, right, top, right, bottom);
                graphics.DrawLine(pen, left, top, left + 6, top);
                graphics.DrawLine(pen, Math.Min(right, left + 10 + caption.Width), top, right, top);
            }
            ElementPaint.DrawText(graphics, Text, Font, ForeColor, new Rectangle(left + 8, bounds.Y, caption.Width + 2, Font.Height), ContentAlignment.TopLeft, false, Enabled);
        }
    }

    /// <summary>A captioned frame; its child controls are added to it directly and sit inside the frame.</summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            GroupBoxElement = new RadGroupBoxElement();
            RootElement.Children.Add(GroupBoxElement);
        }

        public RadGroupBoxElement GroupBoxElement { get; }
        public string HeaderText { get => Text; set => Text = value; }

        protected override void OnTextChanged(EventArgs e)
        {
            GroupBoxElement.Text = Text;
            base.OnTextChanged(e);
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = base.DisplayRectangle;
                int top = Font.Height + 2;
                return new Rectangle(area.X + 2, area.Y + top, Math.Max(0, area.Width - 4), Math.Max(0, area.Height - top - 2));
            }
        }
    }

    /// <summary>A plain container.</summary>
    public class RadPanel : RadControl
    {
    }

    // Split containers

    /// <summary>How a split panel is sized: a fixed AbsoluteSize, a share of the space scaled by AutoSizeScale, or what is left (Fill).</summary>
    public class SplitPanelSizeInfo
    {
        private SplitPanelSizeMode sizeMode = SplitPanelSizeMode.Auto;
        private SizeF autoSizeScale;
        private Size absoluteSize = new Size(200, 200);
        private Size splitterCorrection;
        private Size minimumSize;

        internal event EventHandler Changed;

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public SplitPanelSizeMode SizeMode { get => sizeMode; set => Set(ref sizeMode, value); }
        public SizeF AutoSizeScale { get => autoSizeScale; set => Set(ref autoSizeScale, value); }
        public Size AbsoluteSize { get => absoluteSize; set => Set(ref absoluteSize, value); }
        public Size SplitterCorrection { get => splitterCorrection; set => Set(ref splitterCorrection, value); }
        public Size MinimumSize { get => minimumSize; set => Set(ref minimumSize, value); }
    }

    /// <summary>A pane of a RadSplitContainer; SizeInfo says how big it is.</summary>
    public class SplitPanel : RadControl
    {
        public SplitPanel()
        {
            SizeInfo.Changed += (s, e) => Parent?.PerformLayout();
        }

        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
    }

    public class SplitPanelCollection : Collection<SplitPanel>
    {
    }

    /// <summary>
    /// Lays its SplitPanel children out side by side (Vertical: in a row, Horizontal: in a column)
    /// with a splitter between each two; dragging a splitter resizes the panels next to it.
    /// </summary>
    public class RadSplitContainer : SplitPanel
    {
        private const int SplitterWidth = 4;
        private readonly List<Rectangle> splitters = new List<Rectangle>();
        private float autoShare = 1;
        private int dragged = -1;
        private int dragPosition;
        private Orientation orientation = Orientation.Vertical;

        public SplitPanelCollection SplitPanels { get; } = new SplitPanelCollection();

        public Orientation Orientation
        {
            get => orientation;
            set { orientation = value; PerformLayout(); }
        }

        private bool Row => Orientation == Orientation.Vertical;

        private static int Along(Size size, bool row) => row ? size.Width : size.Height;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is SplitPanel panel && !SplitPanels.Contains(panel))
            {
                SplitPanels.Add(panel);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is SplitPanel panel)
            {
                SplitPanels.Remove(panel);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutPanels();
        }

        private void LayoutPanels()
        {
            splitters.Clear();
            int count = SplitPanels.Count;
            if (count == 0)
            {
                return;
            }
            int length = Along(ClientSize, Row) - SplitterWidth * (count - 1);
            var sizes = new int[count];
            int rest = length, shared = 0, fills = 0;
            for (int i = 0; i < count; i++)
            {
                SplitPanelSizeInfo info = SplitPanels[i].SizeInfo;
                if (info.SizeMode == SplitPanelSizeMode.Absolute)
                {
                    sizes[i] = Math.Max(Along(info.AbsoluteSize, Row), Along(info.MinimumSize, Row));
                    rest -= sizes[i];
                }
                else
                {
                    shared++;
                    fills += info.SizeMode == SplitPanelSizeMode.Fill ? 1 : 0;
                }
            }
            autoShare = shared == 0 ? 1 : Math.Max(1, (float)rest / shared);
            int left = rest, lastShared = -1;
            for (int i = 0; i < count; i++)
            {
                SplitPanelSizeInfo info = SplitPanels[i].SizeInfo;
                if (info.SizeMode != SplitPanelSizeMode.Absolute && info.SizeMode != SplitPanelSizeMode.Fill)
                {
                    float scale = Row ? info.AutoSizeScale.Width : info.AutoSizeScale.Height;
                    sizes[i] = Math.Max(Along(info.MinimumSize, Row), (int)(autoShare * (1 + scale)));
                    left -= sizes[i];
                    lastShared = i;
                }
            }
            // Fill panels share what the others leave; without one the last shared panel takes the rounding.
            for (int i = 0, seen = 0; i < count; i++)
            {
                if (SplitPanels[i].SizeInfo.SizeMode == SplitPanelSizeMode.Fill)
                {
                    seen++;
                    sizes[i] = Math.Max(0, seen == fills ? left - (left / fills) * (fills - 1) : left / fills);
                }
            }
            if (fills == 0 && lastShared >= 0)
            {
                sizes[lastShared] = Math.Max(0, sizes[lastShared] + left);
            }
            int position = 0, across = Row ? ClientSize.Height : ClientSize.Width;
            for (int i = 0; i < count; i++)
            {
                SplitPanels[i].Bounds = Row ? new Rectangle(position, 0, sizes[i], across) : new Rectangle(0, position, across, sizes[i]);
                position += sizes[i];
                if (i < count - 1)
                {
                    splitters.Add(Row ? new Rectangle(position, 0, SplitterWidth, across) : new Rectangle(0, position, across, SplitterWidth));
                    position += SplitterWidth;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragged = e.Button == MouseButtons.Left ? splitters.FindIndex(r => r.Contains(e.Location)) : -1;
            dragPosition = Row ? e.X : e.Y;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged >= 0)
            {
                int position = Row ? e.X : e.Y;
                MoveSplitter(dragged, position - dragPosition);
                dragPosition = position;
            }
            Cursor = dragged >= 0 || splitters.Any(r => r.Contains(e.Location)) ? (Row ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragged = -1;
        }

        /// <summary>Moves splitter i by delta pixels: the panel before it grows by delta, the one after it shrinks.</summary>
        internal void MoveSplitter(int i, int delta)
        {
            SuspendLayout();
            ResizePanel(SplitPanels[i].SizeInfo, delta);
            ResizePanel(SplitPanels[i + 1].SizeInfo, -delta);
            ResumeLayout(true);
        }

        private void ResizePanel(SplitPanelSizeInfo info, int delta)
        {
            if (info.SizeMode == SplitPanelSizeMode.Absolute)
            {
                info.AbsoluteSize = Row ? new Size(Math.Max(0, info.AbsoluteSize.Width + delta), info.AbsoluteSize.Height)
                    : new Size(info.AbsoluteSize.Width, Math.Max(0, info.AbsoluteSize.Height + delta));
            }
            else if (info.SizeMode != SplitPanelSizeMode.Fill)
            {
                float scale = delta / autoShare;
                info.AutoSizeScale = Row ? new SizeF(info.AutoSizeScale.Width + scale, info.AutoSizeScale.Height) : new SizeF(info.AutoSizeScale.Width, info.AutoSizeScale.Height + scale);
                info.SplitterCorrection = Row ? new Size(info.SplitterCorrection.Width + delta, info.SplitterCorrection.Height) : new Size(info.SplitterCorrection.Width, info.SplitterCorrection.Height + delta);
            }
        }
    }

    // Page view

    [Flags]
    public enum StripViewButtons { None = 0, LeftScroll = 1, RightScroll = 2, Scroll = 3, Close = 4, ItemList = 8, Auto = 16, VS2005Style = 12, All = 15 }

    public enum ScrollState { AutoHide, AlwaysHide, AlwaysShow }

    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }

    public class RadPageViewElement : RadItem
    {
    }

    public class RadPageViewItem : LightVisualElement
    {
    }

    public class RadPageViewStripItem : RadPageViewItem
    {
    }

    /// <summary>The strip (tab row) element of a page view; RadPageView.GetChildAt(0).</summary>
    public class RadPageViewStripElement : RadPageViewElement
    {
        /// <summary>
        /// StripButtons and ShowItemCloseButton are only stored in this stub and change nothing on
        /// the native tabs. In Telerik they show scroll, close and item-list buttons on the strip.
        /// </summary>
        public StripViewButtons StripButtons { get; set; } = StripViewButtons.Auto;
        public bool ShowItemCloseButton { get; set; }
    }

    public class RadPageViewCancelEventArgs : CancelEventArgs
    {
    }

    /// <summary>A page of a RadPageView.</summary>
    public class RadPageViewPage : Panel
    {
        public RadPageViewPage()
        {
            Item = new RadPageViewStripItem();
        }

        public RadPageViewItem Item { get; }
        /// <summary>
        /// ItemSize is only stored in this stub, and tab sizes come from the native TabControl. In
        /// Telerik it sets the size of the page's item in the strip.
        /// </summary>
        public SizeF ItemSize { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Item.Text = Text;
            if (Parent is TabPage tabPage)
            {
                tabPage.Text = Text;
            }
        }
    }

    /// <summary>
    /// Pages over a native TabControl: each RadPageViewPage added to Controls goes into a TabPage.
    /// Pages get their size at once (not only at the next layout), so the designer code anchors
    /// their contents to the page's real size.
    /// </summary>
    public class RadPageView : RadControl
    {
        private readonly TabControl tabs = new TabControl();

        /// <summary>
        /// This stub shows its pages through a native TabControl, unlike Telerik's page view, which
        /// draws its own strip of items.
        /// </summary>
        public RadPageView()
        {
            RootElement.Children.Add(new RadPageViewStripElement());
            HostControl(tabs, false);
            tabs.Selecting += (s, e) =>
            {
                var args = new RadPageViewCancelEventArgs();
                OnSelectedPageChanging(args);
                e.Cancel = args.Cancel;
            };
            tabs.SelectedIndexChanged += (s, e) => OnSelectedPageChanged(EventArgs.Empty);
        }

        public RadPageViewPage DefaultPage { get; set; }

        public RadPageViewPage SelectedPage
        {
            get => PageOf(tabs.SelectedTab);
            set { if (value?.Parent is TabPage tabPage) tabs.SelectedTab = tabPage; }
        }

        public event EventHandler SelectedPageChanged;
        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;

        protected virtual void OnSelectedPageChanged(EventArgs e) => SelectedPageChanged?.Invoke(this, e);
        protected virtual void OnSelectedPageChanging(RadPageViewCancelEventArgs e) => SelectedPageChanging?.Invoke(this, e);

        private static RadPageViewPage PageOf(TabPage tabPage) => tabPage?.Controls.OfType<RadPageViewPage>().FirstOrDefault();

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage page)
            {
                var tabPage = new TabPage(page.Text);
                tabPage.Controls.Add(page);
                tabs.TabPages.Add(tabPage);
                tabPage.Resize += (s, args) => page.Bounds = tabPage.ClientRectangle;
                SizePages();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SizePages();
        }

        private void SizePages()
        {
            tabs.Bounds = ClientRectangle;
            foreach (TabPage tabPage in tabs.TabPages)
            {
                tabPage.Bounds = tabs.DisplayRectangle;
                PageOf(tabPage)?.SetBounds(0, 0, tabPage.ClientSize.Width, tabPage.ClientSize.Height);
            }
        }
    }
}
