// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>The objects a property grid edits together; a row's Instance when several are selected.</summary>
    public class MultiObjectCollection : List<object>
    {
        public MultiObjectCollection(IEnumerable<object> objects) : base(objects)
        {
        }
    }

    /// <summary>A row of a property grid.</summary>
    public class PropertyGridItemBase
    {
        private string label;

        public PropertyGridItemBase(PropertyGridTableElement propertyGridElement)
        {
            PropertyGridTableElement = propertyGridElement;
        }

        public PropertyGridTableElement PropertyGridTableElement { get; }
        public virtual string Name { get; protected set; } = "";
        public string Label { get => label ?? Name; set => label = value; }
        public string Description { get; set; } = "";
        public string ToolTipText { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public int SortOrder { get; set; }
        public bool DefaultSortOrder { get; set; }

        public virtual void BeginEdit() => PropertyGridTableElement?.BeginEdit(this);
    }

    /// <summary>A property row: the property Name of the selected object(s), its Value and type.</summary>
    public class PropertyGridItem : PropertyGridItemBase
    {
        private readonly PropertyDescriptor property;

        public PropertyGridItem(PropertyGridTableElement element, PropertyDescriptor property, object instance) : base(element)
        {
            this.property = property;
            Name = property.Name;
            Instance = instance;
            Description = property.Description ?? "";
        }

        public Type PropertyType => property.PropertyType;
        public object Instance { get; }
        internal object OriginalValue { get; set; }
        public bool IsModified => !Equals(OriginalValue, Value);

        private IEnumerable<object> Targets => Instance is MultiObjectCollection objects ? objects : new[] { Instance };

        /// <summary>The property's value (null when the selected objects differ); setting it sets every selected object's property.</summary>
        public object Value
        {
            get
            {
                object[] values = Targets.Select(t => property.GetValue(t)).Distinct().Take(2).ToArray();
                return values.Length == 1 ? values[0] : null;
            }
            set
            {
                foreach (object target in Targets)
                {
                    property.SetValue(target, value);
                }
            }
        }

        public string FormattedValue => property.Converter != null ? property.Converter.ConvertToString(Value) : Convert.ToString(Value);
    }

    /// <summary>The rows of a property grid, found by property Name.</summary>
    public class PropertyGridItemCollection : IEnumerable<PropertyGridItemBase>
    {
        private readonly List<PropertyGridItemBase> items = new List<PropertyGridItemBase>();

        public int Count => items.Count;
        public PropertyGridItemBase this[int index] => items[index];
        public PropertyGridItem this[string name] => items.OfType<PropertyGridItem>().FirstOrDefault(i => i.Name == name);

        internal void Reset(IEnumerable<PropertyGridItemBase> newItems)
        {
            items.Clear();
            items.AddRange(newItems);
        }

        public IEnumerator<PropertyGridItemBase> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>The element listing the rows; it builds the rows from the grid's selected objects.</summary>
    public class PropertyGridTableElement : VisualElement
    {
        private int updateCount;

        public RadPropertyGrid PropertyGrid => ElementTree?.Control as RadPropertyGrid;
        public PropertyGridItemCollection Items { get; } = new PropertyGridItemCollection();
        public PropertyGridItemBase SelectedGridItem { get; set; }
        public IInputEditor ActiveEditor { get; internal set; }
        public int ValueColumnWidth { get; set; } = 150;

        public event EventHandler ValueChanged;

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            PropertyGrid?.Invalidate();
        }

        public void RaiseValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        internal void BeginEdit(PropertyGridItemBase item)
        {
            SelectedGridItem = item;
        }

        /// <summary>One row per browsable property the selected objects have in common.</summary>
        internal void Rebuild(object[] objects)
        {
            if (objects == null || objects.Length == 0)
            {
                Items.Reset(Enumerable.Empty<PropertyGridItemBase>());
                return;
            }
            object instance = objects.Length == 1 ? objects[0] : new MultiObjectCollection(objects);
            IEnumerable<PropertyDescriptor> properties = TypeDescriptor.GetProperties(objects[0], new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>();
            foreach (object other in objects.Skip(1))
            {
                PropertyDescriptorCollection otherProperties = TypeDescriptor.GetProperties(other);
                properties = properties.Where(p => otherProperties.Find(p.Name, false)?.PropertyType == p.PropertyType).ToList();
            }
            int order = 0;
            Items.Reset(properties.Select(p =>
            {
                var item = new PropertyGridItem(this, p, instance) { SortOrder = order++ };
                item.OriginalValue = item.Value;
                return item;
            }).ToList());
        }
    }

    public class PropertyGridHelpTitleElement : LightVisualElement
    {
    }

    public class PropertyGridHelpContentElement : LightVisualElement
    {
    }

    /// <summary>The pane under the rows showing the selected row's label and description.</summary>
    public class PropertyGridHelpElement : LightVisualElement
    {
        private PropertyGridHelpTitleElement titleElement;
        private PropertyGridHelpContentElement contentElement;

        protected override void CreateChildElements()
        {
            titleElement = new PropertyGridHelpTitleElement();
            contentElement = new PropertyGridHelpContentElement { TextWrap = true };
            Children.Add(titleElement);
            Children.Add(contentElement);
        }

        /// <summary>Shows the item's label and description.</summary>
        public void Show(PropertyGridItemBase item)
        {
            titleElement.Text = item?.Label ?? "";
            contentElement.Text = item?.Description ?? "";
        }
    }

    /// <summary>Holds the rows (PropertyTableElement) above the help pane (HelpElement).</summary>
    public class PropertyGridSplitElement : LightVisualElement
    {
        protected override void CreateChildElements()
        {
            PropertyTableElement = new PropertyGridTableElement();
            HelpElement = CreateHelpElement();
            Children.Add(PropertyTableElement);
            Children.Add(HelpElement);
        }

        public PropertyGridTableElement PropertyTableElement { get; private set; }
        public PropertyGridHelpElement HelpElement { get; private set; }

        protected virtual PropertyGridHelpElement CreateHelpElement() => new PropertyGridHelpElement();
    }

    /// <summary>The property grid's main element: toolbar and split element.</summary>
    public class PropertyGridElement : LightVisualElement
    {
        protected override void CreateChildElements()
        {
            SplitElement = CreateSplitElement();
            Children.Add(SplitElement);
        }

        public PropertyGridSplitElement SplitElement { get; private set; }
        public PropertyGridTableElement PropertyTableElement => SplitElement.PropertyTableElement;

        protected virtual PropertyGridSplitElement CreateSplitElement() => new PropertyGridSplitElement();
    }

    /// <summary>The element showing one row; its Data is the row.</summary>
    public class PropertyGridItemElementBase : LightVisualElement
    {
        public PropertyGridItemBase Data { get; private set; }
        public PropertyGridTableElement PropertyTableElement => Data?.PropertyGridTableElement;

        public virtual void Attach(PropertyGridItemBase data, object context)
        {
            Data = data;
            Synchronize();
        }

        public virtual void Synchronize()
        {
            Text = Data?.Label ?? "";
        }

        public virtual bool IsCompatible(PropertyGridItemBase data, object context) => true;
    }

    public class PropertyGridTextElement : LightVisualElement
    {
    }

    public class PropertyGridValueElement : LightVisualElement
    {
    }

    /// <summary>A property row's element: indent, label (TextElement) and value (ValueElement); AddEditor puts an editor in.</summary>
    public class PropertyGridItemElement : PropertyGridItemElementBase
    {
        protected override void CreateChildElements()
        {
            TextElement = new PropertyGridTextElement();
            ValueElement = new PropertyGridValueElement();
            Children.Add(TextElement);
            Children.Add(ValueElement);
        }

        public PropertyGridTextElement TextElement { get; private set; }
        public PropertyGridValueElement ValueElement { get; private set; }
        public IInputEditor Editor { get; private set; }

        public override void Synchronize()
        {
            base.Synchronize();
            TextElement.Text = Data?.Label ?? "";
            ValueElement.Text = (Data as PropertyGridItem)?.FormattedValue ?? "";
        }

        public virtual void AddEditor(IInputEditor editor)
        {
            Editor = editor;
            if (editor?.EditorElement != null)
            {
                ValueElement.Children.Add(editor.EditorElement);
            }
        }

        public virtual void RemoveEditor(IInputEditor editor)
        {
            if (editor?.EditorElement != null)
            {
                ValueElement.Children.Remove(editor.EditorElement);
            }
            Editor = null;
        }
    }

    // Event arguments

    public class RadPropertyGridEventArgs : EventArgs
    {
        public RadPropertyGridEventArgs(PropertyGridItemBase item)
        {
            Item = item;
        }

        public PropertyGridItemBase Item { get; }
    }

    public class RadPropertyGridCancelEventArgs : CancelEventArgs
    {
        public RadPropertyGridCancelEventArgs(PropertyGridItemBase item)
        {
            Item = item;
        }

        public PropertyGridItemBase Item { get; }
    }

    public class PropertyGridItemValueChangedEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemValueChangedEventArgs(PropertyGridItemBase item) : base(item)
        {
        }
    }

    public delegate void PropertyGridItemValueChangedEventHandler(object sender, PropertyGridItemValueChangedEventArgs e);

    public class PropertyGridItemValueChangingEventArgs : RadPropertyGridCancelEventArgs
    {
        public PropertyGridItemValueChangingEventArgs(PropertyGridItemBase item, object newValue) : base(item)
        {
            NewValue = newValue;
        }

        public object NewValue { get; }
    }

    public delegate void PropertyGridItemValueChangingEventHandler(object sender, PropertyGridItemValueChangingEventArgs e);

    public class PropertyGridItemEditedEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemEditedEventArgs(PropertyGridItemBase item) : base(item)
        {
        }
    }

    public delegate void PropertyGridItemEditedEventHandler(object sender, PropertyGridItemEditedEventArgs e);

    public class PropertyGridItemEditorInitializedEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemEditorInitializedEventArgs(PropertyGridItemBase item, IValueEditor editor) : base(item)
        {
            Editor = editor;
        }

        public IValueEditor Editor { get; }
    }

    public delegate void PropertyGridItemEditorInitializedEventHandler(object sender, PropertyGridItemEditorInitializedEventArgs e);

    public class PropertyGridEditorRequiredEventArgs : EditorRequiredEventArgs
    {
        public PropertyGridEditorRequiredEventArgs(PropertyGridItemBase item, Type editorType) : base(editorType)
        {
            Item = item;
        }

        public PropertyGridItemBase Item { get; }
    }

    public delegate void PropertyGridEditorRequiredEventHandler(object sender, PropertyGridEditorRequiredEventArgs e);

    public class PropertyGridItemFormattingEventArgs : EventArgs
    {
        public PropertyGridItemFormattingEventArgs(PropertyGridItemElementBase visualElement)
        {
            VisualElement = visualElement;
        }

        public PropertyGridItemElementBase VisualElement { get; }
    }

    public delegate void PropertyGridItemFormattingEventHandler(object sender, PropertyGridItemFormattingEventArgs e);

    public class CreatePropertyGridItemElementEventArgs : EventArgs
    {
        public CreatePropertyGridItemElementEventArgs(PropertyGridItemBase item, Type itemElementType)
        {
            Item = item;
            ItemElementType = itemElementType;
        }

        public PropertyGridItemBase Item { get; }
        public Type ItemElementType { get; set; }
    }

    public delegate void CreatePropertyGridItemElementEventHandler(object sender, CreatePropertyGridItemElementEventArgs e);

    public class PropertyGridItemMouseEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemMouseEventArgs(PropertyGridItemBase item) : base(item)
        {
        }
    }

    public delegate void PropertyGridItemMouseEventHandler(object sender, PropertyGridItemMouseEventArgs e);

    public class PropertyGridContextMenuOpeningEventArgs : CancelEventArgs
    {
        public PropertyGridContextMenuOpeningEventArgs(RadContextMenu menu)
        {
            Menu = menu;
        }

        public RadContextMenu Menu { get; set; }
    }

    public delegate void PropertyGridContextMenuOpeningEventHandler(object sender, PropertyGridContextMenuOpeningEventArgs e);

    /// <summary>
    /// The property grid: rows for the properties of SelectedObjects (Items), edited through
    /// editors the EditorRequired handlers may choose.
    /// </summary>
    public class RadPropertyGrid : RadControl
    {
        private object[] selectedObjects = new object[0];

        public RadPropertyGrid()
        {
            PropertyGridElement = CreatePropertyGridElement();
            RootElement.Children.Add(PropertyGridElement);
        }

        protected virtual PropertyGridElement CreatePropertyGridElement() => new PropertyGridElement();

        public PropertyGridElement PropertyGridElement { get; }
        private PropertyGridTableElement Table => PropertyGridElement.PropertyTableElement;

        public PropertyGridItemCollection Items => Table.Items;
        public IInputEditor ActiveEditor => Table.ActiveEditor;
        public RadContextMenu RadContextMenu { get; set; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public PropertySort PropertySort { get; set; } = PropertySort.CategorizedAlphabetical;
        public bool EnableSorting { get; set; }
        public bool EnableCustomGrouping { get; set; }

        public PropertyGridItemBase SelectedGridItem
        {
            get => Table.SelectedGridItem;
            set => Table.SelectedGridItem = value;
        }

        public object[] SelectedObjects
        {
            get => selectedObjects;
            set
            {
                selectedObjects = value ?? new object[0];
                Table.Rebuild(selectedObjects);
                Invalidate();
            }
        }

        public event EventHandler ValueChanged
        {
            add => Table.ValueChanged += value;
            remove => Table.ValueChanged -= value;
        }
        public event PropertyGridEditorRequiredEventHandler EditorRequired;
        public event PropertyGridItemEditorInitializedEventHandler EditorInitialized;
        public event PropertyGridItemEditedEventHandler Edited;
        public event PropertyGridItemValueChangingEventHandler PropertyValueChanging;
        public event PropertyGridItemValueChangedEventHandler PropertyValueChanged;
        public event PropertyGridItemFormattingEventHandler ItemFormatting;
        public event CreatePropertyGridItemElementEventHandler CreateItemElement;
        public event PropertyGridItemMouseEventHandler ItemMouseDoubleClick;
        public event PropertyGridContextMenuOpeningEventHandler ContextMenuOpening;

        protected virtual void OnEditorRequired(PropertyGridEditorRequiredEventArgs e) => EditorRequired?.Invoke(this, e);
        protected virtual void OnEditorInitialized(PropertyGridItemEditorInitializedEventArgs e) => EditorInitialized?.Invoke(this, e);
        protected virtual void OnEdited(PropertyGridItemEditedEventArgs e) => Edited?.Invoke(this, e);
        protected virtual void OnPropertyValueChanging(PropertyGridItemValueChangingEventArgs e) => PropertyValueChanging?.Invoke(this, e);
        protected virtual void OnPropertyValueChanged(PropertyGridItemValueChangedEventArgs e) => PropertyValueChanged?.Invoke(this, e);
        protected virtual void OnItemFormatting(PropertyGridItemFormattingEventArgs e) => ItemFormatting?.Invoke(this, e);
        protected virtual void OnCreateItemElement(CreatePropertyGridItemElementEventArgs e) => CreateItemElement?.Invoke(this, e);
        protected virtual void OnItemMouseDoubleClick(PropertyGridItemMouseEventArgs e) => ItemMouseDoubleClick?.Invoke(this, e);
        protected virtual void OnContextMenuOpening(PropertyGridContextMenuOpeningEventArgs e) => ContextMenuOpening?.Invoke(this, e);

        public bool BeginEdit()
        {
            SelectedGridItem?.BeginEdit();
            return SelectedGridItem != null;
        }

        public bool EndEdit()
        {
            return Table.ActiveEditor == null || Table.ActiveEditor.EndEdit();
        }
    }
}
