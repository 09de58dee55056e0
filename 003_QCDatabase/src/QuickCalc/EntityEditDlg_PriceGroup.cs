/*
 * Lists the current project's price groups in a read-only grid bound to the project's PriceGroups
 * collection, and lets the user add, rename and delete them. Each change is written through the
 * current-data object and mirrored in that collection so the grid follows it. With
 * ExitOnDoubleClick on, the dialog works as a picker: a double-click or Enter closes it with OK,
 * but only while a row is selected. A WindowRestorer is created on Load, restored on Shown and
 * saved on closing, so Load must run before the other two, which use it without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class EntityEditDlg_PriceGroup : RadForm
    {
        QCDatabase.QCCurrentData _CurData;
        Project _CurProject;
        WindowRestorer EntityEditDlgRestorer;
        /// <summary>
        /// Reads as null when there is no current row or the bound item is not a PriceGroup.
        /// Setting null is ignored, and setting a group that no row holds leaves the selection
        /// unchanged.
        /// </summary>
        public PriceGroup SelectedEntity { get { if (gvEntity.CurrentRow == null) return null; else return gvEntity.CurrentRow.DataBoundItem as PriceGroup; } set { if (value == null) return; SelectEntity(value.PriceGroupID); } }

        bool _ExitOnDoubleClick;
        /// <summary>
        /// Turning this on also makes the close button the form's AcceptButton, and turning it off
        /// clears it.
        /// </summary>
        public bool ExitOnDoubleClick { get { return _ExitOnDoubleClick; } set { if (value) this.AcceptButton = this.btClose; else this.AcceptButton = null; _ExitOnDoubleClick = value; } }

        /// <summary>
        /// Return is reported as an input key so the form's KeyUp handler receives it.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }
        
        public EntityEditDlg_PriceGroup(QCDatabase.QCCurrentData curData, Project prj)
        {
            InitializeComponent();
            this.LoadToolTips();
            this.ExitOnDoubleClick = false;
            _CurData = curData ;
            _CurProject = prj;
            this.KeyPreview = true;

            // Children[1] of the status bar element is cast to FillPrimitive. Catalogue projects
            // get the root theme colour and all other projects get the project colour, both as a
            // solid fill.
            if (prj.ProjectType==ProjectTypes.Catalogue)
            {
                ((FillPrimitive)this.ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)this.ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            else
            {
                ((FillPrimitive)this.ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)this.ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }

            gvEntity.DataSource = _CurProject.PriceGroups;

            gvEntity.Columns.Clear();
            gvEntity.Columns.Add("ID", "ID", nameof(PriceGroup.PriceGroupID));
            // The ID column is shown only in debug mode.
            gvEntity.Columns[0].IsVisible = QuickCalcSettings.Default.DebugMode;

            gvEntity.Columns.Add("Name", Resources.Title_Name, nameof(PriceGroup.Name));
            // Pins the first bound row at the top while the rest sort by name. It assumes the
            // collection holds at least one group.
            gvEntity.Rows[0].PinPosition = PinnedRowPosition.Top;
            gvEntity.SortDescriptors.Add(nameof(PriceGroup.Name), ListSortDirection.Ascending);
        }

        private void SelectEntity(Guid id)
        {
            // Linear scan of the rows. Each row's bound item is cast to PriceGroup before its ID
            // is compared.
            foreach (GridViewRowInfo rw in gvEntity.Rows)
                if ((rw.DataBoundItem as PriceGroup).PriceGroupID == id)
                {
                    gvEntity.CurrentRow = rw;
                    return;
                }
        }

        /// <summary>
        /// Clamps an index that is past the end to the last row. For example, after deleting the
        /// fifth of five rows, index 4 becomes 3. An empty grid gives -1, and the method returns
        /// without selecting.
        /// </summary>
        private void SelectEntity(int index)
        {
            if (index < 0)
                return;
            if (index >= gvEntity.RowCount)
                index = gvEntity.RowCount - 1;
            if (index < 0)
                return;

            gvEntity.CurrentRow = gvEntity.Rows[index];

        }

        private void EntityEditDlg_Load(object sender, EventArgs e)
        {
            EntityEditDlgRestorer = new WindowRestorer(
                    this,
                    QuickCalcSettings.Default.VAPRKWEditDialogPosition,
                    FormWindowState.Normal);

            if (gvEntity.CurrentRow!=null)
               gvEntity.CurrentRow.EnsureVisible();
        }

        private void btNewEntity_Click(object sender, EventArgs e)
        {
            // The input is limited to 80 characters, and the prompt shows that same limit.
            InputDialog id = new InputDialog(Resources.Title_Name, string.Format(Resources.Text_InputName, 80), "", "", 80);
            if (id.ShowDialog() == DialogResult.OK)
            {
                PriceGroup pg = new PriceGroup();
                pg.SetProject(_CurProject);
                pg.Name = id.Value;

                // The group goes into the bound collection before it is persisted. The grid is
                // then refreshed and the new row selected by its ID.
                _CurProject.PriceGroups.Add(pg);
                _CurData.AddEntityToDb<PriceGroup>(pg);

                // Close is enabled only while at least one row exists.
                btClose.Enabled = gvEntity.ChildRows.Count > 0;

                gvEntity.InvalidateVisibleRows();
                SelectEntity(pg.PriceGroupID);
            }
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            // The group with an empty ID cannot be renamed.
            if (SelectedEntity.PriceGroupID == Guid.Empty)
                return;

            InputDialog id = new InputDialog(Resources.Title_Name, string.Format(Resources.Text_InputName, 80), SelectedEntity.Name, "", 80);
            if (id.ShowDialog() == DialogResult.OK)
            {
                SelectedEntity.Name = id.Value;
                _CurData.UpdateEntityInDb<PriceGroup>(SelectedEntity);

                gvEntity.InvalidateSelectedRows();
            }
        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            // Like renaming, the group with an empty ID cannot be deleted.
            if (SelectedEntity.PriceGroupID == Guid.Empty)
                return;

            // The row index is captured before removal so that selection can move to the row that
            // takes its place.
            int selectionIndex = gvEntity.CurrentRow.Index;
            var pg = SelectedEntity;
            // Counts every price set, LB group and product group that refers to this group.
            // ConfirmDelete uses the count to warn that the group is in use.
            int usedCount = _CurProject.PriceSets.Count(ps => ps.PriceGroup == pg) + _CurProject.LBGroups.Count(l => l.PriceGroup == pg) + _CurProject.ProductGroups.Count(p => p.PriceGroup == pg);
            if (!EntityEditDlgHelper.ConfirmDelete(pg.Name, usedCount, Resources.Text_PriceGroupIsInUse))
                return;
            // The group leaves the bound collection only if the database removal reports success.
            if (_CurData.RemoveEntityFromDb(pg))
                _CurProject.PriceGroups.Remove(pg);

            gvEntity.InvalidateVisibleRows();
            SelectEntity(selectionIndex);
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {
            if (ExitOnDoubleClick && this.SelectedEntity != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // In picker mode, Enter is consumed and routed through btOK_Click, so it closes only
            // when a row is selected.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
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
            // Move and Resize can fire before Load creates the restorer, so both handlers check
            // for null.
            if (EntityEditDlgRestorer!=null)
                EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_Resize(object sender, EventArgs e)
        {
            if (EntityEditDlgRestorer != null)
                EntityEditDlgRestorer.TrackWindow();

        }

        private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the position under the same setting that Load reads, so the next dialog opens
            // where this one closed.
            QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            EntityEditDlgRestorer.Restore();
        }

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Every formatted cell keeps its font name but takes the globally configured grid font
            // size.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
