using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Gauges;

namespace QuickCalc
{
    /// <summary>
    /// A column whose data cells hold a linear gauge (Children[0]) with one bar (Items[0]) that
    /// shows the cell's value; the cell formatting sets the gauge's range and the bar's size.
    /// </summary>
    public class GridViewGaugeColumn : GridViewDataColumn
    {
        public GridViewGaugeColumn(string fieldName) : base(fieldName)
        {
        }

        public override Type GetCellType(GridViewRowInfo row)
        {
            return row is GridViewDataRowInfo ? typeof(GridGaugeCellElement) : base.GetCellType(row);
        }
    }

    public class GridGaugeCellElement : GridDataCellElement
    {
        private readonly LinearGaugeBar bar = new LinearGaugeBar();

        public GridGaugeCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            RadLinearGaugeElement gauge = new RadLinearGaugeElement();
            gauge.Items.Add(bar);
            Children.Add(gauge);
        }

        // The bar shows the value, in place of its text.
        protected override void SetContentCore(object value)
        {
            bar.ValueEnd = value == null || value is DBNull ? 0 : Convert.ToSingle(value);
            Text = "";
        }
    }
}
