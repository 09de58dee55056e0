// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI
{
    public class RadEditorControl : RadControl
    {
    }

    public class RadEditorElement : RadItem
    {
    }

    /// <summary>The element that carries a native TextBox.</summary>
    public class RadTextBoxItem : RadHostItem
    {
        public RadTextBoxItem() : base(new TextBox())
        {
            TextBoxControl.PreviewKeyDown += (s, e) => PreviewKeyDown?.Invoke(this, e);
        }

        public TextBox TextBoxControl => (TextBox)HostedControl;

        public event PreviewKeyDownEventHandler PreviewKeyDown;

        public bool ReadOnly { get => TextBoxControl.ReadOnly; set => TextBoxControl.ReadOnly = value; }
        public bool Multiline { get => TextBoxControl.Multiline; set => TextBoxControl.Multiline = value; }
        public int MaxLength { get => TextBoxControl.MaxLength; set => TextBoxControl.MaxLength = value; }
        public bool AcceptsReturn { get => TextBoxControl.AcceptsReturn; set => TextBoxControl.AcceptsReturn = value; }
        public ScrollBars ScrollBars { get => TextBoxControl.ScrollBars; set => TextBoxControl.ScrollBars = value; }
        public int SelectionStart { get => TextBoxControl.SelectionStart; set => TextBoxControl.SelectionStart = value; }
        public int SelectionLength { get => TextBoxControl.SelectionLength; set => TextBoxControl.SelectionLength = value; }
        public string SelectedText { get => TextBoxControl.SelectedText; set => TextBoxControl.SelectedText = value; }
        public bool AutoToolTip { get; set; }

        public void SelectAll() => TextBoxControl.SelectAll();
        public void Clear() => TextBoxControl.Clear();
    }

    /// <summary>
    /// A text box element: its Text is the text of its TextBoxItem's native TextBox. Children:
    /// [0] TextBoxItem, [1] fill, [2] border.
    /// </summary>
    public class RadTextBoxElement : RadEditorElement
    {
        protected override void CreateChildElements()
        {
            TextBoxItem = new RadTextBoxItem();
            Children.Add(TextBoxItem);
            Children.Add(new Primitives.FillPrimitive());
            Children.Add(new Primitives.BorderPrimitive());
            TextBoxItem.TextChanged += (s, e) => OnTextChanged(e);
            NativeForwarding.Forward(this, TextBoxItem.HostedControl);
        }

        public RadTextBoxItem TextBoxItem { get; private set; }

        public override string Text
        {
            get => TextBoxItem.Text;
            set => TextBoxItem.Text = value;
        }

        public override bool Focus() => TextBoxItem.Focus();
    }

    /// <summary>A text box element with button items right of the text (Children[3] lays them out in a row).</summary>
    public class RadButtonTextBoxElement : RadTextBoxElement
    {
        private readonly StackLayoutPanel rightButtons = new StackLayoutPanel();

        public RadButtonTextBoxElement()
        {
            RightButtonItems = new RadItemOwnerCollection(this);
            RightButtonItems.CollectionChanged += (s, e) =>
            {
                rightButtons.Children.Clear();
                foreach (RadItem item in RightButtonItems)
                {
                    rightButtons.Children.Add(item);
                }
            };
            Children.Add(rightButtons);
        }

        public RadItemOwnerCollection RightButtonItems { get; }

        internal override SizeF MeasureOverride(SizeF availableSize)
        {
            rightButtons.Measure(availableSize);
            SizeF text = base.MeasureOverride(new SizeF(Math.Max(0, availableSize.Width - rightButtons.DesiredSize.Width), availableSize.Height));
            return new SizeF(text.Width + rightButtons.DesiredSize.Width, Math.Max(text.Height, rightButtons.DesiredSize.Height));
        }

        // The buttons take their width at the right; the text box, fill and border the rest.
        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float buttons = Math.Min(finalSize.Width, rightButtons.DesiredSize.Width);
            foreach (RadElement child in Children)
            {
                child.Arrange(child == rightButtons ? new RectangleF(finalSize.Width - buttons, 0, buttons, finalSize.Height) : new RectangleF(0, 0, finalSize.Width - buttons, finalSize.Height));
            }
            return finalSize;
        }
    }

    /// <summary>Base of RadTextBox: hosts the native TextBox of its TextBoxElement.</summary>
    public class RadTextBoxBase : RadEditorControl
    {
        public RadTextBoxBase()
        {
            TextBoxElement = CreateTextBoxElement();
            RootElement.Children.Add(TextBoxElement);
            HostControl(TextBoxElement.TextBoxItem.HostedControl);
        }

        protected virtual RadTextBoxElement CreateTextBoxElement() => new RadTextBoxElement();

        public RadTextBoxElement TextBoxElement { get; }
        private RadTextBoxItem Item => TextBoxElement.TextBoxItem;

        public bool Multiline { get => Item.Multiline; set => Item.Multiline = value; }
        public bool ReadOnly { get => Item.ReadOnly; set => Item.ReadOnly = value; }
        public int MaxLength { get => Item.MaxLength; set => Item.MaxLength = value; }
        public bool AcceptsReturn { get => Item.AcceptsReturn; set => Item.AcceptsReturn = value; }
        public ScrollBars ScrollBars { get => Item.ScrollBars; set => Item.ScrollBars = value; }
        public int SelectionStart { get => Item.SelectionStart; set => Item.SelectionStart = value; }
        public int SelectionLength { get => Item.SelectionLength; set => Item.SelectionLength = value; }
        public string SelectedText { get => Item.SelectedText; set => Item.SelectedText = value; }

        public void SelectAll() => Item.SelectAll();
        public void Clear() => Item.Clear();

        /// <summary>The back colour of the text box element, and so of the native box.</summary>
        public override Color BackColor
        {
            get => Item.HostedControl.BackColor;
            set => TextBoxElement.BackColor = value;
        }
    }

    public class RadTextBox : RadTextBoxBase
    {
    }

    public class RadTextBoxControlElement : VisualElement
    {
    }

    /// <summary>A text box control over a native TextBox.</summary>
    public class RadTextBoxControl : RadEditorControl
    {
        /// <summary>
        /// This control edits through a hosted native TextBox, unlike Telerik's RadTextBoxControl,
        /// which draws and edits its own text without a native TextBox.
        /// </summary>
        private readonly TextBox textBox = new TextBox();

        public RadTextBoxControl()
        {
            TextBoxElement = new RadTextBoxControlElement();
            RootElement.Children.Add(TextBoxElement);
            HostControl(textBox);
            ForwardElement(TextBoxElement, textBox);
        }

        public RadTextBoxControlElement TextBoxElement { get; }

        public bool IsReadOnly { get => textBox.ReadOnly; set => textBox.ReadOnly = value; }
        public bool Multiline { get => textBox.Multiline; set => textBox.Multiline = value; }
        public bool AcceptsReturn { get => textBox.AcceptsReturn; set => textBox.AcceptsReturn = value; }
        public int MaxLength { get => textBox.MaxLength; set => textBox.MaxLength = value; }
        public int SelectionStart { get => textBox.SelectionStart; set => textBox.SelectionStart = value; }
        public int SelectionLength { get => textBox.SelectionLength; set => textBox.SelectionLength = value; }
        public string SelectedText { get => textBox.SelectedText; set => textBox.SelectedText = value; }
        public string[] Lines { get => textBox.Lines; set => textBox.Lines = value; }

        public void Clear() => textBox.Clear();
        public void SelectAll() => textBox.SelectAll();
        public void ScrollToCaret() => textBox.ScrollToCaret();
        public void Insert(string text) => textBox.SelectedText = text;
    }
}
