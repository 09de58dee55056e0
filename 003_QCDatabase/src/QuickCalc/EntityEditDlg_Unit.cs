/*
 * Lists the current project's units in a one-column sorted grid and lets the user add, rename and
 * delete them, inspect where a unit is used, and, in picker mode, return one as the selection.
 * Each change is applied both to the project's Units list and to the database through the shared
 * QCCurrentData. The window position is handled in a fixed order: a WindowRestorer is created in
 * Load, applied in Shown, updated on every Move and Resize, and written to the user settings on
 * FormClosing. When ExitOnDoubleClick is true, double-clicking a row or pressing Return accepts
 * the current unit and closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using QCDatabase.Entities;

namespace QuickCalc
{
    public partial class EntityEditDlg_Unit : RadForm
    {
        #region Private Variables

        private QCCurrentData _CurData;
        private Project _CurProject;
        private WindowRestorer EntityEditDlgRestorer;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the Unit bound to the current grid row, or null when no row is current.
        /// Assigning null is ignored; any other value moves the current row to the row with the
        /// same UnitID and leaves it unchanged if no row matches.
        /// </summary>
        public Unit SelectedEntity
        {
            get
            {
                if (gvEntity.CurrentRow == null) return null;
                var result = gvEntity.CurrentRow.DataBoundItem;
                return result as Unit;
            }
            set
            {
                if (value == null) return;

                SelectEntity(value.UnitID);
            }
        }

        private bool _ExitOnDoubleClick;

        /// <summary>
        /// True makes btClose the AcceptButton and turns on double-click and Return acceptance;
        /// false clears the AcceptButton.
        /// </summary>
        public bool ExitOnDoubleClick
        {
            get { return _ExitOnDoubleClick; }
            set
            {
                if (value)
                {
                    this.AcceptButton = btClose;
                }
                else
                    this.AcceptButton = null;

                _ExitOnDoubleClick = value;
            }
        }

        /// <summary>
        /// Treating Return as an input key lets it reach the KeyUp handlers instead of being
        /// consumed as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The dialog starts outside picker mode, so callers that want a picker set
        /// ExitOnDoubleClick after construction. KeyPreview lets the form's KeyUp see keys pressed
        /// while the grid has focus.
        /// </summary>
        public EntityEditDlg_Unit(QCCurrentData curData, Project prj)
        {
            InitializeComponent();

            this.LoadToolTips();

            ExitOnDoubleClick = false;
            _CurData = curData;
            _CurProject = prj;
            KeyPreview = true;


            // The second child of the status bar element gets a solid fill: the root theme color
            // for catalogue projects and the project theme color for all other project types.
            if (prj.ProjectType == ProjectTypes.Catalogue)
            {
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.RootThemeColor;
                ssDescriptionsColorStrip.StatusBarElement.Children[1].GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            else
            {
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
                ssDescriptionsColorStrip.StatusBarElement.Children[1].GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }

            // Set up the table with a column for the name
            gvEntity.DataSource = _CurProject.Units;
            this.gvEntity.Columns.Clear();
            this.gvEntity.Columns.Add("Long", Properties.Resources.Title_Name, "UnitString");            
            gvEntity.SortDescriptors.Add("Long", ListSortDirection.Ascending);
            gvEntity.EnableCustomSorting = false;
            gvEntity.EnableSorting = true;
            // btOK_Click only accepts when a unit is selected, so the close button stays disabled
            // while the grid has no rows.
            this.btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        #endregion

        #region Event Handlers

        // Select the DataGridViewRow containing the given data entity
        private void SelectEntity(Guid id)
        {
            // Scans the rows in order and makes the first one whose UnitID matches the current
            // row.
            foreach (GridViewRowInfo row in gvEntity.Rows)
            {
                var dr = row.DataBoundItem as Unit;
                if (dr.UnitID == id)
                {
                    gvEntity.CurrentRow = row;
                    return;
                }
            }
        }

        // Select the DataGridViewRow at the given index
        private void SelectEntityIndex(int index)
        {
            // Clamps the index to the last row. For example, deleting the row at index 4 from five
            // rows leaves RowCount at 4, so the index becomes 3. When the grid is empty, RowCount
            // - 1 is -1 and the second check returns without selecting anything.
            if (index < 0) return;
            if (index >= gvEntity.RowCount) index = gvEntity.RowCount - 1;
            if (index < 0) return;
            gvEntity.CurrentRow = gvEntity.Rows[index];
        }

        // Restore the dialog positon and size to where it was last closed
        private void EntityEditDlg_Load(object sender, EventArgs e)
        {
            // Restore the dialog window position
            EntityEditDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition, FormWindowState.Normal);

            // Scrolls the preselected row, for example one set through SelectedEntity, into view.
            if (gvEntity.CurrentRow != null)
                gvEntity.CurrentRow.EnsureVisible();
        }

        // Double clicking an entity in the list accepts the dialog.
        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {
            // Closes with OK only in picker mode and only while a row is current.
            if (ExitOnDoubleClick && SelectedEntity != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        // If the return key was pressed, accept the dialog.
        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                // In picker mode, Return is routed to btOK_Click, which closes only if a unit is
                // selected. Marking the key handled and suppressed stops any further processing of
                // it.
                if (ExitOnDoubleClick)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    this.btOK_Click(null, null);
                }
            }
        }

        // track the window position and size when the window is moved.
        private void EntityEditDlg_Move(object sender, EventArgs e)
        {
            // Move and Resize can fire before Load has created the restorer, so tracking waits
            // until it exists.
            if (EntityEditDlgRestorer != null)
            {
                EntityEditDlgRestorer.TrackWindow();
            }
        }

        // track the window position and size when the window is resized.
        private void EntityEditDlg_Resize(object sender, EventArgs e)
        {
            // Same guard as in EntityEditDlg_Move.
            if (EntityEditDlgRestorer != null) EntityEditDlgRestorer.TrackWindow();
        }

        // save the diaog position and size when the dialog is closed
        private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the tracked position and saves the settings at once, so the next dialog opens
            // where this one closed.
            Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            Properties.QuickCalcSettings.Default.Save();
        }

        // Make sure that the dialog window is on the screen. If not, it is moved appropriatel
        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            // Restore is applied here, after Load has created the restorer.
            EntityEditDlgRestorer.Restore();
        }

        #endregion

        #region Button Handlers

        // handle the new entity button being clicked
        private void btNewEntity_Click(object sender, EventArgs e)
        {
            // The value 80 is formatted into the prompt text and is also passed as the dialog's
            // last argument.
            var dlg = new InputDialog(Properties.Resources.Title_Name, string.Format(Properties.Resources.Text_InputName, 80), "", "", 80);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var newent = new Unit();
                // The new unit is linked to the project before it is added to the in-memory list
                // and then to the database.
                newent.SetProject(_CurProject);
                newent.UnitString = dlg.Value;

                _CurProject.Units.Add(newent);
                _CurData.AddEntityToDb<Unit>(newent);
                // A first unit may have been added, so the close button's enabled state is
                // evaluated again.
                this.btClose.Enabled = gvEntity.ChildRows.Count > 0;

                // Rebinding to a sequence ordered by UnitString places the new unit in sorted
                // position, and it is then selected by its ID.
                gvEntity.DataSource = _CurProject.Units.OrderBy(u => u.UnitString);
                SelectEntity(newent.UnitID);
            }
        }

        // handle the rename entity button being clicked
        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            var dlg = new InputDialog(Properties.Resources.Title_Name, string.Format(Properties.Resources.Text_InputName, 80), SelectedEntity.UnitString, "", 80);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The new name is written to the bound entity and then to the database.
                // InvalidateSelectedRows repaints the row without rebinding the grid.
                SelectedEntity.UnitString = dlg.Value;
                 _CurData.UpdateEntityInDb<Unit>(SelectedEntity);

                // refresh the grid view display
                gvEntity.InvalidateSelectedRows();
            }
        }

        // handle the delete entity button being clicked
        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            // The row index is saved before rebinding so that selection can move to whichever row
            // takes the deleted row's place.
            int selectionIndex = gvEntity.CurrentRow.Index;
            var unit = SelectedEntity;
            // Counts the elements, positions and variables that reference this unit. ConfirmDelete
            // receives that count with the in-use message, and a declined confirmation cancels the
            // delete.
            int usedCount = _CurProject.Elements.Count(el => el.UnitRow == unit) + _CurProject.Positions.Count(p => p.UnitRow == unit) + _CurProject.Variables.Count(v => v.UnitRow == unit);
            if (!EntityEditDlgHelper.ConfirmDelete(unit.UnitString, usedCount, Properties.Resources.Text_UnitIsInUse)) return;
            // The unit is removed from the project list only when the database reports a
            // successful removal; the grid is rebound in either case.
            if (_CurData.RemoveEntityFromDb<Unit>(unit))
                _CurProject.Units.Remove(unit);

            // The grid shows a sorted copy of the list, so it is bound again.
            gvEntity.DataSource = _CurProject.Units.OrderBy(u => u.UnitString);
            SelectEntityIndex(selectionIndex);
            this.btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        // handle the OK button being pressed. Accepts the dialog
        // if a entity is selected.
        private void btOK_Click(object sender, EventArgs e)
        {
            // With no unit selected the dialog stays open.
            if (SelectedEntity == null) return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        #endregion

        #region Misc
        
        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
        }

        private void gvEntities_KeyUp(object sender, KeyEventArgs e)
        {

        }
        
        #endregion

        private void btElementInfo_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            // Counts per category are shown only when IsUnitUsed reports use; for an unused unit
            // the button does nothing.
            if (_CurProject.IsUnitUsed(SelectedEntity))
            {
                var numelems = _CurProject.Elements.Count(el => el.UnitRow == SelectedEntity);
                var numpos = _CurProject.Positions.Count(p => p.UnitRow == SelectedEntity);
                var numvars = _CurProject.Variables.Count(v => v.UnitRow == SelectedEntity);

                var msg1 = string.Format(Properties.Resources.Text_UsedInElePosVar, numelems, numpos, numvars);
                RadMessageBox.Show(this, msg1, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Each cell's font keeps its family but takes the global grid font size.
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
