// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public enum BestFitColumnMode { None, DisplayedCells, AllCells, HeaderCells, DisplayedDataCells, FilterCells, SummaryRowCells }

    public enum GridViewAutoSizeColumnsMode { None, Fill }

    /// <summary>A column of a grid template.</summary>
    public class GridViewColumn
    {
        private string name = "";

        public GridViewColumn()
        {
        }

        public GridViewColumn(string fieldName)
        {
            name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        public string Name
        {
            get => string.IsNullOrEmpty(name) ? FieldName ?? "" : name;
            set => name = value;
        }

        public string FieldName { get; set; }
        public string HeaderText { get; set; } = "";
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool WrapText { get; set; }
        public bool VisibleInColumnChooser { get; set; } = true;
        public ContentAlignment HeaderTextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public BestFitColumnMode AutoSizeMode { get; set; }
        internal GridViewTemplate OwnerTemplate { get; set; }
        public int Index => OwnerTemplate?.Columns.IndexOf(this as GridViewDataColumn) ?? -1;

        internal event EventHandler BestFitRequested;

        /// <summary>Asks the showing grid to size the column to its contents.</summary>
        public void BestFit() => BestFitRequested?.Invoke(this, EventArgs.Empty);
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
                    foreach (object value in OwnerTemplate.Rows.Select(r => r.Cells[Name].Value).Distinct())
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

    /// <summary>The narrow column in front of hierarchy rows.</summary>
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
