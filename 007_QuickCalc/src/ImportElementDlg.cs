using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using Telerik.WinControls.Primitives;
using QCDatabase.Entities;

namespace QuickCalc
{
    public partial class ImportElementDlg : QCRadForm
    {
        QCCurrentData _currData;

        private Project _importProject;
        private List<Element> _elementsToImport = new List<Element>();

        private CloningFactory _cloningFactory;

        /// <summary>
        /// Dialog to import projects/catalogues in current project/catalogue
        /// </summary>
        /// <param name="currentData"></param>
        public ImportElementDlg(QCCurrentData currentData)
        {
            InitializeComponent();
            _currData = currentData;
            _importProject = null;
            btStartImport.Enabled = false;
            btChooseElementsToImport.Enabled = lSelectedElementCount.Enabled = rbSelectElements.IsChecked;
            cbPositionCheckName.Checked = cbPositionCheckUnit.Checked = true;
            tbLog.IsReadOnly = true;
            ddElementGroup.Enabled = false;
            ddFlagElements.DropDownStyle = ddFlagPositions.DropDownStyle = ddElementGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            ddElementGroup.DataSource = _currData.CurrentProject?.ElementGroups;
            // Fills the flag lists for the default target (catalogue, as set in the designer).
            ToggleTarget();
            // Opens the file chooser at once, so the dialog starts with a file whenever the user
            // picks one.
            btChooseFile_Click(null, null);
        }

        /// <summary>
        /// Select file to import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChooseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.DefaultExt = ".qce";
            fd.Filter = "QuickCalc Element (*.qce)|*.qce";
            fd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (fd.ShowDialog() == DialogResult.OK)
            {
                tbFileName.Text = fd.FileName;
                // A new file is loaded on the next start; the project loaded from the old file is
                // removed like on closing.
                if (_importProject != null) _currData.DeleteProject(_importProject);
                _importProject = null;
            }
            // The start button is enabled only for an existing file. Cancelling keeps the previous
            // name.
            if (System.IO.File.Exists(tbFileName.Text)) btStartImport.Enabled = true;
        }

