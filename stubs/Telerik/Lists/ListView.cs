// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>A list control over a native ListBox showing a ListElement's items.</summary>
    public class RadListControl : RadControl
    {
        private readonly ListBox listBox = new ListBox { IntegralHeight = false };

        public RadListControl()
        {
            ListElement = new RadListElement();
            RootElement.Children.Add(ListElement);
            HostControl(listBox, false);
            listBox.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(listBox.SelectedIndex));
        }

        public RadListElement ListElement { get; }
        public RadListDataItemCollection Items => ListElement.Items;
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";

        public event PositionChangedEventHandler SelectedIndexChanged;

        public int SelectedIndex { get => listBox.SelectedIndex; set => listBox.SelectedIndex = value; }

        public RadListDataItem SelectedItem
        {
            get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }
    }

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

        public string Text
        {
            get => text ?? DataBoundItem?.ToString() ?? "";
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
        public ListViewDataItem Add(string text)
        {
            var item = new ListViewDataItem(text);
            Add(item);
            return item;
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

    /// <summary>
    /// A list view over a native ListView: Items (bound from DataSource) shown through visual
    /// items the VisualItemCreating handlers may replace.
    /// </summary>
    public class RadListView : RadControl
    {
        private readonly ListView listView = new ListView { View = View.LargeIcon, MultiSelect = false, HideSelection = false };

        public RadListView()
        {
            HostControl(listView, false);
        }

        public ListViewDataItemCollection Items { get; } = new ListViewDataItemCollection();
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public ListViewType ViewType { get; set; }
        public Size ItemSize { get; set; } = new Size(200, 20);
        public Size GroupItemSize { get; set; }
        public int ItemSpacing { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowRemove { get; set; } = true;
        public bool FullRowSelect { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool AllowArbitraryItemHeight { get; set; }
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowColumnResize { get; set; } = true;
        public bool EnableSorting { get; set; }
        public bool EnableColumnSort { get; set; }
        public bool EnableFiltering { get; set; }
        public ScrollState HorizontalScrollState { get; set; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        private ListViewDataItem selectedItem;

        public ListViewDataItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem == value)
                {
                    return;
                }
                selectedItem = value;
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
    }
}
