// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
    /// <summary>An entry of a list: text and value, or a bound object (DataBoundItem).</summary>
    public class RadListDataItem : RadObject
    {
        private string text;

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

        public string Text
        {
            get => text ?? DataBoundItem?.ToString() ?? "";
            set => text = value;
        }

        public object Value { get; set; }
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
        public RadListDataItem Add(string text)
        {
            var item = new RadListDataItem(text);
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<string> texts) => AddRange(texts.Select(t => new RadListDataItem(t)));

        protected override void OnCollectionChanged()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].RowIndex = i;
            }
            base.OnCollectionChanged();
        }
    }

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

    /// <summary>The list part of a list control or drop-down: its Children are the visual items.</summary>
    public class RadListElement : VisualElement
    {
        public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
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
    /// The drop-down list element over a native ComboBox (ComboBoxItem carries it). Items hold
    /// RadListDataItems; with a DataSource they are made from the source's rows. Children:
    /// [0] ComboBoxItem, [1] TextBox, [2] a panel for extra buttons beside the box, [3] ListElement.
    /// </summary>
    public class RadDropDownListElement : PopupEditorElement
    {
        protected override void CreateChildElements()
        {
            ComboBoxItem = new RadHostItem(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
            TextBox = new RadDropDownTextBoxElement();
            ListElement = new RadListElement();
            Children.Add(ComboBoxItem);
            Children.Add(TextBox);
            Children.Add(new StackLayoutElement());
            Children.Add(ListElement);
            NativeForwarding.Forward(TextBox, ComboBox);
            NativeForwarding.Forward(this, ComboBox);
            ComboBoxItem.TextChanged += (s, e) => OnTextChanged(e);
            ComboBox.SelectedIndexChanged += (s, e) => OnSelectedIndexChanged(new PositionChangedEventArgs(ComboBox.SelectedIndex));
        }

        public RadHostItem ComboBoxItem { get; private set; }
        public ComboBox ComboBox => (ComboBox)ComboBoxItem.HostedControl;
        public RadDropDownTextBoxElement TextBox { get; private set; }
        public RadListElement ListElement { get; private set; }
        public RadListDataItemCollection Items => ListElement.Items;

        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected virtual void OnSelectedIndexChanged(PositionChangedEventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string Text { get => ComboBoxItem.Text; set => ComboBoxItem.Text = value; }

        public RadDropDownStyle DropDownStyle
        {
            get => ComboBox.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => ComboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public string AutoCompleteDisplayMember { get; set; } = "";
        public string AutoCompleteValueMember { get; set; } = "";
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public int DropDownWidth { get => ComboBox.DropDownWidth; set => ComboBox.DropDownWidth = Math.Max(1, value); }
        public int DropDownHeight { get => ComboBox.DropDownHeight; set => ComboBox.DropDownHeight = Math.Max(1, value); }
        public Size DropDownMinSize { get; set; }
        public SizingMode DropDownSizingMode { get; set; }
        public int MaxDropDownItems { get => ComboBox.MaxDropDownItems; set => ComboBox.MaxDropDownItems = Math.Max(1, value); }
        public bool DropDownAnimationEnabled { get; set; }

        public int SelectedIndex
        {
            get => ComboBox.SelectedIndex;
            set => ComboBox.SelectedIndex = value;
        }

        public RadListDataItem SelectedItem
        {
            get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public object SelectedValue
        {
            get => SelectedItem?.Value;
            set => SelectedItem = Items.FirstOrDefault(i => Equals(i.Value, value));
        }

        public string SelectedText
        {
            get => ComboBox.SelectedText;
            set => ComboBox.SelectedText = value;
        }

        public override void ShowPopup()
        {
            base.ShowPopup();
            ComboBox.DroppedDown = true;
        }

        public override void ClosePopup()
        {
            base.ClosePopup();
            ComboBox.DroppedDown = false;
        }
    }

    /// <summary>A drop-down list control: hosts the ComboBox of its RadDropDownListElement (GetChildAt(0)).</summary>
    public class RadDropDownList : RadEditorControl
    {
        public RadDropDownList()
        {
            DropDownListElement = new RadDropDownListElement();
            RootElement.Children.Add(DropDownListElement);
            HostControl(DropDownListElement.ComboBox);
            DropDownListElement.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            DropDownListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
        }

        public RadDropDownListElement DropDownListElement { get; }
        public RadListElement ListElement => DropDownListElement.ListElement;
        public RadListDataItemCollection Items => DropDownListElement.Items;

        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event VisualListItemFormattingEventHandler VisualListItemFormatting;

        protected virtual void OnVisualListItemFormatting(VisualItemFormattingEventArgs e) => VisualListItemFormatting?.Invoke(this, e);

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
    }
}
