/*
 * Shows a project's building steps in a read-only grid and lets the user add, rename and delete
 * them. Each change goes to the database through the shared current-data object and to the
 * project's collections. The grid is bound directly to the project's BuildingSteps collection, so
 * additions and removals show up once rows are invalidated, without a reload. The current grid row
 * is the selection, which SelectedEntity reads and sets by step ID. The window position is read
 * from settings on Load, restored on Shown, tracked on each move and resize, and saved on closing.
 */
using QCDatabase;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using QCDatabase.Entities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCRadUI;
using QuickCalc.Properties;

namespace QuickCalc
{
    public partial class EntityEditDlg_BuildingStep : RadForm
    {
        QCDatabase.QCCurrentData _CurData;
        Project _CurProject;
        /// <summary>
        /// Created in Load; Move and Resize skip tracking until then, while Shown and FormClosing
        /// use it without a check.
        /// </summary>
        private WindowRestorer EntityEditDlgRestorer = null;
        private bool _ExitOnDoubleClick;

        private System.ComponentModel.IContainer components = null;
        private QCRadGridView gvEntity;
        private RadButton btNewEntity;
        private RadButton btRenameElementGroup;
        private RadButton btDeleteElementGroup;
        private RadButton btClose;
        private RadStatusStrip ssDescriptionsColorStrip;

        /// <summary>
        /// Reads the bound item of the grid's current row, or null when there is none; setting null
        /// is ignored, otherwise the row whose BuildingStepID matches becomes current, and nothing
        /// changes when no row matches.
        /// </summary>
        public BuildingStep SelectedEntity
        {
            get
            {
                if (gvEntity.CurrentRow == null) return null;
                return gvEntity.CurrentRow.DataBoundItem as BuildingStep;
            }
            set
            {
                if (value == null) return;
                SelectEntity(value.BuildingStepID);
            }
        }
        /// <summary>
        /// When true the close button becomes the form's AcceptButton; when false none is set.
        /// Double-click and Enter in KeyUp end the dialog only while this is true.
        /// </summary>
        public bool ExitOnDoubleClick
        {
            get { return _ExitOnDoubleClick; }
            set
            {
                if (value) this.AcceptButton = btClose; else this.AcceptButton = null;
                _ExitOnDoubleClick = value;
            }
        }
        /// <summary>
        /// Treats Return as an input key so it reaches the key handlers instead of being taken as a
        /// dialog key; all other keys keep the base behaviour.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }
        /// <summary>
        /// The project must not be null: its type picks the status strip colour and whether a Sum
        /// column is added.
        /// </summary>
        public EntityEditDlg_BuildingStep(QCDatabase.QCCurrentData curData, Project prj)
        {
            InitializeComponent();

            this.LoadToolTips(false);

            ExitOnDoubleClick = false;
            _CurData = curData;
            _CurProject = prj;

            this.KeyPreview = true;

            if (prj.ProjectType == ProjectTypes.Catalogue)
            {
                // Children[1] of the status bar element is cast to FillPrimitive; a solid gradient
                // style makes the single back colour show as a plain fill.
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }
            else
            {
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }

            // Binding the live collection is what lets later Add and Remove calls on BuildingSteps
            // appear in the grid.
            gvEntity.DataSource = _CurProject.BuildingSteps;

            gvEntity.Columns.Clear();
            gvEntity.Columns.Add("Long", QuickCalc.Properties.Resources.Title_Name, "LongText");

            if (prj.ProjectType == ProjectTypes.Project)
            {
                gvEntity.Columns.Add("Sum", QuickCalc.Properties.Resources.Title_Sum, "PriceTotalInclAdd");
                // Example: a total of 1234.5 with a short currency unit of EUR formats as
                // "1,234.50 EUR" under an English culture.
                gvEntity.Columns[1].FormatString = "{0:N2} " + prj.CurrencyUnitShort;
                (gvEntity.Columns[1] as GridViewColumn).TextAlignment = ContentAlignment.MiddleRight;
            }

            // The close button is only enabled while the grid has at least one row; add and delete
            // recompute this.
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }
        /// <summary>
        /// Linear scan comparing IDs by string content; the current row is left unchanged when no
        /// row matches.
        /// </summary>
        private void SelectEntity(string id)
        {
            foreach (GridViewRowInfo row in gvEntity.Rows)
            {
                BuildingStep am = row.DataBoundItem as BuildingStep;
                if (am.BuildingStepID == id)
                {
                    gvEntity.CurrentRow = row;
                    return;
                }
            }
        }
        /// <summary>
        /// Clamps a too-large index to the last row; a negative index or an empty grid leaves the
        /// selection unchanged. Example: index 4 with 4 rows selects row 3.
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
            // Reads the saved position here so that Shown can call Restore on it.
            EntityEditDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.VAPRKWEditDialogPosition, FormWindowState.Normal);

