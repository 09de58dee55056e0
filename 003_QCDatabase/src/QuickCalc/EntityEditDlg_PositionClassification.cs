/*
 * Shows the project's position classifications as a tree and lets the user add root or child
 * classes, change their text or sort string, delete classes without children, import or export the
 * table, and filter the tree by search words. Each create, rename and delete writes through
 * _CurData and then rebuilds the whole tree with FillTree, after which the SelectedEntity setter
 * reselects the changed class by its ID. The last selected class ID and the search text are kept
 * as settings between openings. A WindowRestorer, created on Load, tracks the window bounds,
 * restores them on Shown and saves them on closing.
 */
using System;
using System.Linq;
using QCDatabase;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;


namespace QuickCalc
{
    public partial class EntityEditDlg_PositionClassification : RadForm
    {
        /// <summary>
        /// Settings keys: the first stores the ID of the class accepted last, the second stores the
        /// search text restored when the dialog opens.
        /// </summary>
        readonly string _lastSelectedEntity = "LastSelectedPositionClassification";
        readonly string _lastSearchString = "LastPositionClassificationSearchString";

        /// <summary>
        /// Database access used for every add, update and remove, while _CurProject owns the
        /// in-memory PositionClassifications collection that the tree is built from.
        /// </summary>
        QCDatabase.QCCurrentData _CurData;
        QCDatabase.Entities.Project _CurProject;
        /// <summary>
        /// Stays null until EntityEditDlg_Load runs, which is why the Move and Resize handlers
        /// check it before use.
        /// </summary>
        WindowRestorer EntityEditDlgRestorer;

        /// <summary>
        /// Backing field only: set it through ExitOnDoubleClick so that AcceptButton stays in step.
        /// </summary>
        bool _ExitOnDoubleClick;

