/*
 * Keeps the main form in step with the shared data context and the settings, and handles the
 * backstage popup, window tracking and shutdown. _CurData_OnDataChanged is the central handler. A
 * save refreshes the matching grids, re-runs their selection-changed handlers and stamps LastEdit
 * on the owning project or catalogue. A project switch or an edit-mode change goes to its own
 * helper. UpdateEverything re-applies settings, status text and captions after the backstage
 * closes, and does nothing until _initDone is set. The selection helpers pick the grid that
 * matches an item's type and whether it belongs to the catalogue or a project, and raise
 * _externalSelect while they select rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCActivation;
using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;
using QuickCalc.Properties;
using RefactorThis.GraphDiff;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region More Events

        /// <summary>
        /// Each ChangeType block is tested on its own, but only the one matching e.ChangeType runs.
        /// The whole handler is skipped while DeactivateOnDataChangedHandler is in effect.
        /// </summary>
        private void _CurData_OnDataChanged(object source, DBChangeEventArgs e)
        {
            if (_supressOnDataChangedHandler)
                return;

            // Only project saves touch the sum display, and this happens before the grids are
            // refreshed.
            if ((e.ChangeType == DBChangedType.DataSaved) && e.ProjectType == ProjectTypes.Project)
            {
                UpdateProjectSumDisplay();
            }

            if (e.ChangeType == DBChangedType.DataSaved)
            {
                // The previous _noSync value is restored afterwards instead of being reset to
                // false, so a call nested inside a section that already set _noSync leaves it set.
                // It stays true while the selection handlers re-run and LastEdit is written.
                var prevNoSync = _noSync;
                _noSync = true;
                switch (e.ProjectType)
                {
                    case ProjectTypes.Project:
                        gvProjectElementPositions.InvalidateVisibleRows();
                        // Invalidating only redraws the visible rows; re-invoking the
                        // selection-changed handler makes the panes that depend on the selection
                        // reload the saved data.
                        gvProjectElementPositions.Invoke(gvProjectElementPositionsSelectionChangedHandler);
                        gvProjectElements.InvalidateVisibleRows();
                        gvProjectElements.Invoke(gvProjectElementsSelectionChangedHandler);
                        // gvCataloguePositions can show project positions, so a project save
                        // refreshes it only when _PositionDisplayProject is currently a project.
                        if (_PositionDisplayProject?.ProjectType == ProjectTypes.Project)
                        {
                            gvCataloguePositions.InvalidateVisibleRows();
                            gvCataloguePositions.Invoke(gvCataloguePositionsSelectionChangedHandler);
                        }
                        break;
                    case ProjectTypes.Catalogue:
                        gvCatalogueElementPositions.InvalidateVisibleRows();
                        gvCatalogueElementPositions.Invoke(gvCatalogueElementPositionsSelectionChangedHandler);
                        gvCatalogueElements.InvalidateVisibleRows();
                        gvCatalogueElements.Invoke(gvCatalogueElementsSelectionChangedHandler);
                        gvCataloguePositions.InvalidateVisibleRows();
                        gvCataloguePositions.Invoke(gvCataloguePositionsSelectionChangedHandler);
                        break;
                }
                // The LastEdit stamp and the write-back through UpdateEntityInDb happen inside the
                // _noSync window. A ProjectType other than Catalogue or Project is refreshed
                // nowhere and stamped nowhere.
                if (e.ProjectType == ProjectTypes.Catalogue)
                {
                    _CurData.CurrentCatalogue.LastEdit = DateTime.Now;
                    _CurData.UpdateEntityInDb(_CurData.CurrentCatalogue);
                }
                else if (e.ProjectType == ProjectTypes.Project)
                {
                    _CurData.CurrentProject.LastEdit = DateTime.Now;
                    _CurData.UpdateEntityInDb(_CurData.CurrentProject);
                }
                _noSync = prevNoSync;
            }



            // A switch of the current project or catalogue is handed to the matching Apply method,
            // and no grids are invalidated here.
            if (e.ChangeType == DBChangedType.ProjectChanged)
            {
                switch (e.ProjectType)
                {
                    case ProjectTypes.Project:
                        ApplyProjectChange();
                        break;
                    case ProjectTypes.Catalogue:
                        ApplyCatalogueChange();
                        break;
                } 
            }

            // Only the edit-mode display is updated for this change type.
            if (e.ChangeType == DBChangedType.PositionEditModeChanged)
            {
                SwitchPositionEditMode();
            }
        }

        /// <summary>
        /// The backstage is hidden first. If EventBool is true, a restart is flagged and Close is
        /// called, which runs the FormClosing handler and its confirmation prompt. Otherwise the
        /// bindings are rebuilt and the last used entries reloaded under a wait cursor.
        /// </summary>
        private void QCSettings_OnConnectionInfoChanged(object source, QCGeneralEventArgs e)
        {
            if (qcBackStage.IsShown)
                qcBackStage.HidePopup();
            if (e.EventBool)
            {
                Globals.RestartRequest = true;
                Close();
            }
            else
            {
                Cursor = Globals.QCWaitCursor;
                SetupDataBindings();
                LoadLastUsedDBEntries();
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Returns the data item of the row after the current selection, taken from the grid that
        /// matches the item's type and ProjectType, and stores it in the matching current field.
        /// For example, a catalogue Element reads gvCatalogueElements and sets
        /// currentCatalogueElement. An unknown type or ProjectType returns null and changes no
        /// field.
        /// </summary>
        private QCDbItem GetNextItemInList(QCDbItem item)
        {
            if (item is Element)
            {
                Element e;
                e = null;
                if ((item as Element).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    e = GridViewHelper.GetNextDataBoundItemAfterSelection<Element>(gvCatalogueElements);
                    currentCatalogueElement = e;
                } else
                if ((item as Element).Project.ProjectType == ProjectTypes.Project )
                {
                    e = GridViewHelper.GetNextDataBoundItemAfterSelection<Element>(gvProjectElements);
                    currentProjectElement = e;
                }
                return e;


            } else 
            if (item is ElementHasPosition)
            {
                ElementHasPosition ehp;
                ehp = null;
                if ((item as ElementHasPosition).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    ehp = GridViewHelper.GetNextDataBoundItemAfterSelection<ElementHasPosition>(gvCatalogueElementPositions);
                    currentCatalogueElementPosition = ehp;
                }else
                if ((item as ElementHasPosition).Project.ProjectType == ProjectTypes.Project )
                {
                    ehp = GridViewHelper.GetNextDataBoundItemAfterSelection<ElementHasPosition>(gvProjectElementPositions);
                    currentProjectElementPosition = ehp;
                }
                return ehp;
            } else
            if (item is Position)
            {
                Position p;
                p = null;
                if ((item as Position).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    // The radio button is switched and UpdatePositionDisplay called before the
                    // grid is read, so the shared position grid shows the right set.
                    rbShowCataloguePositions.IsChecked = true;
                    UpdatePositionDisplay();
                    p = GridViewHelper.GetNextDataBoundItemAfterSelection<Position>(gvCataloguePositions);
                    currentCataloguePosition = p;
                } else
                if ((item as Position).Project.ProjectType == ProjectTypes.Project)
                {
                    rbShowProjectPositions.IsChecked = true;
                    UpdatePositionDisplay();
                    // For project items the next position is taken from gvCataloguePositions, which
                    // now shows the project positions.
                    p = GridViewHelper.GetNextDataBoundItemAfterSelection<Position>(gvCataloguePositions);
                    // The result is stored in currentCataloguePosition even though it is a
                    // project position.
                    currentCataloguePosition = p;
                }
                return p;
            }
            return null;
        }

        /// <summary>
        /// Only the first item decides the grid, so every item in the list is expected to be of the
        /// same kind and owner. An empty or null list does nothing.
        /// </summary>
        private void GeneralItemSelect(List<QCDbItem> items)
        {
            if (items == null || items.Count == 0)
                return;

            QCDbItem genericElement = items[0];
            RadGridView gv = null;
            if (genericElement is Element)
            {
                if ((genericElement as Element).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    gv = gvCatalogueElements;
                    // Clearing the search text removes any filter that could hide the rows about
                    // to be selected.
                    tbRootElementSearch.Clear();
                }
                else
                {
                    gv = gvProjectElements;
                    tbProjectElementSearch.Clear();
                }
            }
            else if (genericElement is ElementHasPosition)
            {
                if ((genericElement as ElementHasPosition).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    gv = gvCatalogueElementPositions;
                }
                else
                {
                    gv = gvProjectElementPositions;
                }
            }
            else if (genericElement is Position)
            {
                if ((genericElement as Position).Project.ProjectType == ProjectTypes.Catalogue)
                {
                    gv = gvCataloguePositions;
                    tbRootPositionSearch.Clear();
                }
            }
            // _externalSelect is true only while the rows are selected in code, letting the
            // selection handlers tell this apart from a user click.
            _externalSelect = true;

            if (gv != null)
            {
                GridViewHelper.SelectRowsByDataboundObjects(gv, items);
            }
            _externalSelect = false;
        }

        /// <summary>
        /// Places the point just below the ribbon's application button in form coordinates. For
        /// example, a button at (5, 3) with a height of 40 inside a ribbon at (0, 0) gives (5, 43).
        /// </summary>
        public Point GetBackstageLocation()
        {
            Point Location = this.rbMainMenu.RibbonBarElement.ApplicationButtonElement.ControlBoundingRectangle.Location;

            Location.Offset(new Point(0, this.rbMainMenu.RibbonBarElement.ApplicationButtonElement.ControlBoundingRectangle.Height));

            Location.Offset(this.rbMainMenu.Location);
            return Location;
        }


        /// <summary>
        /// Settings are written before the backstage opens, with the same false argument used when
        /// the form closes.
        /// </summary>
        private void BackstageControl_BackstageViewOpening(object sender, CancelEventArgs e)
        {
            SaveSettings(false);

        }

        /// <summary>
        /// The popup is shown before the tab is selected.
        /// </summary>
        private void ShowBackStage(BackstageTabItem tab)
        {
            rbMainMenu.BackstageControl.ShowPopup(GetBackstageLocation(), rbMainMenu.RibbonBarElement);
            this.RibbonBar.BackstageControl.SelectedItem = tab;
        }

        /// <summary>
        /// Settings changed in the backstage are saved and then re-applied to the whole form
        /// through UpdateEverything.
        /// </summary>
        private void BackstageControl_BackstageViewClosed(object sender, EventArgs e)
        {
            Cursor = Globals.QCWaitCursor;

            QuickCalcSettings.Default.Save();
            UpdateEverything();
            Cursor = Cursors.Default;
        }



        /// <summary>
        /// Called before initialisation is finished, the method returns without doing anything.
        /// </summary>
        private void UpdateEverything()
        {
            if (!_initDone)
            {
                return;
            }



            Globals.TheInstance.SendTraceMsg("(MainForm) UpdateEverything - Start");
            Globals.TheInstance.GridView_FontSize = QuickCalcSettings.Default.GridView_FontSize;
            // Clearing the three search boxes drops any filters before the grids are rebuilt.
            tbRootElementSearch.Text = "";
            tbRootPositionSearch.Text = "";
            tbProjectElementSearch.Text = "";
            SetupGridViews();
            UpdateProjectElementsWindow();

            UpdateProjectSumDisplay();
            gbRootElementCosts.Visible = QuickCalcSettings.Default.MainFormShowPriceColums;
            gbRootElementPositionCosts.Visible = QuickCalcSettings.Default.MainFormShowPriceColums;
            gbProjectElementPositionPrice.Visible = QuickCalcSettings.Default.MainFormShowPriceColums;
            gbProjectElementPrice.Visible = QuickCalcSettings.Default.MainFormShowPriceColums;
            gbRootPositionCosts.Visible = QuickCalcSettings.Default.MainFormShowPriceColums;

            // Hidden keeps the button's space in the layout, unlike Collapsed.
            btEditPriceGroupsCatalogue.Visibility = ((QuickCalcSettings.Default.App_UsePriceGroups) ? ElementVisibility.Visible : ElementVisibility.Hidden);
            btEditPriceGroupsProject.Visibility = ((QuickCalcSettings.Default.App_UsePriceGroups) ? ElementVisibility.Visible : ElementVisibility.Hidden);

            // With price groups off the edit-mode label is blanked. With them on it is recomputed.
            if (!QuickCalcSettings.Default.App_UsePriceGroups)
            {
                lPositionEditMode.Text = "";
            }
            else
            {
                SwitchPositionEditMode();
            }


            // The status text is built as "<edition> - <customer>" and then extended, for example
            // "<demo text> - Name (Version: 1.2.3 - 64bit)". When not activated the demo text is
            // used, and FullVersion shares its branch with any other version value.
            if (Globals.TheInstance.Activation.IsActivated)
            {
                switch (Globals.TheInstance.Activation.VersionType)
                {
                    case QuickCalcVersions.UnverifiedDemo:
                        lStatusVersionInfo.Text = Properties.Resources.Text_Watermark_DefaultDemo + " - " + Globals.TheInstance.Activation.CustomerName;
                        break;
                    case QuickCalcVersions.Demo:
                        lStatusVersionInfo.Text = Properties.Resources.Text_Watermark_DefaultDemo + " - " + Globals.TheInstance.Activation.CustomerName;
                        break;
                    case QuickCalcVersions.Educational:
                        lStatusVersionInfo.Text = Properties.Resources.Text_Watermark_DefaultEducational + " - " + Globals.TheInstance.Activation.CustomerName;
                        break;
                    case QuickCalcVersions.FullVersion:
                    default:
                        lStatusVersionInfo.Text = Properties.Resources.Text_Activation_FullVersion +
                                                  " - " +
                                                  Globals.TheInstance.Activation.CustomerName;
                        break;
                }
            }
            else
            {
                lStatusVersionInfo.Text = Properties.Resources.Text_Watermark_DefaultDemo + " - "+Globals.TheInstance.Activation.CustomerName;
            }
            lStatusVersionInfo.Text += " (Version: " + Application.ProductVersion;
            if (Environment.Is64BitProcess)
            {
                lStatusVersionInfo.Text += " - 64bit";
            }
            else
            {
                lStatusVersionInfo.Text += " - 32bit";
            }

            lStatusVersionInfo.Text += ")";

            // The handlers are called directly with null event args, so each must cope with a null
            // argument.
            if (gvCatalogueElementsSelectionChangedHandler != null)
                gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
            if (gvCataloguePositionsSelectionChangedHandler != null)
                gvCataloguePositionsSelectionChangedHandler(gvCataloguePositions, null);
            if (gvProjectElementsSelectionChangedHandler != null)
                gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
            InitializeCatalogueElementsWindow();
            SetCatalogueElementPositionWinCaption();
            SetCataloguePositionsWinCaption();
            SetProjectElementWinCaption();
            SetProjectElementPositionWinCaption();
            SetCaption();

            FormExtenstions.LoadToolTips(this, false);
            // A default price group is checked or added only for a project or catalogue that is
            // currently loaded.
            if (_CurData.CurrentProject != null)
                _CurData.CurrentProject.CheckOrAddDefaultPriceGroup(_CurData);
            if (_CurData.CurrentCatalogue != null)
                _CurData.CurrentCatalogue.CheckOrAddDefaultPriceGroup(_CurData);

            // Calling the toggle handler with null args re-applies the position display for
            // whichever radio button is checked.
            rbShowCataloguePositions_ToggleStateChanged(rbShowCataloguePositions, null);

            Globals.TheInstance.SendTraceMsg("(MainForm) UpdateEverything - Success");
        }

        /// <summary>
        /// Pairs with ActivateOnDataChangedHandler; while the flag is set, every data-change
        /// notification is ignored, including RaiseOnDataChangedHandler.
        /// </summary>
        public void DeactivateOnDataChangedHandler()
        {
            _supressOnDataChangedHandler = true;
        }

        public void ActivateOnDataChangedHandler()
        {
            _supressOnDataChangedHandler = false;
        }


        /// <summary>
        /// Simulates a save notification for the given type, so the grids are refreshed and
        /// LastEdit is stamped as if the data context had raised it.
        /// </summary>
        public void RaiseOnDataChangedHandler(ProjectTypes pType)
        {
            _CurData_OnDataChanged(this, new DBChangeEventArgs(pType, DBChangedType.DataSaved));
        }

        /// <summary>
        /// Blocks the caller while pumping the message queue. The loop ends only when _showSplash
        /// turns false, which has to happen from code run during DoEvents or on another thread.
        /// After that the splash and the RadMessageBox instance are disposed.
        /// </summary>
        void ShowSplashScreen()
        {
            _splash.Show();
            while (_showSplash)
            {
                Application.DoEvents();
            }
            _splash.Close();
            _splash.Dispose();
            (RadMessageBox.Instance).Dispose();
        }

        #endregion


        #region Events


        /// <summary>
        /// Runs only once QCMainWindowRestorer exists. It records the new position and saves
        /// settings with the true argument, as Resize does.
        /// </summary>
        private void QuickCalcMainForm_Move(object sender, EventArgs e)
        {
            if (QCMainWindowRestorer != null)
            {
                QCMainWindowRestorer.TrackWindow();
                SaveSettings(true);
            }
        }

        private void QuickCalcMainForm_Resize(object sender, EventArgs e)
        {
            if (QCMainWindowRestorer != null)
            {
                QCMainWindowRestorer.TrackWindow();
                SaveSettings(true);
            }

            // Moves an open backstage so it stays anchored under the application button after a
            // resize.
            if ((rbMainMenu.BackstageControl != null) && rbMainMenu.BackstageControl.IsShown)
                rbMainMenu.BackstageControl.Location = GetBackstageLocation();
        }

        /// <summary>
        /// A close request while the backstage is open only hides the backstage and cancels the
        /// close. Otherwise the user must confirm, and answering No cancels it.
        /// </summary>
        private void QuickCalcMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (qcBackStage.IsShown)
            {
                qcBackStage.HidePopup();
                e.Cancel = true;
                return;
            }

            if (RadMessageBox.Show(CheckForeGround(), Resources.Text_ReallyEndProgram, "QuickCalc", MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question, MessageBoxDefaultButton.Button1
                    ) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // On confirmed exit, settings are saved, all data is auto-saved, the serial is
            // deactivated unless the keep-activation setting is on, and the current session entity
            // is removed.
            SaveSettings(false);
            AutoSave.DoAutoSave(AutoSave.Method.All, _CurData, true);
            e.Cancel = false;
            if (!QuickCalcSettings.Default.ActivationKeepOnThisComputer)
                Globals.TheInstance.Activation.DeactivateCurrentSerial();
            _CurData.RemoveEntityFromDb(_CurData.CurrentSession);
        }

        #endregion
        /// <summary>
        /// The window title is always reset, and with no data context the method stops there,
        /// leaving the status labels as they were. Each label shows the name plus BML formatted
        /// with N2, so a BML of 1.5 shows as "(ML: 1.50)" with the current culture's decimal
        /// separator. "-" stands for none loaded.
        /// </summary>
        private void SetCaption()
        {
            Text = "QuickCalc";
            if (_CurData == null)
                return;
            if (_CurData.CurrentCatalogue != null)
            {
                lStatusCurrentCatalogue.Text = _CurData.CurrentCatalogue.Name;
                lStatusCurrentCatalogue.Text += " (ML: " + _CurData.CurrentCatalogue.BML.ToString("N2") + ")";
            }
            else
                lStatusCurrentCatalogue.Text = "-";

            if (_CurData.CurrentProject != null)
            {
                lStatusCurrentProject.Text = _CurData.CurrentProject.Name;
                lStatusCurrentProject.Text += " (ML: " + _CurData.CurrentProject.BML.ToString("N2") + ")";
            }
            else
                lStatusCurrentProject.Text = "-";
        }
    }
}
