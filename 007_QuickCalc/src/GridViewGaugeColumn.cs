using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Gauges;

namespace QuickCalc
{
    /// <summary>
    /// A column whose data cells hold a linear gauge (Children[0]) with one bar (Items[0]); the
    /// cell formatting sets the gauge's range and the bar's size.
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
        public GridGaugeCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            RadLinearGaugeElement gauge = new RadLinearGaugeElement();
            gauge.Items.Add(new LinearGaugeBar());
            Children.Add(gauge);
        }
    }
}
