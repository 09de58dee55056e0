/*
 * Shows the current project's product groups in a grid and lets the user add, rename and delete
 * them and set or clear a price group on the selected groups, writing each change through _CurData
 * to the database. The constructor binds the grid straight to _CurProject.ProductGroups, rebuilds
 * its columns and sorts them by ShortName. SelectedEntity (the current row) and SelectedEntities
 * (all selected rows) are what every handler acts on. The window position is tracked by a restorer
 * that Load creates, Shown applies and FormClosing saves to the settings, so Load must run before
 * the other two.
 */
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;


namespace QuickCalc
{
    public partial class EntityEditDlg_ProductGroup : RadForm
    {
        /// <summary>
        /// Get returns the current row's bound group, or null when there is no current row. Set
        /// ignores null and otherwise makes the row with the same ProductGroupID current.
        /// </summary>
        public ProductGroup SelectedEntity
        {
            get
            {
                if (gvEntity.CurrentRow == null) return null;
                return gvEntity.CurrentRow.DataBoundItem as ProductGroup;
            }
            set
            {
                if (value == null) return;
                SelectEntity(value.ProductGroupID);
            }
        }

        /// <summary>
        /// This can hold several groups while SelectedEntity holds only the current row. The price
        /// group handlers write to every group in this list.
        /// </summary>
        public List<ProductGroup> SelectedEntities => gvEntity.GetSelectedRowsDataBoundItems<ProductGroup>();

        QCCurrentData _CurData = null;
        Project _CurProject = null;
        /// <summary>
        /// Stays null until Load runs, which is why Move and Resize check for null.
        /// </summary>
        WindowRestorer EntityEditDlgRestorer;

        private bool _ExitOnDoubleClick = false;
        /// <summary>
        /// True makes btClose the AcceptButton and lets a double click or Enter close the dialog
        /// with OK. False removes the AcceptButton so Enter does not close it.
        /// </summary>
        public bool ExitOnDoubleClick
        {
            set
            {
                if (value)
                    this.AcceptButton = btClose;
                else
                    this.AcceptButton = null;
                this._ExitOnDoubleClick = value;
            }
            get => this._ExitOnDoubleClick;
        }

        /// <summary>
        /// Reports Return as an input key so it arrives as a normal key event and is not handled as
        /// a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return) return true;
            return base.IsInputKey(keyData);
        }

        public EntityEditDlg_ProductGroup(QCCurrentData curData, Project prj)
        {
            InitializeComponent();
            this.LoadToolTips(false);
            // Goes through the setter so the AcceptButton starts cleared.
            ExitOnDoubleClick = false;

            _CurData = curData;
            _CurProject = prj;

            // Lets the form's KeyUp see Enter before the grid does, which EntityEditDlg_KeyUp
            // depends on.
            this.KeyPreview = true;

            // Fills the status strip's second child element with a solid color: the root theme
            // color for catalogues and the project theme color otherwise.
            if (prj.ProjectType == ProjectTypes.Catalogue)
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            else
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }

            // Because the grid is bound to the project's own list, the Add and Remove calls in the
            // handlers show up in the grid after it is invalidated.
            gvEntity.DataSource = _CurProject.ProductGroups;
            gvEntity.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                        
            // The designer's columns are replaced: ShortName fixed at 50 px, Name fitted to the
            // displayed cells, PriceGroup fixed at 50 px.
            gvEntity.Columns.Clear();
            gvEntity.Columns.Add("ShortName", "#", "ShortName");
            gvEntity.Columns[0].MaxWidth = gvEntity.Columns[0].Width = gvEntity.Columns[0].MinWidth = 50;
            gvEntity.Columns.Add("Name", QuickCalc.Properties.Resources.Title_Name, "Name");
            gvEntity.Columns[1].AutoSizeMode = BestFitColumnMode.DisplayedCells;
            gvEntity.Columns[1].BestFit();

            gvEntity.Columns.Add("PriceGroup", QuickCalc.Properties.Resources.Title_Name, "PriceGroup");
            gvEntity.Columns[2].MaxWidth = gvEntity.Columns[2].Width = gvEntity.Columns[2].MinWidth = 50;

