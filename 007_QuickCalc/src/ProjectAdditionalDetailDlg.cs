/*
 * Shows a project's attributes in a grid, grouped by Group and sorted by LocalName, and lets the
 * user edit the selected attribute's local name and its value. Load binds the project's
 * ProjectAttributes and builds the columns. Selecting a row sets _CurAttribute and shows only the
 * editor that matches its type. Each editor's change handler writes back, either through the
 * project's AddAttribute or straight into the attribute, and then calls RefreshGrid. The search
 * box filters the rows by the words typed into it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using QCDatabase.Entities;
using QuickCalc.Properties;

namespace QuickCalc
{
    public partial class ProjectAdditionalDetailDlg : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Project whose ProjectAttributes collection is the grid's data source; value edits for
        /// Boolean, number and DateTime attributes go through its AddAttribute.
        /// </summary>
        Project _Project;
        /// <summary>
        /// Attribute of the current grid row, or null when no row is selected; every value-editor
        /// handler returns early while it is null.
        /// </summary>
        ProjectAttribute _CurAttribute;

        /// <summary>
        /// With readOnly true the editing controls are disabled, but the grid, search box and OK
        /// button stay usable.
        /// </summary>
        public ProjectAdditionalDetailDlg( Project prj, bool readOnly=false )
        {
            InitializeComponent();
            this.LoadToolTips(false);
            _Project = prj;
            
            tbAttrLocalName.Enabled = !readOnly;
            edAttrValueBool.Enabled = !readOnly;
            edAttrValueDateTime.Enabled = !readOnly;
            edAttrValueNumber.Enabled = !readOnly;
            edAttrValueSelection.Enabled = !readOnly;
            edAttrValueString.Enabled = !readOnly;
            tbAttrName.Enabled = !readOnly;
        }

        private void ProjectAdditionalDetailDlg_Load(object sender, EventArgs e)
        {
            _CurAttribute = null;
            // Clearing the source first makes the grid drop any earlier binding before the
            // collection is attached again.
            gvPrjAttributes.DataSource = null;
            gvPrjAttributes.DataSource = _Project.ProjectAttributes;

            // Columns are built by hand because the designer turns AutoGenerateColumns off.
            SetGridViewColumns();

        }

        private void SetGridViewColumns()
        {
            gvPrjAttributes.EnableFiltering = true;

            // This column must be added first, because CellFormatting treats column index 0 as the
            // local-name column.
            var colpAttributeName = new GridViewTextBoxColumn( "AttributeName");
            colpAttributeName.FieldName = "LocalName";
            colpAttributeName.MinWidth = colpAttributeName.MaxWidth = 150;
            colpAttributeName.Width = 150;
            gvPrjAttributes.Columns.Add( colpAttributeName);

            var colpAttributeValue = new GridViewTextBoxColumn( "AttributeValue");
            colpAttributeValue.FieldName = "ValueString";
            gvPrjAttributes.Columns.Add( colpAttributeValue);

            // These columns stay hidden; Group is the field the GroupDescriptor below sorts rows
            // into.
            var colpAttributeRealName = new GridViewTextBoxColumn( "Name");
            colpAttributeRealName.FieldName = "Name";
            colpAttributeRealName.IsVisible = false;
            gvPrjAttributes.Columns.Add( colpAttributeRealName);

            var colpAttributeDescription = new GridViewTextBoxColumn( "Description");
            colpAttributeDescription.FieldName = "Description";
            colpAttributeDescription.IsVisible = false;
            gvPrjAttributes.Columns.Add( colpAttributeDescription);

            var colpAttributeGroup = new GridViewTextBoxColumn( "Group");
            colpAttributeGroup.FieldName = "Group";
            colpAttributeGroup.IsVisible = false;
            gvPrjAttributes.Columns.Add( colpAttributeGroup);

            gvPrjAttributes.MasterTemplate.EnableSorting = true;
            var sd = new SortDescriptor();
            sd.PropertyName = "LocalName";
            sd.Direction = ListSortDirection.Ascending;
            gvPrjAttributes.MasterTemplate.SortDescriptors.Add( sd);

            gvPrjAttributes.EnableGrouping = true;
            gvPrjAttributes.AutoExpandGroups = true;
            // Rows are grouped by Group with groups expanded, and the LocalName sort applies
            // within each group.
            var gd = new GroupDescriptor();
            gd.GroupNames.Add( "Group", ListSortDirection.Ascending);
            gvPrjAttributes.GroupDescriptors.Add( gd);
        }

        private void gvPrjAttributes_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Fills the name cell with Name when LocalName is blank, for display only; an
            // attribute with LocalName "" and Name "X" shows "X".
            var attr = e.Row.DataBoundItem as ProjectAttribute;
            if (attr == null)
                return;


            if (e.ColumnIndex == 0 && String.IsNullOrWhiteSpace(e.CellElement.Text))
                e.CellElement.Text = attr.Name;
        }

        private void gvPrjAttributes_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // Rows for system attributes get the colour from settings. Other rows have their local
            // ForeColor reset, because row elements are reused while scrolling and could otherwise
            // keep a system row's colour.
            ProjectAttribute attr = e.RowElement.RowInfo.DataBoundItem as ProjectAttribute;
            if (attr == null)
                return;

            if (attr.IsSysAttribute)
            {
                e.RowElement.ForeColor = QuickCalcSettings.Default.MainFormColorSysVariables;
            }
            else
            {
                e.RowElement.ResetValue( Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so clicking it closes the dialog; edits
        /// were already written as they were made.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
        }

        private void gvPrjAttributes_SelectionChanged(object sender, EventArgs e)
        {
            _CurAttribute = gvPrjAttributes.CurrentRow == null ? null : gvPrjAttributes.CurrentRow.DataBoundItem as ProjectAttribute;
            // All five editors are hidden first so that at most one shows; an attribute type not
            // covered by the switch leaves none visible.
            edAttrValueBool.Visible = edAttrValueDateTime.Visible = edAttrValueNumber.Visible = edAttrValueSelection.Visible = edAttrValueString.Visible = false;
            if (_CurAttribute == null)
                return;

            tbAttrName.Text = _CurAttribute.Name;
            // The name box is read-only for system attributes only; the designer starts it
            // read-only.
            tbAttrName.ReadOnly = _CurAttribute.IsSysAttribute;

            // Since _CurAttribute is already set, filling the editors below fires their change
            // handlers, which write the shown values back and refresh the grid.
            tbAttrLocalName.Text = _CurAttribute.LocalName;
            // When LocalName is blank the box shows Name, and tbAttrLocalName_TextChanged then
            // stores that Name as the LocalName.
            if (String.IsNullOrWhiteSpace(tbAttrLocalName.Text))
                tbAttrLocalName.Text = _CurAttribute.Name;

            switch (_CurAttribute.AttributeType)
            {
                case ProjectAttributeType.Boolean:
                    edAttrValueBool.Visible = true;
                    edAttrValueBool.Checked = _Project.GetAttributeBooleanValue(_CurAttribute.Name);
                    break;

                case ProjectAttributeType.DateTime:
                    edAttrValueDateTime.Visible = true;
                    edAttrValueDateTime.Value = _Project.GetAttributeDateTimeValue(_CurAttribute.Name);
                    break;

                // Double and Integer share one spinner. DecimalPlaces is set before Value so the
                // value is shown with the right precision.
                case ProjectAttributeType.Double:
                    edAttrValueNumber.Visible = true;
                    edAttrValueNumber.DecimalPlaces = 3;
                    edAttrValueNumber.Value = (decimal)_Project.GetAttributeDoubleValue(_CurAttribute.Name);
                    break;

                case ProjectAttributeType.Integer:
                    edAttrValueNumber.Visible = true;
                    edAttrValueNumber.DecimalPlaces = 0;
                    edAttrValueNumber.Value = (decimal)_Project.GetAttributeDoubleValue(_CurAttribute.Name);
                    break;

                case ProjectAttributeType.Selection:
                    edAttrValueSelection.Visible = true;
                    // The items are filled before the selected text is set, so the stored value
                    // can be matched against this attribute's own choices. The value is read
                    // first, because clearing the items clears the text, which writes back.
                    string selectionValue = _Project.GetAttributeSelectionValue(_CurAttribute.Name);
                    edAttrValueSelection.Items.Clear();
                    foreach (var sel in _Project.GetAttributeSelectionValues(_CurAttribute.Name))
                    {
                        edAttrValueSelection.Items.Add(sel);
                    }
                    // Setting Text fires edAttrValueSelection_TextChanged, which stores this text
                    // as the attribute's Value.
                    edAttrValueSelection.Text = selectionValue;
                    break;

                case ProjectAttributeType.String:
                    edAttrValueString.Visible = true;
                    edAttrValueString.Text = _Project.GetAttributeStringValue(_CurAttribute.Name);
                    break;

                default:
                    break;
            }
        }

        private void edAttrValueBool_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (_CurAttribute == null)
                return;
            // The type check keeps a hidden editor's events from writing into an attribute of
            // another type.
            if (_CurAttribute.AttributeType != ProjectAttributeType.Boolean)
                return;

            _Project.AddAttribute(_CurAttribute.Name, edAttrValueBool.Checked);

            RefreshGrid();
        }

        /// <summary>
        /// One spinner serves both numeric types, so the attribute type decides the conversion; for
        /// any other type nothing is written, but the grid is still refreshed.
        /// </summary>
        private void edAttrValueNumber_ValueChanged(object sender, EventArgs e)
        {
            if (_CurAttribute == null)
                return;

            if (_CurAttribute.AttributeType == ProjectAttributeType.Double)
                _Project.AddAttribute(_CurAttribute.Name, (double)edAttrValueNumber.Value);

            if (_CurAttribute.AttributeType == ProjectAttributeType.Integer)
                _Project.AddAttribute(_CurAttribute.Name, (int)edAttrValueNumber.Value);

            RefreshGrid();
        }

        private void edAttrValueDateTime_ValueChanged(object sender, EventArgs e)
        {
            if (_CurAttribute == null)
                return;

            if (_CurAttribute.AttributeType != ProjectAttributeType.DateTime)
                return;

            _Project.AddAttribute(_CurAttribute.Name, edAttrValueDateTime.Value);

            RefreshGrid();
        }

        /// <summary>
        /// This handler and TextChanged both store the list's current Text directly in the
        /// attribute's Value rather than through the project. Whatever text the list holds is
        /// saved, whether it was picked or typed.
        /// </summary>
        private void edAttrValueSelection_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_CurAttribute == null)
                return;

            if (_CurAttribute.AttributeType != ProjectAttributeType.Selection)
                return;

            _CurAttribute.Value = edAttrValueSelection.Text;

            RefreshGrid();

        }

        private void edAttrValueSelection_TextChanged(object sender, EventArgs e)
        {
            if (_CurAttribute == null)
                return;

            if (_CurAttribute.AttributeType != ProjectAttributeType.Selection)
                return;

            _CurAttribute.Value = edAttrValueSelection.Text;
            RefreshGrid();

        }

        /// <summary>
        /// Free text is written straight to Value; the designer limits it to 4096 characters.
        /// </summary>
        private void edAttrValueString_TextChanged(object sender, EventArgs e)
        {
            if (_CurAttribute == null)
                return;

            if (_CurAttribute.AttributeType != ProjectAttributeType.String)
                return;


            _CurAttribute.Value = edAttrValueString.Text;
            RefreshGrid();

        }

        /// <summary>
        /// An empty local name is stored as empty, and the grid then shows Name in its place; the
        /// refresh runs even when no row is selected.
        /// </summary>
        private void tbAttrLocalName_TextChanged(object sender, EventArgs e)
        {
            if (_CurAttribute != null)
            {
                _CurAttribute.LocalName = tbAttrLocalName.Text;
            }
            RefreshGrid();
        }

        /// <summary>
        /// Refresh redraws every row, so the vertical scroll position is saved and restored to keep
        /// the visible rows in place while the user types.
        /// </summary>
        private void RefreshGrid()
        {
            var vscrollValue = gvPrjAttributes.TableElement.VScrollBar.Value;

            gvPrjAttributes.MasterTemplate.Refresh();

            gvPrjAttributes.TableElement.VScrollBar.Value = vscrollValue;
            
        }

        private void gvPrjAttributes_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            // Sets the group header to the group's value alone.
            e.FormatString = string.Format("{0}", e.Value);
        }

        private void btClearSearch_Click(object sender, EventArgs e)
        {
            // Clearing the box fires tbSearch_TextChanged, which rebuilds the filter with no
            // words.
            tbSearch.Clear();
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // The filter is rebuilt on every keystroke. The text is split on single spaces, and
            // the empty pieces that runs of spaces produce are skipped. "pump flow" gives two OR
            // groups joined by AND, so a row must contain "pump" in one of the four fields and
            // "flow" in one of them.
            string[] words = tbSearch.Text.Split(' ');

            gvPrjAttributes.FilterDescriptors.Clear();
            var mainFilter = new CompositeFilterDescriptor();
            mainFilter.LogicalOperator = FilterLogicalOperator.And; // all words must match

            foreach (var word in words)
            {
                if (String.IsNullOrWhiteSpace(word))
                    continue;

                var filter = new CompositeFilterDescriptor(); // For combining mutiple criteria in to a single "query"
                filter.LogicalOperator = FilterLogicalOperator.Or; // a word may match in any of the fields
                filter.FilterDescriptors.Add(new FilterDescriptor( "Name", FilterOperator.Contains, word));
                filter.FilterDescriptors.Add(new FilterDescriptor( "LocalName", FilterOperator.Contains, word));
                filter.FilterDescriptors.Add(new FilterDescriptor( "Description", FilterOperator.Contains, word));
                filter.FilterDescriptors.Add(new FilterDescriptor( "Value", FilterOperator.Contains, word));
                mainFilter.FilterDescriptors.Add(filter);
            }
            // With blank text the added composite holds no child conditions.
            gvPrjAttributes.FilterDescriptors.Add(mainFilter);
        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape empties the search box, and the resulting TextChanged resets the filter.
            if (e.KeyCode == Keys.Escape)
            {
                tbSearch.Clear();
            }
        }
    }
}
