// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public enum PinnedRowPosition { None, Top, Bottom }

    /// <summary>The rows of one template as a grid shows them (e.g. its summary rows).</summary>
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

    /// <summary>A row: its bound item, its cells and its state.</summary>
    public class GridViewRowInfo
    {
        private bool isSelected;

        public GridViewRowInfo(GridViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal GridViewInfo ViewInfo { get; }
        internal GridViewTemplate ViewTemplate => ViewInfo?.ViewTemplate;
        public object DataBoundItem { get; internal set; }
        public GridViewCellInfoCollection Cells { get; }
        public GridViewChildRowCollection ChildRows { get; } = new GridViewChildRowCollection();
        public DataGroup Group { get; internal set; }
        public GridViewRowInfo Parent { get; internal set; }
        public bool IsVisible { get; set; } = true;
        public bool IsExpanded { get; set; }
        public PinnedRowPosition PinPosition { get; set; }

        /// <summary>The row's place among the rows shown with it (its group's rows when grouped).</summary>
        public int Index => Group != null ? Group.Items.IndexOf(this) : ViewTemplate?.ChildRows.IndexOf(this) ?? -1;

        public bool IsCurrent
        {
            get => ViewTemplate?.CurrentRow == this;
            set { if (value && ViewTemplate != null) ViewTemplate.CurrentRow = this; }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                ViewTemplate?.OnRowSelectionChanged(this);
            }
        }

        public bool HasChildRows() => ChildRows.Count > 0;

        public void EnsureVisible() => ViewTemplate?.Owner?.TableElement.EnsureRowVisible(this);

        public void EnsureVisible(bool expandParentRows) => EnsureVisible();

        public void InvalidateRow() => ViewTemplate?.Owner?.Invalidate();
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
            Group = group;
        }
    }

    public class GridViewSummaryRowInfo : GridViewRowInfo
    {
        public GridViewSummaryRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }
    }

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

        private PropertyDescriptor BoundProperty =>
            RowInfo.DataBoundItem == null || string.IsNullOrEmpty(ColumnInfo.FieldName) ? null
                : TypeDescriptor.GetProperties(RowInfo.DataBoundItem).Find(ColumnInfo.FieldName, true);

        public object Value
        {
            get
            {
                PropertyDescriptor property = BoundProperty;
                return property != null ? property.GetValue(RowInfo.DataBoundItem) : value;
            }
            set
            {
                PropertyDescriptor property = BoundProperty;
                if (property != null && !property.IsReadOnly)
                {
                    property.SetValue(RowInfo.DataBoundItem, value);
                }
                else
                {
                    this.value = value;
                }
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

        public GridViewCellInfo this[int index] => Cell(Columns[index]);

        public GridViewCellInfo this[string name]
        {
            get
            {
                GridViewColumn column = Columns.FirstOrDefault(c => c.Name == name);
                if (column == null)
                {
                    throw new ArgumentException("No column named " + name, nameof(name));
                }
                return Cell(column);
            }
        }

        internal GridViewCellInfo this[GridViewColumn column] => Cell(column);

        private GridViewCellInfo Cell(GridViewColumn column)
        {
            if (!cells.TryGetValue(column, out GridViewCellInfo cell))
            {
                cells[column] = cell = new GridViewCellInfo(row, column);
            }
            return cell;
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator() => Columns.Select(Cell).GetEnumerator();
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
            Add(row);
            return row;
        }

        public GridViewRowInfo Add(params object[] values)
        {
            GridViewDataRowInfo row = NewRow();
            for (int i = 0; i < values.Length && i < row.Cells.Count; i++)
            {
                row.Cells[i].Value = values[i];
            }
            Add(row);
            return row;
        }
    }

    /// <summary>The rows shown (after filtering, sorting and grouping), in order.</summary>
    public class GridViewChildRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();

        public int Count => rows.Count;
        public GridViewRowInfo this[int index] => rows[index];

        internal void Reset(IEnumerable<GridViewRowInfo> newRows)
        {
            rows.Clear();
            rows.AddRange(newRows);
        }

        public bool Contains(GridViewRowInfo row) => rows.Contains(row);
        public int IndexOf(GridViewRowInfo row) => rows.IndexOf(row);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => rows.GetEnumerator();
    }

    public class GridViewSelectedRowsCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly GridViewTemplate owner;

        internal GridViewSelectedRowsCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        private List<GridViewRowInfo> Rows => owner.Rows.Where(r => r.IsSelected).ToList();

        public int Count => Rows.Count;
        public GridViewRowInfo this[int index] => Rows[index];
        public bool Contains(GridViewRowInfo row) => row.IsSelected && owner.Rows.Contains(row);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
