// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Imitates a list view built from elements. Items, or the rows bound from DataSource, are
    /// filtered and sorted into the shown list. Each shown item gets a visual item, made the first
    /// time it is needed, which handlers may replace or format. Items are laid out as wrapping
    /// tiles in IconsView and as stacked rows otherwise; clicks and arrow keys move the selection,
    /// and only the old and new items are repainted.
    /// </summary>
    public enum ListViewType { ListView, IconsView, DetailsView }

    /// <summary>An entry of a list view: a bound object (DataBoundItem) or text and value.</summary>
    public class ListViewDataItem : RadObject
    {
        private string text;

        public ListViewDataItem()
        {
        }

        public ListViewDataItem(string text)
        {
            this.text = text;
        }

        internal RadListView Owner { get; set; }

        public string Text
        {
            get => text ?? (DataBoundItem == null ? "" : Convert.ToString(RadListElement.Member(DataBoundItem, Owner?.DisplayMember)));
            set => text = value;
        }

        public object Value { get; set; }
        public object DataBoundItem { get; internal set; }
        public object Tag { get; set; }
        public Image Image { get; set; }

        public override string ToString() => Text;
    }

    public class ListViewDataItemCollection : NotifyingCollection<ListViewDataItem>
    {
        private readonly RadListView owner;

        public ListViewDataItemCollection()
        {
        }

        internal ListViewDataItemCollection(RadListView owner)
        {
            this.owner = owner;
        }

        public ListViewDataItem Add(string text)
        {
            var item = new ListViewDataItem(text);
            Add(item);
            return item;
        }

        internal int Suspended { get; set; }

        protected override void OnItemAdded(ListViewDataItem item) => item.Owner = owner;

        protected override void OnCollectionChanged()
        {
            if (Suspended == 0)
            {
                base.OnCollectionChanged();
            }
        }
    }

    /// <summary>The element that shows one list view item; SynchronizeProperties refreshes it from Data.</summary>
    public class BaseListViewVisualItem : LightVisualElement
    {
        public ListViewDataItem Data { get; private set; }
        public bool Selected { get; set; }

        public void Attach(ListViewDataItem data)
        {
            Data = data;
            SynchronizeProperties();
        }

        protected virtual void SynchronizeProperties()
        {
            Text = Data?.Text ?? "";
            Image = Data?.Image;
        }

        internal void Synchronize() => SynchronizeProperties();

        // A selected item is drawn on the highlight colour under its own content.
        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            if (Selected)
            {
                using (var brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
                {
                    graphics.FillRectangle(brush, bounds);
                }
                ControlPaint.DrawFocusRectangle(graphics, bounds);
            }
            base.PaintElement(graphics, bounds);
        }
    }

    public class SimpleListViewVisualItem : BaseListViewVisualItem
    {
    }

    public class ListViewVisualItemCreatingEventArgs : EventArgs
    {
        public ListViewVisualItemCreatingEventArgs(BaseListViewVisualItem visualItem)
        {
            VisualItem = visualItem;
        }

        public BaseListViewVisualItem VisualItem { get; set; }
    }

    public delegate void ListViewVisualItemCreatingEventHandler(object sender, ListViewVisualItemCreatingEventArgs e);

    public class ListViewVisualItemEventArgs : EventArgs
    {
        public ListViewVisualItemEventArgs(BaseListViewVisualItem visualItem)
        {
            VisualItem = visualItem;
        }

        public BaseListViewVisualItem VisualItem { get; }
    }

    public delegate void ListViewVisualItemEventHandler(object sender, ListViewVisualItemEventArgs e);

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item)
        {
            Item = item;
        }

        public ListViewDataItem Item { get; }
    }

    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);

    /// <summary>The element laying out a list view's visual items: tiles (IconsView) or rows, scrolled.</summary>
    internal class ListViewElement : VisualElement
    {
        private readonly RadListView listView;

        public ListViewElement(RadListView listView)
        {
            this.listView = listView;
            Scroller = new ElementScroller(this, () => listView.ViewItems.Select(listView.VisualItemOf).Cast<RadElement>().ToList(), Place);
        }

        public ElementScroller Scroller { get; }

        internal override SizeF MeasureOverride(SizeF availableSize) => availableSize;

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            Scroller.Arrange(finalSize);
            return finalSize;
        }

        // Tiles all take the size of the largest (at least ItemSize) and wrap at the width; rows
        // are one below the other, the full width with FullRowSelect.
        private Rectangle[] Place(IList<RadElement> items, int width)
        {
            Size itemSize = listView.ItemSize;
            int spacing = listView.ItemSpacing;
            var rects = new Rectangle[items.Count];
            if (listView.ViewType == ListViewType.IconsView)
            {
                int w = items.Select(i => (int)Math.Ceiling(i.DesiredSize.Width)).DefaultIfEmpty().Max();
                int h = items.Select(i => (int)Math.Ceiling(i.DesiredSize.Height)).DefaultIfEmpty().Max();
                var cell = new Size(Math.Max(itemSize.Width, w), Math.Max(itemSize.Height, h));
                int perRow = Math.Max(1, (width - spacing) / (cell.Width + spacing));
                for (int i = 0; i < items.Count; i++)
                {
                    rects[i] = new Rectangle(spacing + i % perRow * (cell.Width + spacing), spacing + i / perRow * (cell.Height + spacing), cell.Width, cell.Height);
                }
                return rects;
            }
            // DetailsView is laid out here as plain rows, the same as ListView, unlike Telerik,
            // which shows the items in columns under headers.
            int y = 0;
            for (int i = 0; i < items.Count; i++)
            {
                int h = Math.Max(itemSize.Height, (int)Math.Ceiling(items[i].DesiredSize.Height));
                int w = listView.FullRowSelect ? width : Math.Min(width, Math.Max(itemSize.Width, (int)Math.Ceiling(items[i].DesiredSize.Width)));
                rects[i] = new Rectangle(0, y, w, h);
                y += h + spacing;
            }
            return rects;
        }
    }

    /// <summary>
    /// A list view drawn from elements: Items (bound from DataSource, the first row selected)
    /// shown, filtered and sorted, through visual items that VisualItemCreating handlers may
    /// replace and VisualItemFormatting handlers change.
    /// </summary>
    public class RadListView : RadControl
    {
        private readonly ListViewElement viewElement;
        private readonly BoundRows rows = new BoundRows();
        private readonly Dictionary<ListViewDataItem, BaseListViewVisualItem> visualItems = new Dictionary<ListViewDataItem, BaseListViewVisualItem>();
        private List<ListViewDataItem> viewItems;
        private ListViewDataItem selectedItem;
        private int updating;

        public RadListView()
        {
            BackColor = SystemColors.Window;
            Items = new ListViewDataItemCollection(this);
            viewElement = new ListViewElement(this);
            RootElement.Children.Add(viewElement);
            Items.CollectionChanged += (s, e) => ItemsChanged();
            SortDescriptors.CollectionChanged += (s, e) => ItemsChanged();
            FilterDescriptors.CollectionChanged += (s, e) => ItemsChanged();
            rows.Changed += (s, e) => Bind();
        }

        public ListViewDataItemCollection Items { get; }

        public object DataSource
        {
            get => rows.Source;
            set
            {
                rows.Source = value;
                Bind();
                SelectedItem = Items.FirstOrDefault();
            }
        }

        public string DisplayMember { get; set; } = "";

        private ListViewType viewType;
        public ListViewType ViewType { get => viewType; set { viewType = value; viewElement.InvalidateLayout(); } }

        private Size itemSize = new Size(200, 20);
        public Size ItemSize { get => itemSize; set { itemSize = value; viewElement.InvalidateLayout(); } }

        private int itemSpacing;
        public int ItemSpacing { get => itemSpacing; set { itemSpacing = value; viewElement.InvalidateLayout(); } }

        private bool enableFiltering;
        public bool EnableFiltering { get => enableFiltering; set { enableFiltering = value; ItemsChanged(); } }

        /// <summary>
        /// Stored only, since this stub has no grouping.
        /// </summary>
        public Size GroupItemSize { get; set; }
        /// <summary>
        /// Stored only, since this stub has no in-place editing, unlike Telerik, where items can be
        /// edited while it is true.
        /// </summary>
        public bool AllowEdit { get; set; } = true;
        /// <summary>
        /// Stored only: no key removes an item here, because OnKeyDown handles just the arrow keys,
        /// unlike Telerik, where Delete removes the selected item while this is true.
        /// </summary>
        public bool AllowRemove { get; set; } = true;
        public bool FullRowSelect { get; set; } = true;
        /// <summary>
        /// ShowColumnHeaders, AllowColumnReorder and AllowColumnResize are stored only, because
        /// this stub draws no columns.
        /// </summary>
        public bool ShowColumnHeaders { get; set; } = true;
        public bool AllowArbitraryItemHeight { get; set; }
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowColumnResize { get; set; } = true;
        /// <summary>
        /// Stored only: ViewItems applies SortDescriptors whether or not this is set, unlike
        /// Telerik, which sorts only while EnableSorting is true.
        /// </summary>
        public bool EnableSorting { get; set; }
        public bool EnableColumnSort { get; set; }
        public ScrollState HorizontalScrollState { get; set; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public ListViewDataItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem == value)
                {
                    return;
                }
                ListViewDataItem old = selectedItem;
                selectedItem = value;
                Refresh(old);
                Refresh(value);
                if (value != null)
                {
                    viewElement.Scroller.EnsureVisible(VisualItemOf(value));
                }
                OnSelectedItemChanged(EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get => selectedItem == null ? -1 : Items.IndexOf(selectedItem);
            set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null;
        }

        public event EventHandler SelectedItemChanged;
        public event ListViewVisualItemCreatingEventHandler VisualItemCreating;
        public event ListViewVisualItemEventHandler VisualItemFormatting;
        public event ListViewItemEventHandler ItemDataBound;

        protected virtual void OnSelectedItemChanged(EventArgs e) => SelectedItemChanged?.Invoke(this, e);
        protected virtual void OnVisualItemCreating(ListViewVisualItemCreatingEventArgs e) => VisualItemCreating?.Invoke(this, e);
        protected virtual void OnVisualItemFormatting(ListViewVisualItemEventArgs e) => VisualItemFormatting?.Invoke(this, e);
        protected virtual void OnItemDataBound(ListViewItemEventArgs e) => ItemDataBound?.Invoke(this, e);

        /// <summary>Items become the source's rows; items of rows still there are kept.</summary>
        private void Bind()
        {
            if (updating > 0)
            {
                return;
            }
            Dictionary<object, ListViewDataItem> old = Items.Where(i => i.DataBoundItem != null).GroupBy(i => i.DataBoundItem).ToDictionary(g => g.Key, g => g.First());
            var bound = new List<ListViewDataItem>();
            var added = new List<ListViewDataItem>();
            foreach (object row in rows.Rows)
            {
                if (!old.TryGetValue(row, out ListViewDataItem item))
                {
                    item = new ListViewDataItem { DataBoundItem = row };
                    added.Add(item);
                }
                bound.Add(item);
            }
            Items.Suspended++;
            Items.Clear();
            Items.AddRange(bound);
            Items.Suspended--;
            added.ForEach(item => OnItemDataBound(new ListViewItemEventArgs(item)));
            ItemsChanged();
            if (selectedItem != null && !Items.Contains(selectedItem))
            {
                SelectedItem = null;
            }
        }

        private void ItemsChanged()
        {
            viewItems = null;
            foreach (ListViewDataItem gone in visualItems.Keys.Where(i => !Items.Contains(i)).ToList())
            {
                visualItems.Remove(gone);
            }
            viewElement.InvalidateLayout();
        }

        /// <summary>The items shown: those the filters let through (EnableFiltering), in the sort descriptors' order.</summary>
        internal List<ListViewDataItem> ViewItems
        {
            get
            {
                if (viewItems != null)
                {
                    return viewItems;
                }
                IEnumerable<ListViewDataItem> shown = Items;
                if (EnableFiltering)
                {
                    shown = shown.Where(i => FilterDescriptors.Matches(name => ValueOf(i, name)));
                }
                IOrderedEnumerable<ListViewDataItem> sorted = null;
                foreach (SortDescriptor sort in SortDescriptors)
                {
                    Func<ListViewDataItem, object> key = i => ValueOf(i, sort.PropertyName);
                    IComparer<object> comparer = Comparer<object>.Create(DataValues.Compare);
                    bool down = sort.Direction == ListSortDirection.Descending;
                    sorted = sorted == null ? (down ? shown.OrderByDescending(key, comparer) : shown.OrderBy(key, comparer))
                        : (down ? sorted.ThenByDescending(key, comparer) : sorted.ThenBy(key, comparer));
                }
                return viewItems = (sorted ?? shown).ToList();
            }
        }

        private static object ValueOf(ListViewDataItem item, string name)
        {
            object row = item.DataBoundItem ?? item;
            return TypeDescriptor.GetProperties(row).Find(name, true)?.GetValue(row);
        }

        /// <summary>The item's visual item, made (VisualItemCreating) and formatted the first time it is needed.</summary>
        internal BaseListViewVisualItem VisualItemOf(ListViewDataItem item)
        {
            if (!visualItems.TryGetValue(item, out BaseListViewVisualItem visualItem))
            {
                var args = new ListViewVisualItemCreatingEventArgs(new SimpleListViewVisualItem());
                OnVisualItemCreating(args);
                visualItem = args.VisualItem ?? new SimpleListViewVisualItem();
                visualItems[item] = visualItem;
                visualItem.Attach(item);
                Format(visualItem);
            }
            return visualItem;
        }

        private void Format(BaseListViewVisualItem visualItem)
        {
            visualItem.Selected = visualItem.Data == selectedItem;
            OnVisualItemFormatting(new ListViewVisualItemEventArgs(visualItem));
        }

        private void Refresh(ListViewDataItem item)
        {
            if (item != null && visualItems.TryGetValue(item, out BaseListViewVisualItem visualItem))
            {
                visualItem.Synchronize();
                Format(visualItem);
                Invalidate();
            }
        }

        /// <summary>Binds again and shows every item from its data again.</summary>
        public override void Refresh()
        {
            Bind();
            foreach (ListViewDataItem item in visualItems.Keys.ToList())
            {
                Refresh(item);
            }
            base.Refresh();
        }

        public override void BeginUpdate()
        {
            updating++;
            base.BeginUpdate();
        }

        public override void EndUpdate()
        {
            if (updating > 0)
            {
                updating--;
            }
            Bind();
            base.EndUpdate();
        }

        private ListViewDataItem ItemAt(Point point)
        {
            for (RadElement element = ElementTree.GetElementAtPoint(point); element != null; element = element.Parent)
            {
                if (element is BaseListViewVisualItem visualItem)
                {
                    return visualItem.Data;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            ListViewDataItem item = ItemAt(e.Location);
            if (item != null)
            {
                SelectedItem = item;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            viewElement.Scroller.Offset -= e.Delta / 2;
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        // The arrow keys move the selection to the previous or next item shown.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            List<ListViewDataItem> shown = ViewItems;
            int index = selectedItem == null ? -1 : shown.IndexOf(selectedItem);
            if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Right) && index + 1 < shown.Count)
            {
                SelectedItem = shown[index + 1];
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Left) && index > 0)
            {
                SelectedItem = shown[index - 1];
            }
            base.OnKeyDown(e);
        }
    }
}
