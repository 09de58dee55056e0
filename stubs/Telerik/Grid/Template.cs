// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public interface IViewDefinition
    {
    }

    public class TableViewDefinition : IViewDefinition
    {
    }

    public class GridViewTemplateCollection : Collection<GridViewTemplate>
    {
        private readonly GridViewTemplate owner;

        public GridViewTemplateCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridViewTemplate item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
            owner.OnViewChanged();
        }
    }

    /// <summary>Gives the child rows of a hierarchy template.</summary>
    public class GridViewHierarchyDataProvider
    {
        public GridViewHierarchyDataProvider(GridViewTemplate template)
        {
            Template = template;
        }

        public GridViewTemplate Template { get; }

        public virtual IList<GridViewRowInfo> GetRowsSource(GridViewRowInfo parentRow) => new List<GridViewRowInfo>();
    }

    /// <summary>Asks the grid's RowSourceNeeded handlers for a parent row's child rows.</summary>
    public class GridViewEventDataProvider : GridViewHierarchyDataProvider
    {
        public GridViewEventDataProvider(GridViewTemplate template) : base(template)
        {
        }

        public override IList<GridViewRowInfo> GetRowsSource(GridViewRowInfo parentRow)
        {
            var args = new GridViewRowSourceNeededEventArgs(parentRow, Template);
            Template.Parent?.Owner?.OnRowSourceNeeded(args);
            return args.SourceCollection;
        }
    }

    /// <summary>
    /// A grid's data and settings: columns, rows (from DataSource or added), the shown rows
    /// (ChildRows: filtered by FilterDescriptors and CustomFiltering, sorted by SortDescriptors,
    /// grouped by GroupDescriptors into Groups), the selection, the current row (kept in step
    /// with the data source's CurrencyManager), summary rows and child templates.
    /// </summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private static readonly object NullKey = new object();

        private object dataSource;
        private object boundList;
        private PropertyDescriptorCollection itemProperties;
        private CurrencyManager currencyManager;
        private bool syncingPosition;
        private GridViewRowInfo currentRow;
        private GridViewTemplate parent;
        private bool viewDirty = true;
        private bool buildingView;
        private List<GridViewRowInfo> dataRowsShown = new List<GridViewRowInfo>();
        private readonly Dictionary<string, bool> groupStates = new Dictionary<string, bool>();
        internal readonly List<GridViewRowInfo> selectedRows = new List<GridViewRowInfo>();

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            SelectedRows = new GridViewSelectedRowsCollection(this);
            Templates = new GridViewTemplateCollection(this);
            MasterViewInfo = new GridViewInfo(this);
            ChildRows = new GridViewChildRowCollection(this);
            Groups = new DataGroupCollection(this);
            HeaderRow = new GridViewTableHeaderRowInfo(MasterViewInfo);
            Rows.CollectionChanged += (s, e) => OnRowsChanged();
            Columns.CollectionChanged += (s, e) => InvalidateView();
            SortDescriptors.CollectionChanged += (s, e) => ApplyView(EventArgs.Empty);
            GroupDescriptors.CollectionChanged += (s, e) => ApplyView(EventArgs.Empty);
            FilterDescriptors.CollectionChanged += (s, e) =>
            {
                ApplyView(EventArgs.Empty);
                Owner?.OnFilterChanged(new GridViewCollectionChangedEventArgs());
            };
            SummaryRowsBottom.CollectionChanged += (s, e) =>
            {
                MasterViewInfo.summaryRows.Clear();
                MasterViewInfo.summaryRows.AddRange(SummaryRowsBottom.Select(item => new GridViewSummaryRowInfo(MasterViewInfo) { SummaryRowItem = item }));
                InvalidateView();
            };
        }

        internal RadGridView Owner => owner ?? parent?.Owner;

        /// <summary>The template that keeps the selection and the current row: the master template (child rows are selected in it).</summary>
        internal GridViewTemplate SelectionTemplate => parent?.SelectionTemplate ?? this;
        internal RadGridView owner;

        public GridViewTemplate Parent { get => parent; internal set => parent = value; }
        internal GridViewInfo MasterViewInfo { get; }
        internal GridViewRowInfo HeaderRow { get; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewChildRowCollection ChildRows { get; }
        public GridViewSelectedRowsCollection SelectedRows { get; }
        public GridViewTemplateCollection Templates { get; }
        public GridViewHierarchyDataProvider HierarchyDataProvider { get; set; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public DataGroupCollection Groups { get; }
        public GridViewSummaryRowItemCollection SummaryRowsBottom { get; } = new GridViewSummaryRowItemCollection();
        public IViewDefinition ViewDefinition { get; set; } = new TableViewDefinition();

        public string Caption { get; set; } = "";
        public bool AllowAddNewRow { get; set; } = true;
        public bool AllowDeleteRow { get; set; } = true;
        public bool AllowEditRow { get; set; } = true;
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowColumnChooser { get; set; } = true;
        public bool AllowColumnResize { get; set; } = true;
        public bool AllowColumnHeaderContextMenu { get; set; } = true;
        public bool AllowRowHeaderContextMenu { get; set; } = true;
        public bool AllowCellContextMenu { get; set; } = true;
        public bool AllowDragToGroup { get; set; } = true;
        public bool AllowRowResize { get; set; } = true;
        public bool AllowRowReorder { get; set; }
        public bool AllowSearchRow { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;
        public bool ShowFilteringRow { get; set; } = true;
        public bool ShowRowHeaderColumn { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool EnableSorting { get; set; } = true;
        public bool EnableGrouping { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool EnableCustomFiltering { get; set; }
        public bool EnableCustomSorting { get; set; }
        public bool MultiSelect { get; set; }
        public bool ReadOnly { get; set; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        /// <summary>The data rows shown, in the order shown (inside their groups when grouped).</summary>
        internal IReadOnlyList<GridViewRowInfo> DataRowsShown
        {
            get { EnsureView(); return dataRowsShown; }
        }

        /// <summary>The column the current cell is in.</summary>
        internal GridViewColumn CurrentColumn { get; set; }

        // Binding

        public object DataSource
        {
            get => dataSource;
            set
            {
                // The same source set again keeps its rows, their current row and selection.
                bool newSource = value != dataSource;
                Unbind();
                dataSource = value;
                Bind();
                ReadItems(newSource);
            }
        }

        private void Unbind()
        {
            if (boundList is IBindingList oldBindingList)
            {
                oldBindingList.ListChanged -= DataSource_ListChanged;
            }
            else if (boundList is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= DataSource_CollectionChanged;
            }
            DisconnectCurrencyManager();
            boundList = null;
            itemProperties = null;
        }

        private void Bind()
        {
            if (dataSource == null)
            {
                return;
            }
            boundList = ListBindingHelper.GetList(dataSource);
            if (boundList is IBindingList bindingList)
            {
                bindingList.ListChanged += DataSource_ListChanged;
            }
            else if (boundList is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged += DataSource_CollectionChanged;
            }
            if (boundList is ITypedList typedList)
            {
                itemProperties = typedList.GetItemProperties(null);
            }
            else
            {
                Type itemType = boundList?.GetType().GetInterfaces().Concat(new[] { boundList.GetType() })
                    .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
                if (itemType != null && itemType != typeof(object))
                {
                    itemProperties = TypeDescriptor.GetProperties(itemType);
                }
            }
            ConnectCurrencyManager();
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                InvalidateView();
            }
            else
            {
                ReadItems(false);
            }
        }

        private void DataSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ReadItems(false);

        /// <summary>
        /// Makes the rows from the data source's items: new rows for a new source (the first row
        /// shown becomes current), else the rows of items still there are kept with their state.
        /// </summary>
        private void ReadItems(bool newSource)
        {
            List<object> items = boundList is IEnumerable enumerable ? enumerable.Cast<object>().ToList() : new List<object>();
            if (itemProperties == null && items.Count > 0)
            {
                itemProperties = TypeDescriptor.GetProperties(items[0]);
            }
            if (AutoGenerateColumns && Columns.Count == 0 && itemProperties != null)
            {
                foreach (PropertyDescriptor property in itemProperties)
                {
                    if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(string))
                    {
                        continue;
                    }
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    bool numeric = type.IsPrimitive && type != typeof(bool) && type != typeof(char) || type == typeof(decimal);
                    // Only decimal and text box columns are made in this stub, so a bool or
                    // DateTime property gets a text box column here, unlike Telerik, which
                    // generates a check box column for bool and a date-time column for DateTime.
                    GridViewDataColumn column = numeric ? (GridViewDataColumn)new GridViewDecimalColumn(property.Name) : new GridViewTextBoxColumn(property.Name);
                    column.HeaderText = property.DisplayName;
                    Columns.Add(column);
                }
            }
            GridViewRowInfo oldCurrent = currentRow;
            List<GridViewRowInfo> oldSelection = selectedRows.ToList();
            var oldRows = new Dictionary<object, GridViewRowInfo>();
            if (!newSource)
            {
                foreach (GridViewRowInfo row in Rows.Where(r => r.DataBoundItem != null))
                {
                    if (!oldRows.ContainsKey(row.DataBoundItem))
                    {
                        oldRows[row.DataBoundItem] = row;
                    }
                }
            }
            var rows = new List<GridViewRowInfo>();
            foreach (object item in items)
            {
                if (oldRows.TryGetValue(item, out GridViewRowInfo row))
                {
                    oldRows.Remove(item);
                    row.DataBoundItem = item;
                    row.ResetChildRows();
                }
                else
                {
                    row = new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = item };
                }
                rows.Add(row);
            }
            if (newSource)
            {
                selectedRows.Clear();
            }
            Rows.Reset(rows);
            EnsureView();
            GridViewRowInfo newCurrent = newSource || !Rows.Contains(oldCurrent) ? null : oldCurrent;
            if (newCurrent == null && (newSource || oldCurrent != null))
            {
                newCurrent = dataRowsShown.FirstOrDefault();
                selectedRows.Clear();
                if (newCurrent != null)
                {
                    selectedRows.Add(newCurrent);
                }
            }
            SetCurrentRow(newCurrent, false, EventArgs.Empty);
            if (!selectedRows.SequenceEqual(oldSelection))
            {
                Owner?.OnSelectionChanged(EventArgs.Empty);
            }
            Owner?.OnDataBindingComplete(new GridViewBindingCompleteEventArgs());
        }

        /// <summary>Joins the data source's CurrencyManager (of the grid's binding context): its position follows the current row and back.</summary>
        internal void ConnectCurrencyManager()
        {
            DisconnectCurrencyManager();
            BindingContext context = Owner?.BindingContext;
            if (context == null || !(boundList is IList))
            {
                return;
            }
            currencyManager = context[dataSource] as CurrencyManager;
            if (currencyManager != null)
            {
                currencyManager.PositionChanged += CurrencyManager_PositionChanged;
                PushPosition();
            }
        }

        private void DisconnectCurrencyManager()
        {
            if (currencyManager != null)
            {
                currencyManager.PositionChanged -= CurrencyManager_PositionChanged;
                currencyManager = null;
            }
        }

        private void CurrencyManager_PositionChanged(object sender, EventArgs e)
        {
            if (syncingPosition || currencyManager.Position < 0 || currencyManager.Position >= currencyManager.Count)
            {
                return;
            }
            object item = currencyManager.Current;
            GridViewRowInfo row = Rows.FirstOrDefault(r => Equals(r.DataBoundItem, item));
            if (row != null && row != currentRow)
            {
                SetCurrentRow(row, true, EventArgs.Empty);
            }
        }

        private void PushPosition()
        {
            if (currencyManager == null || currentRow?.DataBoundItem == null)
            {
                return;
            }
            int position = currencyManager.List.IndexOf(currentRow.DataBoundItem);
            // While the list reports a removal to the grid first, the manager's position can still
            // point past the end; it moves on when the manager gets the change.
            if (position >= 0 && position != currencyManager.Position && currencyManager.Position < currencyManager.Count)
            {
                syncingPosition = true;
                try
                {
                    currencyManager.Position = position;
                }
                finally
                {
                    syncingPosition = false;
                }
            }
        }

        /// <summary>Finds a bound item's value by a property name or a dotted path (e.g. "Position.Name"); false if the item has no such property.</summary>
        internal bool TryGetItemValue(object item, string path, out object value)
        {
            value = item;
            string[] names = path.Split('.');
            for (int i = 0; i < names.Length; i++)
            {
                PropertyDescriptor property = FindProperty(value, names[i], i == 0);
                if (property == null)
                {
                    value = null;
                    return false;
                }
                value = property.GetValue(value);
                if (value == null)
                {
                    return true;
                }
            }
            return true;
        }

        internal bool TrySetItemValue(object item, string path, object value)
        {
            int last = path.LastIndexOf('.');
            object owner = item;
            if (last >= 0 && (!TryGetItemValue(item, path.Substring(0, last), out owner) || owner == null))
            {
                return false;
            }
            PropertyDescriptor property = FindProperty(owner, path.Substring(last + 1), last < 0);
            if (property == null || property.IsReadOnly)
            {
                return false;
            }
            property.SetValue(owner, value);
            return true;
        }

        private PropertyDescriptor FindProperty(object item, string name, bool ofListItem)
        {
            PropertyDescriptor property = null;
            if (ofListItem && itemProperties != null)
            {
                property = itemProperties.Find(name, false) ?? itemProperties.Find(name, true);
            }
            if (property == null)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                property = properties.Find(name, false) ?? properties.Find(name, true);
            }
            return property;
        }

        /// <summary>A row's value for a descriptor's property name: the cell of the column so named, else the bound item's property.</summary>
        internal object GetRowValue(GridViewRowInfo row, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            GridViewDataColumn column = Columns[name];
            if (column != null)
            {
                return row.Cells[column].Value;
            }
            return row.DataBoundItem != null && TryGetItemValue(row.DataBoundItem, name, out object value) ? value : null;
        }

        // The shown rows

        private void OnRowsChanged()
        {
            InvalidateView();
            Owner?.OnRowsChanged(new GridViewCollectionChangedEventArgs());
        }

        /// <summary>The shown rows must be worked out again before they are next read.</summary>
        internal void InvalidateView()
        {
            viewDirty = true;
            OnViewChanged();
        }

        /// <summary>Works out the shown rows at once; selection of rows no longer shown is dropped (SelectionChanged).</summary>
        internal void ApplyView(EventArgs cause)
        {
            int selected = selectedRows.Count;
            viewDirty = true;
            EnsureView();
            if (selectedRows.Count != selected)
            {
                Owner?.OnSelectionChanged(cause);
            }
            OnViewChanged();
        }

        /// <summary>Filters, sorts and groups the rows if anything changed since last time.</summary>
        internal void EnsureView()
        {
            if (!viewDirty || buildingView)
            {
                return;
            }
            buildingView = true;
            try
            {
                BuildView();
            }
            finally
            {
                buildingView = false;
                viewDirty = false;
            }
        }

        private void BuildView()
        {
            foreach (GridViewRowInfo row in Rows)
            {
                row.index = -1;
                row.group = null;
                row.parent = null;
            }
            List<GridViewRowInfo> shown = Rows.Where(r => r.IsVisible && PassesFilter(r)).ToList();
            if (SortDescriptors.Count > 0)
            {
                List<object[]> keys = shown.Select(r => SortDescriptors.Select(d => GetRowValue(r, d.PropertyName)).ToArray()).ToList();
                List<int> order = Enumerable.Range(0, shown.Count).ToList();
                order.Sort((a, b) =>
                {
                    for (int i = 0; i < SortDescriptors.Count; i++)
                    {
                        int c = DataValues.Compare(keys[a][i], keys[b][i]);
                        if (c != 0)
                        {
                            return SortDescriptors[i].Direction == ListSortDirection.Descending ? -c : c;
                        }
                    }
                    return a - b;
                });
                shown = order.Select(i => shown[i]).ToList();
            }
            if (GroupDescriptors.Count == 0)
            {
                Groups.Reset(Enumerable.Empty<DataGroup>());
                ChildRows.Reset(shown, null);
            }
            else
            {
                List<DataGroup> groups = MakeGroups(shown, 0, null);
                Groups.Reset(groups);
                ChildRows.Reset(groups.Select(g => g.GroupRow), null);
                shown = groups.SelectMany(g => g.Items).ToList();
            }
            dataRowsShown = shown;
            // Rows of child templates stay selected; they are shown under their parent rows.
            var isShown = new HashSet<GridViewRowInfo>(shown);
            selectedRows.RemoveAll(r => !isShown.Contains(r) && (r.parent == null || r.parent is GridViewGroupRowInfo));
        }

        private bool PassesFilter(GridViewRowInfo row)
        {
            bool visible = FilterDescriptors.Matches(name => GetRowValue(row, name));
            if (EnableCustomFiltering && Owner != null)
            {
                var args = new GridViewCustomFilteringEventArgs(this, row, visible);
                Owner.OnCustomFiltering(args);
                visible = args.Visible;
            }
            return visible;
        }

        /// <summary>Groups the rows by the level's group descriptor (groups ordered by key), then each group by the next level.</summary>
        private List<DataGroup> MakeGroups(List<GridViewRowInfo> rows, int level, DataGroup outer)
        {
            GroupDescriptor descriptor = GroupDescriptors[level];
            SortDescriptor groupName = descriptor.GroupNames.FirstOrDefault();
            var groups = new List<DataGroup>();
            var byKey = new Dictionary<object, DataGroup>();
            foreach (GridViewRowInfo row in rows)
            {
                object key = GetRowValue(row, groupName?.PropertyName);
                if (!byKey.TryGetValue(key ?? NullKey, out DataGroup group))
                {
                    group = new DataGroup(key, MasterViewInfo) { Parent = outer, Descriptor = descriptor, Header = DataValues.Text(key) };
                    byKey[key ?? NullKey] = group;
                    groups.Add(group);
                }
                group.Items.Add(row);
            }
            groups = groups.OrderBy(g => g.Key, Comparer<object>.Create(DataValues.Compare)).ToList();
            if (groupName?.Direction == ListSortDirection.Descending)
            {
                groups.Reverse();
            }
            foreach (DataGroup group in groups)
            {
                if (level + 1 < GroupDescriptors.Count)
                {
                    group.subgroups.AddRange(MakeGroups(group.Items.ToList(), level + 1, group));
                    group.Items.Clear();
                    foreach (GridViewRowInfo row in group.subgroups.SelectMany(g => g.Items))
                    {
                        group.Items.Add(row);
                    }
                    group.GroupRow.ChildRows.Reset(group.subgroups.Select(g => g.GroupRow), group.GroupRow);
                }
                else
                {
                    group.GroupRow.ChildRows.Reset(group.Items, group.GroupRow);
                    foreach (GridViewRowInfo row in group.Items)
                    {
                        row.group = group;
                    }
                    group.summaryRows.AddRange(SummaryRowsBottom.Select(item => new GridViewSummaryRowInfo(MasterViewInfo) { SummaryRowItem = item, SummaryGroup = group }));
                }
                group.GroupRow.SetExpanded(groupStates.TryGetValue(group.Path, out bool expanded) ? expanded : Owner?.AutoExpandGroups ?? false);
            }
            return groups;
        }

        /// <summary>A hierarchy row's child rows, from the first child template's data provider.</summary>
        internal void LoadChildRows(GridViewRowInfo row)
        {
            // Only the first child template's provider fills a row's child rows in this stub;
            // Telerik gives a hierarchy row child rows from each of its child templates, shown as
            // tabs when there are several.
            if (row is GridViewGroupRowInfo || Templates.Count == 0 || Templates[0].HierarchyDataProvider == null)
            {
                return;
            }
            row.ChildRows.Reset(Templates[0].HierarchyDataProvider.GetRowsSource(row), row);
        }

        internal void OnRowExpandedChanged(GridViewRowInfo row)
        {
            if (row is GridViewGroupRowInfo groupRow)
            {
                groupStates[groupRow.Group.Path] = row.IsExpanded;
                Owner?.OnGroupExpanded(new GroupExpandedEventArgs());
            }
            OnViewChanged();
        }

        /// <summary>The grid must show the template again.</summary>
        internal void OnViewChanged() => Owner?.TableElement.InvalidateLayout();

        // Selection and current row

        public GridViewRowInfo CurrentRow
        {
            get => currentRow;
            set => SetCurrentRow(value, true, EventArgs.Empty);
        }

        /// <summary>
        /// Makes a row current (select: and the only selected row); the data source's position
        /// follows. Raises CurrentCellChanged, then SelectionChanged with the given cause.
        /// </summary>
        internal void SetCurrentRow(GridViewRowInfo row, bool select, EventArgs cause)
        {
            bool changed = currentRow != row;
            currentRow = row;
            if (row != null && CurrentColumn == null)
            {
                CurrentColumn = Columns.FirstOrDefault(c => c.IsVisible);
            }
            bool selectionChanged = select && row != null && !(row is GridViewGroupRowInfo) && SelectOnly(row);
            if (changed)
            {
                PushPosition();
                Owner?.OnCurrentCellChanged(new CurrentCellChangedEventArgs(CurrentCellOf(row)));
            }
            if (selectionChanged)
            {
                Owner?.OnSelectionChanged(cause);
            }
            OnViewChanged();
        }

        /// <summary>The row's cell in the current column (or its template's first column).</summary>
        internal GridViewCellInfo CurrentCellOf(GridViewRowInfo row)
        {
            GridViewColumnCollection columns = row?.ViewTemplate?.Columns;
            GridViewColumn column = columns == null ? null : columns.Contains(CurrentColumn as GridViewDataColumn) ? CurrentColumn : columns.FirstOrDefault(c => c.IsVisible);
            return column != null ? row.Cells[column] : null;
        }

        private bool SelectOnly(GridViewRowInfo row)
        {
            if (selectedRows.Count == 1 && selectedRows[0] == row)
            {
                return false;
            }
            selectedRows.Clear();
            selectedRows.Add(row);
            return true;
        }

        internal void SetRowSelected(GridViewRowInfo row, bool value)
        {
            if (value == selectedRows.Contains(row))
            {
                return;
            }
            if (value)
            {
                selectedRows.Add(row);
            }
            else
            {
                selectedRows.Remove(row);
            }
            Owner?.OnSelectionChanged(EventArgs.Empty);
            OnViewChanged();
        }

        /// <summary>Makes the given rows the selection (one SelectionChanged with the cause).</summary>
        internal void SelectRows(IEnumerable<GridViewRowInfo> rows, EventArgs cause)
        {
            List<GridViewRowInfo> newSelection = rows.Distinct().ToList();
            if (newSelection.SequenceEqual(selectedRows))
            {
                return;
            }
            selectedRows.Clear();
            selectedRows.AddRange(newSelection);
            Owner?.OnSelectionChanged(cause);
            OnViewChanged();
        }

        /// <summary>Rebuilds the rows from DataSource (or, unbound, works out the shown rows again) and shows them anew.</summary>
        public virtual void Refresh()
        {
            if (dataSource != null)
            {
                ReadItems(false);
            }
            else
            {
                ApplyView(EventArgs.Empty);
            }
        }

        private IEnumerable<DataGroup> AllGroups(IEnumerable<DataGroup> groups) => groups.SelectMany(g => new[] { g }.Concat(AllGroups(g.subgroups)));

        public void ExpandAllGroups()
        {
            foreach (DataGroup group in AllGroups(Groups).ToList())
            {
                group.Expand();
            }
        }

        public void CollapseAllGroups()
        {
            foreach (DataGroup group in AllGroups(Groups).ToList())
            {
                group.Collapse();
            }
        }

        public void ExpandAll()
        {
            ExpandAllGroups();
            foreach (GridViewRowInfo row in Rows)
            {
                row.IsExpanded = true;
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class MasterGridViewTemplate : GridViewTemplate
    {
    }
}