        /// <summary>
        /// Disable selection box for importing specific elements if option selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void rbSelectElements_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            btChooseElementsToImport.Enabled = lSelectedElementCount.Enabled = rbSelectElements.IsChecked;
        }

        /// <summary>
        /// Disable selection box for importing specific elements if option selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void rbImportAllElements_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            btChooseElementsToImport.Enabled = lSelectedElementCount.Enabled = rbSelectElements.IsChecked;
        }

        /// <summary>
        /// Start select dialog to choose the specific elements to import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChooseElementsToImport_Click(object sender, EventArgs e)
        {
            if (_importProject == null || _importProject.Elements.Count == 0) ImportProject();
            if (_importProject == null || _importProject.Elements.Count == 0) return;
            ElementListDlg importDlg = new ElementListDlg();
            importDlg.AllowMultiSelect = true;
            importDlg.CloseOnDoubleClick = false;
            importDlg.Description = Properties.Resources.Text_SelectOneOrMultipleElements;
            importDlg.Title = "Import";
            importDlg.ShowFactor = false;
            importDlg.ShowGroup = false;
            importDlg.Elements = _importProject.Elements.ToList();
            // Everything is preselected, so confirming without changes selects all elements.
            importDlg.SelectAll();
            if (importDlg.ShowDialog() == DialogResult.OK)
            {
                // Only replaced on OK; cancelling keeps the previous selection and count.
                _elementsToImport = importDlg.SelectedElements;
                lSelectedElementCount.Text = "(" + _elementsToImport.Count.ToString() + ")";
            }
        }

        /// <summary>
        /// Toggle between catalogue or project import (color/element flags)
        /// </summary>
        private void ToggleTarget()
        {
            ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).BackColor = rbImportIntoCatalogue.IsChecked ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
            ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            // When the target switches, both radio handlers fire. This method reads only the
            // current check states, so running it twice gives the same result.
            if (rbImportIntoCatalogue.IsChecked)
            {
                ddFlagPositions.DataSource = ddFlagElements.DataSource =  _currData.CurrentCatalogue.Flags.OrderBy(f => f.Name);
            }

            if (rbImportIntoProject.IsChecked)
            {
                ddFlagPositions.DataSource = ddFlagElements.DataSource = _currData.CurrentProject.Flags.OrderBy(f => f.Name);
            }
            // An element group can only be chosen for project imports; the group list comes from
            // the current project.
            ddElementGroup.Enabled = rbImportIntoProject.IsChecked;
        }

        /// <summary>
        /// Toggle GUI for new owner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void rbImportIntoCatalogue_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            ToggleTarget();
        }

        /// <summary>
        /// Toggle GUI for new owner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void rbImportIntoProject_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            ToggleTarget();
        }

        /// <summary>
        /// Enable flag selection if checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void cbAddNewFlag_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            ddFlagElements.Enabled = cbAddNewFlag.Checked;
        }

        /// <summary>
        /// Enable flag selection if checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void cbChangeFlagForPositions_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            ddFlagPositions.Enabled = cbChangeFlagForPositions.Checked;
        }

        /// <summary>
        /// Start import of element(s) to project/catalgue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btStartImport_Click(object sender, EventArgs e)
        {
            // The file is loaded only when first needed. The second check stops here if the file
            // is missing or holds no elements, and then the load is tried again on the next click.
            if (_importProject == null || _importProject.Elements.Count == 0) ImportProject();
            if (_importProject == null || _importProject.Elements.Count == 0) return;

            Cursor = Globals.QCWaitCursor;

            // Each run gets a new factory, so settings and the change log start empty to match the
            // cleared box.
            _cloningFactory = new CloningFactory(true);
            _cloningFactory.TargetProject = rbImportIntoCatalogue.IsChecked ? _currData.CurrentCatalogue : _currData.CurrentProject;
            _cloningFactory.CurrentContext = _currData;
            // The group list belongs to the current project, so a group is only passed on for
            // project imports; catalogue imports keep each element's own group.
            _cloningFactory.NewElementGroup = rbImportIntoProject.IsChecked ? ddElementGroup.SelectedValue as ElementGroup : null;
            _cloningFactory.PositionClone_CheckName = cbPositionCheckName.Checked;
            _cloningFactory.PositionClone_CheckUnit = cbPositionCheckUnit.Checked;
            // A null flag means the factory leaves element flags unchanged. The same applies to
            // positions below.
            _cloningFactory.NewElementFlag = cbAddNewFlag.Checked ? ddFlagElements.SelectedValue as Flag : null;
            _cloningFactory.NewPositionFlag = cbChangeFlagForPositions.Checked ? ddFlagPositions.SelectedValue as Flag : null;
            // Subscribed before the loop so that entries from CloneElement and the AlreadyExists
            // entries below are shown as they are added.
            _cloningFactory.ChangeLog.CollectionChanged += ChangeLog_CollectionChanged;

            // clear log before
            tbLog.Clear();
            // In select mode the filter goes by ElementID. If the user never confirmed a
            // selection, this list is empty and no element is imported.
            List<Guid> elementIDsToImport = _elementsToImport.Select(ee => ee.ElementID).ToList();

            foreach (Element ele in _importProject.Elements)
            {
                if (rbSelectElements.IsChecked && !elementIDsToImport.Contains(ele.ElementID)) continue;
                // Duplicates are found by exact, case-sensitive name in the target. A skipped
                // element is still logged, so the log covers every element considered. The box is
                // checked by default, so duplicates are cloned unless the user unticks it.
                if (!cbImportDuplicates.Checked && _cloningFactory.TargetProject.Elements.FirstOrDefault(el => el.Name == ele.Name) != null)
                {
                    // add entry for duplicate element (no clone performed)
                    _cloningFactory.ChangeLog.Add(new QCDatabase.LogEntry(ele, ItemChange.None));
                }
                else
                {
                    _cloningFactory.CloneElement(ele);
                }
            }

            // Added after the loop, so it is always the last line of the log.
            tbLog.Text += Environment.NewLine + Properties.Resources.Text_ImportFinished;
            tbLog.SelectionStart = tbLog.Text.Length;
            tbLog.ScrollToCaret();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// When adding an entry of the change log, update log text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeLog_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The event gives the index of the first new log entry; each entry adds one line.
            for (int i = e.NewStartingIndex; i < _cloningFactory.ChangeLog.Count; i++)
            {
                // note that the changelog is of type LogEntry (and not of a specific type)
                string element_type = "";
                // Items of any other type are logged with an empty type label.
                if (_cloningFactory.ChangeLog[i].Item is Element) element_type = Properties.Resources.Title_Element;
                else if (_cloningFactory.ChangeLog[i].Item is Position) element_type = Properties.Resources.Title_Position;
                else if (_cloningFactory.ChangeLog[i].Item is QCDatabase.Entities.Description) element_type = Properties.Resources.Title_Description;
                tbLog.Text += Helpers.GetLocalizedDescription(_cloningFactory.ChangeLog[i].Change) + " - " + element_type + ": " + _cloningFactory.ChangeLog[i].Item.ToString() + Environment.NewLine;
            }
            tbLog.SelectionStart = tbLog.Text.Length;
            tbLog.ScrollToCaret();
            tbLog.Refresh();
        }

        /// <summary>
        /// Import xml of project
        /// </summary>
        private void ImportProject()
        {
            if (!System.IO.File.Exists(tbFileName.Text)) return;
            Cursor = Globals.QCWaitCursor;
            // The file is written into the data store as a separate project. It is then loaded by
            // the returned ID into its own edit context.
            Guid importProjectID = QCDBIO.IOXML.ImportProjectFromXML(tbFileName.Text, _currData, true, "ImportProject");
            _importProject = new Project();
            _currData.LoadProjectDataPOCO(importProjectID, out _importProject, _currData.GetNewEditContext(true, false, false));
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Delete imported project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportElementDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the project created by ImportProject, so it does not stay in the data store
            // after the dialog closes.
            if (_importProject != null) _currData.DeleteProject(_importProject);
        }

        /// <summary>
        /// Export import log
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btExportLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "Text (*.txt)|*.txt";
            fd.DefaultExt = "*.txt";
            fd.AddExtension = true;
            fd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Writes the box text as shown, replacing an existing file.
                System.IO.File.WriteAllText(fd.FileName, tbLog.Text);
            }
        }

        /// <summary>
        /// Close dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
