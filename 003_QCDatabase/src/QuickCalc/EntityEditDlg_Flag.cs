/*
 * Shows the flags of one project in a read-only, single-column grid sorted by name, lets the user
 * add, rename and delete them, and returns the chosen flag through SelectedEntity. Each change
 * goes both to the project's Flags collection, which is the grid's data source, and to the
 * database through QCCurrentData; the grid is then redrawn and a row is selected again.
 * ExitOnDoubleClick turns the dialog into a picker, where a double-click or Enter closes it with
 * OK while a row is current. The window position is read from settings at Load, applied at Shown,
 * tracked on every move or resize, and saved on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using QCDatabase;
using QCRadUI;
using QCDatabase.Entities;

namespace QuickCalc
{
    /// <summary>
    /// "Flag" selection and edit dialog form definition
    /// </summary>
    public partial class EntityEditDlg_Flag : RadForm
    {
        #region Private declarations

        /// <summary>
        /// Current local data base
        /// </summary>
        private QCCurrentData _CurData;

        /// <summary>
        /// Current active project
        /// </summary>
        private Project _CurProject;

        /// <summary>
        /// Dialog position restorer
        /// </summary>
        private WindowRestorer EntityEditDlgRestorer = null;

        /// <summary>
        /// Flag defining if dialog will close on double click on selected row or 'Enter' key press
        /// </summary>
        private bool _ExitOnDoubleClick = false;

        #endregion

        #region Public properties

        /// <summary>
        /// Selected entity
        /// </summary>
        public Flag SelectedEntity
        {
            // Returns null when no row is current, and also when the row's bound item is not a
            // Flag.
            get
            {
                if (gvEntity.CurrentRow == null)
                    return null;
                else
                    return gvEntity.CurrentRow.DataBoundItem as Flag;
            }
            set
            {
                // Assigning null leaves the current row as it is; a flag whose FlagID matches no
                // row also leaves the selection unchanged.
                if (value == null) return;
                SelectEntity(value.FlagID);
            }
        }

        /// <summary>
        /// Flag defining if dialog will close on double click on selected row or 'Enter' key press
        /// </summary>
        public bool ExitOnDoubleClick
        {
            get { return _ExitOnDoubleClick; }
            set
            {
                // With btClose as AcceptButton, Enter triggers that button, whose DialogResult is
                // OK; setting null stops Enter from closing the dialog.
                if (value)
                    AcceptButton = btClose;
                else
                    AcceptButton = null;

                _ExitOnDoubleClick = value;
            }
        }
        #endregion

        /// <summary>
        /// Reporting Enter as an input key lets it arrive as an ordinary key event, which
        /// EntityEditDlg_KeyUp handles.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Enter) return true;
            return base.IsInputKey(keyData);
        }

        #region Constructors

        /// <summary>
        /// Initializes new instance of the dialog with the flags of the specified project
        /// </summary>
        /// <param name="curData"></param>
        /// <param name="prj"></param>
        public EntityEditDlg_Flag(QCCurrentData curData, Project prj)
        {
            InitializeComponent();
            this.LoadToolTips();
            // Set through the property rather than the field, so AcceptButton is cleared as well.
            ExitOnDoubleClick = false;

            _CurData = curData;
            _CurProject = prj;

            // Lets the form's KeyUp handler see keys before the focused grid does.
            KeyPreview = true;



            // The status bar's second child element is cast to FillPrimitive and filled with a
            // solid colour: the root theme colour for catalogue projects, the project theme colour
            // otherwise.
            if (prj.ProjectType == ProjectTypes.Catalogue)
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }
            else
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }

            // Add all available entities into the grid
            gvEntity.DataSource = _CurProject.Flags;

            gvEntity.Columns.Clear();
            gvEntity.Columns.Add(nameof(Flag.Name), QuickCalc.Properties.Resources.Title_Name, nameof(Flag.Name));

            // Row indices follow this sorted order, which is the order SelectEntityIndex works
            // with.
            gvEntity.SortDescriptors.Add(nameof(Flag.Name), System.ComponentModel.ListSortDirection.Ascending);



            // The close/OK button is enabled only while the grid has at least one row, because
            // btOK_Click needs a current row; add and delete compute this again.
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Selects row in the RadGridView based on the flag id.
        /// </summary>
        /// <param name="id"></param>
        private void SelectEntity(Guid id)
        {
            // Linear search that stops at the first row whose flag has the given id.
            foreach (GridViewRowInfo row in gvEntity.Rows)
            {
                var entity = row.DataBoundItem as Flag;
                if (entity.FlagID == id)
                {
                    gvEntity.CurrentRow = row;
                    break;
                }
            }
        }

        /// <summary>
        /// Selects row based  on its index.
        /// </summary>
        /// <param name="index"></param>
        private void SelectEntityIndex(int index)
        {
            // Clamps to the last row. For example, with 4 rows left, index 4 becomes 3. On an
            // empty grid the clamp gives -1 and the method returns without selecting anything.
            if (index < 0) return;
            if (index >= gvEntity.RowCount)
                index = gvEntity.RowCount - 1;
            if (index < 0) return;
            gvEntity.CurrentRow = gvEntity.Rows[index];
        }

        #endregion

        #region Dialog events

        private void EntityEditDlg_Load(object sender, System.EventArgs e)
        {
            // The restorer is created here from the saved setting. Shown and FormClosing use it
            // later, so it must exist by then.
            EntityEditDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition);

            if (gvEntity.CurrentRow != null)
                gvEntity.CurrentRow.EnsureVisible();
        }

        private void btNewEntity_Click(object sender, System.EventArgs e)
        {
            var dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The new flag is attached to the project, added to the grid's source collection
                // and stored in the database, then selected by its FlagID.
                Flag i = new Flag();
                i.SetProject(_CurProject);
                i.Name = dlg.Value;
                _CurProject.Flags.Add(i);
                _CurData.AddEntityToDb(i);

                btClose.Enabled = gvEntity.ChildRows.Count > 0;

                gvEntity.InvalidateVisibleRows();
                SelectEntity(i.FlagID);
            }
        }

        private void btRenameEntity_Click(object sender, System.EventArgs e)
        {
            // Only the current row can be renamed. InvalidateSelectedRows redraws it with the new
            // name.
            if (SelectedEntity == null) return;

            var dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.Name);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SelectedEntity.Name = dlg.Value;
                _CurData.UpdateEntityInDb(SelectedEntity);
                gvEntity.InvalidateSelectedRows();
            }
        }

        private void btDeleteEntity_Click(object sender, System.EventArgs e)
        {
            if (SelectedEntity == null) return;

            // The index is captured before removal so the selection can move to the row that takes
            // its place. For example, deleting row 2 of 3 leaves 2 rows, and index 2 clamps to 1.
            int selectionIndex = gvEntity.CurrentRow.Index;
            // Counts elements and positions whose FlagRow refers to this flag. ConfirmDelete
            // receives this count along with the in-use message.
            int usedCount = _CurProject.Elements.Count(el => el.FlagRow == SelectedEntity) + _CurProject.Positions.Count(p => p.FlagRow == SelectedEntity);
            if (!EntityEditDlgHelper.ConfirmDelete(SelectedEntity.Name, usedCount, QuickCalc.Properties.Resources.Text_FlagIsInUse))
                return;
            // The flag leaves the project's collection only when the database removal reports
            // success.
            if (_CurData.RemoveEntityFromDb(SelectedEntity))
                _CurProject.Flags.Remove(SelectedEntity);

            gvEntity.InvalidateVisibleRows();
            SelectEntityIndex(selectionIndex);
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // Without a current row nothing happens. Otherwise the dialog closes with OK so the
            // caller can read SelectedEntity.
            if (SelectedEntity == null) return;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void gvEntities_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click closes the dialog only in picker mode.
            if (_ExitOnDoubleClick && SelectedEntity != null)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // In picker mode Enter is marked handled and runs the OK path, which still requires a
            // current row.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                if (_ExitOnDoubleClick)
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

        private void EntityEditDlg_Move(object sender, System.EventArgs e)
        {
            // Move and Resize can fire before Load creates the restorer, so tracking is skipped
            // until then.
            if (EntityEditDlgRestorer != null)
                EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_Resize(object sender, System.EventArgs e)
        {
            if (EntityEditDlgRestorer != null)
                EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the tracked position to user settings on every close.
            QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            // Applies the saved position once the form is first shown, after Load has built the
            // restorer.
            EntityEditDlgRestorer.Restore();
        }

        #endregion

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Builds a font for each formatted cell that keeps the cell font's family and uses the
            // global grid font size.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