        public EntityEditDlg_PositionClassification(QCDatabase.QCCurrentData curData, QCDatabase.Entities.Project prj)
        {
            // Must run first, because every step below uses the designer-created controls.
            this.InitializeComponent();

            FormExtenstions.LoadToolTips(this, false);
            // Going through the property also clears AcceptButton, so Return does not close the
            // dialog unless a caller turns this on.
            ExitOnDoubleClick = false;

            _CurData = curData;
            _CurProject = prj;

            this.KeyPreview = true;

            // Colours the status strip's fill, treated as its second child element, with the
            // catalogue colour for catalogue projects and the project colour for all others.
            if (prj.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
            {
                (((RadElement)this.ssDescriptionsColorStrip.StatusBarElement).Children[1] as Telerik.WinControls.Primitives.FillPrimitive).BackColor = Globals.TheInstance.RootThemeColor;
                (((RadElement)this.ssDescriptionsColorStrip.StatusBarElement).Children[1] as Telerik.WinControls.Primitives.FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
            else
            {
                (((RadElement)this.ssDescriptionsColorStrip.StatusBarElement).Children[1] as Telerik.WinControls.Primitives.FillPrimitive).BackColor = Globals.TheInstance.ProjectThemeColor;
                (((RadElement)this.ssDescriptionsColorStrip.StatusBarElement).Children[1] as Telerik.WinControls.Primitives.FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }

            // Selects the first root so that SelectedEntity is not null after opening; restoring
            // the saved search text afterwards runs tbSearch_TextChanged and filters the tree.
            FillTree();
            if (tvClasses.Nodes.Count > 0)
                tvClasses.SelectedNode = tvClasses.Nodes[0];
            SearchText = Globals.GetSetting(_lastSearchString);
        }

        /// <summary>
        /// Treating Return as an input key, together with KeyPreview, lets EntityEditDlg_KeyUp see
        /// it.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Rebuilding from scratch drops the current selection, so callers reselect afterwards.
        /// </summary>
        private void FillTree()
        {
            tvClasses.Nodes.Clear();

            var nodes = tvClasses.Nodes;
            // Ordering by length first and then by text keeps numeric sort strings in number
            // order, e.g. "10", "2", "3" come out as "2", "3", "10".
            foreach (var c in _CurProject.PositionClassifications.Where(c => c.Parent == null).OrderBy(c => c.SortString.Length).ThenBy(c => c.SortString))
            {
                AddTreeNode(c, nodes);

            }

        }

        void AddTreeNode(QCDatabase.Entities.PositionClassification pClass, RadTreeNodeCollection parentNode)
        {
            // Label is the class text followed by its recursive total with the "N2" format, i.e.
            // two decimals with group separators of the current culture.
            RadTreeNode node = new RadTreeNode(pClass.ToString() + "(€ " + pClass.PriceTotalInclAddRecursive.ToString("N2") + ")", true);
            node.Tag = pClass;
            node.Nodes.Clear();

            // Children are sorted by the same rule as roots and built depth-first before the node
            // itself is attached to its parent collection.
            foreach (var c in _CurProject.PositionClassifications.Where(c => c.Parent == pClass).OrderBy(c => c.SortString.Length).ThenBy(c => c.SortString))
            {
                AddTreeNode(c, node.Nodes);

            }

            parentNode.Add(node);
        }

        /// <summary>
        /// Depth-first search over the tree, starting at the roots when no collection is given; if
        /// no node carries the ID, the selection is left as it was.
        /// </summary>
        void SelectEntity(Guid id, RadTreeNodeCollection parentNode = null)
        {
            if (parentNode == null)
                parentNode = tvClasses.Nodes;

            foreach (var node in parentNode)
            {
                if ((node.Tag != null) && (node.Tag is QCDatabase.Entities.PositionClassification) && ((node.Tag as QCDatabase.Entities.PositionClassification).PositionClassificationID == id))
                {
                    tvClasses.SelectedNode = node;
                    return;
                }
                SelectEntity(id, node.Nodes);
            }
        }
        public QCDatabase.Entities.PositionClassification SelectedEntity
        {
            get
            {
                // Returns null when nothing is selected or the selected node's Tag is not a
                // PositionClassification.
                if ((tvClasses.SelectedNode == null) || (tvClasses.SelectedNode.Tag == null) || !(tvClasses.SelectedNode.Tag is QCDatabase.Entities.PositionClassification))
                    return null;
                return tvClasses.SelectedNode.Tag as QCDatabase.Entities.PositionClassification;
            }
            set
            {
                // A null value means "restore": the ID saved by btOK_Click or a double-click is
                // reselected, and new Guid throws if that setting is not in Guid format.
                if (value == null)
                {
                    if (!string.IsNullOrWhiteSpace(Globals.GetSetting(_lastSelectedEntity)))
                    {
                        SelectEntity(new Guid(Globals.GetSetting(_lastSelectedEntity)));
                    }
                    return;
                }
                // Clearing the search first removes the filter so the target node can be shown;
                // the class must already be in the tree, which is why callers run FillTree before
                // this.
                SearchText = "";
                SelectEntity(value.PositionClassificationID);
                tvClasses.SelectedNode.EnsureVisible();
            }
        }

        public bool ExitOnDoubleClick
        {
            get
            {
                return _ExitOnDoubleClick;
            }

            set
            {
                if (value)
                {
                    // btClose has DialogResult OK, so making it the accept button lets Return
                    // close the dialog with OK.
                    this.AcceptButton = btClose;
                }
                else
                {
                    this.AcceptButton = null;
                }
                _ExitOnDoubleClick = value;
            }
        }

        /// <summary>
        /// Setting this fires tbSearch_TextChanged, so the tree filter is applied immediately.
        /// </summary>
        public string SearchText
        {
            get
            {
                return tbSearch.Text;
            }

            set
            {
                tbSearch.Text = value;
            }
        }

        private void EntityEditDlg_Load(object sender, EventArgs e)
        {
            // Window bounds come from the VAPRKWEditDialogPosition setting and are written back in
            // EntityEditDlg_FormClosing.
            EntityEditDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition, FormWindowState.Normal);
        }

        void AddPClass(string name, RadTreeNode parent = null)
        {
        }

        /// <summary>
        /// Asks for the sort string, then the text; cancelling either prompt adds nothing. The 10
        /// and 80 are passed both into the prompt text and to the dialog.
        /// </summary>
        private void btNewEntity_Click(object sender, EventArgs e)
        {
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Title_SortString, 10), "", "", 10);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string sortString = dlg.Value;
                dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    QCDatabase.Entities.PositionClassification pClass = new QCDatabase.Entities.PositionClassification();
                    pClass.SetProject(_CurProject);
                    pClass.SortString = sortString;
                    pClass.ShortText = dlg.Value;
                    // Added to the project collection before the database so FillTree, which reads
                    // only the collection, shows the new class.
                    _CurProject.PositionClassifications.Add(pClass);
                    _CurData.AddEntityToDb(pClass);
                    FillTree();
                    SelectedEntity = pClass;
                }
            }
        }

