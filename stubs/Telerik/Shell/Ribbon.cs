// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>An element holding a list of items.</summary>
    public class RadItemsContainer : RadItem
    {
        public RadItemsContainer()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; }
    }

    public class CollapsibleElement : RadItem
    {
    }

    /// <summary>A group of buttons inside a ribbon group.</summary>
    public class RadRibbonBarButtonGroup : RadItemsContainer
    {
    }

    /// <summary>A captioned group of items on a ribbon tab.</summary>
    public class RadRibbonBarGroup : CollapsibleElement
    {
        public RadRibbonBarGroup()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; }
    }

    /// <summary>A ribbon tab: its Items are the groups.</summary>
    public class RibbonTab : RadPageViewStripItem
    {
        public RibbonTab()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RibbonTab(string text) : this()
        {
            Text = text;
        }

        public RadItemOwnerCollection Items { get; }
        public bool IsSelected { get; set; }
    }

    public class RadApplicationMenuButtonElement : RadDropDownButtonElement
    {
    }

    public class RadRibbonBarElement : RadItem
    {
        protected override void CreateChildElements()
        {
            ApplicationButtonElement = new RadApplicationMenuButtonElement();
            Children.Add(ApplicationButtonElement);
        }

        public RadApplicationMenuButtonElement ApplicationButtonElement { get; private set; }
    }

    /// <summary>
    /// The ribbon: CommandTabs (RibbonTab) of groups of items, an application button and a
    /// backstage view (BackstageControl) it opens.
    /// </summary>
    public class RadRibbonBar : RadControl
    {
        public RadRibbonBar()
        {
            RibbonBarElement = new RadRibbonBarElement();
            RootElement.Children.Add(RibbonBarElement);
            CommandTabs = new RadItemOwnerCollection(RibbonBarElement);
        }

        public RadRibbonBarElement RibbonBarElement { get; }
        public RadItemOwnerCollection CommandTabs { get; }
        public bool Expanded { get; set; } = true;

        public RadRibbonBarBackstageView BackstageControl { get; set; }
    }

    public class BackstageVisualElement : LightVisualElement
    {
    }

    /// <summary>A tab of the backstage view.</summary>
    public class BackstageTabItem : BackstageVisualElement
    {
        public BackstageTabItem()
        {
        }

        public BackstageTabItem(string text)
        {
            Text = text;
        }
    }

    public class BackstageViewPage : Panel
    {
    }

    /// <summary>The ribbon's full-window backstage: Items (tabs and buttons), one page shown at a time.</summary>
    public class RadRibbonBarBackstageView : RadControl
    {
        public RadRibbonBarBackstageView()
        {
            Items = new RadItemOwnerCollection(RootElement);
        }

        public RadItemOwnerCollection Items { get; }
        public bool IsShown { get; private set; }
        public BackstageTabItem SelectedItem { get; set; }

        public event CancelEventHandler BackstageViewOpening;
        public event EventHandler BackstageViewClosed;

        public void ShowPopup(Point location, RadRibbonBarElement owner)
        {
            var args = new CancelEventArgs();
            BackstageViewOpening?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            Location = location;
            Visible = true;
            BringToFront();
            IsShown = true;
        }

        public void HidePopup()
        {
            Visible = false;
            IsShown = false;
            BackstageViewClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
