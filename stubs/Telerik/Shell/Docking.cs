// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Telerik.WinControls.UI
{
    /// <summary>A panel shown as a tab of a tab strip.</summary>
    public class TabPanel : Panel
    {
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum DockState { Docked, TabbedDocument, Hidden, AutoHide, Floating }

    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    public enum DockPosition { Left, Top, Right, Bottom, Fill }

    /// <summary>
    /// A window of a RadDock: a panel shown as a tab of a tab strip. Hidden windows stay in their
    /// strip (or, when a layout leaves them out, with the dock) until they are shown again.
    /// </summary>
    public class DockWindow : TabPanel
    {
        private DockState dockState = DockState.Docked;
        private RadDock lastDock;

        internal DockState LastVisibleState { get; private set; } = DockState.Docked;

        public bool IsInFloatingMode => DockState == DockState.Floating;

        public DockState DockState
        {
            get => dockState;
            // Floating and AutoHide are only recorded, and the window stays in its tab strip. In
            // Telerik, these states move the window into a floating window or an auto-hide tab.
            set
            {
                if (value != DockState.Hidden)
                {
                    LastVisibleState = value;
                }
                dockState = value;
                DockManager?.OnWindowStateChanged(this);
            }
        }

        /// <summary>The dock the window is in, or was last in.</summary>
        internal RadDock DockManager
        {
            get
            {
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is RadDock dock)
                    {
                        return lastDock = dock;
                    }
                }
                return lastDock;
            }
            set => lastDock = value;
        }

        internal DockTabStrip TabStrip => Parent as DockTabStrip;

        internal string Title => this is ToolWindow tool && tool.Caption.Length > 0 ? tool.Caption : Text;

        public new void Show()
        {
            if (DockState == DockState.Hidden)
            {
                DockState = LastVisibleState;
            }
            if (TabStrip != null)
            {
                TabStrip.SelectedTab = this;
            }
        }

        public new void Hide() => DockState = DockState.Hidden;

        /// <summary>Closes the window as its close button does: a tool window is hidden, a document removed.</summary>
        public void Close()
        {
            if (DockManager != null)
            {
                DockManager.CloseWindow(this);
            }
            else
            {
                Hide();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TabStrip?.UpdateBars();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            DockManager?.Activate(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DockManager?.Activate(this);
        }
    }

    public class ToolWindow : DockWindow
    {
        private string caption = "";

        public string Caption
        {
            get => caption;
            set
            {
                caption = value ?? "";
                TabStrip?.UpdateBars();
            }
        }
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow()
        {
            DockState = DockState.TabbedDocument;
        }
    }

    /// <summary>
    /// A split panel showing its dock windows (its child controls) as tabs: only the selected one
    /// is visible. A tool strip has a caption bar with a close button above the window and tabs
    /// below it when it holds more than one; a document strip has its tabs and close button on top.
    /// </summary>
    public class DockTabStrip : SplitPanel
    {
        private const int BarHeight = 22;
        private readonly DockStripBar captionBar;
        private readonly DockStripBar tabBar;
        private TabPanel selectedTab;

        public DockTabStrip()
        {
            tabBar = new DockStripBar(this, true);
            Controls.Add(tabBar);
            if (this is ToolTabStrip)
            {
                captionBar = new DockStripBar(this, false);
                Controls.Add(captionBar);
            }
        }

        public TabPanel SelectedTab
        {
            get => selectedTab;
            set
            {
                if (value == selectedTab || !(value is DockWindow window) || window.Parent != this || window.DockState == DockState.Hidden)
                {
                    return;
                }
                selectedTab = window;
                UpdateTabs();
                DockManager?.OnSelectedTabChanged(new SelectedTabChangedEventArgs());
            }
        }

        internal IEnumerable<DockWindow> Windows => Controls.OfType<DockWindow>();
        internal List<DockWindow> ShownWindows => Windows.Where(w => w.DockState != DockState.Hidden).ToList();
        internal DockWindow SelectedWindow => selectedTab as DockWindow;

        private RadDock DockManager => Windows.Select(w => w.DockManager).FirstOrDefault(d => d != null);

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockWindow window)
            {
                window.Dock = DockStyle.None;
                UpdateTabs();
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is DockWindow window)
            {
                window.Visible = true;
                if (window == selectedTab)
                {
                    selectedTab = null;
                }
                UpdateTabs();
            }
        }

        /// <summary>Keeps a shown window selected (SelectedTabChanged when that is another), shows only it, and lays the dock out again.</summary>
        internal void UpdateTabs()
        {
            List<DockWindow> shown = ShownWindows;
            TabPanel old = selectedTab;
            if (!shown.Contains(selectedTab))
            {
                selectedTab = shown.FirstOrDefault();
            }
            foreach (DockWindow window in Windows)
            {
                window.Visible = window == selectedTab;
            }
            PerformLayout();
            UpdateBars();
            (DockManager as Control ?? Parent)?.PerformLayout();
            if (selectedTab != old)
            {
                DockManager?.OnSelectedTabChanged(new SelectedTabChangedEventArgs());
            }
        }

        internal void UpdateBars()
        {
            tabBar.Invalidate();
            captionBar?.Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            Rectangle area = ClientRectangle;
            bool tabs = captionBar == null || ShownWindows.Count > 1;
            tabBar.Visible = tabs;
            if (captionBar != null)
            {
                captionBar.Bounds = new Rectangle(area.X, area.Y, area.Width, BarHeight);
                area = Rectangle.FromLTRB(area.Left, area.Top + BarHeight, area.Right, area.Bottom - (tabs ? BarHeight : 0));
                tabBar.Bounds = new Rectangle(area.X, area.Bottom, area.Width, BarHeight);
            }
            else
            {
                tabBar.Bounds = new Rectangle(area.X, area.Y, area.Width, BarHeight);
                area = Rectangle.FromLTRB(area.Left, area.Top + BarHeight, area.Right, area.Bottom);
            }
            if (selectedTab != null)
            {
                selectedTab.Bounds = area;
            }
        }
    }

    public class ToolTabStrip : DockTabStrip
    {
    }

    public class DocumentTabStrip : DockTabStrip
    {
    }

    /// <summary>The bar of a tab strip: its caption with a close button, or its row of tabs.</summary>
    internal class DockStripBar : Control
    {
        private readonly DockTabStrip strip;
        private readonly bool tabs;

        public DockStripBar(DockTabStrip strip, bool tabs)
        {
            this.strip = strip;
            this.tabs = tabs;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Only a close button is drawn. A Telerik tool window caption also carries auto-hide and
        /// window-menu buttons.
        /// </summary>
        private bool HasCloseButton => !tabs || strip is DocumentTabStrip;
        private Rectangle CloseBounds => new Rectangle(Width - Height, 0, Height, Height);

        private IEnumerable<(DockWindow window, Rectangle bounds)> Tabs()
        {
            int x = 2;
            foreach (DockWindow window in strip.ShownWindows)
            {
                int width = TextRenderer.MeasureText(window.Text, Font).Width + 12;
                yield return (window, new Rectangle(x, 2, width, Height - 4));
                x += width + 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockWindow selected = strip.SelectedWindow;
            bool active = selected != null && selected.DockManager?.ActiveWindow == selected;
            Graphics g = e.Graphics;
            if (tabs)
            {
                g.Clear(SystemColors.ControlDark);
                foreach (var (window, bounds) in Tabs())
                {
                    g.FillRectangle(window == selected ? SystemBrushes.Window : SystemBrushes.Control, bounds);
                    TextRenderer.DrawText(g, window.Text, Font, bounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            else
            {
                g.Clear(active ? SystemColors.Highlight : SystemColors.ControlDark);
                TextRenderer.DrawText(g, selected?.Title ?? "", Font, new Rectangle(4, 0, Width - Height - 4, Height),
                    active ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (HasCloseButton && selected != null)
            {
                Rectangle cross = CloseBounds;
                cross.Inflate(-6, -6);
                using (var pen = new Pen(SystemColors.ControlText, 2))
                {
                    g.DrawLine(pen, cross.Left, cross.Top, cross.Right, cross.Bottom);
                    g.DrawLine(pen, cross.Left, cross.Bottom, cross.Right, cross.Top);
                }
            }
        }

        /// <summary>
        /// A click only closes the window or selects a tab. Unlike Telerik, dragging a tab or
        /// caption never undocks the window or docks it elsewhere.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DockWindow window = strip.SelectedWindow;
            if (HasCloseButton && window != null && CloseBounds.Contains(e.Location))
            {
                window.Close();
                return;
            }
            if (tabs)
            {
                window = Tabs().Where(t => t.bounds.Contains(e.Location)).Select(t => t.window).FirstOrDefault() ?? window;
            }
            if (window != null)
            {
                strip.SelectedTab = window;
                window.DockManager?.Activate(window);
            }
        }
    }

    /// <summary>A container of the dock's own layout tree.</summary>
    internal class DockSplitContainer : RadSplitContainer
    {
        protected override void OnLayout(LayoutEventArgs e) => DockLayout.Arrange(this);
    }

    public class DocumentContainer : RadSplitContainer
    {
        protected override void OnLayout(LayoutEventArgs e) => DockLayout.Arrange(this);
    }

    /// <summary>A bar between two split panels of the dock; dragging it moves the size from one to the other.</summary>
    internal class DockSplitter : Control
    {
        private Point start;
        private int startBefore;
        private int startAfter;

        public SplitPanel Before { get; set; }
        public SplitPanel After { get; set; }
        public bool Vertical { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            start = PointToScreen(e.Location);
            startBefore = Vertical ? Before.Width : Before.Height;
            startAfter = Vertical ? After.Width : After.Height;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = Vertical ? Cursors.VSplit : Cursors.HSplit;
            if (e.Button == MouseButtons.Left && Parent is RadSplitContainer container)
            {
                Point now = PointToScreen(e.Location);
                int delta = Vertical ? now.X - start.X : now.Y - start.Y;
                delta = Math.Max(DockLayout.MinimumSize - startBefore, Math.Min(startAfter - DockLayout.MinimumSize, delta));
                DockLayout.Resize(container, Before, startBefore + delta, After, startAfter - delta);
            }
        }
    }

    /// <summary>
    /// Lays out the split panels of a dock container side by side (Orientation.Vertical) or one
    /// above the other, with splitters between them. Panels without a shown window take no
    /// space. Absolute panels get their AbsoluteSize; the others share the rest, weighted by
    /// 1 + AutoSizeScale; when all are absolute the last one takes the rest.
    /// </summary>
    internal static class DockLayout
    {
        public const int SplitterSize = 4;
        public const int MinimumSize = 20;
        private static readonly HashSet<RadSplitContainer> arranging = new HashSet<RadSplitContainer>();

        public static bool IsShown(SplitPanel panel)
        {
            switch (panel)
            {
                case DockTabStrip strip:
                    return strip.ShownWindows.Count > 0;
                case DocumentContainer documents:
                    return FindDock(documents)?.MainDocumentContainerVisible ?? true;
                case RadSplitContainer container:
                    return container.SplitPanels.Any(p => p.Parent == container && IsShown(p));
                default:
                    return true;
            }
        }

        private static RadDock FindDock(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is RadDock dock)
                {
                    return dock;
                }
            }
            return null;
        }

        /// <summary>
        /// Relative and Fill panels are weighted here like Auto ones. Telerik sizes a Relative
        /// panel by its RelativeRatio and gives a Fill panel the space that is left over.
        /// </summary>
        private static bool IsAbsolute(SplitPanel panel) => panel.SizeInfo.SizeMode == SplitPanelSizeMode.Absolute;

        private static int Along(Size size, bool vertical) => vertical ? size.Width : size.Height;

        private static float Weight(SplitPanel panel, bool vertical) => Math.Max(0.1f, 1 + (vertical ? panel.SizeInfo.AutoSizeScale.Width : panel.SizeInfo.AutoSizeScale.Height));

        public static void Arrange(RadSplitContainer container)
        {
            if (!arranging.Add(container))
            {
                return;
            }
            try
            {
                container.SuspendLayout();
                List<SplitPanel> panels = container.SplitPanels.Where(p => p.Parent == container).ToList();
                List<SplitPanel> shown = panels.Where(IsShown).ToList();
                foreach (SplitPanel panel in panels)
                {
                    panel.Visible = shown.Contains(panel);
                }
                bool vertical = container.Orientation == Orientation.Vertical;
                List<DockSplitter> splitters = container.Controls.OfType<DockSplitter>().ToList();
                while (splitters.Count < Math.Max(0, shown.Count - 1))
                {
                    var splitter = new DockSplitter();
                    container.Controls.Add(splitter);
                    splitters.Add(splitter);
                }
                while (splitters.Count > Math.Max(0, shown.Count - 1))
                {
                    splitters[splitters.Count - 1].Dispose();
                    splitters.RemoveAt(splitters.Count - 1);
                }

                Rectangle area = container.ClientRectangle;
                int total = Math.Max(0, Along(area.Size, vertical) - SplitterSize * Math.Max(0, shown.Count - 1));
                var sizes = new int[shown.Count];
                List<int> flexible = Enumerable.Range(0, shown.Count).Where(i => !IsAbsolute(shown[i])).ToList();
                int fixedSum = 0;
                for (int i = 0; i < shown.Count; i++)
                {
                    if (IsAbsolute(shown[i]))
                    {
                        sizes[i] = Math.Max(MinimumSize, Along(shown[i].SizeInfo.AbsoluteSize, vertical));
                        fixedSum += sizes[i];
                    }
                }
                int room = total - MinimumSize * flexible.Count;
                if (fixedSum > room && fixedSum > 0)
                {
                    for (int i = 0; i < shown.Count; i++)
                    {
                        if (IsAbsolute(shown[i]))
                        {
                            sizes[i] = Math.Max(0, sizes[i] * room / fixedSum);
                        }
                    }
                    fixedSum = sizes.Sum();
                }
                int rest = total - fixedSum;
                if (flexible.Count == 0 && shown.Count > 0)
                {
                    sizes[shown.Count - 1] += rest;
                }
                else
                {
                    float weights = flexible.Sum(i => Weight(shown[i], vertical));
                    int given = 0;
                    foreach (int i in flexible)
                    {
                        sizes[i] = i == flexible.Last() ? rest - given : (int)(rest * Weight(shown[i], vertical) / weights);
                        given += sizes[i];
                    }
                }

                int position = vertical ? area.X : area.Y;
                for (int i = 0; i < shown.Count; i++)
                {
                    shown[i].Bounds = vertical
                        ? new Rectangle(position, area.Y, sizes[i], area.Height)
                        : new Rectangle(area.X, position, area.Width, sizes[i]);
                    position += sizes[i];
                    if (i < shown.Count - 1)
                    {
                        DockSplitter splitter = splitters[i];
                        splitter.Before = shown[i];
                        splitter.After = shown[i + 1];
                        splitter.Vertical = vertical;
                        splitter.Bounds = vertical
                            ? new Rectangle(position, area.Y, SplitterSize, area.Height)
                            : new Rectangle(area.X, position, area.Width, SplitterSize);
                        position += SplitterSize;
                    }
                }
                container.ResumeLayout(false);
                foreach (RadSplitContainer inner in shown.OfType<RadSplitContainer>())
                {
                    Arrange(inner);
                }
                foreach (DockTabStrip strip in shown.OfType<DockTabStrip>())
                {
                    strip.PerformLayout();
                }
            }
            finally
            {
                arranging.Remove(container);
            }
        }

        /// <summary>Gives two neighbouring panels new sizes: through an absolute size, else through their weights.</summary>
        public static void Resize(RadSplitContainer container, SplitPanel before, int beforeSize, SplitPanel after, int afterSize)
        {
            bool vertical = container.Orientation == Orientation.Vertical;
            if (IsAbsolute(before) || IsAbsolute(after))
            {
                SplitPanel panel = IsAbsolute(before) ? before : after;
                int size = panel == before ? beforeSize : afterSize;
                Size old = panel.SizeInfo.AbsoluteSize;
                panel.SizeInfo.AbsoluteSize = vertical ? new Size(size, old.Height) : new Size(old.Width, size);
            }
            else
            {
                List<SplitPanel> flexible = container.SplitPanels.Where(p => p.Parent == container && p.Visible && !IsAbsolute(p)).ToList();
                float weights = flexible.Sum(p => Weight(p, vertical));
                int rest = flexible.Sum(p => Along(p.Size, vertical));
                if (rest <= 0)
                {
                    return;
                }
                SetWeight(before, beforeSize * weights / rest, vertical);
                SetWeight(after, afterSize * weights / rest, vertical);
            }
            Arrange(container);
        }

        private static void SetWeight(SplitPanel panel, float weight, bool vertical)
        {
            SizeF scale = panel.SizeInfo.AutoSizeScale;
            panel.SizeInfo.AutoSizeScale = vertical ? new SizeF(weight - 1, scale.Height) : new SizeF(scale.Width, weight - 1);
        }
    }

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window)
        {
            DockWindow = window;
        }

        public DockWindow DockWindow { get; }
    }

    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow window)
        {
            DockWindow = window;
        }

        public DockWindow DockWindow { get; }
    }

    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>The dock windows of a RadDock: those in its layout and those it keeps hidden outside it.</summary>
    public class DockWindowCollection : IEnumerable<DockWindow>
    {
        private readonly RadDock owner;

        internal DockWindowCollection(RadDock owner)
        {
            this.owner = owner;
        }

        private static IEnumerable<DockWindow> Find(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is DockWindow window)
                {
                    yield return window;
                }
                else
                {
                    foreach (DockWindow inner in Find(child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        public IEnumerator<DockWindow> GetEnumerator() => Find(owner).Concat(owner.Detached).Distinct().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Docks windows in a tree of split containers whose leaves are tab strips. The windows are
    /// placed with DockWindow/AddDocument or by LoadFromXml, which rebuilds the tree from a layout
    /// written by SaveToXml and finds the windows by Name.
    /// </summary>
    public class RadDock : RadSplitContainer
    {
        private DockWindow activeWindow;
        private bool mainDocumentContainerVisible = true;
        private bool loading;

        public RadDock()
        {
            DockWindows = new DockWindowCollection(this);
        }

        internal List<DockWindow> Detached { get; } = new List<DockWindow>();

        public DockWindowCollection DockWindows { get; }

        public DockWindow ActiveWindow
        {
            get => activeWindow;
            set => Activate(value);
        }

        public bool MainDocumentContainerVisible
        {
            get => mainDocumentContainerVisible;
            set
            {
                mainDocumentContainerVisible = value;
                PerformLayout();
            }
        }

        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowCancelEventHandler DockWindowClosing;
        public event DockWindowEventHandler DockWindowClosed;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        protected internal virtual void OnActiveWindowChanged(DockWindowEventArgs e) => ActiveWindowChanged?.Invoke(this, e);
        protected internal virtual void OnDockWindowClosing(DockWindowCancelEventArgs e) => DockWindowClosing?.Invoke(this, e);
        protected internal virtual void OnDockWindowClosed(DockWindowEventArgs e) => DockWindowClosed?.Invoke(this, e);
        protected internal virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e) => SelectedTabChanged?.Invoke(this, e);

        protected override void OnLayout(LayoutEventArgs e) => DockLayout.Arrange(this);

        protected override void Dispose(bool disposing)
        {
            // Windows kept outside the layout are no child controls, so they go here.
            if (disposing)
            {
                foreach (DockWindow window in Detached.ToList())
                {
                    window.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal void Activate(DockWindow window)
        {
            // The window comes to the front also when it is the active one already (a layout
            // loaded since, or another tab selected, may have put it behind).
            if (window?.TabStrip != null)
            {
                window.TabStrip.SelectedTab = window;
            }
            if (window == activeWindow)
            {
                return;
            }
            activeWindow = window;
            foreach (DockTabStrip strip in Strips(this))
            {
                strip.UpdateBars();
            }
            OnActiveWindowChanged(new DockWindowEventArgs(window));
        }

        private static IEnumerable<DockTabStrip> Strips(Control parent) =>
            parent.Controls.OfType<DockTabStrip>().Concat(parent.Controls.OfType<RadSplitContainer>().SelectMany(Strips));

        internal void CloseWindow(DockWindow window)
        {
            var args = new DockWindowCancelEventArgs(window);
            OnDockWindowClosing(args);
            if (args.Cancel)
            {
                return;
            }
            if (window is DocumentWindow)
            {
                window.Parent?.Controls.Remove(window);
                Detached.Remove(window);
                if (window == activeWindow)
                {
                    Activate(null);
                }
                window.Dispose();
            }
            else
            {
                window.Hide();
            }
            OnDockWindowClosed(new DockWindowEventArgs(window));
        }

        /// <summary>A window was hidden or shown: its strip shows another tab, a window without place is docked at the right.</summary>
        internal void OnWindowStateChanged(DockWindow window)
        {
            if (loading)
            {
                return;
            }
            if (window.DockState != DockState.Hidden && window.Parent == null)
            {
                if (window is DocumentWindow)
                {
                    AddDocument(window);
                }
                else
                {
                    DockWindow(window, DockPosition.Right);
                }
                return;
            }
            window.TabStrip?.UpdateTabs();
            if (window.DockState == DockState.Hidden && window == activeWindow)
            {
                Activate(null);
            }
        }

        public void DockWindow(DockWindow window, DockPosition position) => DockWindow(window, null, position);

        /// <summary>Docks the window beside the target's strip (or the dock's edge when target is null); Fill puts it into the target's strip.</summary>
        public void DockWindow(DockWindow window, DockWindow target, DockPosition position)
        {
            Detach(window);
            if (window.DockState == DockState.Hidden || window.DockState == DockState.TabbedDocument)
            {
                loading = true;
                window.DockState = DockState.Docked;
                loading = false;
            }
            if (position == DockPosition.Fill && target?.TabStrip != null)
            {
                target.TabStrip.Controls.Add(window);
                return;
            }
            var strip = new ToolTabStrip();
            strip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
            strip.Controls.Add(window);
            Insert(strip, target?.TabStrip, position);
        }

        /// <summary>Adds the window as a tab of the first document strip, making the document container if there is none.</summary>
        public void AddDocument(DockWindow window)
        {
            Detach(window);
            loading = true;
            window.DockState = DockState.TabbedDocument;
            loading = false;
            DocumentContainer documents = Containers(this).OfType<DocumentContainer>().FirstOrDefault();
            if (documents == null)
            {
                documents = new DocumentContainer();
                documents.SizeInfo.SizeMode = SplitPanelSizeMode.Fill;
                Insert(documents, null, DockPosition.Right);
            }
            DocumentTabStrip strip = documents.Controls.OfType<DocumentTabStrip>().FirstOrDefault();
            if (strip == null)
            {
                strip = new DocumentTabStrip();
                documents.Controls.Add(strip);
            }
            strip.Controls.Add(window);
        }

        private static IEnumerable<RadSplitContainer> Containers(RadSplitContainer parent) =>
            parent.Controls.OfType<RadSplitContainer>().SelectMany(c => new[] { c }.Concat(Containers(c)));

        private void Detach(DockWindow window)
        {
            window.Parent?.Controls.Remove(window);
            Detached.Remove(window);
            window.DockManager = this;
        }

        /// <summary>Puts a panel before or after the anchor (or at the dock's edge), wrapping in a new container where the orientation differs.</summary>
        private void Insert(SplitPanel panel, SplitPanel anchor, DockPosition position)
        {
            Orientation orientation = position == DockPosition.Left || position == DockPosition.Right ? Orientation.Vertical : Orientation.Horizontal;
            bool before = position == DockPosition.Left || position == DockPosition.Top;
            RadSplitContainer container = anchor?.Parent as RadSplitContainer ?? this;
            if (container.SplitPanels.Count(p => p.Parent == container) <= 1)
            {
                container.Orientation = orientation;
            }
            if (container.Orientation != orientation)
            {
                var inner = new DockSplitContainer { Orientation = container.Orientation };
                if (anchor == null)
                {
                    foreach (SplitPanel old in container.SplitPanels.ToList())
                    {
                        inner.Controls.Add(old);
                    }
                    container.Orientation = orientation;
                    AddAt(container, inner, 0);
                }
                else
                {
                    int index = container.SplitPanels.IndexOf(anchor);
                    inner.Orientation = orientation;
                    inner.SizeInfo.SizeMode = anchor.SizeInfo.SizeMode;
                    inner.SizeInfo.AbsoluteSize = anchor.SizeInfo.AbsoluteSize;
                    AddAt(container, inner, index);
                    inner.Controls.Add(anchor);
                    anchor.SizeInfo.SizeMode = SplitPanelSizeMode.Auto;
                }
                container = inner;
            }
            int at = anchor == null || anchor.Parent != container
                ? (before ? 0 : container.SplitPanels.Count)
                : container.SplitPanels.IndexOf(anchor) + (before ? 0 : 1);
            AddAt(container, panel, at);
            PerformLayout();
        }

        private static void AddAt(RadSplitContainer container, SplitPanel panel, int index)
        {
            container.Controls.Add(panel);
            container.SplitPanels.Remove(panel);
            container.SplitPanels.Insert(Math.Min(index, container.SplitPanels.Count), panel);
        }

        public void LoadFromXml(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            {
                LoadFromXml(reader);
            }
        }

        /// <summary>Rebuilds the layout from SaveToXml's format (the tabs shown change: SelectedTabChanged); windows it does not name are hidden.</summary>
        public virtual void LoadFromXml(TextReader reader)
        {
            XElement root = XDocument.Load(reader).Root;
            var windows = new Dictionary<string, DockWindow>();
            foreach (DockWindow window in DockWindows)
            {
                if (!string.IsNullOrEmpty(window.Name) && !windows.ContainsKey(window.Name))
                {
                    windows.Add(window.Name, window);
                }
            }
            loading = true;
            SuspendLayout();
            try
            {
                foreach (DockWindow window in windows.Values)
                {
                    Detach(window);
                }
                foreach (Control old in Controls.Cast<Control>().ToList())
                {
                    Controls.Remove(old);
                    old.Dispose();
                }
                Orientation = ParseEnum(root.Attribute("Orientation"), Orientation.Vertical);
                foreach (XElement element in root.Elements())
                {
                    AddAt(this, Load(element, windows), SplitPanels.Count);
                }
                foreach (DockWindow window in windows.Values.Where(w => w.Parent == null))
                {
                    window.DockState = DockState.Hidden;
                    Detached.Add(window);
                }
            }
            finally
            {
                loading = false;
                ResumeLayout(false);
            }
            if (activeWindow != null && (activeWindow.Parent == null || activeWindow.DockState == DockState.Hidden))
            {
                Activate(null);
            }
            PerformLayout();
            OnSelectedTabChanged(new SelectedTabChangedEventArgs());
        }

        private static SplitPanel Load(XElement element, Dictionary<string, DockWindow> windows)
        {
            SplitPanel panel;
            switch (element.Name.LocalName)
            {
                case "ToolTabStrip":
                case "DocumentTabStrip":
                    var strip = element.Name.LocalName == "ToolTabStrip" ? (DockTabStrip)new ToolTabStrip() : new DocumentTabStrip();
                    // Panels get their native windows before windows and panels go in: Mono puts a
                    // moved control's native window under its new parent only where that has one
                    // (else a window behind another tab stays unseen when it comes to the front).
                    strip.CreateControl();
                    foreach (XElement child in element.Elements("Window"))
                    {
                        if (windows.TryGetValue((string)child.Attribute("Name") ?? "", out DockWindow window) && window.Parent == null)
                        {
                            window.DockState = ParseEnum(child.Attribute("State"), DockState.Docked);
                            strip.Controls.Add(window);
                        }
                    }
                    string selected = (string)element.Attribute("Selected");
                    strip.SelectedTab = strip.Windows.FirstOrDefault(w => w.Name == selected);
                    panel = strip;
                    break;
                default:
                    var container = element.Name.LocalName == "DocumentContainer" ? new DocumentContainer() : (RadSplitContainer)new DockSplitContainer();
                    container.CreateControl();
                    container.Orientation = ParseEnum(element.Attribute("Orientation"), Orientation.Vertical);
                    foreach (XElement child in element.Elements())
                    {
                        AddAt(container, Load(child, windows), container.SplitPanels.Count);
                    }
                    panel = container;
                    break;
            }
            panel.SizeInfo.SizeMode = ParseEnum(element.Attribute("SizeMode"), SplitPanelSizeMode.Auto);
            string[] size = ((string)element.Attribute("AbsoluteSize") ?? "200,200").Split(',');
            panel.SizeInfo.AbsoluteSize = new Size(int.Parse(size[0], CultureInfo.InvariantCulture), int.Parse(size[1], CultureInfo.InvariantCulture));
            string[] scale = ((string)element.Attribute("AutoSizeScale") ?? "0,0").Split(',');
            panel.SizeInfo.AutoSizeScale = new SizeF(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture));
            return panel;
        }

        private static T ParseEnum<T>(XAttribute attribute, T fallback) where T : struct =>
            attribute != null && Enum.TryParse((string)attribute, out T value) ? value : fallback;

        public void SaveToXml(string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                SaveToXml(writer);
            }
        }

        /// <summary>
        /// Writes the layout: DockLayout (the dock's Orientation) holding Container, DocumentContainer,
        /// ToolTabStrip and DocumentTabStrip elements with their SizeMode, AbsoluteSize and
        /// AutoSizeScale; a strip lists its windows (Name, State) and its Selected window.
        /// </summary>
        public virtual void SaveToXml(TextWriter writer)
        {
            var root = new XElement("DockLayout", new XAttribute("Orientation", Orientation));
            foreach (SplitPanel panel in SplitPanels.Where(p => p.Parent == this))
            {
                root.Add(Save(panel));
            }
            new XDocument(root).Save(writer);
        }

        private static XElement Save(SplitPanel panel)
        {
            XElement element;
            if (panel is DockTabStrip strip)
            {
                element = new XElement(strip is DocumentTabStrip ? "DocumentTabStrip" : "ToolTabStrip");
                if (strip.SelectedTab != null)
                {
                    element.Add(new XAttribute("Selected", strip.SelectedTab.Name));
                }
                foreach (DockWindow window in strip.Windows)
                {
                    element.Add(new XElement("Window", new XAttribute("Name", window.Name), new XAttribute("State", window.DockState)));
                }
            }
            else if (panel is RadSplitContainer container)
            {
                element = new XElement(container is DocumentContainer ? "DocumentContainer" : "Container", new XAttribute("Orientation", container.Orientation));
                foreach (SplitPanel child in container.SplitPanels.Where(p => p.Parent == container))
                {
                    element.Add(Save(child));
                }
            }
            else
            {
                element = new XElement("Container");
            }
            SplitPanelSizeInfo size = panel.SizeInfo;
            element.Add(
                new XAttribute("SizeMode", size.SizeMode),
                new XAttribute("AbsoluteSize", string.Format(CultureInfo.InvariantCulture, "{0},{1}", size.AbsoluteSize.Width, size.AbsoluteSize.Height)),
                new XAttribute("AutoSizeScale", string.Format(CultureInfo.InvariantCulture, "{0},{1}", size.AutoSizeScale.Width, size.AutoSizeScale.Height)));
            return element;
        }
    }
}
