// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    /// (ChildRows), descriptors, summary rows and child templates. Refresh rebuilds the rows.
    /// </summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private object dataSource;
        private GridViewRowInfo currentRow;
        private GridViewTemplate parent;

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            SelectedRows = new GridViewSelectedRowsCollection(this);
            Templates = new GridViewTemplateCollection(this);
            MasterViewInfo = new GridViewInfo(this);
            Rows.CollectionChanged += (s, e) => ChildRows.Reset(Rows.Where(r => r.IsVisible));
        }

        internal RadGridView Owner => owner ?? parent?.Owner;
        internal RadGridView owner;

        public GridViewTemplate Parent { get => parent; internal set => parent = value; }
        internal GridViewInfo MasterViewInfo { get; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewChildRowCollection ChildRows { get; } = new GridViewChildRowCollection();
        public GridViewSelectedRowsCollection SelectedRows { get; }
        public GridViewTemplateCollection Templates { get; }
        public GridViewHierarchyDataProvider HierarchyDataProvider { get; set; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public DataGroupCollection Groups { get; } = new DataGroupCollection();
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

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is IBindingList oldList)
                {
                    oldList.ListChanged -= DataSource_ListChanged;
                }
                dataSource = value;
                if (value is IBindingList newList)
                {
                    newList.ListChanged += DataSource_ListChanged;
                }
                Refresh();
            }
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e) => Refresh();

        public GridViewRowInfo CurrentRow
        {
            get => currentRow;
            set
            {
                if (currentRow == value)
                {
                    return;
                }
                currentRow = value;
            }
        }

        internal void OnRowSelectionChanged(GridViewRowInfo row) => Owner?.OnSelectionChanged(EventArgs.Empty);

        /// <summary>Rebuilds the rows from DataSource (making columns first if AutoGenerateColumns and there are none).</summary>
        public virtual void Refresh()
        {
            if (dataSource == null)
            {
                ChildRows.Reset(Rows.Where(r => r.IsVisible));
                return;
            }
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            List<object> items = list?.Cast<object>().ToList() ?? new List<object>();
            if (AutoGenerateColumns && Columns.Count == 0)
            {
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
                {
                    Columns.Add(new GridViewTextBoxColumn(property.Name));
                }
            }
            Dictionary<object, GridViewRowInfo> oldRows = Rows.Where(r => r.DataBoundItem != null).GroupBy(r => r.DataBoundItem).ToDictionary(g => g.Key, g => g.First());
            Rows.Reset(items.Select(item => oldRows.TryGetValue(item, out GridViewRowInfo row) ? row : new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = item }));
            if (currentRow != null && !Rows.Contains(currentRow))
            {
                CurrentRow = null;
            }
            Owner?.OnDataBindingComplete(new GridViewBindingCompleteEventArgs());
        }

        public void ExpandAllGroups()
        {
            foreach (DataGroup group in Groups)
            {
                group.Expand();
            }
        }

        public void CollapseAllGroups()
        {
            foreach (DataGroup group in Groups)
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
