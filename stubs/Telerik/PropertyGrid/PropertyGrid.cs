// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>The objects a property grid edits together: every row's Instance.</summary>
    public class MultiObjectCollection : List<object>
    {
        public MultiObjectCollection(IEnumerable<object> objects) : base(objects)
        {
        }
    }

    /// <summary>A row of a property grid; changes of what it shows lay the rows out again.</summary>
    public class PropertyGridItemBase
    {
        private string label;
        private string description = "";
        private string toolTipText;
        private Image image;
        private bool visible = true;
        private int sortOrder;

        public PropertyGridItemBase(PropertyGridTableElement propertyGridElement)
        {
            PropertyGridTableElement = propertyGridElement;
        }

        public PropertyGridTableElement PropertyGridTableElement { get; }
        public virtual string Name { get; protected set; } = "";
        public object Tag { get; set; }
        public bool DefaultSortOrder { get; set; }

        public string Label { get => label ?? Name; set => Changed(ref label, value); }
        public string Description { get => description; set => Changed(ref description, value); }
        public string ToolTipText { get => toolTipText; set => Changed(ref toolTipText, value); }
        public Image Image { get => image; set => Changed(ref image, value); }
        public bool Visible { get => visible; set => Changed(ref visible, value); }
        public int SortOrder { get => sortOrder; set => Changed(ref sortOrder, value); }

        private void Changed<T>(ref T field, T value)
        {
            field = value;
            PropertyGridTableElement?.ItemChanged(this);
        }

        public virtual void BeginEdit() => PropertyGridTableElement?.BeginEdit(this);
    }

    /// <summary>
    /// A property row: the property Name of the selected objects, its Value (when they all agree)
    /// and type. Setting Value sets it on every object, raising PropertyValueChanging (which may
    /// cancel) and PropertyValueChanged.
    /// </summary>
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
        internal int Level { get; private set; }

        private bool expanded;
        private List<PropertyGridItem> gridItems;

        /// <summary>Whether the rows of the value's own properties show under this one (values whose converter lists them).</summary>
        public bool Expanded
        {
            get => expanded;
            set
            {
                expanded = value;
                PropertyGridTableElement?.ItemChanged(this);
            }
        }

        internal bool Expandable => !PropertyType.IsValueType && PropertyType != typeof(string) && property.Converter != null && property.Converter.GetPropertiesSupported();

        /// <summary>Rows for the properties of the value (of each selected object's value).</summary>
        internal IList<PropertyGridItem> GridItems
        {
            get
            {
                if (gridItems == null)
                {
                    object[] values = Expandable ? Targets.Select(t => property.GetValue(t)).ToArray() : new object[0];
                    var instance = new MultiObjectCollection(values);
                    gridItems = values.Length == 0 || values.Contains(null) ? new List<PropertyGridItem>()
                        : property.Converter.GetProperties(values[0]).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable)
                            .Select(p => new PropertyGridItem(PropertyGridTableElement, p, instance) { Level = Level + 1 }).ToList();
                }
                return gridItems;
            }
        }
        public string Category => property.Category;
        public bool ReadOnly => property.IsReadOnly;
        private object originalValue;
        private bool originalRead;

        /// <summary>Whether the value differs from the one the row first showed or edited.</summary>
        public bool IsModified => originalRead && !Equals(originalValue, Value);

        internal void ReadOriginalValue()
        {
            if (!originalRead)
            {
                try
                {
                    originalValue = Value;
                    originalRead = true;
                }
                catch (System.Reflection.TargetInvocationException)
                {
                }
            }
        }

        private IEnumerable<object> Targets => Instance as MultiObjectCollection ?? new MultiObjectCollection(new[] { Instance });

        public object Value
        {
            get
            {
                object[] values = Targets.Select(t => property.GetValue(t)).Distinct().Take(2).ToArray();
                return values.Length == 1 ? values[0] : null;
            }
            set
            {
                object old = Value;
                if (Equals(old, value))
                {
                    return;
                }
                RadPropertyGrid grid = PropertyGridTableElement?.PropertyGrid;
                var changing = new PropertyGridItemValueChangingEventArgs(this, value);
                grid?.OnPropertyValueChanging(changing);
                if (changing.Cancel)
                {
                    return;
                }
                foreach (object target in Targets)
                {
                    property.SetValue(target, value);
                }
                PropertyGridTableElement?.ItemChanged(this);
                grid?.OnPropertyValueChanged(new PropertyGridItemValueChangedEventArgs(this));
            }
        }

        /// <summary>The value as its type converter writes it (else as text); empty when it can't be read.</summary>
        public string FormattedValue
        {
            get
            {
                object value;
                try
                {
                    value = Value;
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    return "";
                }
                try
                {
                    return property.Converter != null ? property.Converter.ConvertToString(value) : Convert.ToString(value);
                }
                catch (Exception e) when (e is ArgumentException || e is NotSupportedException || e is InvalidCastException)
                {
                    return Convert.ToString(value);
                }
            }
        }

        /// <summary>A value in the property's type made from an editor's value; false when it doesn't convert.</summary>
        internal bool TryConvert(object value, out object converted)
        {
            converted = value;
            Type type = Nullable.GetUnderlyingType(PropertyType) ?? PropertyType;
            if (value == null || value is string text && text.Length == 0 && type != typeof(string))
            {
                converted = null;
                return !PropertyType.IsValueType || type != PropertyType;
            }
            if (type.IsInstanceOfType(value))
            {
                return true;
            }
            try
            {
                TypeConverter converter = property.Converter;
                if (value is string s && converter != null && converter.CanConvertFrom(typeof(string)))
                {
                    converted = converter.ConvertFromString(null, CultureInfo.CurrentCulture, s);
                }
                else
                {
                    converted = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is NotSupportedException || e is ArgumentException)
            {
                return false;
            }
        }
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

    /// <summary>
    /// The element listing the rows: it builds them from the grid's selected objects, lays the
    /// visible ones out (sorted by SortOrder with EnableSorting), scrolled, and runs the editing
    /// of a row: EditorRequired, Initialize, EditorInitialized, BeginEdit; then EndEdit writes the
    /// editor's value to the row and raises Edited.
    /// </summary>
    public class PropertyGridTableElement : VisualElement
    {
        internal const int ItemHeight = 24;

        private readonly Dictionary<PropertyGridItemBase, PropertyGridItemElementBase> elements = new Dictionary<PropertyGridItemBase, PropertyGridItemElementBase>();
        private PropertyGridItemBase selectedGridItem;
        private PropertyGridItem editingItem;
        private bool endingEdit;
        private int valueColumnWidth = 150;

        public PropertyGridTableElement()
        {
            Scroller = new ElementScroller(this, () => ShownItems().Select(ElementOf).Cast<RadElement>().ToList(),
                (rows, width) => rows.Select((row, i) => new Rectangle(0, i * ItemHeight, width, ItemHeight)).ToArray());
            Scroller.Scrolled += (s, e) => EndEdit(true);
        }

        internal ElementScroller Scroller { get; }
        public RadPropertyGrid PropertyGrid => ElementTree?.Control as RadPropertyGrid;
        public PropertyGridItemCollection Items { get; } = new PropertyGridItemCollection();
        public IInputEditor ActiveEditor { get; private set; }

        public int ValueColumnWidth
        {
            get => valueColumnWidth;
            set
            {
                valueColumnWidth = value;
                InvalidateLayout();
            }
        }

        public PropertyGridItemBase SelectedGridItem
        {
            get => selectedGridItem;
            set
            {
                if (selectedGridItem == value)
                {
                    return;
                }
                EndEdit(true);
                selectedGridItem = value;
                foreach (PropertyGridItemElementBase element in elements.Values)
                {
                    element.Synchronize();
                }
                (Parent as PropertyGridSplitElement)?.HelpElement.Show(value);
                if (value != null && elements.TryGetValue(value, out PropertyGridItemElementBase selected))
                {
                    Scroller.EnsureVisible(selected);
                }
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// This stub has an empty body here, so nothing is held back between BeginUpdate and
        /// EndUpdate. In Telerik, BeginUpdate suspends updates until EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate() => InvalidateLayout();

        public void RaiseValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        internal void ItemChanged(PropertyGridItemBase item)
        {
            if (elements.TryGetValue(item, out PropertyGridItemElementBase element))
            {
                element.Synchronize();
            }
            if (item == selectedGridItem)
            {
                (Parent as PropertyGridSplitElement)?.HelpElement.Show(item);
            }
            InvalidateLayout();
        }

        /// <summary>One row per browsable property the selected objects have in common, in the first object's order.</summary>
        internal void Rebuild(object[] objects)
        {
            EndEdit(true);
            selectedGridItem = null;
            elements.Clear();
            Children.Clear();
            (Parent as PropertyGridSplitElement)?.HelpElement.Show(null);
            if (objects.Length == 0)
            {
                Items.Reset(Enumerable.Empty<PropertyGridItemBase>());
                InvalidateLayout();
                return;
            }
            var instance = new MultiObjectCollection(objects);
            IEnumerable<PropertyDescriptor> properties = TypeDescriptor.GetProperties(objects[0], new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>();
            foreach (object other in objects.Skip(1))
            {
                PropertyDescriptorCollection otherProperties = TypeDescriptor.GetProperties(other);
                properties = properties.Where(p => otherProperties.Find(p.Name, false)?.PropertyType == p.PropertyType).ToList();
            }
            int order = 0;
            Items.Reset(properties.Select(p => new PropertyGridItem(this, p, instance) { SortOrder = order++ }).ToList());
            InvalidateLayout();
        }

        /// <summary>The visible rows in the order the grid's sorting gives.</summary>
        internal IEnumerable<PropertyGridItemBase> ShownItems()
        {
            IEnumerable<PropertyGridItemBase> shown = Items.Where(i => i.Visible);
            RadPropertyGrid grid = PropertyGrid;
            if (grid == null)
            {
                return shown.SelectMany(WithGridItems);
            }
            bool categorized = grid.PropertySort == PropertySort.Categorized || grid.PropertySort == PropertySort.CategorizedAlphabetical;
            bool alphabetical = grid.PropertySort == PropertySort.Alphabetical || grid.PropertySort == PropertySort.CategorizedAlphabetical;
            // Categorized sorting here only orders the rows by category and shows no category
            // header rows. Telerik groups the rows under a header row for each category.
            IOrderedEnumerable<PropertyGridItemBase> sorted = shown.OrderBy(i => categorized ? (i as PropertyGridItem)?.Category : "", StringComparer.CurrentCulture);
            if (grid.EnableSorting)
            {
                sorted = sorted.ThenBy(i => i.SortOrder);
            }
            if (alphabetical)
            {
                sorted = sorted.ThenBy(i => i.Label, StringComparer.CurrentCulture);
            }
            return sorted.SelectMany(WithGridItems);
        }

        private static IEnumerable<PropertyGridItemBase> WithGridItems(PropertyGridItemBase item)
        {
            IEnumerable<PropertyGridItemBase> items = new[] { item };
            if (item is PropertyGridItem gridItem && gridItem.Expanded)
            {
                items = items.Concat(gridItem.GridItems.Where(i => i.Visible).SelectMany(WithGridItems));
            }
            return items;
        }

        /// <summary>The row's element, made the first time (CreateItemElement may choose its type) and formatted.</summary>
        internal PropertyGridItemElementBase ElementOf(PropertyGridItemBase item)
        {
            if (!elements.TryGetValue(item, out PropertyGridItemElementBase element))
            {
                var args = new CreatePropertyGridItemElementEventArgs(item, typeof(PropertyGridItemElement));
                PropertyGrid?.OnCreateItemElement(args);
                element = (PropertyGridItemElementBase)Activator.CreateInstance(args.ItemElementType ?? typeof(PropertyGridItemElement), true);
                elements[item] = element;
                (item as PropertyGridItem)?.ReadOriginalValue();
                element.Attach(item, null);
            }
            PropertyGrid?.OnItemFormatting(new PropertyGridItemFormattingEventArgs(element));
            return element;
        }

        /// <summary>Shows the rows' values again, as the objects have them now.</summary>
        internal void Synchronize()
        {
            foreach (PropertyGridItemElementBase element in elements.Values)
            {
                element.Synchronize();
            }
            (Parent as PropertyGridSplitElement)?.HelpElement.Show(selectedGridItem);
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            Scroller.Arrange(finalSize);
            return finalSize;
        }

        internal override SizeF MeasureOverride(SizeF availableSize) => availableSize;

        /// <summary>Selects the row and opens an editor in its value cell (none for check box rows).</summary>
        internal bool BeginEdit(PropertyGridItemBase item)
        {
            if (item == editingItem && ActiveEditor != null)
            {
                return true;
            }
            SelectedGridItem = item;
            RadPropertyGrid grid = PropertyGrid;
            if (!(item is PropertyGridItem gridItem) || grid == null || !(ElementOf(item) is PropertyGridItemElement element))
            {
                return false;
            }
            Type type = Nullable.GetUnderlyingType(gridItem.PropertyType) ?? gridItem.PropertyType;
            Type defaultType = type == typeof(bool) ? null : type.IsEnum ? typeof(PropertyGridDropDownListEditor) : typeof(PropertyGridTextBoxEditor);
            IValueEditor defaultEditor = defaultType == null ? null : (IValueEditor)Activator.CreateInstance(defaultType);
            if (defaultEditor is PropertyGridDropDownListEditor enumEditor)
            {
                var list = (BaseDropDownListEditorElement)enumEditor.EditorElement;
                list.Items.AddRange(Enum.GetValues(type).Cast<object>().Select(v => new RadListDataItem(v.ToString(), v)));
            }
            var required = new PropertyGridEditorRequiredEventArgs(item, defaultType) { Editor = defaultEditor };
            grid.OnEditorRequired(required);
            IValueEditor editor = required.Editor;
            if (editor == defaultEditor && required.EditorType != defaultType)
            {
                editor = required.EditorType == null ? null : (IValueEditor)Activator.CreateInstance(required.EditorType, true);
            }
            if (!(editor is IInputEditor input))
            {
                return false;
            }
            gridItem.ReadOriginalValue();
            object value = null;
            try
            {
                value = gridItem.Value;
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
            input.Initialize(element, value);
            element.AddEditor(input);
            ActiveEditor = input;
            editingItem = gridItem;
            grid.PerformLayout();
            grid.OnEditorInitialized(new PropertyGridItemEditorInitializedEventArgs(item, editor));
            if (ActiveEditor != input)
            {
                return false;
            }
            if (input is BaseInputEditor baseEditor)
            {
                baseEditor.ValueChanged += EditorValueChanged;
            }
            foreach (Control native in NativeControls(input.EditorElement))
            {
                native.KeyDown += EditorKeyDown;
            }
            input.BeginEdit();
            return true;
        }

        private void EditorValueChanged(object sender, EventArgs e) => RaiseValueChanged(e);

        // Enter ends the edit keeping the value, Escape throws it away.
        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                EndEdit(e.KeyCode == Keys.Enter);
                PropertyGrid?.Focus();
            }
        }

        private static IEnumerable<Control> NativeControls(RadElement element)
        {
            if (element is RadHostItem host && host.HostedControl != null)
            {
                yield return host.HostedControl;
            }
            foreach (Control control in element.Children.SelectMany(NativeControls))
            {
                yield return control;
            }
        }

        /// <summary>Ends the edit: with commit the editor's value (validated, converted) goes to the row; the editor is taken away.</summary>
        internal bool EndEdit(bool commit)
        {
            IInputEditor editor = ActiveEditor;
            PropertyGridItem item = editingItem;
            if (editor == null || endingEdit)
            {
                return true;
            }
            endingEdit = true;
            try
            {
                if (commit)
                {
                    var validating = new CancelEventArgs();
                    (editor as BaseInputEditor)?.OnValidating(validating);
                    if (validating.Cancel)
                    {
                        return false;
                    }
                    if (!item.ReadOnly && item.TryConvert(editor.Value, out object value))
                    {
                        item.Value = value;
                    }
                }
                if (editor is BaseInputEditor baseEditor)
                {
                    baseEditor.ValueChanged -= EditorValueChanged;
                }
                editor.EndEdit();
                ActiveEditor = null;
                editingItem = null;
                if (elements.TryGetValue(item, out PropertyGridItemElementBase element) && element is PropertyGridItemElement itemElement)
                {
                    itemElement.RemoveEditor(editor);
                    itemElement.Synchronize();
                }
                RadPropertyGrid grid = PropertyGrid;
                foreach (Control native in NativeControls(editor.EditorElement))
                {
                    native.KeyDown -= EditorKeyDown;
                    if (native.Parent == grid)
                    {
                        if (native.ContainsFocus)
                        {
                            grid.Focus();
                        }
                        grid.Controls.Remove(native);
                    }
                }
                grid?.OnEdited(new PropertyGridItemEditedEventArgs(item));
                return true;
            }
            finally
            {
                endingEdit = false;
            }
        }
    }

    public class PropertyGridHelpTitleElement : LightVisualElement
    {
        private Font bold;

        /// <summary>The title is bold unless a font is set.</summary>
        public override Font Font
        {
            get
            {
                if (GetValue(FontProperty) is Font font)
                {
                    return font;
                }
                Font inherited = base.Font;
                if (bold == null || bold.Name != inherited.Name || bold.Size != inherited.Size)
                {
                    bold = new Font(inherited, FontStyle.Bold);
                }
                return bold;
            }
            set => base.Font = value;
        }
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

        // The title takes its height at the top, the description the rest.
        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            if (titleElement.Parent != this || contentElement.Parent != this)
            {
                return base.ArrangeOverride(finalSize);
            }
            float title = Math.Min(finalSize.Height, titleElement.DesiredSize.Height);
            titleElement.Arrange(new RectangleF(Padding.Left, Padding.Top, finalSize.Width - Padding.Horizontal, title));
            contentElement.Arrange(new RectangleF(Padding.Left, Padding.Top + title, finalSize.Width - Padding.Horizontal, Math.Max(0, finalSize.Height - title - Padding.Vertical)));
            return finalSize;
        }

        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            graphics.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            base.PaintElement(graphics, bounds);
        }
    }

    /// <summary>Holds the rows (PropertyTableElement) above the help pane (HelpElement).</summary>
    public class PropertyGridSplitElement : LightVisualElement
    {
        private const int HelpHeight = 66;

        protected override void CreateChildElements()
        {
            PropertyTableElement = new PropertyGridTableElement();
            HelpElement = CreateHelpElement();
            HelpElement.Padding = new Padding(4);
            Children.Add(PropertyTableElement);
            Children.Add(HelpElement);
        }

        public PropertyGridTableElement PropertyTableElement { get; private set; }
        public PropertyGridHelpElement HelpElement { get; private set; }

        protected virtual PropertyGridHelpElement CreateHelpElement() => new PropertyGridHelpElement();

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float help = HelpElement.Visibility == ElementVisibility.Visible ? Math.Min(HelpHeight, finalSize.Height / 2) : 0;
            PropertyTableElement.Arrange(new RectangleF(0, 0, finalSize.Width, finalSize.Height - help));
            HelpElement.Arrange(new RectangleF(0, finalSize.Height - help, finalSize.Width, help));
            return finalSize;
        }
    }

    /// <summary>The property grid's main element: the split element of rows and help.</summary>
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
        internal bool IsSelected => Data != null && PropertyTableElement?.SelectedGridItem == Data;

        public virtual void Attach(PropertyGridItemBase data, object context)
        {
            Data = data;
            Synchronize();
        }

        public virtual void Synchronize()
        {
            ToolTipText = Data?.ToolTipText ?? "";
        }

        public virtual bool IsCompatible(PropertyGridItemBase data, object context) => true;
    }

    public class PropertyGridTextElement : LightVisualElement
    {
    }

    public class PropertyGridValueElement : LightVisualElement
    {
    }

    /// <summary>
    /// A property row's element: an indent, the label with the row's image (TextElement) and the
    /// value (ValueElement, ValueColumnWidth wide) as text, a check box for true/false values, or
    /// the editor AddEditor put in.
    /// </summary>
    public class PropertyGridItemElement : PropertyGridItemElementBase
    {
        internal const int Indent = 16;

        protected override void CreateChildElements()
        {
            TextElement = new PropertyGridTextElement { TextImageRelation = TextImageRelation.ImageBeforeText, Padding = new Padding(2, 0, 2, 0) };
            ValueElement = new PropertyGridValueElement { Padding = new Padding(2, 0, 2, 0) };
            Children.Add(TextElement);
            Children.Add(ValueElement);
        }

        public PropertyGridTextElement TextElement { get; private set; }
        public PropertyGridValueElement ValueElement { get; private set; }
        public IInputEditor Editor { get; private set; }

        private PropertyGridItem Item => Data as PropertyGridItem;

        /// <summary>Right of the indent column and the levels above the row.</summary>
        internal int TextLeft => Indent * (1 + (Item?.Level ?? 0));
        internal bool IsCheckBox => Editor == null && Item != null && (Nullable.GetUnderlyingType(Item.PropertyType) ?? Item.PropertyType) == typeof(bool);

        public override void Synchronize()
        {
            base.Synchronize();
            TextElement.Text = Data?.Label ?? "";
            TextElement.Image = Data?.Image;
            ValueElement.Text = Editor != null || IsCheckBox ? "" : Item?.FormattedValue ?? "";
        }

        public virtual void AddEditor(IInputEditor editor)
        {
            Editor = editor;
            if (editor?.EditorElement != null)
            {
                ValueElement.Children.Add(editor.EditorElement);
            }
            Synchronize();
        }

        public virtual void RemoveEditor(IInputEditor editor)
        {
            if (editor?.EditorElement != null)
            {
                ValueElement.Children.Remove(editor.EditorElement);
            }
            Editor = null;
        }

        internal int ValueLeft(float width)
        {
            int valueWidth = Math.Max(20, Math.Min(PropertyTableElement?.ValueColumnWidth ?? 150, (int)width - TextLeft - 20));
            return (int)width - valueWidth;
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            int left = ValueLeft(finalSize.Width);
            TextElement.Arrange(new RectangleF(TextLeft, 0, Math.Max(0, left - TextLeft), finalSize.Height - 1));
            ValueElement.Arrange(new RectangleF(left + 1, 0, Math.Max(0, finalSize.Width - left - 1), finalSize.Height - 1));
            return finalSize;
        }

        // Grid lines, the selected row's label cell highlighted, a check box for true/false values.
        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            base.PaintElement(graphics, bounds);
            int left = bounds.X + ValueLeft(bounds.Width);
            if (IsSelected)
            {
                using (var brush = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight)))
                {
                    graphics.FillRectangle(brush, bounds.X, bounds.Y, left - bounds.X, bounds.Height - 1);
                }
            }
            graphics.FillRectangle(SystemBrushes.Control, bounds.X, bounds.Y, Indent, bounds.Height);
            if (Item != null && Item.Expandable)
            {
                int middle = bounds.Y + bounds.Height / 2, x = bounds.X + TextLeft - Indent + 4;
                graphics.DrawRectangle(SystemPens.ControlDark, x, middle - 4, 8, 8);
                graphics.DrawLine(SystemPens.ControlText, x + 2, middle, x + 6, middle);
                if (!Item.Expanded)
                {
                    graphics.DrawLine(SystemPens.ControlText, x + 4, middle - 2, x + 4, middle + 2);
                }
            }
            graphics.DrawLine(SystemPens.ControlLight, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            graphics.DrawLine(SystemPens.ControlLight, left, bounds.Top, left, bounds.Bottom);
            if (IsCheckBox)
            {
                var box = new Rectangle(left + 4, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
                object value = Item.Value;
                if (value == null)
                {
                    ControlPaint.DrawMixedCheckBox(graphics, box, ButtonState.Checked | (Item.ReadOnly ? ButtonState.Inactive : 0));
                }
                else
                {
                    ControlPaint.DrawCheckBox(graphics, box, ((bool)value ? ButtonState.Checked : ButtonState.Normal) | (Item.ReadOnly ? ButtonState.Inactive : 0));
                }
            }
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
    /// The property grid: rows for the properties of SelectedObjects (Items), drawn from
    /// elements, with a help pane. A click on a row selects it, on its value cell edits it
    /// through the editor the EditorRequired handlers choose (or toggles a check box); the
    /// right button opens RadContextMenu after ContextMenuOpening; the line between label and
    /// value can be dragged (ValueColumnWidth).
    /// </summary>
    public class RadPropertyGrid : RadControl
    {
        private object[] selectedObjects = new object[0];
        private bool resizingColumn;

        public RadPropertyGrid()
        {
            BackColor = SystemColors.Window;
            PropertyGridElement = CreatePropertyGridElement();
            RootElement.Children.Add(PropertyGridElement);
        }

        protected virtual PropertyGridElement CreatePropertyGridElement() => new PropertyGridElement();

        public PropertyGridElement PropertyGridElement { get; }
        private PropertyGridTableElement Table => PropertyGridElement.PropertyTableElement;

        public PropertyGridItemCollection Items => Table.Items;
        public IInputEditor ActiveEditor => Table.ActiveEditor;
        public RadContextMenu RadContextMenu { get; set; }
        /// <summary>
        /// This stub never reads SortDescriptors: EnableSorting orders by SortOrder whatever the
        /// collection holds. Telerik sorts the rows by the sort descriptors added here.
        /// </summary>
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public bool EnableCustomGrouping { get; set; }

        private PropertySort propertySort = PropertySort.NoSort;
        public PropertySort PropertySort { get => propertySort; set { propertySort = value; Table.InvalidateLayout(); } }

        private bool enableSorting;
        public bool EnableSorting { get => enableSorting; set { enableSorting = value; Table.InvalidateLayout(); } }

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

        protected internal virtual void OnEditorRequired(PropertyGridEditorRequiredEventArgs e) => EditorRequired?.Invoke(this, e);
        protected internal virtual void OnEditorInitialized(PropertyGridItemEditorInitializedEventArgs e) => EditorInitialized?.Invoke(this, e);
        protected internal virtual void OnEdited(PropertyGridItemEditedEventArgs e) => Edited?.Invoke(this, e);
        protected internal virtual void OnPropertyValueChanging(PropertyGridItemValueChangingEventArgs e) => PropertyValueChanging?.Invoke(this, e);
        protected internal virtual void OnPropertyValueChanged(PropertyGridItemValueChangedEventArgs e) => PropertyValueChanged?.Invoke(this, e);
        protected internal virtual void OnItemFormatting(PropertyGridItemFormattingEventArgs e) => ItemFormatting?.Invoke(this, e);
        protected internal virtual void OnCreateItemElement(CreatePropertyGridItemElementEventArgs e) => CreateItemElement?.Invoke(this, e);
        protected virtual void OnItemMouseDoubleClick(PropertyGridItemMouseEventArgs e) => ItemMouseDoubleClick?.Invoke(this, e);
        protected virtual void OnContextMenuOpening(PropertyGridContextMenuOpeningEventArgs e) => ContextMenuOpening?.Invoke(this, e);

        public bool BeginEdit() => SelectedGridItem != null && Table.BeginEdit(SelectedGridItem);

        public bool EndEdit() => Table.EndEdit(true);

        /// <summary>Shows the rows' values again, as the objects have them now.</summary>
        public override void Refresh()
        {
            Table.Synchronize();
            base.Refresh();
        }

        private PropertyGridItemElementBase RowAt(Point point)
        {
            for (RadElement element = ElementTree.GetElementAtPoint(point); element != null; element = element.Parent)
            {
                if (element is PropertyGridItemElementBase row)
                {
                    return row;
                }
            }
            return null;
        }

        private bool InEditor(Point point)
        {
            RadElement editorElement = ActiveEditor?.EditorElement;
            for (RadElement element = ElementTree.GetElementAtPoint(point); element != null && editorElement != null; element = element.Parent)
            {
                if (element == editorElement)
                {
                    return true;
                }
            }
            return false;
        }

        // Near the line between label and value cells of a row.
        private bool OnColumnLine(Point point)
        {
            return RowAt(point) is PropertyGridItemElement row && Math.Abs(point.X - (row.ControlBoundingRectangle.X + row.ValueLeft(row.Bounds.Width))) <= 3;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (InEditor(e.Location))
            {
                base.OnMouseDown(e);
                return;
            }
            Focus();
            if (e.Button == MouseButtons.Left && OnColumnLine(e.Location))
            {
                Table.EndEdit(true);
                resizingColumn = true;
                base.OnMouseDown(e);
                return;
            }
            PropertyGridItemElementBase row = RowAt(e.Location);
            if (row is PropertyGridItemElement expander && expander.Data is PropertyGridItem expandable && expandable.Expandable
                && e.X < expander.ControlBoundingRectangle.X + expander.TextLeft && e.X >= expander.ControlBoundingRectangle.X + expander.TextLeft - PropertyGridItemElement.Indent)
            {
                expandable.Expanded = !expandable.Expanded;
            }
            if (row != null)
            {
                SelectedGridItem = row.Data;
                if (e.Button == MouseButtons.Left && row is PropertyGridItemElement itemElement && e.X >= itemElement.ControlBoundingRectangle.X + itemElement.ValueLeft(itemElement.Bounds.Width))
                {
                    if (itemElement.IsCheckBox)
                    {
                        var item = (PropertyGridItem)itemElement.Data;
                        if (!item.ReadOnly)
                        {
                            item.Value = !(item.Value as bool? ?? false);
                        }
                    }
                    else
                    {
                        Table.BeginEdit(row.Data);
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (resizingColumn)
            {
                Rectangle table = Table.ControlBoundingRectangle;
                Table.ValueColumnWidth = Math.Max(20, Math.Min(table.Right - e.X, table.Width - PropertyGridItemElement.Indent - 20));
            }
            else if (e.Button == MouseButtons.None)
            {
                Cursor = OnColumnLine(e.Location) ? Cursors.VSplit : Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            resizingColumn = false;
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && RadContextMenu != null && RowAt(e.Location) != null)
            {
                var args = new PropertyGridContextMenuOpeningEventArgs(RadContextMenu);
                OnContextMenuOpening(args);
                if (!args.Cancel && args.Menu != null)
                {
                    args.Menu.Show(this, e.Location);
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            PropertyGridItemElementBase row = RowAt(e.Location);
            if (row != null)
            {
                OnItemMouseDoubleClick(new PropertyGridItemMouseEventArgs(row.Data));
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Table.Scroller.Offset -= e.Delta / 2;
            base.OnMouseWheel(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Table.EndEdit(true);
            base.OnLeave(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
        }

        // Up and Down move to the previous or next row shown, Enter edits the selected one.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            List<PropertyGridItemBase> shown = Table.ShownItems().ToList();
            int index = SelectedGridItem == null ? -1 : shown.IndexOf(SelectedGridItem);
            if (e.KeyCode == Keys.Down && index + 1 < shown.Count)
            {
                SelectedGridItem = shown[index + 1];
            }
            else if (e.KeyCode == Keys.Up && index > 0)
            {
                SelectedGridItem = shown[index - 1];
            }
            else if (e.KeyCode == Keys.Enter)
            {
                BeginEdit();
            }
            base.OnKeyDown(e);
        }

        // A row's tooltip is its ToolTipText as the ScreenTipNeeded handlers leave it.
        protected override void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            for (RadElement element = sender as RadElement; element != null; element = element.Parent)
            {
                if (element is PropertyGridItemElementBase row)
                {
                    OnScreenTipNeeded(this, new ScreenTipNeededEventArgs(row));
                    e.ToolTipText = row.ToolTipText;
                    break;
                }
            }
            base.OnToolTipTextNeeded(sender, e);
        }
    }
}
