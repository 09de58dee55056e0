/*
 * Shows and edits a project's element groups in a grid: the constructor binds the grid to the
 * project's ElementGroups list and builds its columns, and the new, rename and delete buttons
 * change both that list and the database through the current-data object. The properties
 * SelectedEntity and ExitOnDoubleClick let a caller preselect a group and use the dialog as a
 * picker that returns DialogResult.OK. Window placement is shared state across the form's life:
 * Load creates the restorer, Shown applies the saved position, Move and Resize track it, and
 * FormClosing writes it back to the settings.
 */
using QCDatabase.Entities;
using QCDatabase;
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class EntityEditDlg_ElementGroup : RadForm
    {
        /// <summary>
        /// Data access object and the project whose groups are listed; both are set once in the
        /// constructor and used by every edit handler.
        /// </summary>
        QCDatabase.QCCurrentData _CurData = null;
        QCDatabase.Entities.Project _CurProject = null;
        private WindowRestorer EntityEditDlgRestorer;

        /// <summary>
        /// Null when the grid has no current row or its bound item is not an ElementGroup; setting
        /// null is ignored and any other value is matched by ID.
        /// </summary>
        public ElementGroup SelectedEntity
        {
            get
            {
                if (gvEntity.CurrentRow == null)
                    return null;

                return gvEntity.CurrentRow.DataBoundItem as ElementGroup;
            }
            set
            {
                if (value == null)
                    return;
                SelectEntity(value.ElementGroupID);
            }
        }

        bool _ExitOnDoubleClick = false;
        public bool ExitOnDoubleClick
        {
            get
            {
                return _ExitOnDoubleClick;
            }
            set
            {
                // Making btClose the AcceptButton lets Enter confirm the selection only in picker
                // mode; otherwise Enter has no default button.
                if (value == true)
                    AcceptButton = btClose;
                else
                    AcceptButton = null;

                _ExitOnDoubleClick = value;
            }
        }
        protected override bool IsInputKey(Keys keyData)
        {
            // Reports Return as an input key so it is delivered to key handlers instead of being
            // consumed as a dialog key.
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }
        public EntityEditDlg_ElementGroup(QCDatabase.QCCurrentData curData, QCDatabase.Entities.Project prj)
        {
            InitializeComponent();
            this.LoadToolTips(false);
            ExitOnDoubleClick = false;
            _CurData = curData;
            _CurProject = prj;
            KeyPreview = true;

            // The status strip's second child element is cast to a fill primitive and painted
            // solid, in the root theme colour for catalogues and the project theme colour
            // otherwise.
            if (prj.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            else
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            gvEntity.DataSource = _CurProject.ElementGroups;
            gvEntity.Columns.Clear();

            gvEntity.Columns.Add("Short", "#", "ElementGroupID");
            var column = gvEntity.Columns[0];
            int colWidth;
            // Width, MinWidth and MaxWidth are all 50, which fixes the ID column at 50 pixels
            // while the fill mode stretches the others.
            gvEntity.Columns[0].MaxWidth = gvEntity.Columns[0].Width = colWidth = 50;
            column.MinWidth = colWidth;
            gvEntity.Columns.Add("Long", QuickCalc.Properties.Resources.Title_Name, "Description");
            // Only projects, not catalogues, get a total column; the format string shows two
            // decimals plus the currency unit, so 1234.5 is shown with ",", "." per culture and
            // the unit after it.
            if (prj.ProjectType == QCDatabase.Entities.ProjectTypes.Project)
            {
                gvEntity.Columns.Add("Sum", QuickCalc.Properties.Resources.Title_Sum, "PriceTotalInclAdd");
                gvEntity.Columns["Sum"].FormatString = "{0:N2} " + prj.CurrencyUnitShort;
                gvEntity.Columns["Sum"].TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }
            // Closing is allowed only when there is at least one group to return.
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        private void SelectEntity(string id)
        {
            // Stops at the first row whose group ID equals the given string exactly; with no match
            // the current row is left as it was.
            foreach (GridViewRowInfo row in gvEntity.Rows)
            {
                if ((row.DataBoundItem as ElementGroup).ElementGroupID == id)
                {
                    gvEntity.CurrentRow = row;
                    break;
                }
            }
        }

        private void SelectEntity(int index)
        {
            // Clamps the index to the last row, so after deleting the last of 6 rows index 5
            // becomes 4; with no rows left it becomes -1 and nothing is selected.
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
            // The restorer is created here rather than in the constructor, so Move and Resize
            // events before Load find it null and are skipped.
            EntityEditDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition, FormWindowState.Normal);
            if (gvEntity.CurrentRow != null)
                gvEntity.CurrentRow.EnsureVisible();

        }
        private void btNewEntity_Click(object sender, EventArgs e)
        {
            string newId = "";
            // The 4 is passed both as the format argument of the prompt text and as the dialog's
            // last argument; the same pattern is used with 80 for the name.
            InputDialog idlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, 
                string.Format(QuickCalc.Properties.Resources.Title_ShortName, 4), "", "", 4);
            if (idlg.ShowDialog() != DialogResult.OK)
                return;
            //  prüft, ob es den Key bereits in der Tabelle gibt
            if (_CurProject.ElementGroups.FirstOrDefault(eg => eg.ElementGroupID == idlg.Value) != null)
            {
                Telerik.WinControls.RadMessageBox.Show(QuickCalc.Properties.Resources.Text_NameDuplicate, QuickCalc.Properties.Resources.Title_Error, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                return;
            }
            newId = idlg.Value;
            //  new Name
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ElementGroup newEG = new ElementGroup();
                newEG.SetProject(_CurProject);
                newEG.Description = dlg.Value;
                newEG.ElementGroupID = newId;
                // The group is added to the bound project list before it is written to the
                // database, then the grid is refreshed and the new row selected.
                _CurProject.ElementGroups.Add(newEG);

                _CurData.AddEntityToDb(newEG);

                /// Update UI
                btClose.Enabled = gvEntity.ChildRows.Count > 0;
                gvEntity.InvalidateVisibleRows();
                SelectEntity(newEG.ElementGroupID);
            }
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.Description, "", 80);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SelectedEntity.Description = dlg.Value;
                _CurData.UpdateEntityInDb(SelectedEntity);
                gvEntity.InvalidateSelectedRows();
            }
        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;

            // Row index is kept so that after the delete the selection can move to the row that
            // takes its place.
            int selectionIndex = gvEntity.CurrentRow.Index;
            string lUsedInList = Environment.NewLine;
            int checkCountRef = 0;
            // References are counted from elements in the group and from notes pointing at it;
            // only the first 24 are listed, so with 30 references the message shows 24 lines, the
            // count 30 and a trailing ellipsis.
            foreach (var el in _CurProject.GetElementsInElementGroup(SelectedEntity))
            {
                checkCountRef++;
                if (checkCountRef < 25)
                    lUsedInList = lUsedInList + el.Name + Environment.NewLine;
            }
            foreach (var tx in _CurProject.Notes)
            {
                if (tx.ElementGroupRow == SelectedEntity)
                {
                    checkCountRef++;
                    if (checkCountRef < 25)
                        lUsedInList = lUsedInList + QuickCalc.Properties.Resources.Title_Note + " - " + tx.Subject + Environment.NewLine;
                }
            }
            // Any reference blocks the delete; the user only gets the list and nothing is changed.
            if (checkCountRef > 0)
            {
                if (checkCountRef > 25)
                    lUsedInList = lUsedInList + "..." + Environment.NewLine;
                Telerik.WinControls.RadMessageBox.Show(string.Format(QuickCalc.Properties.Resources.Text_GroupIsInUseCantDelete, SelectedEntity.Description, checkCountRef) + Environment.NewLine + lUsedInList, QuickCalc.Properties.Resources.Title_Delete);
                return;
            }

            if (Telerik.WinControls.RadMessageBox.Show(string.Format(QuickCalc.Properties.Resources.Text_ReallyDelete, SelectedEntity.Description), QuickCalc.Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == DialogResult.Yes)
            {
                // Project constraints tied to this group's ID are removed from the database before
                // the group itself.
                var toBeRemoved = _CurProject.ProjectConstraints.Where(c => c.Group_ElementGroupID == SelectedEntity.ElementGroupID).ToList();

                _CurData.RemoveEntitiesFromDb(toBeRemoved);

                // The in-memory constraint and group lists are changed only when the database
                // reports the group removed; otherwise only a trace message is sent.
                if (_CurData.RemoveEntityFromDb(SelectedEntity))
                {
                    _CurProject.ProjectConstraints.RemoveRange(toBeRemoved);
                    _CurProject.ElementGroups.Remove(SelectedEntity);
                }
                else
                    QuickCalc.Globals.TheInstance.SendTraceMsg("Error deleting ElementGroup");

                /// Update UI
                gvEntity.InvalidateVisibleRows();
                SelectEntity(selectionIndex);
                btClose.Enabled = gvEntity.Rows.Count > 0;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Without a selected group the dialog stays open.
            if (SelectedEntity == null)
                return;

            DialogResult = DialogResult.OK;
            Close();

        }

        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {

        }

        private void gvEntity_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Double-clicking a cell returns the selection only in picker mode and only when a row
            // is current.
            if (ExitOnDoubleClick == true && SelectedEntity != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {


        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter and Return are the same key value, so either test matches the same key; the OK
            // path still requires a selection.
            if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
            {
                if (ExitOnDoubleClick == true)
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
            // Stores the tracked position and saves the settings, so the next dialog's Load and
            // Shown reuse it.
            QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            EntityEditDlgRestorer.Restore();
        }

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Each formatted cell gets a new font that keeps its family but takes the global grid
            // font size.
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }
    }
}