            // The price group column, drop-down, label and clear button only appear when both
            // App_UsePriceGroups and the project's UseProductGroups are true.
            gvEntity.Columns[2].IsVisible = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && _CurProject.UseProductGroups;

            // Only projects get a Sum column. For example, 1234.5 with unit "EUR" is shown as
            // "1,234.50 EUR", with separators set by the culture.
            if (prj.ProjectType == ProjectTypes.Project)
            {
                gvEntity.Columns.Add("Sum", QuickCalc.Properties.Resources.Title_Sum, "PriceTotalInclAdd");
                gvEntity.Columns["Sum"].FormatString = "{0:N2} " + prj.CurrencyUnitShort;
                gvEntity.Columns["Sum"].TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }

            // Row indices, as used by SelectEntity(int), follow this ascending ShortName order.
            gvEntity.MasterTemplate.EnableSorting = true;
            SortDescriptor SD = new SortDescriptor();
            SD.PropertyName = "ShortName";
            SD.Direction = System.ComponentModel.ListSortDirection.Ascending;
            gvEntity.MasterTemplate.SortDescriptors.Add(SD);

            this.btClearPriceGroup.Visible = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && _CurProject.UseProductGroups;
            this.ddPriceGroup.Visible = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && _CurProject.UseProductGroups;
            ddPriceGroup.DataSource = _CurProject.PriceGroups.OrderBy(pg => pg.Name);

            this.lPriceGroup.Visible = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && _CurProject.UseProductGroups;