        private void btNewChild_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            // Sort string is prefilled with the parent's plus a dot, e.g. parent "3" suggests
            // "3.".
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Title_SortString, 10), SelectedEntity.SortString + ".", "", 10);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string sortString = dlg.Value;
                dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    QCDatabase.Entities.PositionClassification pClass = new QCDatabase.Entities.PositionClassification();
                    pClass.SetProject(_CurProject);
                    pClass.SortString = sortString;
                    pClass.ShortText = dlg.Value;
                    // SelectedEntity is read here, before FillTree clears the tree, so it is still
                    // the class chosen when the button was pressed.
                    pClass.SetParent(SelectedEntity);
                    _CurProject.PositionClassifications.Add(pClass);
                    _CurData.AddEntityToDb(pClass);
                    FillTree();
                    SelectedEntity = pClass;
                }
            }
        }

        private void btRenameEntity_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.ShortText, "", 80);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Reference kept because FillTree clears the nodes and with them the selection,
                // after which the SelectedEntity getter would return null.
                var c = SelectedEntity;
                SelectedEntity.ShortText = dlg.Value;
                _CurData.UpdateEntityInDb(SelectedEntity);
                FillTree();
                SelectedEntity = c;
            }

        }

        private void btRenameSortString_Click(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
                return;
            // A new sort string moves the class among its siblings once FillTree sorts again.
            InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, string.Format(QuickCalc.Properties.Resources.Title_SortString,  10), SelectedEntity.SortString, "", 10);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Kept for the same reason as in btRenameEntity_Click: the rebuild loses the
                // selection.
                var c = SelectedEntity;
                SelectedEntity.SortString = dlg.Value;
                _CurData.UpdateEntityInDb(SelectedEntity);
                FillTree();
                SelectedEntity = c;
            }

        }

        private void btDeleteEntity_Click(object sender, EventArgs e)
        {
            var pClass = SelectedEntity;
            if (pClass == null)
                return;
            // A class with sub-classes is not deleted.
            if (_CurProject.PositionClassifications.Any(c => c.Parent == pClass))
            {
                RadMessageBox.Show(string.Format(QuickCalc.Properties.Resources.Text_DeleteParentPosClass, pClass.ShortText), QuickCalc.Properties.Resources.Title_Delete);
                return;
            }
            // The confirmation is given the number of positions that use this class.
            if (!EntityEditDlgHelper.ConfirmDelete(pClass.ShortText, _CurProject.GetPositionsInClassification(pClass).Count, QuickCalc.Properties.Resources.Text_PosClassIsInUse))
                return;
            // If the database removal fails, the class stays in the collection and reappears after
            // the rebuild.
            if (_CurData.RemoveEntityFromDb(pClass))
                _CurProject.PositionClassifications.Remove(pClass);

            FillTree();
            // The deleted object still holds its Parent reference, so the parent is selected; a
            // deleted root falls back to the first root.
            if (pClass.Parent != null)
                SelectedEntity = pClass.Parent;
            else if (tvClasses.Nodes.Count > 0)
                tvClasses.SelectedNode = tvClasses.Nodes[0];
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "QuickCalc Position Categories(*.qcpc)|*.qcpc";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // Yes overwrites the texts of classifications that exist already, No keeps them.
            DialogResult userResult = RadMessageBox.Show(this, QuickCalc.Properties.Resources.Text_OverwriteExistingEntries, QuickCalc.Properties.Resources.Title_Info, MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
            if (userResult == DialogResult.Cancel)
                return;
            // The import goes through _CurData, then the tree is rebuilt to show the merged rows.
            _CurProject.ImportSingleTableFromXML(QCDatabase.QCImport_Export_Tables.PositionClassifications, dlg.FileName,
                userResult == DialogResult.Yes ? QCDatabase.ImportOption.ExternalWins : QCDatabase.ImportOption.DBWins, _CurData);
            FillTree();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // With no selection nothing is saved here; because btClose carries DialogResult OK,
            // clicking it still closes the dialog.
            if (SelectedEntity == null)
                return;
            Globals.SaveSetting(_lastSelectedEntity, SelectedEntity.PositionClassificationID.ToString());
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void tvClasses_NodeMouseDoubleClick(object sender, RadTreeViewEventArgs e)
        {
            // Double-click accepts only in picker mode and saves the ID that the SelectedEntity
            // setter restores on null.
            if (ExitOnDoubleClick && SelectedEntity != null)
            {
                Globals.SaveSetting(_lastSelectedEntity, SelectedEntity.PositionClassificationID.ToString());
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void EntityEditDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // Return accepts the selection through btOK_Click only when ExitOnDoubleClick is on;
            // otherwise the key passes through.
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

        /// <summary>
        /// TrackWindow records the bounds that FormClosing later saves; the null check covers Move
        /// and Resize firing before Load.
        /// </summary>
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
            // Saves the search text and window position; relies on EntityEditDlgRestorer having
            // been created in Load.
            Globals.SaveSetting(_lastSearchString, SearchText);
            QuickCalc.Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }

        private void EntityEditDlg_Shown(object sender, EventArgs e)
        {
            // Bounds are restored once the form is visible, then the selected node is scrolled
            // into view.
            EntityEditDlgRestorer.Restore();
            tvClasses.SelectedNode?.EnsureVisible();
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.DefaultExt = "qcc";
            dlg.Filter = "QuickCalc Position Categories(*.qcpc)|*.qcpc";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Writes the project's whole classification table to the chosen file, which
                // btImport_Click can read back.
                QCDatabase.QCExtensions.ExportSingleTableToXML(_CurProject, QCDatabase.QCImport_Export_Tables.PositionClassifications, dlg.FileName);
            }
        }

        /// <summary>
        /// Splits the text on spaces and ANDs one Contains condition on "Description" per non-blank
        /// word, so "wall paint" keeps only nodes containing both words; empty pieces from double
        /// spaces are skipped.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            tvClasses.FilterDescriptors.Clear();
            if (!string.IsNullOrWhiteSpace(tbSearch.Text))
            {
                string[] searchItems = tbSearch.Text.Split(' ');
                var filter = new CompositeFilterDescriptor();
                filter.LogicalOperator = FilterLogicalOperator.And;
                foreach (string si in searchItems)
                {
                    if (!string.IsNullOrWhiteSpace(si))
                    {
                        filter.FilterDescriptors.Add("Description", FilterOperator.Contains, si);
                    }
                }
                tvClasses.FilterDescriptors.Add(filter);
            }
            // When the text is blank, only the cleared descriptors and the blank Filter remain, so
            // the full tree shows.
            if (string.IsNullOrWhiteSpace(tbSearch.Text))
                tvClasses.Filter = tbSearch.Text;
            tvClasses.SelectedNode?.EnsureVisible();
        }

        private void btSearchClear_Click(object sender, EventArgs e)
        {
            tbSearch.Clear();
            tvClasses.SelectedNode?.EnsureVisible();
        }

        private void tvClasses_NodeFormatting(object sender, TreeNodeFormattingEventArgs e)
        {
            // Applies the global grid font size to every node while keeping the node's font
            // family.
            e.NodeElement.Font = new System.Drawing.Font(e.NodeElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }

        /// <summary>
        /// True when c is a direct child of the selected class.
        /// </summary>
        bool rl(QCDatabase.Entities.PositionClassification c)
        {
            return c.Parent == SelectedEntity;
        }
    }
}