            // Scrolls a row preselected through SelectedEntity into view.
            if (gvEntity.CurrentRow != null)
                gvEntity.CurrentRow.EnsureVisible();
        }

        private void btNewEntity_Click(object sender, EventArgs e)
        {
            // Baustufennummern vergeben
            int bsNr = 1;
            // Finds the lowest unused number from 1, padded to two digits: with 01 and 02 taken,
            // bsNr becomes 3, "3" is padded to "03" and the loop ends. From 10 on no padding is
            // added.
            string bsID = "01";
            while (_CurProject.BuildingSteps.FirstOrDefault(bs => bs.BuildingStepID == bsID) != null)
            {
                bsNr++;
                bsID = bsNr.ToString();
                if (bsID.Length < 2)
                    bsID = "0" + bsID;
            }

            // The limit 80 is formatted into the prompt text and also passed to the dialog.
            InputDialog dlg = new InputDialog(Resources.Title_Name, string.Format(Resources.Text_InputName, 80), "", "", 80, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                BuildingStep newbs = new BuildingStep();
                newbs.SetProject(_CurProject);
                newbs.LongText = dlg.Value;
                newbs.BuildingStepID = bsID;

                // Adding to the bound collection makes the new row appear; the repaint and
                // SelectEntity below then show it and make it current.
                _CurProject.BuildingSteps.Add(newbs);

                _CurData.AddEntityToDb(newbs, null);

                btClose.Enabled = gvEntity.ChildRows.Count > 0;
                gvEntity.InvalidateVisibleRows();

                SelectEntity(newbs.BuildingStepID);
            }
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;

            InputDialog dlg = new InputDialog(Resources.Title_Name, string.Format(Resources.Text_InputName, 80), SelectedEntity.LongText, "", 80, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Keeps the scroll position while the name is changed and saved, so the renamed
                // row stays where it was.
                gvEntity.BeginUpdateKeepScrollPos();

                SelectedEntity.LongText = dlg.Value;
                _CurData.UpdateEntityInDb(SelectedEntity, null);
                gvEntity.InvalidateSelectedRows();
                gvEntity.EndUpdateKeepScrollPos();
            }
        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;

            // Stored before removal so SelectEntity(int) can select the row that moves into the
            // deleted one's place.
            int selectionIndex = gvEntity.CurrentRow.Index;
            // Counts the step's positions plus the descriptions whose BuildingStepRow is this
            // step; ConfirmDelete receives this count together with the in-use message.
            int usedCount = _CurProject.GetPositionsInBuildingStep(SelectedEntity).Count + _CurProject.Descriptions.Count(d => d.BuildingStepRow == SelectedEntity);
            if (!EntityEditDlgHelper.ConfirmDelete(SelectedEntity.LongText, usedCount, Resources.Text_BuildingStepIsInUse))
                return;

            // The constraints naming the step go with it, as with element groups.
            var toBeRemoved = _CurProject.ProjectConstraints.Where(c => c.Step == SelectedEntity).ToList();
            // Constraints are removed from the database before the step; the in-memory constraints
            // and step are removed only when the database delete of the step reports success.
            _CurData.RemoveEntitiesFromDb(toBeRemoved);
            if (_CurData.RemoveEntityFromDb(SelectedEntity))
            {
                _CurProject.ProjectConstraints.RemoveRange(toBeRemoved);
                _CurProject.BuildingSteps.Remove(SelectedEntity);
            }

            gvEntity.InvalidateVisibleRows();
            // Example: deleting index 1 of 3 rows selects the row now at index 1; deleting index 2
            // of 3 clamps to index 1.
            SelectEntity(selectionIndex);
            btClose.Enabled = gvEntity.ChildRows.Count > 0;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            // Ends the modal dialog with OK only when a step is selected.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void gvEntities_DoubleClick(object sender, EventArgs e)
        {
            if (ExitOnDoubleClick && SelectedEntity != null)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void gvEntities_CurrentCellChanged(object sender, Telerik.WinControls.UI.CurrentCellChangedEventArgs e)
        {
        }
        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // Only while ExitOnDoubleClick is set is Enter marked handled and passed to
            // btOK_Click, which still requires a selection.
            if (e.KeyCode == Keys.Enter || e.KeyData == Keys.Enter)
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
            // Saves the tracked position on every close, so the next Load restores it.
            QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            EntityEditDlgRestorer.Restore();
        }

        private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Replaces each cell's font with one of the same family at the globally configured
            // grid size; this runs on every formatting pass.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: the grid has no headers, grouping or filtering, btClose is given
        /// DialogResult.OK, and the buttons named after element groups are wired to the rename and
        /// delete handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditDlg_BuildingStep));
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            this.gvEntity = new QCRadGridView();
            this.btNewEntity = new RadButton();
            this.btRenameElementGroup = new RadButton();
            this.btDeleteElementGroup = new RadButton();
            this.btClose = new RadButton();
            this.ssDescriptionsColorStrip = new RadStatusStrip();
            ((ISupportInitialize)(this.gvEntity)).BeginInit();
            ((ISupportInitialize)(this.gvEntity.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.btNewEntity)).BeginInit();
            ((ISupportInitialize)(this.btRenameElementGroup)).BeginInit();
            ((ISupportInitialize)(this.btDeleteElementGroup)).BeginInit();
            ((ISupportInitialize)(this.btClose)).BeginInit();
            ((ISupportInitialize)(this.ssDescriptionsColorStrip)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvEntity
            // 
            resources.ApplyResources(this.gvEntity, "gvEntity");
            this.gvEntity.AutoSizeRows = true;
            this.gvEntity.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gvEntity.MasterTemplate.EnableGrouping = false;
            this.gvEntity.MasterTemplate.ShowColumnHeaders = false;
            this.gvEntity.MasterTemplate.ShowFilteringRow = false;
            this.gvEntity.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvEntity.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvEntity.Name = "gvEntity";
            this.gvEntity.ReadOnly = true;
            this.gvEntity.RootElement.AccessibleDescription = null;
            this.gvEntity.RootElement.AccessibleName = null;
            this.gvEntity.ShowGroupPanel = false;
            this.gvEntity.CellFormatting += new CellFormattingEventHandler(this.gvEntity_CellFormatting);
            this.gvEntity.CurrentCellChanged += new Telerik.WinControls.UI.CurrentCellChangedEventHandler(this.gvEntities_CurrentCellChanged);
            this.gvEntity.DoubleClick += new EventHandler(this.gvEntities_DoubleClick);
            this.gvEntity.KeyUp += new KeyEventHandler(this.gvEntities_KeyUp);
            // 
            // btNewEntity
            // 
            resources.ApplyResources(this.btNewEntity, "btNewEntity");
            this.btNewEntity.Name = "btNewEntity";
            this.btNewEntity.RootElement.AccessibleDescription = null;
            this.btNewEntity.RootElement.AccessibleName = null;
            this.btNewEntity.Click += new EventHandler(this.btNewEntity_Click);
            // 
            // btRenameElementGroup
            // 
            resources.ApplyResources(this.btRenameElementGroup, "btRenameElementGroup");
            this.btRenameElementGroup.Name = "btRenameElementGroup";
            this.btRenameElementGroup.RootElement.AccessibleDescription = null;
            this.btRenameElementGroup.RootElement.AccessibleName = null;
            this.btRenameElementGroup.Click += new EventHandler(this.btRenameEntity_Click);
            // 
            // btDeleteElementGroup
            // 
            resources.ApplyResources(this.btDeleteElementGroup, "btDeleteElementGroup");
            this.btDeleteElementGroup.Name = "btDeleteElementGroup";
            this.btDeleteElementGroup.RootElement.AccessibleDescription = null;
            this.btDeleteElementGroup.RootElement.AccessibleName = null;
            this.btDeleteElementGroup.Click += new EventHandler(this.btDeleteEntity_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.RootElement.AccessibleDescription = null;
            this.btClose.RootElement.AccessibleName = null;
            this.btClose.Click += new EventHandler(this.btOK_Click);
            // 
            // ssDescriptionsColorStrip
            // 
            resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
            this.ssDescriptionsColorStrip.EnableTheming = false;
            this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";
            this.ssDescriptionsColorStrip.RootElement.AccessibleDescription = null;
            this.ssDescriptionsColorStrip.RootElement.AccessibleName = null;
            // 
            // EntityEditDlg_BuildingStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ssDescriptionsColorStrip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDeleteElementGroup);
            this.Controls.Add(this.btRenameElementGroup);
            this.Controls.Add(this.btNewEntity);
            this.Controls.Add(this.gvEntity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntityEditDlg_BuildingStep";
            this.RootElement.AccessibleDescription = null;
            this.RootElement.AccessibleName = null;
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new FormClosingEventHandler(this.EntityEditDlg_FormClosing);
            this.Load += new EventHandler(this.EntityEditDlg_Load);
            this.Shown += new EventHandler(this.EntityEditDlg_Shown);
            this.KeyUp += new KeyEventHandler(this.EntityEditDlg_KeyUp);
            this.Move += new EventHandler(this.EntityEditDlg_Move);
            this.Resize += new EventHandler(this.EntityEditDlg_Resize);
            ((ISupportInitialize)(this.gvEntity.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.gvEntity)).EndInit();
            ((ISupportInitialize)(this.btNewEntity)).EndInit();
            ((ISupportInitialize)(this.btRenameElementGroup)).EndInit();
            ((ISupportInitialize)(this.btDeleteElementGroup)).EndInit();
            ((ISupportInitialize)(this.btClose)).EndInit();
            ((ISupportInitialize)(this.ssDescriptionsColorStrip)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