            // Sets the buttons and the drop-down for the initial current row before the dialog is
            // shown.
            gvEntity_SelectionChanged(this.gvEntity, null);            
        }

        /// <summary>
        /// Select an Entity
        /// </summary>
        /// <param name="id"></param>
        private void SelectEntity(Guid id)
        {
            // A linear scan; if no row matches, the current row is left as it was.
            foreach (var row in gvEntity.Rows)
            {
                if ((row.DataBoundItem as ProductGroup).ProductGroupID == id)
                {
                    gvEntity.CurrentRow = row;
                    return;
                }
            }
        }

        /// <summary>
        /// Clamps the index to the last row: with 5 rows, index 5 becomes 4. With 0 rows the index
        /// becomes -1, and the second check returns.
        /// </summary>
        private void SelectEntity(int index)
        {
            if (index < 0) return;
            if (index >= gvEntity.RowCount) index = gvEntity.RowCount - 1;
            if (index < 0) return;
            gvEntity.CurrentRow = gvEntity.Rows[index];
        }

        private void EntityEditDlg_Load(object sender, EventArgs e)
        {
            EntityEditDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition, System.Windows.Forms.FormWindowState.Normal);
            // Scrolls the current row into view, for example one chosen through SelectedEntity
            // before the dialog was shown.
            if (gvEntity.CurrentRow != null) gvEntity.CurrentRow.EnsureVisible();
        }

        private void btNewEntity_Click(object sender, EventArgs e)
        {
            // Two prompts in turn; cancelling either one creates nothing. 80 is also formatted
            // into the name prompt text.
            InputDialog diaInput = new InputDialog(QuickCalc.Properties.Resources.Title_ShortName, QuickCalc.Properties.Resources.Title_ShortName, "", "", 50);
            if (diaInput.ShowDialog() != DialogResult.OK) return;
            var shortName = diaInput.Value;

            InputDialog diaInput2 = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);
            if (diaInput2.ShowDialog() != DialogResult.OK) return;

            var newGroup = new ProductGroup();
            // The group is linked to the project and added to the project's list, which is the
            // grid's source, before it is written to the database.
            newGroup.SetProject(_CurProject);
            newGroup.Name = diaInput2.Value;
            newGroup.ShortName = shortName;
            _CurProject.ProductGroups.Add(newGroup);
            _CurData.AddEntityToDb(newGroup, null);

            // Close stays enabled only while the grid has rows.
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
            gvEntity.InvalidateVisibleRows();
            // Runs after the add so the new row exists and can become current.
            SelectEntity(newGroup.ProductGroupID);
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;
            {
                // The prompt is prefilled with the current name. The name changes and is written
                // back only on OK.
                InputDialog diaInput = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.Name, "", 80);
                if (diaInput.ShowDialog() == DialogResult.OK)
                {
                    SelectedEntity.Name = diaInput.Value;
                    _CurData.UpdateEntityInDb(SelectedEntity, null);

                    gvEntity.InvalidateSelectedRows();
                }
            }
        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            // The index is captured before removal so the row that slides into this slot can
            // become current.
            int selectionIndex = gvEntity.CurrentRow.Index;
            // The confirmation receives the count of positions using this group. If the user
            // declines, nothing changes.
            if (!EntityEditDlgHelper.ConfirmDelete(SelectedEntity.Name, _CurProject.Positions.Count(p => p.ProductGroup == SelectedEntity), QuickCalc.Properties.Resources.Text_ProductGroupIsInUse))
                return;
            // The group leaves the project list only if the database removal reports success.
            if (_CurData.RemoveEntityFromDb(SelectedEntity, null))
                _CurProject.ProductGroups.Remove(SelectedEntity);

            gvEntity.InvalidateVisibleRows();
            // If the last row was deleted, this clamps to the new last row.
            SelectEntity(selectionIndex);
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Closing with OK needs a current group; otherwise the click does nothing.
            if (SelectedEntity == null) return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {
            if (ExitOnDoubleClick && SelectedEntity != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void gvEntity_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row, nothing is updated. One selected group shows its price group.
            // Several selected groups show their common price group if they all share one, and
            // clear the drop-down otherwise. Rename is enabled only for a single selection.
            if (SelectedEntity != null)
            {
                this.btClose.Enabled = true;
                if (SelectedEntities.Count == 0)
                {
                    btRenameElementGroup.Enabled = false;
                }
                else if (SelectedEntities.Count == 1)
                {
                    ddPriceGroup.SelectedValue = SelectedEntity.PriceGroup;
                    btRenameElementGroup.Enabled = true;
                }
                else
                {
                    btRenameElementGroup.Enabled = false;

                    if (SelectedEntities.Select(s => s.PriceGroup).Distinct().Count() == 1)
                    {
                        ddPriceGroup.SelectedValue = SelectedEntity.PriceGroup;
                    }
                    else
                    {
                        ddPriceGroup.SelectedValue = null;
                    }
                }
            }
        }

        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter closes the dialog through btOK_Click only in double-click exit mode. Marking
            // the key handled stops further processing of it.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)       // Lets check if the key pressed is ENTER
            {
                if (ExitOnDoubleClick)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    btOK_Click(null, null);
                }
            }
        }

        private void gvEntities_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void EntityEditDlg_Move(object sender, EventArgs e)
        {
            if (EntityEditDlgRestorer != null)
                EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_Resize(object sender, EventArgs e)
        {
            if (EntityEditDlgRestorer != null)
                EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the tracked position to the settings on every close.
            QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            EntityEditDlgRestorer.Restore();
        }

        private void ddPriceGroup_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Index changes made by code, such as SelectionChanged setting SelectedValue, are
            // skipped because the drop-down is not focused then. So only the user's own picks are
            // written.
            if (!ddPriceGroup.Focused) return;

            if (SelectedEntity == null) return;

            // Every selected group gets the chosen price group, followed by one batch database
            // update.
            foreach (var selE in SelectedEntities)
            {
                selE.SetPriceGroup((ddPriceGroup.SelectedItem.DataBoundItem as PriceGroup));
            }
            _CurData.UpdateEntitiesInDb(SelectedEntities, null);

            gvEntity.RefreshKeepScrollPos();
        }

        private void btClearPriceGroup_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            // Clears the price group on every selected group and writes them in one batch.
            foreach (var selE in SelectedEntities)
            {
                selE.SetPriceGroup(null);
            }
            _CurData.UpdateEntitiesInDb(SelectedEntities, null);

            gvEntity.InvalidateSelectedRows();
        }

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Keeps each cell's font name but applies the global grid font size, building a new
            // Font on every formatting pass.
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
