// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public enum PinnedRowPosition { None, Top, Bottom }

    /// <summary>The rows of one template as a grid shows them (e.g. its summary rows, one per summary row item).</summary>
    public class GridViewInfo
    {
        internal readonly List<GridViewSummaryRowInfo> summaryRows = new List<GridViewSummaryRowInfo>();

        public GridViewInfo(GridViewTemplate template)
        {
            ViewTemplate = template;
            SummaryRows = new GridViewSummaryRowsCollection(summaryRows);
        }

        internal GridViewTemplate ViewTemplate { get; }
        public GridViewSummaryRowsCollection SummaryRows { get; }
    }

    public class GridViewSummaryRowsCollection : ReadOnlyCollection<GridViewSummaryRowInfo>
    {
        public GridViewSummaryRowsCollection(IList<GridViewSummaryRowInfo> list) : base(list)
        {
        }
    }

    /// <summary>A row: its bound item, its cells and its state. Index, Group and Parent are its place in the shown rows.</summary>
    public class GridViewRowInfo
    {
        private GridViewChildRowCollection childRows;
        private bool isExpanded;
        private bool isVisible = true;
        private PinnedRowPosition pinPosition;
        internal int index = -1;
        internal DataGroup group;
        internal GridViewRowInfo parent;

        public GridViewRowInfo(GridViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal GridViewInfo ViewInfo { get; }
        internal GridViewTemplate ViewTemplate => ViewInfo?.ViewTemplate;
        public object DataBoundItem { get; internal set; }
        public GridViewCellInfoCollection Cells { get; }

        /// <summary>The rows under this one: a group's rows, or a hierarchy row's rows from its child template.</summary>
        public GridViewChildRowCollection ChildRows
        {
            get
            {
                if (childRows == null)
                {
                    childRows = new GridViewChildRowCollection(ViewTemplate);
                    ViewTemplate?.LoadChildRows(this);
                }
                return childRows;
            }
        }

        internal bool ChildRowsLoaded => childRows != null;

        internal void ResetChildRows() => childRows = null;

        public DataGroup Group
        {
            get { ViewTemplate?.EnsureView(); return group; }
            internal set => group = value;
        }

        public GridViewRowInfo Parent
        {
            get { ViewTemplate?.EnsureView(); return parent; }
            internal set => parent = value;
        }

        public bool IsVisible
        {
            get => isVisible;
            set { if (isVisible != value) { isVisible = value; ViewTemplate?.InvalidateView(); } }
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (isExpanded == value)
                {
                    return;
                }
                isExpanded = value;
                ViewTemplate?.OnRowExpandedChanged(this);
            }
        }

        public PinnedRowPosition PinPosition
        {
            get => pinPosition;
            set { if (pinPosition != value) { pinPosition = value; ViewTemplate?.OnViewChanged(); } }
        }

        /// <summary>The row's place among the rows shown with it (its group's rows when grouped); -1 when not shown.</summary>
        public int Index
        {
            get { ViewTemplate?.EnsureView(); return index; }
        }

        internal void SetExpanded(bool value) => isExpanded = value;

        public bool IsCurrent
        {
            get => ViewTemplate?.SelectionTemplate.CurrentRow == this;
            set { if (value && ViewTemplate != null) ViewTemplate.SelectionTemplate.CurrentRow = this; }
        }

        public bool IsSelected
        {
            get => ViewTemplate?.SelectionTemplate.selectedRows.Contains(this) ?? false;
            set => ViewTemplate?.SelectionTemplate.SetRowSelected(this, value);
        }

        public bool HasChildRows() => ChildRows.Count > 0;

        public void EnsureVisible() => ViewTemplate?.Owner?.TableElement.EnsureRowVisible(this);

        public void EnsureVisible(bool expandParentRows)
        {
            if (expandParentRows)
            {
                for (GridViewRowInfo p = Parent; p != null; p = p.Parent)
                {
                    p.IsExpanded = true;
                }
            }
            EnsureVisible();
        }

        public void InvalidateRow() => ViewTemplate?.OnViewChanged();
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        public GridViewDataRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }
    }

    public class GridViewGroupRowInfo : GridViewRowInfo
    {
        public GridViewGroupRowInfo(GridViewInfo viewInfo, DataGroup group) : base(viewInfo)
        {
            this.group = group;
        }
    }

    /// <summary>A row that shows the aggregates of one summary row item over the rows of its template or group.</summary>
    public class GridViewSummaryRowInfo : GridViewRowInfo
    {
        public GridViewSummaryRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }

        internal GridViewSummaryRowItem SummaryRowItem { get; set; }
        internal DataGroup SummaryGroup { get; set; }

        /// <summary>The text the summary row shows under the column: its items' aggregates, each by its FormatString.</summary>
        internal string GetSummaryText(GridViewColumn column)
        {
            IEnumerable<GridViewRowInfo> rows = SummaryGroup != null ? SummaryGroup.Items : ViewTemplate.DataRowsShown;
            var texts = new List<string>();
            foreach (GridViewSummaryItem item in SummaryRowItem.Where(i => i.Name == column.Name))
            {
                object value = item.Evaluate(rows.Select(r => r.Cells[column].Value));
                texts.Add(string.IsNullOrEmpty(item.FormatString) ? DataValuesText(value) : string.Format(item.FormatString, value));
            }
            return string.Join(" ", texts);
        }

        private static string DataValuesText(object value) => Telerik.WinControls.Data.DataValues.Text(value);
    }

    /// <summary>The row of column headers.</summary>
    internal class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        public GridViewTableHeaderRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }
    }

    /// <summary>
    /// This stub's cell style carries only Font, unlike Telerik's GridViewCellStyle, which also
    /// holds other looks of the cell, such as its back and fore colors.
    /// </summary>
    public class GridViewCellStyle
    {
        public Font Font { get; set; }
    }

    /// <summary>A cell: the value of the row's bound item under the column's FieldName, or a stored value.</summary>
    public class GridViewCellInfo
    {
        private object value;
        private GridViewCellStyle style;

        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; }
        public GridViewColumn ColumnInfo { get; }
        public GridViewCellStyle Style => style ?? (style = new GridViewCellStyle());
        internal bool HasStyle => style != null;

        private bool IsBound => RowInfo.DataBoundItem != null && !string.IsNullOrEmpty(ColumnInfo.FieldName) && RowInfo.ViewTemplate != null;

        public object Value
        {
            get => IsBound && RowInfo.ViewTemplate.TryGetItemValue(RowInfo.DataBoundItem, ColumnInfo.FieldName, out object bound) ? bound : value;
            set
            {
                if (!IsBound || !RowInfo.ViewTemplate.TrySetItemValue(RowInfo.DataBoundItem, ColumnInfo.FieldName, value))
                {
                    this.value = value;
                }
                RowInfo.ViewTemplate?.OnViewChanged();
            }
        }
    }

    /// <summary>The cells of a row, one per column of its template.</summary>
    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;
        private readonly Dictionary<GridViewColumn, GridViewCellInfo> cells = new Dictionary<GridViewColumn, GridViewCellInfo>();

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        private IList<GridViewDataColumn> Columns => (IList<GridViewDataColumn>)row.ViewTemplate?.Columns ?? new GridViewDataColumn[0];

        public int Count => Columns.Count;

        public GridViewCellInfo this[int index] => this[Columns[index]];

        public GridViewCellInfo this[string name]
        {
            get
            {
                GridViewColumn column = Columns.FirstOrDefault(c => c.Name == name);
                if (column == null)
                {
                    throw new ArgumentException("No column named " + name, nameof(name));
                }
                return this[column];
            }
        }

        internal GridViewCellInfo this[GridViewColumn column]
        {
            get
            {
                if (!cells.TryGetValue(column, out GridViewCellInfo cell))
                {
                    cells[column] = cell = new GridViewCellInfo(row, column);
                }
                return cell;
            }
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator() => Columns.Select(c => this[c]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>All rows of a template, bound or added.</summary>
    public class GridViewRowCollection : NotifyingCollection<GridViewRowInfo>
    {
        private readonly GridViewTemplate owner;

        internal GridViewRowCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        internal void Reset(IEnumerable<GridViewRowInfo> newRows)
        {
            Items.Clear();
            foreach (GridViewRowInfo row in newRows)
            {
                Items.Add(row);
            }
            OnCollectionChanged();
        }

        /// <summary>A new unbound row of this template, not yet added.</summary>
        public GridViewDataRowInfo NewRow() => new GridViewDataRowInfo(owner.MasterViewInfo);

        public GridViewRowInfo AddNew()
        {
            GridViewDataRowInfo row = NewRow();
            base.Add(row);
            return row;
        }

        public GridViewRowInfo Add(params object[] values)
        {
            GridViewDataRowInfo row = NewRow();
            for (int i = 0; i < values.Length && i < row.Cells.Count; i++)
            {
                row.Cells[i].Value = values[i];
            }
            base.Add(row);
            return row;
        }
    }

    /// <summary>The rows shown (after filtering, sorting and grouping), in order.</summary>
    public class GridViewChildRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
        private readonly GridViewTemplate template;

        public GridViewChildRowCollection()
        {
        }

        internal GridViewChildRowCollection(GridViewTemplate template)
        {
            this.template = template;
        }

        private List<GridViewRowInfo> Rows
        {
            get { template?.EnsureView(); return rows; }
        }

        public int Count => Rows.Count;
        public GridViewRowInfo this[int index] => Rows[index];

        /// <summary>Takes the rows and gives each its place among them.</summary>
        internal void Reset(IEnumerable<GridViewRowInfo> newRows, GridViewRowInfo parent)
        {
            rows.Clear();
            rows.AddRange(newRows);
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].index = i;
                rows[i].parent = parent;
            }
        }

        public bool Contains(GridViewRowInfo row) => Rows.Contains(row);
        public int IndexOf(GridViewRowInfo row) => Rows.IndexOf(row);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The selected rows, in the order they were selected.</summary>
    public class GridViewSelectedRowsCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly GridViewTemplate owner;

        internal GridViewSelectedRowsCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        private List<GridViewRowInfo> Rows
        {
            get { owner.EnsureView(); return owner.selectedRows; }
        }

        public int Count => Rows.Count;
        public GridViewRowInfo this[int index] => Rows[index];
        public bool Contains(GridViewRowInfo row) => Rows.Contains(row);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => Rows.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
