/*
 * Handles the main form's ribbon and context-menu commands for the current catalogue and project.
 * It decides which grid-to-grid drags are allowed, runs bulk actions on selected elements, and
 * exports elements to a .qce file. It rebinds the grids and dropdowns when _CurData switches
 * catalogue or project, and opens the dialogs that edit catalogue-wide or project-wide entities.
 * Most handlers return early when _CurData has no current catalogue or project. They then show a
 * dialog owned by CheckForeGround() and refresh the affected grids with RefreshKeepScrollPos.
 * Project totals are redrawn by UpdateProjectSumDisplay, which several handlers call after
 * changing discount, constraints or groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.UI.Strips;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region DragToRowFunctions
        /// <summary>
        /// Builds the drag preview text and renders it as an image. The loop appends each name, and
        /// once it has appended the name at index 3 it adds "..." and stops. So six names give
        /// names 0 to 3 followed by "...", two names give just those two, and an empty list gives
        /// only the modifier hint added after the loop.
        /// </summary>
        private Bitmap GetDragDropBitmap(List<string> dragNames)
        {
            string bmpString = "";


            for (int i = 0; i < dragNames.Count; i++)
            {
                bmpString += dragNames[i] + System.Environment.NewLine;
                if (i > 2)
                {
                    bmpString += "..." + System.Environment.NewLine;
                    break;
                }
            }
            // A blank line separates the names from the localized hint about modifier keys for
            // drag and drop.
            bmpString += System.Environment.NewLine + QuickCalc.Properties.Resources.String_ModifiersForDragDrop;

            Font f = new Font("Arial", 8);

            // Helpers.DrawTextToBitmap draws the text in black on a light gray background; the
            // caller receives the bitmap.
            var bmp = Helpers.DrawTextToBitmap(bmpString, f, Color.Black, Color.LightGray);
            return bmp;
        }
        /// <summary>
        /// Sets e.CanDrop for every drag-over. Only SnapshotDragItem drags with a data context are
        /// considered. Dragged columns are accepted anywhere. A dragged row must carry a bound
        /// item, and the hovered control must be a RadGridView. Catalogue elements may go onto
        /// gvProjectElements. Catalogue positions may go onto gvProjectElements,
        /// gvProjectElementPositions or gvCatalogueElementPositions. Anything else is refused.
        /// </summary>
        private void DragDropService_PreviewDragOver(object sender, Telerik.WinControls.RadDragOverEventArgs e)
        {
            if (!(e.DragInstance is SnapshotDragItem))
            {
                e.CanDrop = false;
                return;
            }

            var dataContext = e.DragInstance.GetDataContext();
            if (dataContext == null)
            {
                e.CanDrop = false;
                return;
            }

            // A column context is accepted before any hit-target or ownership check, so column
            // drags are never refused here.
            if (dataContext is GridViewColumn)
            {
                e.CanDrop = true;
                return;
            }

            // The data context is fetched again and cast; a context that is neither a column nor a
            // row becomes null here and is refused.
            GridViewRowInfo info = (e.DragInstance.GetDataContext() as GridViewRowInfo);
            if (info == null || info.DataBoundItem == null)
            {
                e.CanDrop = false;
                return;
            }


            // The target grid is found from the hovered element's tree; any other hit target gives
            // null and is refused below.
            RadGridView row = (((e.HitTarget as RadItem)?.ElementTree as RadElementTree)?.Control as RadGridView);
            if (row == null)
            {
                e.CanDrop = false;
                return;
            }

            // Only elements whose owning project is of type Catalogue may be dropped, and only
            // onto the project element grid. Project-owned elements fall through to the final
            // refusal.
            if (info.DataBoundItem is QCDatabase.Entities.Element && (info.DataBoundItem as QCDatabase.Entities.Element).Project.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
            {
                if (row == gvProjectElements)
                {
                    ((e.DragInstance as SnapshotDragItem)).Text = "Hallo";
                    e.CanDrop = true;
                    return;
                }
            }

            // Catalogue positions have three allowed target grids. For example, a catalogue
            // position hovered over gvProjectElementPositions is accepted, while the same position
            // over gvCataloguePositions reaches the refusal at the end.
            if (info.DataBoundItem is QCDatabase.Entities.Position && (info.DataBoundItem as QCDatabase.Entities.Position).Project.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
            {
                if (row == gvProjectElements || row == gvProjectElementPositions || row == gvCatalogueElementPositions)
                {
                    // Dropping into a locked catalogue element, or with no catalogue element shown,
                    // is not allowed.
                    if (row == gvCatalogueElementPositions && (currentCatalogueElement == null || currentCatalogueElement.IsLocked))
                    {
                        e.CanDrop = false;
                        return;
                    }
                    e.CanDrop = true;
                    return;
                }
            }

            // Default for every case not matched above, including project-owned items and
            // catalogue items over grids not listed.
            e.CanDrop = false;
            return;
        }

        #endregion

        #region RemoveUnusedElementVariablesInPositions
        /// <summary>
        /// The menu item's Tag carries the grid whose selection is acted on. The user confirms with
        /// the number of selected elements in the message, and No is the default button. Each
        /// selected element then runs RemoveUnusedVariables in turn. The question is asked even
        /// when the selection is empty, and in that case the loop does nothing.
        /// </summary>
        private void cmd_RemoveUnusedElementVariables(object sender, EventArgs e)
        {
            if (sender is RadMenuItem)
            {
                List<QCDatabase.Entities.Element> selectedRows = new List<QCDatabase.Entities.Element>();
                QCRadUI.QCRadGridView selectedRow = (sender as RadMenuItem).Tag as QCRadUI.QCRadGridView;
                if (selectedRow != null)
                {
                    selectedRows = selectedRow.GetSelectedRowsDataBoundItems<QCDatabase.Entities.Element>();
                    if (Telerik.WinControls.RadMessageBox.Show(CheckForeGround(), string.Format(QuickCalc.Properties.Resources.Text_ReallyChangeMultipleElements, selectedRows.Count), QuickCalc.Properties.Resources.Title_Info, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }

                    selectedRows.ForEach(el =>
                    {
                        el.RemoveUnusedVariables();
                    });
                }
            }
        }
        #endregion

        #region Positions_SetFilterFromElementPositions

        /// <summary>
        /// Collects the selected elements from the grid held in the menu item's Tag and passes them
        /// to Positions_SetFilterFromElementPositions, which applies the filter to the position
        /// table. A sender that is not a RadMenuItem, or a Tag that is not a QCRadUI.QCRadGridView,
        /// does nothing.
        /// </summary>
        private void cmd_FilterElementPositionsInPositionTable(object sender, EventArgs e)
        {
            if (sender is RadMenuItem)
            {
                List<QCDatabase.Entities.Element> selectedRows = new List<QCDatabase.Entities.Element>();
                QCRadUI.QCRadGridView selectedRow = (sender as RadMenuItem).Tag as QCRadUI.QCRadGridView;
                if (selectedRow != null)
                {
                    selectedRows = selectedRow.GetSelectedRowsDataBoundItems<QCDatabase.Entities.Element>();
                    Positions_SetFilterFromElementPositions(selectedRows);
                }
            }
        }

        #endregion
        #region Export Import Elements

        /// <summary>
        /// Exports the given elements through QCDBIO.IOXML into a single .qce file chosen by the
        /// user. An empty list returns before any dialog is shown.
        /// </summary>
        private void ExportElements(List<QCDatabase.Entities.Element> exportElements)
        {
            if (exportElements.Count == 0) { return; }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".qce";
            dlg.Filter = "QuickCalc Element (*.qce)|*.qce";
            dlg.AddExtension = true;

            // A single element suggests its own name, made file-system safe by
            // Globals.MakeValidFileName, plus ".qce"; several elements share a fixed default name.
            if (exportElements.Count == 1)
            {
                dlg.FileName = Globals.MakeValidFileName(exportElements[0].Name) + ".qce";
            }
            else
            {
                dlg.FileName = "QuickCalcElementExport.qce";
            }

            // The dialog starts in the user's Personal (Documents) folder.
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor = Globals.QCWaitCursor;
                // The chosen file is deleted first, so the exporter always writes into a path
                // where no file exists.
                if (File.Exists(dlg.FileName))
                {
                    File.Delete(dlg.FileName);
                }
                bool bSuccess = true;
                // If the exporter throws, the exception is logged and its message shown, and
                // bSuccess becomes false. If it returns false, no message is shown at all. The
                // finally block restores the cursor in either case.
                try
                {
                    bSuccess = QCDBIO.IOXML.ExportElementsToFile(_CurData, exportElements, dlg.FileName);
                }
                catch (Exception ex)
                {
                    Globals.TheInstance.LogException(ex, "Error exporting Elements", true);
                    RadMessageBox.Show(CheckForeGround(), ex.Message, Properties.Resources.Title_Error, MessageBoxButtons.OK);
                    bSuccess = false;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
                Cursor = Cursors.Default;

                // The success box shows the full path of the written file as its text.
                if (bSuccess)
                {
                    Telerik.WinControls.RadMessageBox.Show(CheckForeGround(), dlg.FileName, string.Format(Properties.Resources.StringExportFinishedSuccess, Properties.Resources.Title_Element), MessageBoxButtons.OK);
                }
            }

        }
        #endregion
        #region Catalogue + Project Change
        #region Catalogue_Change

        /// <summary>
        /// Rebinds the catalogue grids and the root unit and category dropdowns to
        /// _CurData.CurrentCatalogue, then calls UpdateEverything. With no current catalogue, the
        /// three catalogue grids are unbound, the caption is refreshed, and the method returns
        /// without calling UpdateEverything.
        /// </summary>
        private void ApplyCatalogueChange()
        {
            Globals.TheInstance.SendOptionalTraceMsg("Starting Catalogue Change: " + _CurData?.CurrentCatalogue?.Name);
            if (_CurData.CurrentCatalogue == null)
            {
                //No data. Cleanup UI if no data is available
                gvCataloguePositions.DataSource = null;
                gvCatalogueElements.DataSource = null;
                gvCatalogueElementPositions.DataSource = null;
                SetCaption();
                return;
            }
            //Loading UI Binding
            _rowSwitching = true;
            // _rowSwitching stays true only while the grids and dropdowns are rebound, and is
            // cleared before UpdateEverything runs.
            gvCataloguePositions.DataSource = _CurData.CurrentCatalogue.Positions;
            gvCatalogueElements.DataSource = _CurData.CurrentCatalogue.Elements;

            // Each dropdown's DataSource is cleared before it is assigned a new sorted sequence.
            // Units are sorted by UnitString and categories by Description, and the display and
            // value members are set after binding.
            ddRootElementUnit.DataSource = null;
            ddRootElementUnit.DataSource = _CurData.CurrentCatalogue.Units.OrderBy(u => u.UnitString);
            ddRootElementUnit.DisplayMember = "UnitString";
            ddRootElementUnit.ValueMember = "UnitID";

            ddRootElementCategory.DataSource = null;
            ddRootElementCategory.DataSource = _CurData.CurrentCatalogue.ElementCategories.OrderBy(ec => ec.Description);
            ddRootElementCategory.DisplayMember = "Description";
            ddRootElementCategory.ValueMember = "ElementCategoryID";

            Globals.TheInstance.SendDebugMsg("(MainForm) Loaded Catalogue: " + _CurData.CurrentCatalogue.ToString());
            _rowSwitching = false;
            UpdateEverything();
            // When the catalogue element grid has more than one group descriptor, grouping is
            // switched off and on again after the rebind.
            if (gvCatalogueElements.GroupDescriptors.Count > 1)
            {
                //Hack to fix unknown group descriptor issue
                ToggleCatalogueElementsGrouping(false);
                ToggleCatalogueElementsGrouping(true);
            }
            Globals.TheInstance.SendOptionalTraceMsg("Finished Catalogue Change");
        }
        #endregion

        #region Catalogue_RootEntities

        /// <summary>
        /// Lets the user pick an .xls or .xlsx file; Cancel leaves everything unchanged. The
        /// positions grid is put into a batch update that keeps its scroll position while
        /// ImportPositionsDlg runs. It is ended and refreshed after the dialog closes, whatever the
        /// dialog's result.
        /// </summary>
        private void btSyncPositions_Click(object sender, EventArgs e)
        {

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".xls";
            dlg.AddExtension = true;
            dlg.Filter = "Excel(*.xls)|*.xls;*.xlsx";

            if (dlg.ShowDialog(CheckForeGround()) == DialogResult.Cancel)
                return;

            gvCataloguePositions.BeginUpdateKeepScrollPos();
            ImportPositionsDlg syncDlg = new ImportPositionsDlg(_CurData, dlg.FileName);
            syncDlg.ShowDialog(CheckForeGround());

            gvCataloguePositions.EndUpdateKeepScrollPos(true);
            gvCataloguePositions.RefreshKeepScrollPos();
        }

        /// <summary>
        /// The catalogue is written to the database after the dialog closes, whatever its result.
        /// The two selection-changed handlers are then called with null arguments so the views that
        /// depend on the current selection reload without the selection changing.
        /// </summary>
        private void btRootCatalogueProperties_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            RootCatalogueDlg catalogueDlg = new RootCatalogueDlg(_CurData.CurrentCatalogue);
            catalogueDlg.ShowDialog(CheckForeGround());
            Cursor = Globals.QCWaitCursor;
            _CurData.UpdateEntityInDb(_CurData.CurrentCatalogue, null);
            gvCatalogueElements.InvalidateVisibleRows();
            gvCatalogueElements_SelectionChanged(null, null);
            gvCataloguePositions.InvalidateVisibleRows();
            gvCataloguePositions_SelectionChanged(null, null);
            SetCaption();
            Cursor = Cursors.Default;
        }
        private void btEditAdditionsRoot_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            // The addition editor works on catalogue-wide data, so all three catalogue grids are
            // refreshed afterwards whatever the dialog returns.
            EntityEditDlg_Addition addDlg = new EntityEditDlg_Addition(_CurData, _CurData.CurrentCatalogue);
            addDlg.ShowDialog(CheckForeGround());
            gvCataloguePositions.RefreshKeepScrollPos();
            gvCatalogueElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
        }

        private void btEditBuildingstepsRoot_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            // Same pattern for building steps: edit them at catalogue level, then refresh all
            // three catalogue grids.
            EntityEditDlg_BuildingStep bsDlg = new EntityEditDlg_BuildingStep(_CurData, _CurData.CurrentCatalogue);
            bsDlg.ShowDialog(CheckForeGround());
            gvCataloguePositions.RefreshKeepScrollPos();
            gvCatalogueElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
        }

        private void btEditLBGroupsRoot_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            // Learning-block groups affect positions, so only the position grid and the
            // element-position grid are refreshed here.
            EntityEditDlg_LBGroup lbgDlg = new EntityEditDlg_LBGroup(_CurData, _CurData.CurrentCatalogue);
            lbgDlg.ShowDialog(CheckForeGround());

            gvCataloguePositions.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
        }
        private void btEditUnitsCatalogue_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            // Units are displayed in elements, element positions and positions, so all three
            // catalogue grids are refreshed.
            EntityEditDlg_Unit uDlg = new EntityEditDlg_Unit(_CurData, _CurData.CurrentCatalogue);
            uDlg.ShowDialog(CheckForeGround());
            gvCatalogueElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
            gvCataloguePositions.RefreshKeepScrollPos();

        }

        private void btEditClassificationsCatalogue_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }

            // Position classifications are edited for the catalogue, then every catalogue grid is
            // refreshed.
            EntityEditDlg_PositionClassification pDlg = new EntityEditDlg_PositionClassification(_CurData, _CurData.CurrentCatalogue);
            pDlg.ShowDialog(CheckForeGround());
            gvCataloguePositions.RefreshKeepScrollPos();
            gvCatalogueElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
        }
        private void btEditFlagsCatalogue_Click(object sender, EventArgs e)
        {
            // The flag dialog is shown without an owner window. Afterwards the visible rows of the
            // three grids are repainted, and the position selection handler is rerun with null
            // arguments.
            EntityEditDlg_Flag fDlg = new EntityEditDlg_Flag(_CurData, _CurData.CurrentCatalogue);
            fDlg.ShowDialog();
            //Force UI update
            gvCataloguePositions.InvalidateVisibleRows();
            gvCatalogueElements.InvalidateVisibleRows();
            gvCatalogueElementPositions.InvalidateVisibleRows();
            gvCataloguePositionsSelectionChangedHandler(null, null);
        }

        private void btEditPriceGroupsCatalogue_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            EntityEditDlg_PriceGroup pDlg = new EntityEditDlg_PriceGroup(_CurData, _CurData.CurrentCatalogue);
            // Price groups: the grids are refreshed only when the dialog returns OK.
            var res = pDlg.ShowDialog(CheckForeGround());

            if (res == DialogResult.OK)
            {
                gvCatalogueElements.RefreshKeepScrollPos();
                gvCatalogueElementPositions.RefreshKeepScrollPos();
                gvCataloguePositions.RefreshKeepScrollPos();
            }
        }
        private void btEditProductGroupsCatalogue_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentCatalogue == null)
            {
                return;
            }
            EntityEditDlg_ProductGroup pDlg = new EntityEditDlg_ProductGroup(_CurData, _CurData.CurrentCatalogue);
            // Product groups follow the same OK-only refresh as price groups.
            var res = pDlg.ShowDialog(CheckForeGround());

            if (res == DialogResult.OK)
            {
                gvCatalogueElements.RefreshKeepScrollPos();
                gvCatalogueElementPositions.RefreshKeepScrollPos();
                gvCataloguePositions.RefreshKeepScrollPos();
            }
        }

        private void btCatalogueImportElements_Click(object sender, EventArgs e)
        {
            // Opens the element import dialog on the shared data object, without an owner window.
            ImportElementDlg dlg = new ImportElementDlg(_CurData);
            dlg.ShowDialog();
        }
        #endregion

        #region Project_Change
        /// <summary>
        /// Rebinds the project grids to _CurData.CurrentProject, points any open notes and
        /// checklist dialogs at it, and copies the constraint, discount-flag and discount values
        /// into their controls. It then starts a background template refresh, stores the project ID
        /// as LastUsedProject in the settings, and calls UpdateEverything. With no current project,
        /// only the two project grids are unbound and the caption refreshed.
        /// </summary>
        private void ApplyProjectChange()
        {
            Globals.TheInstance.SendOptionalTraceMsg("Starting Project Change: " + _CurData?.CurrentProject?.Name);
            if (_CurData.CurrentProject == null)
            {
                //No data. Cleanup UI if no data is available
                gvProjectElements.DataSource = null;
                gvProjectElementPositions.DataSource = null;
                SetCaption();
                return;
            }

            gvProjectElements.DataSource = null; //Quick and dirty hack to fix problem that during data switch the grid group functions stop working til restart of program
            gvProjectElements.DataSource = _CurData.CurrentProject.Elements;
            // The handler is attached to the new project's element collection, so adding or
            // removing elements calls RefreshProjectViews.
            _CurData.CurrentProject.Elements.CollectionChanged += Elements_CollectionChanged;
            if (_noteDialog != null)
            {
                _noteDialog.SetNewProject(_CurData.CurrentProject);
            }

            if (_chkListDlg != null)
            {
                _chkListDlg.UpdateData();
            }

            // These assignments happen while the controls are unfocused; their change handlers
            // check focus before writing, so loading a project does not save these values back.
            cbProjectContraintsActive.Checked = _CurData.CurrentProject.ConstraintsActive;
            cbShowPriceTotalWithDiscount.Checked = _CurData.CurrentProject.UseDiscount;
            tbProjectDiscountValue.Text = _CurData.CurrentProject.Discount.ToString();

            // QCReportHelper.RefreshTemplates runs on a worker thread so switching projects does
            // not wait for it; completion only writes a trace message.
            BackgroundWorker tloadReportsInBackground = new BackgroundWorker();

            tloadReportsInBackground.DoWork += (o, args) =>
            {
                Globals.TheInstance.SendOptionalTraceMsg("Starting Report Collection in Background");
                QCReportHelper.RefreshTemplates();
            };

            tloadReportsInBackground.RunWorkerCompleted += (o, args) =>
            {
                Globals.TheInstance.SendOptionalTraceMsg("Finished Report Collection in Background");
            };

            tloadReportsInBackground.RunWorkerAsync();

            QuickCalc.Properties.QuickCalcSettings.Default.LastUsedProject = _CurData.CurrentProject.ProjectID.ToString();
            UpdateEverything();
            Globals.TheInstance.SendOptionalTraceMsg("Finished Project Change");
        }
        #endregion
        #region Project_Info_String
        /// <summary>
        /// Raised by the current project's element collection; every add, remove or reset refreshes
        /// the project views.
        /// </summary>
        private void Elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshProjectViews();
        }
        #endregion

        #region Project_MultipleViews

        /// <summary>
        /// Writes the discount flag to the project and saves it. This happens only after
        /// initialization and only when the checkbox has focus, so the programmatic Checked
        /// assignment in ApplyProjectChange does not trigger a save.
        /// </summary>
        private void cbShowPriceTotalWithDiscount_CheckStateChanged(object sender, EventArgs e)
        {
            if (!_initDone)
                return;

            if (!cbShowPriceTotalWithDiscount.IsFocused)
            {
                return;
            }

            _CurData.CurrentProject.UseDiscount = this.cbShowPriceTotalWithDiscount.Checked;
            _CurData.UpdateEntityInDb<QCDatabase.Entities.Project>(_CurData.CurrentProject, _CurData.CurrentProject);
        }


        /// <summary>
        /// Saves on every text change while the box has focus; programmatic Text assignments in
        /// ApplyProjectChange and EditProject are skipped. Parsing uses the current culture. When
        /// the text does not parse, double.TryParse sets d to 0, so typing "1,5x" stores a discount
        /// of 0.
        /// </summary>
        private void tbProjectDiscountValue_TextChanged(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject != null)
            {
                if (tbProjectDiscountValue.ContainsFocus)
                {
                    double d = _CurData.CurrentProject.Discount;

                    double.TryParse(tbProjectDiscountValue.Text, out d);

                    _CurData.CurrentProject.Discount = d;

                    _CurData.UpdateEntityInDb<QCDatabase.Entities.Project>(_CurData.CurrentProject, _CurData.CurrentProject);
                }
            }
        }

        #endregion

        #region Project_Summary

        /// <summary>
        /// Refreshes the constraints label and the two project total texts; it does nothing when
        /// there is no data or no current project. The label is red with the active text when
        /// constraints are active and green with the inactive text otherwise.
        /// </summary>
        internal void UpdateProjectSumDisplay()
        {
            if (_CurData == null || _CurData.CurrentProject == null)
            {
                return;
            }

            lConstraintsActive.Visibility = ElementVisibility.Visible;
            lConstraintsActive.ForeColor = _CurData.CurrentProject.ConstraintsActive ? System.Drawing.Color.Red : System.Drawing.Color.Green;
            lConstraintsActive.Text = _CurData.CurrentProject.ConstraintsActive ? Properties.Resources.Status_ConstraintsActive : Properties.Resources.Status_ConstraintsInactive;

            try
            {
                double dTotalSum = 0;
                // UseDiscount chooses between the two sums; both include additions.
                if (_CurData.CurrentProject.UseDiscount)
                {
                    dTotalSum = _CurData.CurrentProject.ProjectSumInclAddWithDiscount;
                }
                else
                {
                    dTotalSum = _CurData.CurrentProject.ProjectSumInclAdd;
                }

                // "N2" gives two decimals with group separators in the current culture, so
                // 12345.678 becomes "12,345.68" in an English culture, followed by a space and the
                // project's short currency unit.
                tbSumPriceTotal.Text = dTotalSum.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort;
                lStatusProjectTotal.Text = dTotalSum.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort;

                // In position edit mode both texts are wrapped in square brackets, e.g.
                // "[12,345.68 unit]"; btOpenEstimate_Click clears that mode before this is called
                // again.
                if (_CurData.PositionEditMode)
                {
                    tbSumPriceTotal.Text = "[" + tbSumPriceTotal.Text + "]";
                    lStatusProjectTotal.Text = "[" + lStatusProjectTotal.Text + "]";
                }
            }
            catch (Exception Ex)
            {
                Globals.TheInstance.LogException(Ex, "Error Updating ProjectSum", true);
            }

        }
        #endregion

        #region Project_RootEntities

        /// <summary>
        /// Opens the project properties dialog and saves the project whatever its result. It then
        /// refreshes the element grid and reruns the selection handler with the grid as sender. The
        /// discount text is rewritten from the project; the box is unfocused at this point, so
        /// TextChanged does not save it again.
        /// </summary>
        private void EditProject()
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }

            ProjectDlg projDlg = new ProjectDlg(_CurData, _CurData.CurrentProject, false);
            projDlg.ShowDialog(CheckForeGround());
            _CurData.UpdateEntityInDb(_CurData.CurrentProject, null);
            gvProjectElements.RefreshKeepScrollPos();
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null); //Force a reload without changing the selection
            tbProjectDiscountValue.Text = _CurData.CurrentProject.Discount.ToString();
            this.SetCaption();
        }
        private void BtProjectProperties_Click(object sender, EventArgs e)
        {
            EditProject();
        }
        private void btEditAdditionsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            // The addition editor runs at project level; the project element grid and the
            // catalogue element-position grid are refreshed afterwards.
            EntityEditDlg_Addition addDlg = new EntityEditDlg_Addition(_CurData, _CurData.CurrentProject);
            addDlg.ShowDialog(CheckForeGround());
            gvProjectElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
        }
        private void btEditLBGroupsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            // Learning-block groups can change prices, so after the grids refresh the project
            // totals are recomputed.
            EntityEditDlg_LBGroup lbgDlg = new EntityEditDlg_LBGroup(_CurData, _CurData.CurrentProject);
            lbgDlg.ShowDialog(CheckForeGround());

            gvProjectElements.RefreshKeepScrollPos();
            gvProjectElementPositions.RefreshKeepScrollPos();
            UpdateProjectSumDisplay();
        }

        private void btEditBuildingstepsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            EntityEditDlg_BuildingStep bsDlg = new EntityEditDlg_BuildingStep(_CurData, _CurData.CurrentProject);
            bsDlg.ShowDialog(CheckForeGround());
        }
        private void btEditGroupsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            // Element groups only affect the project element grid, which is the only one
            // refreshed.
            EntityEditDlg_ElementGroup geDlg = new EntityEditDlg_ElementGroup(_CurData, _CurData.CurrentProject);
            geDlg.ShowDialog(CheckForeGround());
            gvProjectElements.RefreshKeepScrollPos();
        }

        private void btEditUnitsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            EntityEditDlg_Unit uDlg = new EntityEditDlg_Unit(_CurData, _CurData.CurrentProject);
            uDlg.ShowDialog(CheckForeGround());
            gvProjectElements.RefreshKeepScrollPos();
            gvProjectElementPositions.RefreshKeepScrollPos();
        }
        private void btEditVariables_Click(object sender, EventArgs e)
        {

            if (_CurData.CurrentProject == null)
            {
                return;
            }

            // The variables dialog gets an empty string as its third argument; the grids are
            // refreshed only on OK.
            VariablesDlg varDlg = new VariablesDlg(_CurData.CurrentProject, _CurData, "");
            var res = varDlg.ShowDialog(CheckForeGround());

            if (res == DialogResult.OK)
            {
                gvProjectElements.RefreshKeepScrollPos();
                gvProjectElementPositions.RefreshKeepScrollPos();
            }
        }

        private void btEditPriceGroupsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            EntityEditDlg_PriceGroup pDlg = new EntityEditDlg_PriceGroup(_CurData, _CurData.CurrentProject);
            var res = pDlg.ShowDialog(CheckForeGround());

            if (res == DialogResult.OK)
            {
                gvProjectElements.RefreshKeepScrollPos();
                gvProjectElementPositions.RefreshKeepScrollPos();
            }
        }

        private void btEditProductGroupsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            // Product groups may change totals, so on OK the sum display is updated as well as the
            // grids.
            EntityEditDlg_ProductGroup pDlg = new EntityEditDlg_ProductGroup(_CurData, _CurData.CurrentProject);
            var res = pDlg.ShowDialog(CheckForeGround());

            if (res == DialogResult.OK)
            {
                gvProjectElements.RefreshKeepScrollPos();
                gvProjectElementPositions.RefreshKeepScrollPos();
                UpdateProjectSumDisplay();
            }
        }

        /// <summary>
        /// Clicking the total text opens the estimate, the same as the ribbon button.
        /// </summary>
        private void tbSumPriceTotal_Click(object sender, EventArgs e)
        {
            btOpenEstimate_Click(null, null);
        }
        #endregion

        #region Project_LVDialog
        /// <summary>
        /// Before the estimate dialog opens, every project position without a building step is
        /// moved into one newly added step titled with the "no building step" resource. The new
        /// step and the changed positions are saved to the database. When all positions already
        /// have a step, nothing is added.
        /// </summary>
        private void btOpenEstimate_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            Cursor = Globals.QCWaitCursor;

            #region CreateNoStepBuildingStep
            List<QCDatabase.Entities.Position> pos2Change = _CurData.CurrentProject.Positions.Where(p => p.BuildingStepRow == null).ToList();
            if(pos2Change.Count>0)
            {
                QCDatabase.Entities.BuildingStep bs = _CurData.CurrentProject.AddBuildingStep(QuickCalc.Properties.Resources.Title_NoBuildingStep);
                _CurData.AddEntityToDb(bs, null);

                foreach (var p in pos2Change)
                {
                    p.SetBuildingStep(bs);
                }
                _CurData.UpdateEntitiesInDb(pos2Change, null);
            }
            #endregion

            // A new LVDlg is created when none exists yet or when the settings ask for a modal
            // dialog, and each new instance gets the selection-request handler. In non-modal mode
            // the existing window is reused and brought into view.
            if (lvDlg == null || QuickCalc.Properties.QuickCalcSettings.Default.LVDialogOpenModal)
            {
                lvDlg = new LVDlg(_CurData);
                lvDlg.OnSelectionRequest += new LVDlg.SelectionRequest(OnExternalSelectionRequest);
            }
            // Leaving position edit mode here removes the brackets from the totals when
            // UpdateProjectSumDisplay runs below.
            _CurData.PositionEditMode = false;
            Cursor = Cursors.Default;
            // In modal mode the call blocks until the dialog closes, so the totals are updated
            // afterwards. In non-modal mode they are updated straight away, while the dialog stays
            // open.
            if (QuickCalc.Properties.QuickCalcSettings.Default.LVDialogOpenModal)
            {
                if (!lvDlg.Visible)
                {
                    lvDlg.ShowDialog();
                }
            }
            else
            {
                lvDlg.EnsureVisibility();
            }

            UpdateProjectSumDisplay();
        }

        private void lConstraintsActive_Click(object sender, EventArgs e)
        {
            btConstrainEstimate_Click(null, null);
        }
        #endregion

        #region Project_ConstraintsDlg
        /// <summary>
        /// The constraints dialog receives the form itself. Afterwards the checkbox is synchronized
        /// with the project's flag. Setting Checked to a different value raises ToggleStateChanged,
        /// which writes the flag back and saves the project.
        /// </summary>
        private void btConstrainEstimate_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            ConstraintsDlg consDlg = new ConstraintsDlg(_CurData, this);
            consDlg.ShowDialog(CheckForeGround());
            cbProjectContraintsActive.Checked = _CurData.CurrentProject.ConstraintsActive;
            UpdateProjectSumDisplay();
        }

        private void btPrjConstraintsRibbonBar_Click(object sender, EventArgs e)
        {
            btConstrainEstimate_Click(null, null);

        }
        /// <summary>
        /// No focus check here: every change to Checked, including the assignments in
        /// ApplyProjectChange and btConstrainEstimate_Click, writes ConstraintsActive, saves the
        /// project and redraws the totals.
        /// </summary>
        private void cbProjectContraintsActive_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            _CurData.CurrentProject.ConstraintsActive = cbProjectContraintsActive.Checked;
            _CurData.UpdateEntityInDb(_CurData.CurrentProject, null);
            UpdateProjectSumDisplay();
        }
        #endregion

        #region Project_NotesDlg
        /// <summary>
        /// The notes dialog is created once and kept. Each click toggles it between hidden and
        /// shown as a modeless window, and ApplyProjectChange points it at a new project through
        /// SetNewProject.
        /// </summary>
        private void btOpenNotes_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            if (_noteDialog == null)
            {
                _noteDialog = new NotesDlg(_CurData, null);
            }

            if (_noteDialog.Visible)
            {
                _noteDialog.Hide();
            }
            else
            {
                _noteDialog.Show(CheckForeGround());
            }
        }
        #endregion
        #region Project_CheckListDlg
        /// <summary>
        /// The checklist dialog is also created once and toggled. Its data is reloaded each time it
        /// is shown, and on project changes while it exists.
        /// </summary>
        private void btOpenCheckList_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }
            if (_chkListDlg == null)
            {
                _chkListDlg = new CheckListDlg(_CurData);
            }

            if (_chkListDlg.Visible)
            {
                _chkListDlg.Hide();
            }
            else
            {
                _chkListDlg.UpdateData();
                _chkListDlg.Show(CheckForeGround());
            }
        }
        #endregion

        #region Project_ClassificationsDlg
        /// <summary>
        /// Opens the position classification editor for the current project; no grid is refreshed
        /// afterwards.
        /// </summary>
        private void rbEditClassificationsProject_Click(object sender, EventArgs e)
        {
            if (_CurData.CurrentProject == null)
            {
                return;
            }

            EntityEditDlg_PositionClassification pDlg = new EntityEditDlg_PositionClassification(_CurData, _CurData.CurrentProject);
            pDlg.ShowDialog(CheckForeGround());
        }
        #endregion
        #endregion
    }

}
