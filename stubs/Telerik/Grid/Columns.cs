// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public enum BestFitColumnMode { None, DisplayedCells, AllCells, HeaderCells, DisplayedDataCells, FilterCells, SummaryRowCells }

    public enum GridViewAutoSizeColumnsMode { None, Fill }

    /// <summary>Where a pinned column stays while the others scroll sideways.</summary>
    internal enum PinnedColumnSide { None, Left, Right }

    /// <summary>A column of a grid template; a change of how it shows makes the grid lay out again.</summary>
    public class GridViewColumn
    {
        private string name = "";
        private string headerText = "";
        private int width = 100;
        private int minWidth;
        private int maxWidth;
        private bool isVisible = true;
        private bool wrapText;
        private PinnedColumnSide pinned;
        private ContentAlignment headerTextAlignment = ContentAlignment.MiddleCenter;
        private ContentAlignment textAlignment = ContentAlignment.MiddleLeft;

        public GridViewColumn()
        {
        }

        public GridViewColumn(string fieldName)
        {
            FieldName = fieldName;
            headerText = fieldName;
        }

        public string Name
        {
            get => string.IsNullOrEmpty(name) ? FieldName ?? "" : name;
            set => name = value;
        }

        public string FieldName { get; set; }
        public string HeaderText { get => headerText; set => Set(ref headerText, value ?? ""); }
        public int Width { get => width; set => Set(ref width, value); }
        public int MinWidth { get => minWidth; set => Set(ref minWidth, value); }
        public int MaxWidth { get => maxWidth; set => Set(ref maxWidth, value); }
        public bool IsVisible { get => isVisible; set => Set(ref isVisible, value); }
        public bool ReadOnly { get; set; }
        public bool WrapText { get => wrapText; set => Set(ref wrapText, value); }
        public bool VisibleInColumnChooser { get; set; } = true;
        public ContentAlignment HeaderTextAlignment { get => headerTextAlignment; set => Set(ref headerTextAlignment, value); }
        public ContentAlignment TextAlignment { get => textAlignment; set => Set(ref textAlignment, value); }
        public BestFitColumnMode AutoSizeMode { get; set; }
        internal PinnedColumnSide Pinned { get => pinned; set => Set(ref pinned, value); }
        internal GridViewTemplate OwnerTemplate { get; set; }
        public int Index => OwnerTemplate?.Columns.IndexOf(this as GridViewDataColumn) ?? -1;

        /// <summary>The width the column takes: Width kept within MinWidth and MaxWidth (0: no limit).</summary>
        internal int ShownWidth => Math.Max(Math.Max(minWidth, 5), maxWidth > 0 ? Math.Min(width, maxWidth) : width);

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            OwnerTemplate?.OnViewChanged();
        }

        /// <summary>The kind of cell element that shows this column in the given row.</summary>
        public virtual Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewTableHeaderRowInfo)
            {
                return typeof(GridHeaderCellElement);
            }
            return row is GridViewSummaryRowInfo ? typeof(GridSummaryCellElement) : typeof(GridDataCellElement);
        }

        /// <summary>Makes the column as wide as the texts it shows.</summary>
        public void BestFit() => OwnerTemplate?.Owner?.TableElement.BestFitColumn(this);
    }

    public class GridViewColumnValuesCollection : Collection<object>
    {
    }

    /// <summary>A column showing a value of the row's bound item (FieldName), formatted by FormatString.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn()
        {
        }

        public GridViewDataColumn(string fieldName) : base(fieldName)
        {
        }

        public string FormatString { get; set; } = "";

        public GridViewColumnValuesCollection DistinctValues
        {
            get
            {
                var values = new GridViewColumnValuesCollection();
                if (OwnerTemplate != null)
                {
                    foreach (object value in OwnerTemplate.Rows.Select(r => r.Cells[this].Value).Distinct())
                    {
                        values.Add(value);
                    }
                }
                return values;
            }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn()
        {
        }

        public GridViewTextBoxColumn(string fieldName) : base(fieldName)
        {
        }
    }

    public class GridViewDecimalColumn : GridViewDataColumn
    {
        public GridViewDecimalColumn()
        {
        }

        public GridViewDecimalColumn(string fieldName) : base(fieldName)
        {
        }
    }

    /// <summary>The narrow column in front of grouped and hierarchy rows that holds their expanders.</summary>
    public class GridViewIndentColumn : GridViewColumn
    {
    }

    /// <summary>The columns of a template, found by Name.</summary>
    public class GridViewColumnCollection : ObservableCollection<GridViewDataColumn>
    {
        private readonly GridViewTemplate owner;

        public GridViewColumnCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        public GridViewDataColumn this[string name] => this.FirstOrDefault(c => c.Name == name);

        public bool Contains(string name) => this.Any(c => c.Name == name);

        public GridViewDataColumn Add(string name, string headerText, string fieldName)
        {
            var column = new GridViewTextBoxColumn(fieldName) { Name = name, HeaderText = headerText };
            Add(column);
            return column;
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            item.OwnerTemplate = owner;
            base.InsertItem(index, item);
        }
    }
}
