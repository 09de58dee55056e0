// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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

    /// <summary>A group of buttons inside a ribbon group; shown as one column of its items.</summary>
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

    /// <summary>A ribbon tab: its Items are the groups. Selecting it shows its groups.</summary>
    public class RibbonTab : RadPageViewStripItem
    {
        private bool isSelected;

        public RibbonTab()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RibbonTab(string text) : this()
        {
            Text = text;
        }

        internal RadRibbonBar Owner { get; set; }

        public RadItemOwnerCollection Items { get; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                if (value)
                {
                    Owner?.SelectTab(this);
                }
            }
        }

        internal void SetSelected(bool value) => isSelected = value;
    }

    public class RadApplicationMenuButtonElement : RadDropDownButtonElement
    {
    }

    public class RadRibbonBarElement : RadItem
    {
        /// <summary>
        /// Only the application button is created here, so this stub's ribbon element has no
        /// caption, quick access toolbar or tab strip element, unlike Telerik's
        /// RadRibbonBarElement, which builds those as child elements too.
        /// </summary>
        protected override void CreateChildElements()
        {
            ApplicationButtonElement = new RadApplicationMenuButtonElement();
            Children.Add(ApplicationButtonElement);
        }

        public RadApplicationMenuButtonElement ApplicationButtonElement { get; private set; }
    }

    /// <summary>
    /// The ribbon: a row with the application button and one button per tab (CommandTabs), below
    /// it the selected tab's groups side by side, each a column per button group with its caption
    /// underneath. The application button opens the backstage view (BackstageControl). The native
    /// controls are built again whenever a tab, group or button group changes its items or visibility.
    /// </summary>
    public class RadRibbonBar : RadControl
    {
        private const int TabRowHeight = 25;
        private const int BodyHeight = 110;
        private const int CaptionHeight = 16;

        /// <summary>
        /// In this stub the tabs, groups and buttons are shown by native WinForms ToolStrip and
        /// Panel controls, unlike Telerik's ribbon, which draws its own elements.
        /// </summary>
        private readonly ToolStrip tabRow = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, Renderer = new FlatStripRenderer() };
        private readonly Panel body = new Panel { Dock = DockStyle.Fill };
        private readonly ToolStripButton applicationButton = new ToolStripButton();
        private readonly HashSet<RadElement> watched = new HashSet<RadElement>();
        private readonly Dictionary<RibbonTab, FlowLayoutPanel> pages = new Dictionary<RibbonTab, FlowLayoutPanel>();
        private bool expanded = true;

        public RadRibbonBar()
        {
            RibbonBarElement = new RadRibbonBarElement();
            RootElement.Children.Add(RibbonBarElement);
            CommandTabs = new RadItemOwnerCollection(RibbonBarElement);
            CommandTabs.CollectionChanged += (s, e) => Rebuild();
            NativeItems.Bind(RibbonBarElement.ApplicationButtonElement, applicationButton);
            applicationButton.Click += (s, e) => OnApplicationButtonClick();
            applicationButton.Font = new Font(applicationButton.Font, FontStyle.Bold);
            tabRow.Layout += (s, e) => RibbonBarElement.ApplicationButtonElement.Bounds = applicationButton.Bounds;
            Controls.Add(body);
            Controls.Add(tabRow);
            Height = TabRowHeight + BodyHeight;
        }

        public RadRibbonBarElement RibbonBarElement { get; }
        public RadItemOwnerCollection CommandTabs { get; }
        public RadRibbonBarBackstageView BackstageControl { get; set; }

        /// <summary>False shows the tab row only.</summary>
        public bool Expanded
        {
            get => expanded;
            set
            {
                expanded = value;
                body.Visible = value;
                Height = TabRowHeight + (value ? BodyHeight : 0);
            }
        }

        internal void SelectTab(RibbonTab tab)
        {
            foreach (RibbonTab other in CommandTabs.OfType<RibbonTab>())
            {
                other.SetSelected(other == tab);
                ((ToolStripButton)NativeItems.For(other)).Checked = other == tab;
            }
            ShowSelectedPage();
        }

        private RibbonTab SelectedTab => CommandTabs.OfType<RibbonTab>().FirstOrDefault(t => t.IsSelected && t.Visibility == ElementVisibility.Visible);

        private void OnApplicationButtonClick()
        {
            if (BackstageControl == null)
            {
                RibbonBarElement.ApplicationButtonElement.ShowDropDown();
            }
            else if (BackstageControl.IsShown)
            {
                BackstageControl.HidePopup();
            }
            else
            {
                Point location = applicationButton.Bounds.Location;
                location.Offset(0, applicationButton.Bounds.Height);
                location.Offset(Location);
                BackstageControl.ShowPopup(location, RibbonBarElement);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        /// <summary>Watches a tab, group or button group: a change of its items or visibility rebuilds.</summary>
        private void Watch(RadElement element, RadItemOwnerCollection items)
        {
            if (watched.Add(element))
            {
                items.CollectionChanged += (s, e) => Rebuild();
                element.RadPropertyChanged += (s, e) =>
                {
                    if (e.Property == RadElement.VisibilityProperty || e.Property == RadItem.TextProperty)
                    {
                        Rebuild();
                    }
                };
            }
        }

        private void Rebuild()
        {
            // Until the ribbon is shown, changes only wait for it.
            if (!IsHandleCreated)
            {
                return;
            }
            tabRow.Items.Clear();
            tabRow.Items.Add(applicationButton);
            foreach (RibbonTab tab in CommandTabs.OfType<RibbonTab>())
            {
                if (tab.Owner != this)
                {
                    tab.Owner = this;
                    tab.Click += (s, e) => tab.IsSelected = true;
                }
                Watch(tab, tab.Items);
                tabRow.Items.Add(NativeItems.For(tab));
            }
            RibbonTab selected = SelectedTab ?? CommandTabs.OfType<RibbonTab>().FirstOrDefault(t => t.Visibility == ElementVisibility.Visible);
            BuildPages();
            SelectTab(selected);
        }

        /// <summary>Builds the groups of every tab (the old strips are emptied first: the items stay with their elements).</summary>
        private void BuildPages()
        {
            body.SuspendLayout();
            foreach (Control old in body.Controls.Cast<Control>().ToList())
            {
                foreach (ToolStrip column in old.Controls.Cast<Control>().SelectMany(g => g.Controls.OfType<ToolStrip>()))
                {
                    column.Items.Clear();
                }
                old.Dispose();
            }
            pages.Clear();
            foreach (RibbonTab tab in CommandTabs.OfType<RibbonTab>())
            {
                var page = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (RadRibbonBarGroup group in tab.Items.OfType<RadRibbonBarGroup>())
                {
                    Watch(group, group.Items);
                    if (group.Visibility == ElementVisibility.Visible)
                    {
                        page.Controls.Add(CreateGroupPanel(group));
                    }
                }
                pages.Add(tab, page);
                body.Controls.Add(page);
            }
            body.ResumeLayout();
        }

        private void ShowSelectedPage()
        {
            RibbonTab selected = SelectedTab;
            foreach (KeyValuePair<RibbonTab, FlowLayoutPanel> page in pages)
            {
                page.Value.Visible = page.Key == selected;
            }
        }

        /// <summary>A group: a row of columns (one per button group, one per run of loose items) over its caption.</summary>
        private Control CreateGroupPanel(RadRibbonBarGroup group)
        {
            var columns = new List<ToolStrip>();
            ToolStrip loose = null;
            foreach (RadItem item in group.Items)
            {
                if (item is RadRibbonBarButtonGroup buttonGroup)
                {
                    loose = null;
                    if (buttonGroup.Visibility == ElementVisibility.Visible)
                    {
                        var column = NewColumn();
                        AddItems(column, buttonGroup);
                        columns.Add(column);
                    }
                }
                else
                {
                    if (loose == null)
                    {
                        loose = NewColumn();
                        columns.Add(loose);
                    }
                    loose.Items.Add(NativeItems.For(item));
                }
            }
            var panel = new Panel { Height = BodyHeight - 6, Margin = new Padding(2, 2, 2, 2), BorderStyle = BorderStyle.FixedSingle };
            var caption = new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = CaptionHeight, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
            // Docked left (in reverse, so the first is leftmost), a strip stacks its items.
            int width = 0;
            foreach (ToolStrip column in Enumerable.Reverse(columns))
            {
                panel.Controls.Add(column);
                width += column.GetPreferredSize(Size.Empty).Width;
            }
            panel.Controls.Add(caption);
            panel.Width = Math.Max(width + 2, caption.PreferredWidth + 4);
            return panel;
        }

        private void AddItems(ToolStrip column, RadRibbonBarButtonGroup buttonGroup)
        {
            Watch(buttonGroup, buttonGroup.Items);
            foreach (RadItem item in buttonGroup.Items)
            {
                if (item is RadRibbonBarButtonGroup inner)
                {
                    if (inner.Visibility == ElementVisibility.Visible)
                    {
                        AddItems(column, inner);
                    }
                }
                else
                {
                    column.Items.Add(NativeItems.For(item));
                }
            }
        }

        private static ToolStrip NewColumn() => new ToolStrip
        {
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow,
            GripStyle = ToolStripGripStyle.Hidden,
            Dock = DockStyle.Left,
            Renderer = new FlatStripRenderer(),
        };
    }

    public class BackstageVisualElement : LightVisualElement
    {
    }

    /// <summary>A tab of the backstage view; selecting it shows its Page.</summary>
    public class BackstageTabItem : BackstageVisualElement
    {
        public BackstageTabItem()
        {
        }

        public BackstageTabItem(string text)
        {
            Text = text;
        }

        public BackstageViewPage Page { get; set; }
    }

    /// <summary>A page of the backstage view: a child control of it, holding the page's controls.</summary>
    public class BackstageViewPage : Panel
    {
    }

    /// <summary>
    /// The ribbon's backstage: a menu of its Items on the left (tabs and buttons, under a back
    /// button that closes it) and the selected tab's page, a BackstageViewPage among its child
    /// controls. ShowPopup puts it on the ribbon's form at the given place, filling the rest of
    /// the form.
    /// </summary>
    public class RadRibbonBarBackstageView : RadControl
    {
        private readonly ToolStrip menu = new ToolStrip
        {
            Dock = DockStyle.Left,
            AutoSize = false,
            Width = 160,
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow,
            GripStyle = ToolStripGripStyle.Hidden,
            BackColor = SystemColors.ControlDark,
            Renderer = new FlatStripRenderer(),
        };
        private readonly ToolStripButton backButton = new ToolStripButton("\u2190") { Font = new Font(Control.DefaultFont.FontFamily, 14) };
        private readonly HashSet<BackstageTabItem> hooked = new HashSet<BackstageTabItem>();
        private BackstageTabItem selectedItem;

        public RadRibbonBarBackstageView()
        {
            Items = new RadItemOwnerCollection(RootElement);
            Items.CollectionChanged += (s, e) => BuildMenu();
            backButton.Click += (s, e) => HidePopup();
            Controls.Add(menu);
            BuildMenu();
            Visible = false;
        }

        public RadItemOwnerCollection Items { get; }
        public bool IsShown { get; private set; }

        public BackstageTabItem SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                ShowSelectedPage();
            }
        }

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
            Form form = owner?.ElementTree?.Control?.FindForm() ?? FindForm();
            if (form != null && Parent != form)
            {
                form.Controls.Add(this);
            }
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Location = location;
            if (Parent != null)
            {
                Size = new Size(Parent.ClientSize.Width - location.X, Parent.ClientSize.Height - location.Y);
            }
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (selectedItem == null)
            {
                selectedItem = Items.OfType<BackstageTabItem>().FirstOrDefault();
            }
            ShowSelectedPage();
            Visible = true;
            BringToFront();
            IsShown = true;
        }

        public void HidePopup()
        {
            if (!IsShown)
            {
                return;
            }
            Visible = false;
            IsShown = false;
            BackstageViewClosed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BackstageViewPage page)
            {
                page.Dock = DockStyle.Fill;
                page.BringToFront();
                page.Visible = selectedItem?.Page == page;
            }
        }

        private void BuildMenu()
        {
            menu.Items.Clear();
            menu.Items.Add(backButton);
            foreach (RadItem item in Items)
            {
                if (item is BackstageTabItem tab && hooked.Add(tab))
                {
                    tab.Click += (s, e) => SelectedItem = tab;
                }
                ToolStripItem native = NativeItems.For(item);
                native.TextAlign = ContentAlignment.MiddleLeft;
                menu.Items.Add(native);
            }
            ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            foreach (RadItem item in Items)
            {
                if (item is BackstageTabItem && NativeItems.For(item) is ToolStripButton button)
                {
                    button.Checked = item == selectedItem;
                }
            }
            foreach (BackstageViewPage page in Controls.OfType<BackstageViewPage>())
            {
                page.Visible = page == selectedItem?.Page;
            }
        }
    }
}
