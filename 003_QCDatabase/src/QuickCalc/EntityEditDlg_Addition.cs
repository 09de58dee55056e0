/*
 * Shows a project's additions in a read-only grid bound directly to the project's Additions
 * collection, and lets the user create, rename, delete and value-edit them, writing each change to
 * the database through the current-data object as it happens. Selecting a row copies that
 * addition's value into the calculator box, and editing the box writes the value back to the
 * selected addition and saves it. With ExitOnDoubleClick set, the dialog also works as a picker:
 * double-click or Enter closes it with OK, but only when a row is selected. The window position is
 * read from settings in Load, applied in Shown, tracked on Move and Resize, and saved on closing.
 */
using QuickCalc.Properties;
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using QCRadUI;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;


namespace QuickCalc
{
    public partial class EntityEditDlg_Addition : RadForm
    {
        /// <summary>
        /// Its Additions collection is the grid's data source and is changed in place when
        /// additions are added or deleted.
        /// </summary>
        QCDatabase.Entities.Project _CurProject;
        /// <summary>
        /// All database inserts, updates and deletes in this dialog go through this object.
        /// </summary>
        QCCurrentData _CurData;
        /// <summary>
        /// Created only in Load, so the Move and Resize handlers check it for null because they can
        /// fire before Load.
        /// </summary>
        private WindowRestorer EntityEditDlgRestorer;

        /// <summary>
        /// Return is reported as an input key so it arrives as an ordinary key event instead of
        /// being treated as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            else
                return base.IsInputKey(keyData);
        }

        private bool _ExitOnDoubleClick;
        /// <summary>
        /// Setting this also sets or clears btClose as the AcceptButton, so the picker behaviour
        /// and the Accept key stay in step.
        /// </summary>
        public bool ExitOnDoubleClick
        {
            get { return _ExitOnDoubleClick; }
            set
            {
                if (value) AcceptButton = btClose;
                else AcceptButton = null;
                _ExitOnDoubleClick = value;
            }
        }

        /// <summary>
        /// The getter returns null when there is no current row or the bound item is not an
        /// Addition. The setter ignores null and leaves the selection unchanged when no row has a
        /// matching AdditionID.
        /// </summary>
        public QCDatabase.Entities.Addition SelectedEntity
        {
            get
            {
                if (gvEntity.CurrentRow == null) return null;
                return gvEntity.CurrentRow.DataBoundItem as QCDatabase.Entities.Addition;
            }
            set
            {
                if (value == null) return;
                SelectEntity(value.AdditionID);
            }
        }
        public EntityEditDlg_Addition(QCCurrentData curData, QCDatabase.Entities.Project prj)
        {
            InitializeComponent();

            this.LoadToolTips(false);
            ExitOnDoubleClick = false; 

            _CurData = curData;
            _CurProject = prj;

            this.KeyPreview = true;

            // Colours the status strip's second child element with the root theme colour for
            // catalogues and with the project colour otherwise.
            if (prj.ProjectType == ProjectTypes.Catalogue)
            {
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.RootThemeColor;
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = GradientStyles.Solid;
            }
            else
            {
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.ProjectThemeColor;
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = GradientStyles.Solid;
            }

            // Columns are cleared after binding so that only the three columns below are shown.
            // The ID and value columns are fixed at 25 and 50 pixels, and the description column
            // takes the rest because of the Fill auto-size mode.
            gvEntity.DataSource = _CurProject.Additions;
            gvEntity.Columns.Clear();
            gvEntity.Columns.Add("Short", "#", "AdditionID");
            GridViewDataColumn shortColumn = gvEntity.Columns[0];
            shortColumn.MinWidth = shortColumn.MaxWidth = shortColumn.Width = 25;
            gvEntity.Columns.Add("Value", "#", "Value");
            GridViewDataColumn valueColumn = gvEntity.Columns[1];
            valueColumn.MinWidth = valueColumn.MaxWidth = valueColumn.Width = 50;
            gvEntity.Columns.Add("Long", Properties.Resources.Title_Name, "Description");

            // While the grid is empty, Close stays disabled, since btOK_Click needs a selected
            // row.
            btClose.Enabled = (gvEntity.ChildRows.Count > 0);
        }

        /// <summary>
        /// Scans the rows in order and selects the first one whose AdditionID matches.
        /// </summary>
        private void SelectEntity(string id)
        {
            foreach (GridViewRowInfo gvRow in gvEntity.Rows)
            {
                if ((gvRow.DataBoundItem as QCDatabase.Entities.Addition).AdditionID == id)
                {
                    gvEntity.CurrentRow = gvRow;
                    break;
                }
            }
        }

