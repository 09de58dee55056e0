// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using Telerik.WinControls.Primitives;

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
    /// OwnerElement the row element it edits in. Initialize, BeginEdit and EndEdit frame an edit.
    /// </summary>
    public abstract class BaseInputEditor : IInputEditor
    {
        private RadElement editorElement;
        protected object originalValue;

        public RadElement EditorElement => editorElement ?? (editorElement = CreateEditorElement());
        public RadElement OwnerElement { get; private set; }

        public abstract object Value { get; set; }
        public abstract Type DataType { get; }

        protected abstract RadElement CreateEditorElement();

        public event CancelEventHandler Validating;

        public virtual void Initialize(object owner, object value)
        {
            OwnerElement = owner as RadElement;
            Value = value;
            originalValue = value;
        }

        public virtual void BeginEdit()
        {
        }

        public virtual bool EndEdit()
        {
            return true;
        }

        public virtual void OnValidating(CancelEventArgs e) => Validating?.Invoke(this, e);
    }

    /// <summary>The text box an editor shows: Children[3] holds extra buttons.</summary>
    public class BaseTextBoxEditorElement : RadTextBoxElement
    {
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            Children.Add(new StackLayoutElement());
        }
    }

    public class BaseTextBoxEditor : BaseInputEditor
    {
        public override object Value
        {
            get => ((RadTextBoxElement)EditorElement).Text;
            set => ((RadTextBoxElement)EditorElement).Text = Convert.ToString(value);
        }

        public override Type DataType => typeof(string);

        protected override RadElement CreateEditorElement() => new BaseTextBoxEditorElement();
    }

    public class PropertyGridTextBoxEditor : BaseTextBoxEditor
    {
    }

    /// <summary>The drop-down list an editor shows.</summary>
    public class BaseDropDownListEditorElement : RadDropDownListElement
    {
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
            set
            {
                foreach (RadListDataItem item in Element.Items)
                {
                    if (Equals(item.Value, value) || Equals(item.DataBoundItem, value))
                    {
                        Element.SelectedItem = item;
                        return;
                    }
                }
                Element.SelectedItem = null;
            }
        }

        public override Type DataType => typeof(object);

        protected override RadElement CreateEditorElement() => new BaseDropDownListEditorElement();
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
