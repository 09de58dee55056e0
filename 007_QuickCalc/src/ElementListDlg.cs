/*
 * Shows a list of Element objects in a read-only grid and lets the user pick one or several of
 * them. Assigning Elements builds the columns, binds the list, selects every row and colours the
 * status strip by the first element's project type. The SelectionChanged handler copies the
 * current row into _SelectedElement. A double-click can then close the dialog with OK. Cell text
 * is written in CellFormatting from each element's properties, and tooltips repeat the text of the
 * hovered cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using QCDatabase.Entities;
using Telerik.WinControls.Primitives;

namespace QuickCalc
{
    public partial class ElementListDlg : RadForm
    {
        /// <summary>
        /// Bound list: while it is null, UpdateList does nothing and SetColumns leaves the grid
        /// without columns.
        /// </summary>
        private List<Element> _Elements = null;
        /// <summary>
        /// Only the SelectionChanged handler assigns this, so it always follows the grid's current
        /// row.
        /// </summary>
        Element _SelectedElement = null;

        public ElementListDlg()
        {
            InitializeComponent();
            this.LoadToolTips(false);
            lDescription.Text = "";
            ShowGroup = false;
            ShowFactor = false;
        }

        public List<Element> Elements
        {
            get { return _Elements; }
            set
            {
                _Elements = value;
                // Columns must exist before UpdateList binds the data; passing Guid.Empty makes
                // UpdateList select every row instead of one.
                SetColumns();
                UpdateList(Guid.Empty);
                // An empty list leaves the strip colour unchanged; only the first element's
                // project type is checked.
                if (_Elements.Count > 0)
                {
                    // The strip's second child is treated as its fill, which gets a solid
                    // catalogue (root) or project theme colour.
                    if (_Elements[0].Project.ProjectType == ProjectTypes.Catalogue)
                    {
                        (ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.RootThemeColor;
                        (ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                    }
                    else
                    {
                        (ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.ProjectThemeColor;
                        (ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                    }
                }
            }
        }

        public bool CloseOnDoubleClick { get; set; }

        public string Description
        {
            get { return lDescription.Text; }
            set { lDescription.Text = value; }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool AllowMultiSelect
        {
            get { return gvElements.MultiSelect; }
            set { gvElements.MultiSelect = value; }
        }

        public bool ShowGroup { get; set; }
        public bool ShowFactor { get; set; }

        public void SelectAll()
        {
            gvElements.SelectAll();
        }

        public Element SelectedElement
        {
            get { return _SelectedElement; }
            // Makes the row with the same ElementID current; the getter's value then changes
            // through SelectionChanged, not here.
            set { UpdateList(value.ElementID); }
        }

        public List<Element> SelectedElements
        {
            get
            {
                // Each call builds a new list from the selected rows, skipping unbound rows, so it
                // is empty when nothing is selected.
                List<Element> eles = new List<Element>();
                if (gvElements.SelectedRows != null && gvElements.SelectedRows.Count > 0)
                {
                    foreach (GridViewRowInfo row in gvElements.SelectedRows)
                    {
                        if (row.DataBoundItem != null)
                            eles.Add(row.DataBoundItem as Element);
                    }
                }
                return eles;
            }
        }

        private void UpdateList(Guid ele_id)
        {
            if (_Elements == null) return;

            // Rebinding rebuilds the rows, so the scroll position is saved here and restored
            // afterwards.
            int v = gvElements.TableElement.VScrollBar.Value;
            // Clearing the source first makes the grid rebind even when the same list instance is
            // assigned again.
            gvElements.DataSource = null;
            gvElements.DataSource = _Elements;
            if (ele_id != Guid.Empty)
            {
                // Every row is checked, so if two elements share an ID the last one becomes
                // current.
                foreach (GridViewRowInfo row in gvElements.Rows)
                {
                    if ((row.DataBoundItem as Element).ElementID == ele_id)
                        gvElements.CurrentRow = row;
                }
            }
            else
                gvElements.SelectAll();
            // Clamp to the new range, e.g. a saved 300 with a new Maximum of 120 restores 120.
            if (v > gvElements.TableElement.VScrollBar.Maximum)
                v = gvElements.TableElement.VScrollBar.Maximum;
            gvElements.TableElement.VScrollBar.Value = v;
            if (gvElements.CurrentRow != null)
                gvElements.CurrentRow.EnsureVisible();
        }

        private void SetColumns()
        {
            // Layout settings are applied even when the list is empty; only the columns are then
            // left out.
            gvElements.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvElements.AutoSizeRows = true;
            gvElements.MultiSelect = true;
            gvElements.Columns.Clear();
            if (_Elements == null || _Elements.Count == 0)
                return;

            GridViewDataColumn col = new GridViewTextBoxColumn(Properties.Resources.Title_Group);
            col.FieldName = "Group";
            col.MinWidth = col.MaxWidth = col.Width = 80;
            // The group column is hidden for catalogues.
            col.IsVisible = _Elements[0].Project.ProjectType != ProjectTypes.Catalogue;
            gvElements.Columns.Add(col);

            col = new GridViewTextBoxColumn("Name");
            col.FieldName = "Name";
            gvElements.Columns.Add(col);

            col = new GridViewTextBoxColumn("Factor");
            col.FieldName = "Factor";
            col.Width = col.MinWidth = col.MaxWidth = 55;
            // Factor shows only for ProjectTypes.Project, so catalogues and any other type hide
            // it.
            col.IsVisible = _Elements[0].Project.ProjectType == ProjectTypes.Project;
            gvElements.Columns.Add(col);

            col = new GridViewTextBoxColumn("Unit");
            col.FieldName = "Unit";
            col.Width = col.MinWidth = col.MaxWidth = 15;
            gvElements.Columns.Add(col);
        }

        private void gvElements_SelectionChanged(object sender, EventArgs e)
        {
            if (gvElements.CurrentRow != null && gvElements.CurrentRow.DataBoundItem != null)
                _SelectedElement = gvElements.CurrentRow.DataBoundItem as Element;
        }

        private void gvElements_DoubleClick(object sender, EventArgs e)
        {
            // Checks the last current row, not the whole multi-selection, before closing with OK.
            if (CloseOnDoubleClick && SelectedElement != null)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void gvElements_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Each formatted cell gets a new font with the current family and the global grid font
            // size.
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);

            Element ele = e.Row.DataBoundItem as Element;
            // Cell text comes straight from the element, not from the bound field value.
            if (e.Column.Name == "Group")
                e.CellElement.Text = ele.GroupName;
            if (e.Column.Name == "Name")
                e.CellElement.Text = ele.Name;
            if (e.Column.Name == "Unit")
                e.CellElement.Text = ele.Unit;
            // N3 gives three decimals, e.g. 1.5 becomes 1.500 with the current culture's
            // separators.
            if (e.Column.Name == "Factor")
                e.CellElement.Text = ele.Factor.ToString("N3");
        }

        private void gvElements_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            // Only data cells get a tooltip, which repeats their text so values cut off by narrow
            // columns can still be read.
            GridDataCellElement dataCell = sender as GridDataCellElement;
            if (dataCell != null && dataCell.Text != null)
            {
                e.ToolTipText = dataCell.Text;
            }
        }
    }
}
