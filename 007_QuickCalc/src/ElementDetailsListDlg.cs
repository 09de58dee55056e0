/*
 * Shows a list of elements in a read-only grid, where each element row expands into the positions
 * it is linked to, and lets the user pick one element by double-clicking it. Assigning Elements
 * rebuilds the master columns, binds the list and attaches a child template; the child rows are
 * built on demand in gvElements_RowSourceNeeded from the element's ElementPositions. elePos names
 * the position the dialog refers to. The header text and the cell formatting both read elePos, so
 * it must be set before HeaderText is assigned and before the grid paints. Selecting a row copies
 * the matching element's FactorString into the read-only text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using QCDatabase.Entities;
using QCDatabase;


namespace QuickCalc
{
    public partial class ElementDetailsListDlg : RadForm
    {
        /// <summary>
        /// Setting the list calls SetGrid, so the columns, the data source and the child template
        /// are set up again on every assignment.
        /// </summary>
        public List<Element> Elements { get => _Elements;
            set {
                _Elements = value;
                SetGrid();
            } }
        List<Element> _Elements;
        /// <summary>
        /// HeaderText and gvElements_CellFormatting read elePos.Position without a null check, so
        /// callers must set this before either of them runs.
        /// </summary>
        public ElementHasPosition elePos { get; set; } = null;

        public ElementDetailsListDlg()
        {
            InitializeComponent();

            this.LoadToolTips();

            gvElements.CellDoubleClick += GvElements_CellDoubleClick;
        }
        /// <summary>
        /// Null when the current row is not bound to an Element, for example a generated child
        /// position row.
        /// </summary>
        public Element SelectedElement { get => gvElements.CurrentRow.DataBoundItem as Element; }

        /// <summary>
        /// A double-click accepts the choice only when the current row holds an Element.
        /// DialogResult.Yes tells this case apart from btClose, which closes the dialog with OK.
        /// </summary>
        private void GvElements_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (SelectedElement == null) return;

            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// The value is a format string whose {0} is replaced by elePos.Position.Name. For example,
        /// "Positions of {0}" with the name "Wall" gives "Positions of Wall". ShowGroupName must be
        /// set first for the group ID and group name prefix to be added. The getter returns the
        /// finished label text, not the format string.
        /// </summary>
        public string HeaderText { get => lHeader.Text; set {
                lHeader.Text = string.Format(value, elePos.Position.Name);
                if (ShowGroupName) lHeader.Text = elePos.Element.GroupID + " " + elePos.Element.GroupName + " - " + lHeader.Text;
            }
        }
        public bool ShowGroupName { get;set; }
        private void SetGrid()
        {
            gvElements.EnableGrouping = false;
            gvElements.EnableSorting = false;
            gvElements.ShowFilteringRow = false;
            gvElements.ShowGroupPanel = false;
            gvElements.ShowRowHeaderColumn = false;

            gvElements.AllowAddNewRow = false;
            gvElements.AllowColumnReorder = false;
            gvElements.AllowDeleteRow = false;
            gvElements.AllowEditRow = false;
            gvElements.AllowRowReorder = false;
            gvElements.AllowRowResize = false;
            gvElements.AllowSearchRow = false;

            gvElements.AutoSizeRows = true;

            gvElements.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // The columns are cleared before they are recreated, so repeated assignments do not
            // pile up columns. Group, factor and unit are pinned to 80 pixels by setting min,
            // width and max to the same value, so under Fill mode the Name column takes the rest
            // of the width.
            gvElements.Columns.Clear();

            GridViewDataColumn column = new GridViewTextBoxColumn(Properties.Resources.Title_Group);
            {
                column.FieldName = "GroupName";
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            gvElements.Columns.Add(column);             

            column = new GridViewTextBoxColumn(Properties.Resources.Title_Name);
            {
                column.FieldName = "Name";
            }
            gvElements.Columns.Add(column);

            column = new GridViewDecimalColumn(Properties.Resources.Title_ProjectElementFactor);
            {
                column.FieldName = "Factor"; column.FormatString = "{0:N2}";
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            gvElements.Columns.Add(column);

            column = new GridViewTextBoxColumn(Properties.Resources.Title_Unit);
            {
                column.FieldName = "Unit";
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            gvElements.Columns.Add(column);

            // The data is bound only after the columns exist. The child template gets a
            // GridViewEventDataProvider, so its rows are not bound from data; the grid asks for
            // them for each parent row through RowSourceNeeded.
            try {
                gvElements.DataSource = _Elements;
                GridViewTemplate template = this.CreatePositionTemplate();

                this.gvElements.MasterTemplate.Templates.Add(template);
                template.HierarchyDataProvider = new GridViewEventDataProvider(template);

                this.gvElements.RowSourceNeeded += new GridViewRowSourceNeededEventHandler(this.gvElements_RowSourceNeeded);
            }catch
            {

            }
        }

        /// <summary>
        /// Builds the child level. Its columns have no FieldName because RowSourceNeeded fills the
        /// cells by index. Their order here (number, name, factor, factor times element factor,
        /// unit) must match the indices used there.
        /// </summary>
        private GridViewTemplate CreatePositionTemplate()
        {
            GridViewTemplate result = new GridViewTemplate();
            result.Caption = "Position";
            result.AutoGenerateColumns = false;

            result.Columns.Clear();

            GridViewDataColumn column = new GridViewTextBoxColumn(Properties.Resources.Title_LBPosNumber);
            {
                column.MinWidth = (column.Width = column.MaxWidth = 100);
            }
            result.Columns.Add(column);

            column = new GridViewTextBoxColumn(Properties.Resources.Title_Name);
            result.Columns.Add(column);            

            column = new GridViewDecimalColumn(Properties.Resources.Title_Factor);
            {
                column.FormatString = "{0:N3}";
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            result.Columns.Add(column);

            column = new GridViewDecimalColumn(Properties.Resources.Title_ProjectElementFactor);
            {
                column.FormatString = "{0:N2}";
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            result.Columns.Add(column);

            column = new GridViewTextBoxColumn(Properties.Resources.Title_Unit);
            {
                column.MinWidth = (column.Width = column.MaxWidth = 80);
            }
            result.Columns.Add(column);

            result.EnableGrouping = false;
            result.EnableSorting = false;
            result.ShowFilteringRow = false;
            result.ShowRowHeaderColumn = false;

            result.AllowAddNewRow = false;
            result.AllowColumnReorder = false;
            result.AllowDeleteRow = false;            
            result.AllowEditRow = false;
            result.AllowRowReorder = false;
            result.AllowRowResize = false;
            result.AllowSearchRow = false;            

            result.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            return result;
            
        }

        /// <summary>
        /// Positions are listed in SortIndex order. Cell 3 is the link factor multiplied by the
        /// element factor; for example, 2.5 × 1.2 = 3.0, which the N2 format shows as 3.00.
        /// </summary>
        private void gvElements_RowSourceNeeded(object sender, GridViewRowSourceNeededEventArgs e)
        {
            foreach (ElementHasPosition item in (e.ParentRow.DataBoundItem as Element).ElementPositions.OrderBy(p=>p.SortIndex).ToList())
            {                
                GridViewRowInfo rowInfo = e.Template.Rows.NewRow();
                {
                    rowInfo.Cells[0].Value = item.Position.PositionNumber;
                    rowInfo.Cells[1].Value = item.Position.Name;
                    rowInfo.Cells[2].Value = item.Factor;
                    rowInfo.Cells[3].Value = item.Factor*item.Element.Factor;
                    rowInfo.Cells[4].Value = item.Position.Unit;

                    // A strikeout font on the first cell marks an inactive link.
                    // gvElements_CellFormatting checks for this font to colour every cell of that
                    // row.
                    if (item.IsInActive) rowInfo.Cells[0].Style.Font = new Font(gvElements.Font, FontStyle.Strikeout);
                }
                e.SourceCollection.Add(rowInfo);
            }
        }

        /// <summary>
        /// Sets the expanded state of each row in the given template.
        /// </summary>
        private void ExpandAllRows(GridViewTemplate template, bool expanded)
        {
            foreach (GridViewRowInfo row in template.Rows)
            {
                row.IsExpanded = expanded;
            }
        }
        private void gvElements_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {

        }

        #region Grid Formatting

        private void gvElements_RowFormatting(object sender, RowFormattingEventArgs e)
        {
           
        }
        private void gvElements_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The font size comes from the global grid setting on every formatting pass. The local
            // ForeColor is cleared first so that a colour set for one row does not stay on a cell
            // element the grid reuses.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
            e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);

            if(e.Column is GridViewDecimalColumn)
            {
                e.Column.HeaderTextAlignment = ContentAlignment.MiddleRight;
                e.CellElement.TextAlignment = ContentAlignment.MiddleRight;
            }

            // The colour rules run in order and the last match wins. First comes the favourite
            // colour when the first cell equals elePos's position number, ignoring case. Then
            // struck-out rows get the inactive colour. After that come the colours for bound
            // positions and optional elements below.
            if (e.Row.Cells[0].Value.ToString().ToLower().Equals(elePos.Position.PositionNumber.ToLower()))
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.ProjectElementFavouriteColor;

            if (e.Row.Cells[0].Style.Font?.Strikeout ?? false)            
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorInactiveElementPosition;            

            // For rows bound to a position link, optional elements show their factors in
            // parentheses; for example, 0.5 × 2 is shown as (1.00). The text changes only in
            // columns named factor or factortimeselement.
            if (e.Row.DataBoundItem is ElementHasPosition)
            {
                ElementHasPosition ePosData = e.Row.DataBoundItem as ElementHasPosition;
                if (ePosData.Position.PositionNumber == elePos.Position.PositionNumber)                
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.ProjectElementFavouriteColor;

                if (ePosData.Element.IsOptional)
                {
                    if (e.Column.Name.ToLower().Equals("factor"))
                        e.CellElement.Text = "(" + ePosData.Factor.ToString("N3") + ")";

                    if (e.Column.Name.ToLower().Equals("factortimeselement"))
                        e.CellElement.Text = "(" + (ePosData.Factor * ePosData.Element.Factor).ToString("N2") + ")";
                }
                else
                {                    
                    if (e.Column.Name.ToLower().Equals("factortimeselement"))
                        e.CellElement.Text = (ePosData.Factor * ePosData.Element.Factor).ToString("N2");
                }
            }
            // Element rows are always bold, and the bold font keeps the configured size set above.
            // Optional elements also get the alternative colour and have their name shown in
            // parentheses.
            if(e.Row.DataBoundItem is Element)
            {
                Element ele = e.Row.DataBoundItem as Element;
                if (ele.IsOptional)
                {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorProjectElementAlternative;
                    
                    if(e.Column.Name.ToLower().Equals("name"))
                        e.CellElement.Text = "(" + ele.Name + ")";
                }
                Font font = new Font(e.CellElement.Font, FontStyle.Bold);
                e.CellElement.Font = font;

            }
        }

        private void gvElements_SelectionChanged(object sender, EventArgs e)
        {
            // Shows the FactorString of the selected element, or of the element a selected
            // position link belongs to. Any other bound row clears the box.
            if (gvElements.CurrentRow == null || gvElements.CurrentRow.DataBoundItem == null) return;

            if ( gvElements.CurrentRow.DataBoundItem is Element)
            {
                tbFactorString.Text = (gvElements.CurrentRow.DataBoundItem as Element).FactorString;               
                return;
            }
                if ( gvElements.CurrentRow.DataBoundItem is ElementHasPosition)
            {
                tbFactorString.Text = (gvElements.CurrentRow.DataBoundItem as ElementHasPosition).Element.FactorString;
                return;
            }

            tbFactorString.Text = "";

        }

        #endregion
    }
}
