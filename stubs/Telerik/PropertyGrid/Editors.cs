// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public interface IValueEditor
    {
        object Value { get; set; }
        void Initialize(object owner, object value);
        void BeginEdit();
        bool EndEdit();
    }

    public interface IInputEditor : IValueEditor
    {
        RadElement EditorElement { get; }
        Type DataType { get; }
    }

    /// <summary>
    /// An editor for one value: EditorElement (made once by CreateEditorElement) is what it shows,
    /// OwnerElement the row element it edits in. Initialize, BeginEdit and EndEdit frame an edit;
    /// while editing, ValueChanged tells of changes the user makes.
    /// </summary>
    public abstract class BaseInputEditor : IInputEditor
    {
        private RadElement editorElement;
        protected object originalValue;

        public RadElement EditorElement => editorElement ?? (editorElement = CreateEditorElement());
        public RadElement OwnerElement { get; private set; }
        internal bool IsEditing { get; private set; }

        public abstract object Value { get; set; }
        public abstract Type DataType { get; }

        protected abstract RadElement CreateEditorElement();

        public event CancelEventHandler Validating;
        public event EventHandler ValueChanged;

        public virtual void Initialize(object owner, object value)
        {
            OwnerElement = owner as RadElement;
            originalValue = value;
            Value = value;
        }

        public virtual void BeginEdit()
        {
            IsEditing = true;
        }

        public virtual bool EndEdit()
        {
            IsEditing = false;
            return true;
        }

        public virtual void OnValidating(CancelEventArgs e) => Validating?.Invoke(this, e);

        protected virtual void OnValueChanged()
        {
            if (IsEditing)
            {
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The text box an editor shows: Children[3] holds extra buttons right of the text.</summary>
    public class BaseTextBoxEditorElement : RadButtonTextBoxElement
    {
    }

    /// <summary>An editor typing the value as text; it starts with the text selected.</summary>
    public class BaseTextBoxEditor : BaseInputEditor
    {
        private RadTextBoxElement Element => (RadTextBoxElement)EditorElement;

        public override object Value
        {
            get => Element.Text;
            set => Element.Text = Convert.ToString(value);
        }

        public override Type DataType => typeof(string);

        protected override RadElement CreateEditorElement()
        {
            var element = new BaseTextBoxEditorElement();
            element.TextChanged += (s, e) => OnValueChanged();
            return element;
        }

        public override void BeginEdit()
        {
            base.BeginEdit();
            Element.Focus();
            Element.TextBoxItem.SelectAll();
        }
    }

    public class PropertyGridTextBoxEditor : BaseTextBoxEditor
    {
    }

    /// <summary>The drop-down list an editor shows; Children[2] holds extra buttons right of the list.</summary>
    public class BaseDropDownListEditorElement : RadDropDownListElement
    {
        public BaseDropDownListEditorElement()
        {
            DropDownStyle = RadDropDownStyle.DropDownList;
        }

        public bool EndEdit()
        {
            ClosePopup();
            return true;
        }
    }

    /// <summary>An editor choosing the value from a list; the value is the selected item's value, or its bound item.</summary>
    public class BaseDropDownListEditor : BaseInputEditor
    {
        private BaseDropDownListEditorElement Element => (BaseDropDownListEditorElement)EditorElement;

        public override object Value
        {
            get => Element.SelectedItem == null ? null : Element.SelectedItem.Value ?? Element.SelectedItem.DataBoundItem;
            set => Element.SelectedItem = Element.Items.FirstOrDefault(item => Equals(item.Value, value) || Equals(item.DataBoundItem, value));
        }

        public override Type DataType => typeof(object);

        protected override RadElement CreateEditorElement()
        {
            var element = new BaseDropDownListEditorElement();
            element.SelectedIndexChanged += (s, e) => OnValueChanged();
            return element;
        }

        public override void BeginEdit()
        {
            base.BeginEdit();
            Element.ComboBox.Focus();
        }
    }

    public class PropertyGridDropDownListEditor : BaseDropDownListEditor
    {
    }

    public class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type editorType)
        {
            EditorType = editorType;
        }

        public IValueEditor Editor { get; set; }
        public Type EditorType { get; set; }
    }
}