        /// <summary>
        /// Clamps the index to the last row. For example, after the last of 5 rows (index 4) is
        /// deleted, RowCount is 4 and index becomes 3. The second check covers an empty grid, where
        /// RowCount - 1 is -1.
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
            // Restores the position from the same setting that FormClosing writes.
            this.EntityEditDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition, FormWindowState.Normal);

            if (gvEntity.CurrentRow != null) gvEntity.CurrentRow.EnsureVisible();
        }

        private void btNewEntity_Click(object sender, EventArgs e)
        {
            string entityID = "";

            // Picks the first letter from A to Z that no addition uses yet. If all 26 are taken,
            // the loop ends with the character after Z.
            for (int i = 'A'; i <= 'Z' + 1; i++)
            {
                entityID = ((char)i).ToString();
                if (_CurProject.Additions.FirstOrDefault(d => d.AdditionID.Equals(entityID)) == null) break;
            }

            // Asks for a name of up to 80 characters, starting from an empty default.
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name,
                String.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                QCDatabase.Entities.Addition addition = new QCDatabase.Entities.Addition();
                addition.SetProject(_CurProject);
                addition.Description = dlg.Value;
                addition.AdditionID = entityID;

                // The addition goes into the bound collection and then into the database. After
                // that the grid is refreshed, Close is re-enabled and the new row is selected.
                _CurProject.Additions.Add(addition);
                _CurData.AddEntityToDb<QCDatabase.Entities.Addition>(addition);

                btClose.Enabled = (gvEntity.ChildRows.Count > 0);
                gvEntity.InvalidateVisibleRows();
                SelectEntity(addition.AdditionID);
            }
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name,
                String.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.Description, "", 80);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SelectedEntity.Description = dlg.Value;
                _CurData.UpdateEntityInDb<QCDatabase.Entities.Addition>(SelectedEntity);

                gvEntity.InvalidateSelectedRows();
            }
        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null) return;

            // The row index is taken before removal so that the row now in that place can be
            // selected afterwards.
            int selectionIndex = gvEntity.CurrentRow.Index;
            if (!EntityEditDlgHelper.ConfirmDelete(SelectedEntity.Description, _CurProject.GetPositionsContainingAddition(SelectedEntity).Count, QuickCalc.Properties.Resources.Text_AdditionIsInUse))
                return;
            // The addition is removed from the collection only if the database delete succeeds.
            // The grid is refreshed in either case.
            if (_CurData.RemoveEntityFromDb(SelectedEntity))
                _CurProject.Additions.Remove(SelectedEntity);

            gvEntity.InvalidateVisibleRows();
            SelectEntity(selectionIndex);
            btClose.Enabled = (gvEntity.ChildRows.Count > 0);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection, so the dialog never returns OK with no addition
            // selected.
            if (SelectedEntity == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {
            if (ExitOnDoubleClick && SelectedEntity != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
            if (SelectedEntity == null) return;

            // The unit is always set to "*".
            tbValue.Value = SelectedEntity.Value;
            tbValue.CalcString = SelectedEntity.ValueString;
            tbValue.CalcUnit = "*";
        }

        /// <summary>
        /// Each change is copied into the selected addition and saved at once, together with the
        /// project.
        /// </summary>
        private void tbValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SelectedEntity == null) return;

            SelectedEntity.Value = tbValue.Value;
            SelectedEntity.ValueString = tbValue.CalcString;
            _CurData.UpdateEntityInDb<QCDatabase.Entities.Addition>(SelectedEntity, _CurProject);

            gvEntity.InvalidateSelectedRows();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {

        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                // Only in picker mode: the key is swallowed and btOK_Click is called, so its
                // selection check still applies.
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
            // when the window is being moved
            if (this.EntityEditDlgRestorer != null)
                this.EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_Resize(object sender, EventArgs e)
        {
            // when the window is being resized
            if (this.EntityEditDlgRestorer != null)
                this.EntityEditDlgRestorer.TrackWindow();
        }

        private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // when the dialog is closed, save the window's position
            QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            // Saved straight away so the Load handler of the next dialog instance reads the
            // updated position.
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            // The stored position is applied here, once the form is being shown, not in Load.
            EntityEditDlgRestorer.Restore();
        }
        
        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Every formatted cell gets a new font with the same name at the globally configured
            // grid font size.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
