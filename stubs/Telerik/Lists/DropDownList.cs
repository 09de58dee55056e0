// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// An entry of a list: text and value, or a bound object (DataBoundItem) whose text and value
    /// are read through the list's DisplayMember and ValueMember.
    /// </summary>
    public class RadListDataItem : RadObject
    {
        private string text;
        private object value;
        private bool valueSet;

        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            this.text = text;
        }

        public RadListDataItem(string text, object value) : this(text)
        {
            Value = value;
        }

        internal RadListElement Owner { get; set; }

        public string Text
        {
            get => text ?? (DataBoundItem == null ? "" : Owner != null ? Owner.TextOf(DataBoundItem) : DataBoundItem.ToString());
            set => text = value;
        }

        public object Value
        {
            get => valueSet ? value : DataBoundItem == null ? null : Owner != null ? Owner.ValueOf(DataBoundItem) : DataBoundItem;
            set
            {
                this.value = value;
                valueSet = true;
            }
        }

        public object DataBoundItem { get; set; }
        public bool IsDataBound => DataBoundItem != null;
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public int RowIndex { get; internal set; } = -1;

        public override string ToString() => Text;
    }

    /// <summary>The items of a list; RowIndex follows each item's place.</summary>
    public class RadListDataItemCollection : NotifyingCollection<RadListDataItem>
    {
        private readonly RadListElement owner;

        public RadListDataItemCollection()
        {
        }

        internal RadListDataItemCollection(RadListElement owner)
        {
            this.owner = owner;
        }

        public RadListDataItem Add(string text)
        {
            var item = new RadListDataItem(text);
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<string> texts) => AddRange(texts.Select(t => new RadListDataItem(t)));

        internal int Suspended { get; set; }

        protected override void OnItemAdded(RadListDataItem item) => item.Owner = owner;

        protected override void OnItemRemoved(RadListDataItem item)
        {
            if (!Contains(item))
            {
                item.Owner = null;
            }
        }

        protected override void OnCollectionChanged()
        {
            if (Suspended > 0)
            {
                return;
            }
            for (int i = 0; i < Count; i++)
            {
                this[i].RowIndex = i;
            }
            base.OnCollectionChanged();
        }

        internal void Reset(IEnumerable<RadListDataItem> items)
        {
            Suspended++;
            try
            {
                Clear();
                AddRange(items);
            }
            finally
            {
                Suspended--;
            }
            OnCollectionChanged();
        }
    }

    /// <summary>The element showing one entry of a list; VisualListItemFormatting handlers change it.</summary>
    public class RadListVisualItem : LightVisualElement
    {
        public RadListDataItem Data { get; internal set; }
    }

    public class VisualItemFormattingEventArgs : EventArgs
    {
        public VisualItemFormattingEventArgs(RadListVisualItem visualItem)
        {
            VisualItem = visualItem;
        }

        public RadListVisualItem VisualItem { get; }
    }

    public delegate void VisualListItemFormattingEventHandler(object sender, VisualItemFormattingEventArgs args);

    /// <summary>
    /// The rows of a data source (a list, an IListSource's list or any sequence); Changed tells
    /// when a bound list or observable collection adds, removes or resets rows.
    /// </summary>
    internal sealed class BoundRows
    {
        private object source;
        private IBindingList bindingList;
        private INotifyCollectionChanged collection;

        public event EventHandler Changed;

        public object Source
        {
            get => source;
            set
            {
                if (bindingList != null)
                {
                    bindingList.ListChanged -= ListChanged;
                }
                if (collection != null)
                {
                    collection.CollectionChanged -= CollectionChanged;
                }
                source = value;
                IEnumerable list = List;
                bindingList = list as IBindingList;
                collection = bindingList == null ? list as INotifyCollectionChanged : null;
                if (bindingList != null)
                {
                    bindingList.ListChanged += ListChanged;
                }
                if (collection != null)
                {
                    collection.CollectionChanged += CollectionChanged;
                }
            }
        }

        private IEnumerable List => source is IListSource listSource ? listSource.GetList() : source as IEnumerable;

        public IEnumerable<object> Rows => List?.Cast<object>() ?? Enumerable.Empty<object>();

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The list part of a list control or drop-down: its Items, made from DataSource's rows when it
    /// is set. Its Children may hold a host item whose control the drop-down shows instead of the items.
    /// </summary>
    public class RadListElement : VisualElement
    {
        private readonly BoundRows rows = new BoundRows();
        private string displayMember = "";
        private string valueMember = "";

        public RadListElement()
        {
            Items = new RadListDataItemCollection(this);
            Visibility = ElementVisibility.Collapsed;
            rows.Changed += (s, e) => Bind();
        }

        public RadListDataItemCollection Items { get; }

        /// <summary>Raised when DisplayMember or ValueMember changes the items' texts or values.</summary>
        internal event EventHandler MembersChanged;

        public object DataSource
        {
            get => rows.Source;
            set
            {
                rows.Source = value;
                Bind();
            }
        }

        public string DisplayMember
        {
            get => displayMember;
            set
            {
                displayMember = value ?? "";
                MembersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string ValueMember
        {
            get => valueMember;
            set
            {
                valueMember = value ?? "";
                MembersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Items become the source's rows, in its order.</summary>
        private void Bind() => Items.Reset(rows.Rows.Select(row => new RadListDataItem { DataBoundItem = row }).ToList());

        /// <summary>The item's place, or that of the item bound to the same row (after binding again).</summary>
        internal int IndexOf(RadListDataItem item)
        {
            int index = item == null ? -1 : Items.IndexOf(item);
            for (int i = 0; index < 0 && item?.DataBoundItem != null && i < Items.Count; i++)
            {
                index = Items[i].DataBoundItem == item.DataBoundItem ? i : -1;
            }
            return index;
        }

        internal string TextOf(object row) => Convert.ToString(Member(row, displayMember)) ?? "";

        internal object ValueOf(object row) => Member(row, valueMember);

        /// <summary>The row's property of that name, or the row itself when there is no such property.</summary>
        internal static object Member(object row, string member)
        {
            PropertyDescriptor property = string.IsNullOrEmpty(member) ? null : TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? row : property.GetValue(row);
        }

        /// <summary>The control a host item among the children carries, shown as the drop-down instead of the items.</summary>
        internal Control HostedPopupControl => Children.OfType<RadHostItem>().FirstOrDefault()?.HostedControl;
    }

    public class PopupEditorBaseElement : RadEditorElement
    {
        public bool IsPopupOpen { get; protected set; }

        public virtual void ShowPopup()
        {
            IsPopupOpen = true;
        }

        public virtual void ClosePopup()
        {
            IsPopupOpen = false;
        }
    }

    public class PopupEditorElement : PopupEditorBaseElement
    {
    }

    public class RadDropDownTextBoxElement : RadTextBoxElement
    {
    }

    /// <summary>
    /// The drop-down list element over a native, owner-drawn ComboBox (ComboBoxItem carries it)
    /// that shows its ListElement's Items. With a DataSource the first row is selected after binding.
    /// Children: [0] ComboBoxItem, [1] TextBox, [2] a panel for extra buttons beside the box, [3] ListElement.
    /// </summary>
    public class RadDropDownListElement : PopupEditorElement
    {
        private bool syncing;
        private string freeText;
        private object lastValue;
        private ToolStripDropDown hostPopup;

        protected override void CreateChildElements()
        {
            ComboBoxItem = new RadHostItem(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, DrawMode = DrawMode.OwnerDrawFixed });
            TextBox = new RadDropDownTextBoxElement { Visibility = ElementVisibility.Collapsed };
            ButtonsPanel = new StackLayoutPanel();
            ListElement = new RadListElement();
            Children.Add(ComboBoxItem);
            Children.Add(TextBox);
            Children.Add(ButtonsPanel);
            Children.Add(ListElement);
            NativeForwarding.Forward(TextBox, ComboBox);
            NativeForwarding.Forward(this, ComboBox);
            ComboBoxItem.TextChanged += (s, e) => OnTextChanged(e);
            ComboBox.SelectedIndexChanged += (s, e) =>
            {
                if (!syncing)
                {
                    OnSelectionChanged();
                }
            };
            ComboBox.DrawItem += DrawComboItem;
            ComboBox.DropDown += (s, e) => OnDropDown();
            ComboBox.DropDownClosed += (s, e) => IsPopupOpen = hostPopup?.Visible ?? false;
            Items.CollectionChanged += (s, e) => SyncItems();
            ListElement.MembersChanged += (s, e) => SyncItems();
        }

        public RadHostItem ComboBoxItem { get; private set; }
        public ComboBox ComboBox => (ComboBox)ComboBoxItem.HostedControl;
        public RadDropDownTextBoxElement TextBox { get; private set; }
        private StackLayoutPanel ButtonsPanel { get; set; }
        public RadListElement ListElement { get; private set; }
        public RadListDataItemCollection Items => ListElement.Items;

        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>Raised for each list entry before it is drawn; the control passes it on as VisualListItemFormatting.</summary>
        internal event VisualListItemFormattingEventHandler VisualItemFormatting;

        protected virtual void OnSelectedIndexChanged(PositionChangedEventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        private void OnSelectionChanged()
        {
            freeText = null;
            if (DropDownStyle == RadDropDownStyle.DropDownList)
            {
                OnTextChanged(EventArgs.Empty);
            }
            OnSelectedIndexChanged(new PositionChangedEventArgs(SelectedIndex));
            object value = SelectedValue;
            if (!Equals(value, lastValue))
            {
                lastValue = value;
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The ComboBox shows Items again; the selected item stays selected if it is still there.</summary>
        private void SyncItems()
        {
            var selected = ComboBox.SelectedItem as RadListDataItem;
            int oldIndex = ComboBox.SelectedIndex;
            syncing = true;
            try
            {
                ComboBox.BeginUpdate();
                ComboBox.Items.Clear();
                ComboBox.Items.AddRange(Items.Cast<object>().ToArray());
                ComboBox.SelectedIndex = ListElement.IndexOf(selected);
                if (ComboBox.SelectedIndex < 0 && DropDownStyle == RadDropDownStyle.DropDown)
                {
                    ComboBox.Text = "";
                }
                else if (ComboBox.SelectedIndex >= 0 && DropDownStyle == RadDropDownStyle.DropDown)
                {
                    ComboBox.Text = SelectedItem.Text;
                }
                ComboBox.EndUpdate();
            }
            finally
            {
                syncing = false;
            }
            ComboBox.Invalidate();
            if (ComboBox.SelectedIndex != oldIndex)
            {
                OnSelectionChanged();
            }
        }

        // Entries are drawn as their visual items after formatting; the box itself shows Text.
        private void DrawComboItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text;
            Font font = e.Font;
            Color color = e.ForeColor;
            if ((e.State & DrawItemState.ComboBoxEdit) != 0 || e.Index < 0 || e.Index >= Items.Count)
            {
                text = Text;
            }
            else
            {
                var visualItem = new RadListVisualItem { Data = Items[e.Index], Text = Items[e.Index].Text };
                VisualItemFormatting?.Invoke(this, new VisualItemFormattingEventArgs(visualItem));
                text = visualItem.Text;
                font = visualItem.GetValue(FontProperty) as Font ?? font;
                if (!visualItem.ForeColor.IsEmpty && (e.State & DrawItemState.Selected) == 0)
                {
                    color = visualItem.ForeColor;
                }
            }
            TextRenderer.DrawText(e.Graphics, text, font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        // A list holding a host item drops down that item's control instead of the items.
        private void OnDropDown()
        {
            IsPopupOpen = true;
            if (ListElement.HostedPopupControl != null)
            {
                ComboBox.BeginInvoke((Action)(() =>
                {
                    ComboBox.DroppedDown = false;
                    ComboBox.BeginInvoke((Action)ShowHostPopup);
                }));
            }
        }

        private void ShowHostPopup()
        {
            Control hosted = ListElement.HostedPopupControl;
            if (hostPopup == null)
            {
                hostPopup = new ToolStripDropDown { Padding = Padding.Empty };
                hostPopup.Closed += (s, e) => IsPopupOpen = false;
            }
            // The control sits in a panel of the drop-down's size (it may be docked to fill it).
            var panel = new Panel { Font = ComboBox.Font, Size = new Size(Math.Max(ComboBox.Width, DropDownMinSize.Width), Math.Max(DropDownHeight, DropDownMinSize.Height)) };
            panel.Controls.Add(hosted);
            foreach (ToolStripItem old in hostPopup.Items.Cast<ToolStripItem>().ToList())
            {
                old.Dispose();
            }
            ToolStripControlHost host = NativeItems.NewHost(panel);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Size = panel.Size;
            hostPopup.Items.Add(host);
            hostPopup.Show(ComboBox.PointToScreen(new Point(0, ComboBox.Height)));
            hostPopup.BeginInvoke((Action)(() => hosted.Invalidate(true)));
            IsPopupOpen = true;
        }

        /// <summary>The text shown: the selected item's, or (DropDownList) a text set that no item has.</summary>
        public override string Text
        {
            get => DropDownStyle == RadDropDownStyle.DropDownList ? freeText ?? SelectedItem?.Text ?? "" : ComboBoxItem.Text;
            set
            {
                value = value ?? "";
                RadListDataItem match = Items.FirstOrDefault(i => i.Text == value);
                if (match != null || value.Length == 0)
                {
                    SelectedItem = match;
                }
                if (DropDownStyle == RadDropDownStyle.DropDownList)
                {
                    freeText = match == null && value.Length > 0 ? value : null;
                    ComboBox.Invalidate();
                    OnTextChanged(EventArgs.Empty);
                }
                else
                {
                    ComboBoxItem.Text = value;
                }
            }
        }

        public RadDropDownStyle DropDownStyle
        {
            get => ComboBox.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set
            {
                ComboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                ApplyAutoComplete();
            }
        }

        public object DataSource
        {
            get => ListElement.DataSource;
            set
            {
                ListElement.DataSource = value;
                if (value != null && Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }
        }

        public string DisplayMember { get => ListElement.DisplayMember; set => ListElement.DisplayMember = value; }
        public string ValueMember { get => ListElement.ValueMember; set => ListElement.ValueMember = value; }
        /// <summary>
        /// This and AutoCompleteValueMember are only stored in this stub. Completion here always
        /// matches the items' Text (see ApplyAutoComplete), whereas Telerik reads the named members
        /// of the bound rows for autocomplete.
        /// </summary>
        public string AutoCompleteDisplayMember { get; set; } = "";
        public string AutoCompleteValueMember { get; set; } = "";

        private AutoCompleteMode autoCompleteMode;

        public AutoCompleteMode AutoCompleteMode
        {
            get => autoCompleteMode;
            set
            {
                autoCompleteMode = value;
                ApplyAutoComplete();
            }
        }

        // Typing completes from the items' texts where the box can be typed in.
        private void ApplyAutoComplete()
        {
            bool typing = DropDownStyle == RadDropDownStyle.DropDown;
            ComboBox.AutoCompleteMode = typing ? autoCompleteMode : AutoCompleteMode.None;
            ComboBox.AutoCompleteSource = typing && autoCompleteMode != AutoCompleteMode.None ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
        }

        public int DropDownWidth { get => ComboBox.DropDownWidth; set => ComboBox.DropDownWidth = Math.Max(1, value); }
        public int DropDownHeight { get => ComboBox.DropDownHeight; set => ComboBox.DropDownHeight = Math.Max(1, value); }
        /// <summary>
        /// In this stub, only the popup of a hosted control uses this size (see ShowHostPopup). The
        /// native ComboBox list ignores it, whereas in Telerik it is the minimum size of every
        /// drop-down popup.
        /// </summary>
        public Size DropDownMinSize { get; set; }
        /// <summary>
        /// Only stored in this stub, so nothing lets the user resize the drop-down by dragging. In
        /// Telerik, this value sets which edges of the popup can be dragged to resize it.
        /// </summary>
        public SizingMode DropDownSizingMode { get; set; }
        public int MaxDropDownItems { get => ComboBox.MaxDropDownItems; set => ComboBox.MaxDropDownItems = Math.Max(1, value); }
        /// <summary>
        /// Only stored in this stub, and the native drop-down opens without animation. In Telerik,
        /// this value turns the opening animation of the popup on or off.
        /// </summary>
        public bool DropDownAnimationEnabled { get; set; }

        /// <summary>The selected item's place; an index outside the items selects none.</summary>
        public int SelectedIndex
        {
            get => ComboBox.SelectedIndex;
            set => ComboBox.SelectedIndex = value >= 0 && value < ComboBox.Items.Count ? value : -1;
        }

        public RadListDataItem SelectedItem
        {
            get => ComboBox.SelectedItem as RadListDataItem;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        /// <summary>The selected item's Value; setting selects the first item with that value, or none.</summary>
        public object SelectedValue
        {
            get => SelectedItem?.Value;
            set => SelectedItem = value == null ? null : Items.FirstOrDefault(i => Equals(i.Value, value));
        }

        /// <summary>The selected part of the typed text; all of the shown text in a DropDownList.</summary>
        public string SelectedText
        {
            get => DropDownStyle == RadDropDownStyle.DropDownList ? Text : ComboBox.SelectedText;
            set => ComboBox.SelectedText = value;
        }

        public override void ShowPopup()
        {
            base.ShowPopup();
            if (ListElement.HostedPopupControl != null)
            {
                ShowHostPopup();
            }
            else
            {
                ComboBox.DroppedDown = true;
            }
        }

        public override void ClosePopup()
        {
            base.ClosePopup();
            hostPopup?.Close();
            if (ComboBox.DroppedDown)
            {
                ComboBox.DroppedDown = false;
            }
        }

        // The drop-down of a hosted control goes with the element, and the control with it.
        protected override void DisposeManagedResources()
        {
            hostPopup?.Dispose();
            base.DisposeManagedResources();
        }

        internal override SizeF MeasureOverride(SizeF availableSize)
        {
            ButtonsPanel.Measure(availableSize);
            return new SizeF(ComboBox.PreferredSize.Width + ButtonsPanel.DesiredSize.Width, Math.Max(ComboBox.PreferredSize.Height, ButtonsPanel.DesiredSize.Height));
        }

        // The box takes the width the extra buttons leave at the right.
        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float buttons = Math.Min(finalSize.Width, ButtonsPanel.DesiredSize.Width);
            ComboBoxItem.Arrange(new RectangleF(0, 0, finalSize.Width - buttons, finalSize.Height));
            ButtonsPanel.Arrange(new RectangleF(finalSize.Width - buttons, 0, buttons, finalSize.Height));
            TextBox.Arrange(RectangleF.Empty);
            ListElement.Arrange(RectangleF.Empty);
            return finalSize;
        }
    }

    /// <summary>A drop-down list control: hosts the ComboBox of its RadDropDownListElement (GetChildAt(0)).</summary>
    public class RadDropDownList : RadEditorControl
    {
        public RadDropDownList()
        {
            DropDownListElement = new RadDropDownListElement();
            RootElement.Children.Add(DropDownListElement);
            HostControl(DropDownListElement.ComboBox, false);
            DropDownListElement.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            DropDownListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            DropDownListElement.TextChanged += (s, e) => OnTextChanged(e);
            DropDownListElement.VisualItemFormatting += (s, e) => OnVisualListItemFormatting(e);
        }

        protected override Size DefaultSize => new Size(125, 20);

        public RadDropDownListElement DropDownListElement { get; }
        public RadListElement ListElement => DropDownListElement.ListElement;
        public RadListDataItemCollection Items => DropDownListElement.Items;

        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event VisualListItemFormattingEventHandler VisualListItemFormatting;

        protected virtual void OnVisualListItemFormatting(VisualItemFormattingEventArgs e) => VisualListItemFormatting?.Invoke(this, e);

        public override string Text { get => DropDownListElement.Text; set => DropDownListElement.Text = value; }
        public object DataSource { get => DropDownListElement.DataSource; set => DropDownListElement.DataSource = value; }
        public string DisplayMember { get => DropDownListElement.DisplayMember; set => DropDownListElement.DisplayMember = value; }
        public string ValueMember { get => DropDownListElement.ValueMember; set => DropDownListElement.ValueMember = value; }
        public string AutoCompleteDisplayMember { get => DropDownListElement.AutoCompleteDisplayMember; set => DropDownListElement.AutoCompleteDisplayMember = value; }
        public string AutoCompleteValueMember { get => DropDownListElement.AutoCompleteValueMember; set => DropDownListElement.AutoCompleteValueMember = value; }
        public AutoCompleteMode AutoCompleteMode { get => DropDownListElement.AutoCompleteMode; set => DropDownListElement.AutoCompleteMode = value; }
        public RadDropDownStyle DropDownStyle { get => DropDownListElement.DropDownStyle; set => DropDownListElement.DropDownStyle = value; }
        public int SelectedIndex { get => DropDownListElement.SelectedIndex; set => DropDownListElement.SelectedIndex = value; }
        public RadListDataItem SelectedItem { get => DropDownListElement.SelectedItem; set => DropDownListElement.SelectedItem = value; }
        public object SelectedValue { get => DropDownListElement.SelectedValue; set => DropDownListElement.SelectedValue = value; }
        public string SelectedText { get => DropDownListElement.SelectedText; set => DropDownListElement.SelectedText = value; }
        public Size DropDownMinSize { get => DropDownListElement.DropDownMinSize; set => DropDownListElement.DropDownMinSize = value; }
        public int DropDownHeight { get => DropDownListElement.DropDownHeight; set => DropDownListElement.DropDownHeight = value; }
        public SizingMode DropDownSizingMode { get => DropDownListElement.DropDownSizingMode; set => DropDownListElement.DropDownSizingMode = value; }
        public bool DropDownAnimationEnabled { get => DropDownListElement.DropDownAnimationEnabled; set => DropDownListElement.DropDownAnimationEnabled = value; }
        public int MaxDropDownItems { get => DropDownListElement.MaxDropDownItems; set => DropDownListElement.MaxDropDownItems = value; }

        public void CloseDropDown() => DropDownListElement.ClosePopup();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DropDownListElement.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A list control over a native ListBox showing its ListElement's Items; binding selects the first row.</summary>
    public class RadListControl : RadControl
    {
        private readonly ListBox listBox = new ListBox { IntegralHeight = false };
        private bool syncing;

        public RadListControl()
        {
            ListElement = new RadListElement();
            RootElement.Children.Add(ListElement);
            HostControl(listBox, false);
            listBox.SelectedIndexChanged += (s, e) =>
            {
                if (!syncing)
                {
                    OnSelectedIndexChanged(new PositionChangedEventArgs(listBox.SelectedIndex));
                }
            };
            Items.CollectionChanged += (s, e) => SyncItems();
            ListElement.MembersChanged += (s, e) => listBox.Invalidate();
        }

        public RadListElement ListElement { get; }
        public RadListDataItemCollection Items => ListElement.Items;

        public object DataSource
        {
            get => ListElement.DataSource;
            set
            {
                ListElement.DataSource = value;
                if (value != null && Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }
        }

        public string DisplayMember { get => ListElement.DisplayMember; set => ListElement.DisplayMember = value; }

        public event PositionChangedEventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(PositionChangedEventArgs e) => SelectedIndexChanged?.Invoke(this, e);

        public int SelectedIndex { get => listBox.SelectedIndex; set => listBox.SelectedIndex = value; }

        public RadListDataItem SelectedItem
        {
            get => listBox.SelectedItem as RadListDataItem;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        private void SyncItems()
        {
            RadListDataItem selected = SelectedItem;
            int oldIndex = listBox.SelectedIndex;
            syncing = true;
            try
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(Items.Cast<object>().ToArray());
                listBox.SelectedIndex = ListElement.IndexOf(selected);
                listBox.EndUpdate();
            }
            finally
            {
                syncing = false;
            }
            if (listBox.SelectedIndex != oldIndex)
            {
                OnSelectedIndexChanged(new PositionChangedEventArgs(listBox.SelectedIndex));
            }
        }
    }
}
