/*
 * Handles the main form's UI bookkeeping. It sets localized grid column headers and saves and
 * restores split panel sizes as JSON in the user settings. It also enables or disables input
 * controls recursively, shows the position edit mode, connects to the database with retries
 * through a selection dialog, imports MDB files in 32-bit processes and sets up drag and drop on
 * the grids. The split panel code shares the `splitterSettings` dictionary:
 * `RestoreSplitPanelSizes` and `SaveSplitPanelSizes` each reload it from the stored JSON, then run
 * the per-container helper on five containers, and saving serializes the result back. For drag and
 * drop, `PreviewDragStart` lets only catalogue elements and positions be dragged as row snapshots,
 * and `PreviewDragHint` builds a hint bitmap from the names of every selected row.
 */
using QCDatabase;
using QCDatabase.Entities;
using QCDBIO;
using QCRadUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Newtonsoft.Json;
using System.Drawing;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region Splitter Size Settings

        /// <summary>
        /// Sets the header text of the five grids from resource strings, so it can be run again to
        /// refresh the headers. Every column key used here must match a column that already exists
        /// on that grid.
        /// </summary>
        internal void ResetGridViewHeaderNames()
        {
            gvCatalogueElements.Columns["Category"].HeaderText = Properties.Resources.Title_Category;
            gvCatalogueElements.Columns["Flag"].HeaderText = Properties.Resources.Title_Flag;
            gvCatalogueElements.Columns["Name"].HeaderText = Properties.Resources.Title_Element;
            gvCatalogueElements.Columns["Unit"].HeaderText = Properties.Resources.Title_Unit;
            gvCatalogueElements.Columns["PriceTotal"].HeaderText = Properties.Resources.Title_Cost;
            gvCatalogueElements.Columns["Note"].HeaderText = Properties.Resources.Title_Note;
            // The photo count header copies the text of the photo button, so the header and the
            // button always read the same.
            gvCatalogueElements.Columns["ImageCount"].HeaderText = btProjectElementPhoto.Text;
            gvCatalogueElements.Columns["PosCount"].HeaderText = Properties.Resources.Title_Position;
            // Combined headers join two resource strings with " - ", giving a "Position - Unit"
            // style caption.
            gvCatalogueElements.Columns["PosUnit"].HeaderText = Properties.Resources.Title_Position + " - " + Properties.Resources.Title_Unit;
            gvCatalogueElements.Columns["PosFactor"].HeaderText = Properties.Resources.Title_Position + " - " + Properties.Resources.Title_Factor;

            // The position grids use the price group text columns; the element grids instead show
            // position count, unit and factor.
            gvCatalogueElementPositions.Columns["PositionNumber"].HeaderText = Properties.Resources.Title_LBPosNumber;
            gvCatalogueElementPositions.Columns["Flag"].HeaderText = Properties.Resources.Title_Flag;
            gvCatalogueElementPositions.Columns["Name"].HeaderText = Properties.Resources.Title_Name;
            gvCatalogueElementPositions.Columns["CurrentPriceSetString"].HeaderText = Properties.Resources.Text_ActivePriceGroup;
            gvCatalogueElementPositions.Columns["WantedPriceGroupString"].HeaderText = Properties.Resources.Text_WantedPriceGroup;
            gvCatalogueElementPositions.Columns["Factor"].HeaderText = Properties.Resources.Title_Factor;
            gvCatalogueElementPositions.Columns["Unit"].HeaderText = Properties.Resources.Title_Unit;
            gvCatalogueElementPositions.Columns["PriceTotal"].HeaderText = Properties.Resources.Title_Cost;
            gvCatalogueElementPositions.Columns["ImageCount"].HeaderText = btProjectElementPhoto.Text;

            gvCataloguePositions.Columns["PositionNumber"].HeaderText = Properties.Resources.Title_LBPosNumber;
            gvCataloguePositions.Columns["Flag"].HeaderText = Properties.Resources.Title_Flag;
            gvCataloguePositions.Columns["CurrentPriceSetString"].HeaderText = Properties.Resources.Text_ActivePriceGroup;
            gvCataloguePositions.Columns["WantedPriceGroupString"].HeaderText = Properties.Resources.Text_WantedPriceGroup;
            gvCataloguePositions.Columns["LBPosGroup"].HeaderText = Properties.Resources.Title_LBPosGroup;
            gvCataloguePositions.Columns["BuildingStep"].HeaderText = Properties.Resources.Title_BuildingStep;
            gvCataloguePositions.Columns["Classification"].HeaderText = Properties.Resources.Title_Classification;
            gvCataloguePositions.Columns["ProductGroup"].HeaderText = Properties.Resources.Title_ProductGroup;
            gvCataloguePositions.Columns["Name"].HeaderText = Properties.Resources.Title_Name;
            gvCataloguePositions.Columns["Unit"].HeaderText = Properties.Resources.Title_Unit;
            gvCataloguePositions.Columns["PriceTotal"].HeaderText = Properties.Resources.Title_Cost;
            gvCataloguePositions.Columns["ImageCount"].HeaderText = btProjectElementPhoto.Text;

            // The project grids differ from the catalogue grids in showing the group name, the
            // element factor and the price including additions.
            gvProjectElements.Columns["GroupName"].HeaderText = Properties.Resources.Title_Group;
            gvProjectElements.Columns["Category"].HeaderText = Properties.Resources.Title_Category;
            gvProjectElements.Columns["Flag"].HeaderText = Properties.Resources.Title_Flag;
            gvProjectElements.Columns["Name"].HeaderText = Properties.Resources.Title_Element;
            gvProjectElements.Columns["Factor"].HeaderText = Properties.Resources.Title_ProjectElementFactor;
            gvProjectElements.Columns["Unit"].HeaderText = Properties.Resources.Title_Unit;
            gvProjectElements.Columns["PriceTotalInclAdd"].HeaderText = Properties.Resources.Title_Price;
            gvProjectElements.Columns["FactorString"].HeaderText = Properties.Resources.Title_Factor;
            gvProjectElements.Columns["Note"].HeaderText = Properties.Resources.Title_Note;
            gvProjectElements.Columns["ImageCount"].HeaderText = btProjectElementPhoto.Text;
            gvProjectElements.Columns["PosCount"].HeaderText = Properties.Resources.Title_Position;
            gvProjectElements.Columns["PosUnit"].HeaderText = Properties.Resources.Title_Position + " - " + Properties.Resources.Title_Unit;
            gvProjectElements.Columns["PosFactor"].HeaderText = Properties.Resources.Title_Position + " - " + Properties.Resources.Title_Factor;

            gvProjectElementPositions.Columns["PositionNumber"].HeaderText = Properties.Resources.Title_LBPosNumber;
            gvProjectElementPositions.Columns["Flag"].HeaderText = Properties.Resources.Title_Flag;
            gvProjectElementPositions.Columns["Name"].HeaderText = Properties.Resources.Title_Name;
            gvProjectElementPositions.Columns["CurrentPriceSetString"].HeaderText = Properties.Resources.Text_ActivePriceGroup;
            gvProjectElementPositions.Columns["WantedPriceGroupString"].HeaderText = Properties.Resources.Text_WantedPriceGroup;
            gvProjectElementPositions.Columns["Factor"].HeaderText = Properties.Resources.Title_Factor;
            gvProjectElementPositions.Columns["Unit"].HeaderText = Properties.Resources.Title_Unit;
            gvProjectElementPositions.Columns["ElementPositionAmount"].HeaderText = Properties.Resources.Title_ProjectElementFactor;
            gvProjectElementPositions.Columns["PriceTotalInclAdd"].HeaderText = Properties.Resources.Title_Price;
            gvProjectElementPositions.Columns["ImageCount"].HeaderText = btProjectElementPhoto.Text;
        }

        /// <summary>
        /// Restore the Splitter (*left and elementPositionSplitContainer) panel sizes to the last used values
        /// </summary>
        internal void RestoreSplitPanelSizes()
        {
            // If no sizes have been stored yet, the code starts from an empty dictionary and every
            // panel falls back to its minimum size. A stored JSON "null" deserializes to null,
            // which the helper also catches.
            if (QuickCalc.Properties.QuickCalcSettings.Default.SplitSizes != null)
            {
                splitterSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(QuickCalc.Properties.QuickCalcSettings.Default.SplitSizes);
            }
            else
            {
                splitterSettings = new Dictionary<string, string>();
            }

            // The splitter elements on left side of the main form
            RestoreSingleContainerPanels(splitContainerProjectElementPositionsLeft);
            // Each container is restored on its own. Keys are built only from panel names, so two
            // panels with the same Name in different containers would read and write the same
            // entries.
            RestoreSingleContainerPanels(splitContainerProjectElementsLeft);
            RestoreSingleContainerPanels(splitContainerRootElementsLeft);
            RestoreSingleContainerPanels(splitContainerRootPosLeft);
            RestoreSingleContainerPanels(splitContainerRootElementPositions);
        }

        /// <summary>
        /// Switches the container to absolute sizing, then gives each panel that is already in
        /// absolute mode its stored width and height. Panels in any other mode keep their current
        /// layout.
        /// </summary>
        internal void RestoreSingleContainerPanels(RadSplitContainer container)
        {
            // This guard covers a direct call made before `RestoreSplitPanelSizes`, and a stored
            // JSON value that deserialized to null.
            if (splitterSettings == null) splitterSettings = new Dictionary<string, string>();

            // Layout is suspended so that the container arranges itself once, after all panel
            // sizes are set, instead of after each panel.
            container.SuspendLayout();
            container.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;

            foreach (SplitPanel theSplitter in container.SplitPanels)
            {
                if (theSplitter.SizeInfo.SizeMode == Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute)
                {
                    // The minimum size is the default for a missing key. For example, with
                    // "Left.Width"="250" stored, no height key and a minimum size of 0x50, the
                    // panel gets 250x50.
                    int width = theSplitter.SizeInfo.MinimumSize.Width;

                    if (splitterSettings.ContainsKey(theSplitter.Name + ".Width"))
                    {
                        // On a failed parse, int.TryParse sets width to 0, not back to the minimum
                        // width.
                        int.TryParse(splitterSettings[theSplitter.Name + ".Width"], out width);
                    }

                    int height = theSplitter.SizeInfo.MinimumSize.Height;

                    if (splitterSettings.ContainsKey(theSplitter.Name + ".Height"))
                    {
                        int.TryParse(splitterSettings[theSplitter.Name + ".Height"], out height);
                    }

                    // Width and height are applied together as one Size, so both keys are resolved
                    // first.
                    theSplitter.SizeInfo.AbsoluteSize = new Size(width, height);
                }
            }

            container.ResumeLayout();
        }

        /// <summary>
        /// Save the size of all splitter containers to the last used values
        /// </summary>
        internal void SaveSplitPanelSizes()
        {
            // The stored dictionary is reloaded before writing. Entries for panels that these
            // containers do not visit, or that are not in absolute mode, keep their earlier
            // values.
            if (QuickCalc.Properties.QuickCalcSettings.Default.SplitSizes != null)
            {
                splitterSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(QuickCalc.Properties.QuickCalcSettings.Default.SplitSizes);
            }
            else
            {
                splitterSettings = new Dictionary<string, string>();
            }

            // The splitter elements on left side of the main form
            SaveSingleSplitContainerPanels(splitContainerProjectElementPositionsLeft);
            SaveSingleSplitContainerPanels(splitContainerProjectElementsLeft);
            SaveSingleSplitContainerPanels(splitContainerRootElementsLeft);
            SaveSingleSplitContainerPanels(splitContainerRootPosLeft);
            SaveSingleSplitContainerPanels(splitContainerRootElementPositions);

            // Only the in-memory setting is assigned here; this method does not call Save on the
            // settings object.
            QuickCalc.Properties.QuickCalcSettings.Default.SplitSizes = JsonConvert.SerializeObject(splitterSettings, Formatting.Indented);
        }

        /// <summary>
        /// Writes the absolute width and height of each absolute-mode panel as strings under
        /// "Name.Width" and "Name.Height". Existing keys are overwritten and new ones are added, so
        /// a key never appears twice.
        /// </summary>
        internal void SaveSingleSplitContainerPanels(RadSplitContainer container)
        {
            // The same null guard as in restore lets this helper run even when
            // `SaveSplitPanelSizes` has not filled the dictionary.
            if (splitterSettings == null) splitterSettings = new Dictionary<string, string>();

            foreach (SplitPanel theSplitter in container.SplitPanels)
            {
                if (theSplitter.SizeInfo.SizeMode == Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute)
                {
                    if (splitterSettings.ContainsKey(theSplitter.Name + ".Width"))
                    {
                        splitterSettings[theSplitter.Name + ".Width"] = theSplitter.SizeInfo.AbsoluteSize.Width.ToString();
                    }
                    else
                    {
                        splitterSettings.Add(theSplitter.Name + ".Width", theSplitter.SizeInfo.AbsoluteSize.Width.ToString());
                    }
                    if (splitterSettings.ContainsKey(theSplitter.Name + ".Height"))
                    {
                        splitterSettings[theSplitter.Name + ".Height"] = theSplitter.SizeInfo.AbsoluteSize.Height.ToString();
                    }
                    else
                    {
                        splitterSettings.Add(theSplitter.Name + ".Height", theSplitter.SizeInfo.AbsoluteSize.Height.ToString());
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Walks the control tree depth-first. It handles a control's children before the control
        /// itself, and so it reaches buttons and text boxes nested in panels at any depth. Only the
        /// listed control types are enabled or disabled. Containers of other types stay as they
        /// are.
        /// </summary>
        internal void EnableDisableControls(Control parent, bool enable)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // The recursion runs for every child, whatever its type, so children of a control
                // type not listed below are still processed.
                EnableDisableControls(ctrl, enable);

                RadButton buttonCtrl = ctrl as RadButton;
                if (buttonCtrl != null) buttonCtrl.Enabled = enable;

                RadSplitButton splitButtonCtrl = ctrl as RadSplitButton;
                if (splitButtonCtrl != null) splitButtonCtrl.Enabled = enable;

                CalcTextBox calcTBCtrl = ctrl as CalcTextBox;
                if (calcTBCtrl != null)
                {
                    calcTBCtrl.Enabled = enable;
                    // Disabling resets a `CalcTextBox` value to 0. Enabling again does not bring
                    // back the earlier value.
                    if (!enable) calcTBCtrl.Value = 0;
                }

                RadGridView rgvCtrl = ctrl as RadGridView;
                if (rgvCtrl != null) rgvCtrl.Enabled = enable;

                RadTextBox rtbCtrl = ctrl as RadTextBox;
                if (rtbCtrl != null)
                {
                    rtbCtrl.Enabled = enable;
                    // Disabling also clears the text of both text box types. Their contents are
                    // lost, not just hidden.
                    if (!enable) rtbCtrl.Clear();
                }
                RadTextBoxControl rtbcCtrl = ctrl as RadTextBoxControl;
                if (rtbcCtrl != null)
                {
                    rtbcCtrl.Enabled = enable;
                    if (!enable) rtbcCtrl.Clear();
                }

                RadCheckBox rcbCtrl = ctrl as RadCheckBox;
                if (rcbCtrl != null) rcbCtrl.Enabled = enable;
            }
        }

        /// <summary>
        /// The click only flips the flag on `_CurData`. The label text, colour and grid refresh
        /// happen in `SwitchPositionEditMode`, which this handler does not call.
        /// </summary>
        private void lPositionEditMode_Click(object sender, EventArgs e)
        {
            _CurData.PositionEditMode = !_CurData.PositionEditMode;
        }

        public void SwitchPositionEditMode()
        {
            // Shows the current mode in the label: the active text in red, the inactive text in
            // green.
            lPositionEditMode.Text = _CurData.PositionEditMode ?
                QuickCalc.Properties.Resources.Text_PositionEditMode_Active :
                QuickCalc.Properties.Resources.Text_PositionEditMode_Inctive;

            lPositionEditMode.ForeColor = _CurData.PositionEditMode ? Color.Red : Color.Green;

            // All five grids repaint their visible rows so that any display that depends on the
            // edit mode is redrawn at once.
            gvCatalogueElementPositions.InvalidateVisibleRows();
            gvCatalogueElements.InvalidateVisibleRows();
            gvCataloguePositions.InvalidateVisibleRows();
            gvProjectElementPositions.InvalidateVisibleRows();
            gvProjectElements.InvalidateVisibleRows();

            // The project sum is recomputed last, after the grids have been invalidated.
            UpdateProjectSumDisplay();
        }

        /// <summary>
        /// Connects the form to the database. A backup is made first. If the version check fails,
        /// or connecting throws, a database selection dialog is shown and the method calls itself
        /// again, or the process exits. Each retry repeats the backup and the version check.
        /// </summary>
        private void SetupDataBindings()
        {
            Globals.CopyFileDatabase(); // Make a backup in both cases

            // 1. Check if Requested Database is OK
            //    - Does not exist -> show selection component
            if (!Globals.CheckDBVersion())
            {
                // The dialog is top-most so that it shows above the form even before the form has
                // fully appeared.
                Form dlg = new DBSelectionDlg();
                dlg.TopMost = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Retry
                    SetupDataBindings();
                }
                else
                {
                    // Close and Quit
                    Globals.TheInstance.IsClosing = true;
                    // Environment.Exit ends the process at once. `IsClosing` is set just before,
                    // so the close state is already set when the process exits.
                    Environment.Exit(0);
                }
                // Returning here stops the failed first attempt from going on to connect after the
                // retry has already run.
                return;
            }

            // Checks are OK, now connect
            Cursor = Globals.QCWaitCursor;
            // The wait cursor is set before connecting. On the retry path the nested call restores
            // the default cursor, and the line at the end sets it again afterwards.
            try
            {
                Globals.TheInstance.SendTraceMsg("Connecting to DB: " + Globals.TheInstance.QCConnectionString);
                // A new `QCCurrentData` is created for each attempt. It uses the SQL Server client
                // provider and the connection string from `Globals`.
                _CurData = new QCCurrentData(Globals.TheInstance.QCConnectionString, "System.Data.SqlClient", true);

                // 2. For 32 bit versions of the program we can offer to import an old MDB file, if the database is empty
                if ((_CurData.GetAllProjects().Count() == 0) &&
                    !Environment.Is64BitProcess &&
                    (RadMessageBox.Show(CheckForeGround(), Properties.Resources.Text_NoDBfound,
                        Properties.Resources.Title_Info,
                        MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                    )
                {
                    ImportMDB();
                }

                // The change handler is attached only after a successful connection and after any
                // import has run.
                _CurData.OnDataChanged += new QCCurrentData.DataChanged(_CurData_OnDataChanged);
                lRootElementName.Text = "";
            }
            catch (Exception e)
            {
                // Any exception from connecting, querying projects or importing ends up here. It
                // is logged and shown, then the user picks a database again.
                Globals.TheInstance.LogException(e, "Error Initializing DataBindings ", true);
                RadMessageBox.Show(CheckForeGround(), Properties.Resources.Text_ErrorOpeningDB + ":\n" + e.Message,
                    Properties.Resources.Title_Error,
                    MessageBoxButtons.OK, RadMessageIcon.Error);

                Form dlg = new DBSelectionDlg();
                dlg.TopMost = true;
                // This path retries on any result other than Cancel, while the version check path
                // retries only on OK.
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    // Close and Quit
                    Globals.TheInstance.IsClosing = true;
                    Environment.Exit(0);
                }
                else
                {
                    // Retry
                    SetupDataBindings();
                }
            }
            Cursor = Cursors.Default;
        }

        private void btImportMDB_Click(object sender, EventArgs e)
        {
            ImportMDB();
        }

        /// <summary>
        /// Lets the user pick an Access MDB file and imports everything from it into the current
        /// database. In a 64-bit process it returns without doing anything, so the ribbon button
        /// does nothing there.
        /// </summary>
        private void ImportMDB()
        {
            if (Environment.Is64BitProcess)
            {
                return;
            }

            OpenFileDialog ofd = new OpenFileDialog
            {
                DefaultExt = ".mdb",
                Filter = "Access DB(*.mdb)|*.mdb"
             };

            try
            {
                // The dialog starts at the folder and file name of the user-defined database
                // location, if one has been set.
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(QuickCalc.Properties.QuickCalcSettings.Default.DBUserDefinedDBLocation);
                ofd.FileName = System.IO.Path.GetFileName(QuickCalc.Properties.QuickCalcSettings.Default.DBUserDefinedDBLocation);
            }
            catch { }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The importer writes through the connection string of the current data, so
                // `_CurData` must already be connected.
                var importer = new IOABKDB(_CurData.ConnectionString);
                importer.ImportEverythingFromMDB(ofd.FileName);
            }
        }

        // Open/Modify Projects or Catalogues
        private void btManagePrjCat_Click(object sender, EventArgs e)
        {
            // Save all current data settings before changing the contents!
            SaveSettings(false);

            // Open Form to Edit/Create Projects and/or Catalogues
            ProjectManagementDlg pmDlg = new ProjectManagementDlg(_CurData, ProjectTypes.Project);
            // Settings are saved before the dialog opens, because the dialog may create or change
            // projects and catalogues. It is modal, with this form as its owner.
            pmDlg.ShowDialog(this);
        }

        #region Drag and Drop - Support for Datagridviews

        /// <summary>
        /// Prepares a grid for snapshot drag and drop of rows and columns. It installs
        /// `QCGridBehavior`, which the hint handler later casts to directly. Calling this twice for
        /// the same grid would attach each handler twice.
        /// </summary>
        private void InitDragDropForGridView(RadGridView gv)
        {
            gv.AllowDrop = true;
            gv.AllowRowReorder = true;
            gv.GridBehavior = new QCGridBehavior();

            // Init drag-and-drop service on elements and positions to allow adding elements and positions together with the snapshot
            RadDragDropService dragDropService = gv.GridViewElement.GetService<RadDragDropService>();
            // The four preview handlers are shared by every grid set up here, so each handler
            // works out the source from the drag instance.
            dragDropService.PreviewDragStart += new EventHandler<PreviewDragStartEventArgs>(DragDropService_PreviewDragStart);
            dragDropService.PreviewDragOver += new EventHandler<RadDragOverEventArgs>(DragDropService_PreviewDragOver);
            dragDropService.PreviewDragDrop += new EventHandler<RadDropEventArgs>(DragDropService_PreviewDragDrop);
            dragDropService.PreviewDragHint += new EventHandler<PreviewDragHintEventArgs>(DragDropService_PreviewDragHint);
        }

        /// <summary>
        /// Decides whether a drag may begin. Drags that are not snapshots are always allowed. A
        /// snapshot with no data context is refused. A column snapshot is allowed. A row snapshot
        /// is allowed only when its bound Element or Position belongs to a catalogue. For example,
        /// dragging a row from the project elements grid, whose element belongs to a project, is
        /// refused.
        /// </summary>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            if (e.DragInstance is SnapshotDragItem)
            {
                object dataContext = e.DragInstance.GetDataContext();

                if (dataContext == null)
                {
                    e.CanStart = false;
                }
                else
                {
                    if (dataContext is GridViewColumn)
                    {
                        e.CanStart = true;
                    }
                    else
                    {
                        if (dataContext is GridViewRowInfo)
                        {
                            GridViewRowInfo row = e.DragInstance.GetDataContext() as GridViewRowInfo;

                            // Reading `Project.ProjectType` needs the bound entity's Project to be
                            // loaded.
                            if (row.DataBoundItem is Element)
                            {
                                if ((row.DataBoundItem as Element).Project.ProjectType == ProjectTypes.Catalogue)
                                {
                                    e.CanStart = true;
                                }
                                else
                                {
                                    e.CanStart = false;
                                }
                            }
                            else if (row.DataBoundItem is Position)
                            {
                                if ((row.DataBoundItem as Position).Project.ProjectType == ProjectTypes.Catalogue)
                                {
                                    e.CanStart = true;
                                }
                                else
                                {
                                    e.CanStart = false;
                                }
                            }
                            else
                            {
                                // Rows bound to any other type, such as `ElementHasPosition`,
                                // cannot start a snapshot drag.
                                e.CanStart = false;
                            }
                        }
                        else
                        {
                            e.CanStart = false;
                        }
                    }
                }
            }
            else
            {
                e.CanStart = true;
            }
        }

        /// <summary>
        /// Replaces the default drag hint for row snapshots with a bitmap built from the names of
        /// all rows selected in the source grid, not just the row under the mouse. Column drags
        /// keep the default hint.
        /// </summary>
        private void DragDropService_PreviewDragHint(object sender, PreviewDragHintEventArgs e)
        {
            if (e.DragInstance is SnapshotDragItem)
            {
                if (e.DragInstance.GetDataContext() is GridViewRowInfo)
                {
                    // The source grid is found through the snapshot item's element tree. If that
                    // control is not a `RadGridView`, no custom hint is set.
                    RadGridView sender_gridview = ((e.DragInstance as SnapshotDragItem).Item.ElementTree as RadElementTree).Control as RadGridView;
                    if (sender_gridview != null)
                    {
                        if (sender_gridview == gvCatalogueElements)
                        {
                            // The direct cast needs the grid to use `QCGridBehavior`, which
                            // `InitDragDropForGridView` installs.
                            var gb_element = (QCGridBehavior)(sender_gridview.GridBehavior);

                            List<Element> draggedElements = new List<Element>();

                            // Collect all Elements of selected lines 
                            foreach (GridViewDataRowInfo selectedRow in gb_element.SelectedRows)
                            {
                                // Selected rows bound to anything other than an Element are
                                // skipped, so mixed selections show only the element names.
                                if (selectedRow.DataBoundItem != null && selectedRow.DataBoundItem is Element)
                                {
                                    draggedElements.Add(selectedRow.DataBoundItem as Element);
                                }
                            }

                            e.DragHint = GetDragDropBitmap(draggedElements);

                            e.UseDefaultHint = false;
                        }
                        else if (sender_gridview == gvCataloguePositions)
                        {
                            var gb_position = (QCGridBehavior)(sender_gridview.GridBehavior);

                            List<Position> draggedPositions = new List<Position>();

                            // Collect all Positions of selected lines 
                            foreach (GridViewDataRowInfo selectedRow in gb_position.SelectedRows)
                            {
                                if (selectedRow.DataBoundItem != null && selectedRow.DataBoundItem is Position)
                                {
                                    draggedPositions.Add(selectedRow.DataBoundItem as Position);
                                }
                            }

                            e.DragHint = GetDragDropBitmap(draggedPositions);

                            e.UseDefaultHint = false;
                        }
                        else
                        {
                            // Any grid that is neither catalogue grid is treated as a grid of
                            // `ElementHasPosition` rows. Where no selected row has that type, an
                            // empty name list is passed on.
                            var gb_elementHasPosition = (QCGridBehavior)(sender_gridview.GridBehavior);

                            List<ElementHasPosition> draggedElementPositions = new List<ElementHasPosition>();

                            // Collect all Positions of selected lines 
                            foreach (GridViewDataRowInfo selectedRow in gb_elementHasPosition.SelectedRows)
                            {
                                if (selectedRow.DataBoundItem != null && selectedRow.DataBoundItem is ElementHasPosition)
                                {
                                    draggedElementPositions.Add(selectedRow.DataBoundItem as ElementHasPosition);
                                }
                            }

                            e.DragHint = GetDragDropBitmap(draggedElementPositions);

                            e.UseDefaultHint = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reduces the dragged elements to their names in selection order and hands them to the
        /// string-list overload.
        /// </summary>
        private Bitmap GetDragDropBitmap(List<Element> dragEles)
        {
            List<string> names = new List<string>();
            foreach (var ele in dragEles)
            {
                names.Add(ele.Name);
            }

            return GetDragDropBitmap(names);
        }

        /// <summary>
        /// Same as the element overload, using the position names.
        /// </summary>
        private Bitmap GetDragDropBitmap(List<Position> dragPos)
        {
            List<string> names = new List<string>();
            foreach (var pos in dragPos)
            {
                names.Add(pos.Name);
            }

            return GetDragDropBitmap(names);
        }

        /// <summary>
        /// Uses the name of the linked Position, so each `ElementHasPosition` needs its Position
        /// loaded.
        /// </summary>
        private Bitmap GetDragDropBitmap(List<ElementHasPosition> dragPos)
        {
            List<string> names = new List<string>();
            foreach (var pos in dragPos)
            {
                names.Add(pos.Position.Name);
            }

            return GetDragDropBitmap(names);
        }

        #endregion

    }
}
