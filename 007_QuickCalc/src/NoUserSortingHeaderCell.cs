using System;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    /// <summary>
    /// Header cell of a grid whose rows keep the order the program gives them: a click on the
    /// header does not sort.
    /// </summary>
    public class NoUserSortingHeaderCell : GridHeaderCellElement
    {
        public NoUserSortingHeaderCell(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }

        protected override void OnClick(EventArgs e)
        {
        }
    }
}
