// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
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
    }

    /// <summary>A label over a native Label; LabelElement is its facade.</summary>
    public class RadLabel : RadControl
    {
        private readonly Label label = new Label { AutoEllipsis = false };

        public RadLabel()
        {
            LabelElement = new RadLabelElement();
            RootElement.Children.Add(LabelElement);
            HostControl(label);
            ForwardElement(LabelElement, label);
            label.TextChanged += (s, e) => LabelElement.Text = label.Text;
        }

        public RadLabelElement LabelElement { get; }

        public ContentAlignment TextAlignment { get => label.TextAlign; set => label.TextAlign = value; }
    }

    public class RadGroupBoxElement : RadItem
    {
    }

    /// <summary>A captioned frame; its child controls are added to it directly.</summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox()
        {
            GroupBoxElement = new RadGroupBoxElement();
            RootElement.Children.Add(GroupBoxElement);
        }

        public RadGroupBoxElement GroupBoxElement { get; }
        public string HeaderText { get => Text; set => Text = value; }
    }

    /// <summary>A plain container.</summary>
    public class RadPanel : RadControl
    {
    }

    // Split containers

    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; } = SplitPanelSizeMode.Auto;
        public SizeF AutoSizeScale { get; set; }
        public Size AbsoluteSize { get; set; } = new Size(200, 200);
        public Size SplitterCorrection { get; set; }
        public Size MinimumSize { get; set; }
    }

    /// <summary>A pane of a RadSplitContainer; SizeInfo says how big it is.</summary>
    public class SplitPanel : RadControl
    {
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
    }

    public class SplitPanelCollection : Collection<SplitPanel>
    {
    }

    /// <summary>Lays its SplitPanel children out side by side (Orientation) with splitters between them.</summary>
    public class RadSplitContainer : SplitPanel
    {
        public SplitPanelCollection SplitPanels { get; } = new SplitPanelCollection();
        public Orientation Orientation { get; set; } = Orientation.Vertical;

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

    /// <summary>Pages over a native TabControl: each RadPageViewPage added to Controls goes into a TabPage.</summary>
    public class RadPageView : RadControl
    {
        private readonly TabControl tabs = new TabControl();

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
                page.Dock = DockStyle.Fill;
                tabPage.Controls.Add(page);
                tabs.TabPages.Add(tabPage);
            }
        }
    }
}
