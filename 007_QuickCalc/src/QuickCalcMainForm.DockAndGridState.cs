/*
 * Manages the main form's docking layout, the window-visibility menu, the active-window highlight
 * in the status strips, and saving and restoring grid state. The dock manager's events keep the
 * menu ticks and strip colours in step with which windows are shown or active. The save methods
 * clear a search box and then store each grid's state. The restore methods then reload it, passing
 * in each grid's selection handler.
 */
using Newtonsoft.Json;
using QCDatabase;
using QCRadUI;
using System;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Enumerations;

namespace QuickCalc
{
    public partial class QuickCalcMainForm: RadRibbonForm
    {
        private void btResetUILayout_Click(object sender, EventArgs e)
        {
            // Reloads the built-in default layout, then clears and saves the stored split sizes
            // before RestoreSplitPanelSizes runs, so that call reads an empty value rather than
            // the old sizes.
            dockMain.LoadFromXml(new StringReader(Properties.Resources.DefaultLayout));
            Properties.QuickCalcSettings.Default.SplitSizes = "";
            Properties.QuickCalcSettings.Default.Save();
            RestoreSplitPanelSizes();
        }

        /// <summary>
        /// AutoHide counts as visible even while collapsed, Hidden never does, and floating always
        /// does. A docked window counts only if it is the selected tab of its ToolTabStrip, so of
        /// two docked tabs in one strip only the front one returns true.
        /// </summary>
        private bool IsWindowVisible(ToolWindow win)
        {
            if (win.DockState == DockState.AutoHide) return true;
            if (win.DockState == DockState.Hidden) return false;
            if (win.IsInFloatingMode && win.DockState != DockState.Hidden) return true;
            if (win.DockState == DockState.Docked && win.Parent is ToolTabStrip && (win.Parent as ToolTabStrip).SelectedTab as ToolWindow == win) return true;
            return false;
        }

        private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Replaces the grid's context menu items with the shared QC default set on every
            // opening.
            GridViewExtensions.SetQCDefaultMenuItems(e.ContextMenu);
        }

        private void dockMain_DockWindowClosed(object sender, DockWindowEventArgs e)
        {
            foreach(RadMenuItem item in btChooseVisibleWindows.Items)
            {
                // Menu items are matched to windows by Tag against the window Name; items with no
                // match keep their tick.
                if(item.Tag.Equals(e.DockWindow.Name))
                    item.IsChecked = false;
            }
        }

        /// <summary>
        /// Re-checks every menu item against every dock window on each tab change, so the cost is
        /// items times windows.
        /// </summary>
        private void dockMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // The window menu ticks the windows shown in front of their tabs, as when it was built.
            foreach (RadMenuItem item in btChooseVisibleWindows.Items)
                foreach (DockWindow win in dockMain.DockWindows)
                    if (item.Tag.Equals(win.Name)) item.IsChecked = IsWindowVisible(win as ToolWindow);
        }

        /// <summary>
        /// Every strip is first reset to its theme colour, and only then is the active one
        /// overridden. Without this order the previously active window would keep its highlight.
        /// The positions strip takes the root or project colour depending on
        /// rbShowCataloguePositions.
        /// </summary>
        private void dockMain_ActiveWindowChanged(object sender, DockWindowEventArgs e)
        {
            ((FillPrimitive)ssProjectElementsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
            ((FillPrimitive)ssProjectElementPositionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
            ((FillPrimitive)ssRootElementsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
            ((FillPrimitive)ssRootElementPositionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
            ((FillPrimitive)ssRootPositionsColorStrip.StatusBarElement.Children[1]).BackColor = rbShowCataloguePositions.IsChecked ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
            ((FillPrimitive)ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
            // At most one branch matches, since ActiveWindow is a single window; its strip gets
            // the active colour and its grid takes keyboard focus.
            if (dockMain.ActiveWindow == winProjectElements)
            {
                ((FillPrimitive)ssProjectElementsColorStrip.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
                gvProjectElements.Focus();
            }
            if (dockMain.ActiveWindow == winProjectElementPositions)
            {
                ((FillPrimitive)ssProjectElementPositionsColorStrip.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
                gvProjectElementPositions.Focus();
            }
            if (dockMain.ActiveWindow == winRootElements)
            {
                ((FillPrimitive)ssRootElementsColorStrip.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
                gvCatalogueElements.Focus();
            }
            if (dockMain.ActiveWindow == winRootElementPositions)
            {
                ((FillPrimitive)ssRootElementPositionsColorStrip.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
                gvCatalogueElementPositions.Focus();
            }
            if (dockMain.ActiveWindow == winRootPositions)
            {
                ((FillPrimitive)ssRootPositionsColorStrip.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
                gvCataloguePositions.Focus();
            }
            // The description overview is highlighted but no control is focused.
            if (dockMain.ActiveWindow == winDescriptionOverview)
            {
                ((FillPrimitive)ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
            }
        }
        #region catalogue grid code

        internal void SaveCatalogueGridStatus()
        {
            // The search text is cleared before any grid state is saved.
            tbRootElementSearch.Text = "";
            // Each grid passes its own column name, and the project elements grid uses
            // ElementIDString where the catalogue uses ElementID.
            gvCatalogueElements.SaveGridViewStatus("ElementID");
            gvCatalogueElementPositions.SaveGridViewStatus("SortIndex");
            gvCataloguePositions.SaveGridViewStatus("PositionNumber");
        }

        internal void RestoreCatalogueGridStatus()
        {
            //avoid throwing misch exceptions due to out of sync of selectedrow and selectedcell
            try
            {
                // All three loads share one try, so if the first throws, the other two grids are
                // not restored and the error is discarded.
                gvCatalogueElements.LoadGridViewStatus(gvCatalogueElementsSelectionChangedHandler);
                gvCatalogueElementPositions.LoadGridViewStatus(gvCatalogueElementPositionsSelectionChangedHandler);
                gvCataloguePositions.LoadGridViewStatus(gvCataloguePositionsSelectionChangedHandler);                
            }
            catch
            {
                ;
            }
        }

        #endregion catalogue grid code

        #region project grid code

        internal void SaveProjectGridStatus()
        {
            tbProjectElementSearch.Text = "";
            gvProjectElements.SaveGridViewStatus("ElementIDString");
            gvProjectElementPositions.SaveGridViewStatus("SortIndex");
        }

        internal void RestoreProjectGridStatus()
        {
            //avoid throwing misch exceptions due to out of sync of selectedrow and selectedcell
            try
            {
                // As with the catalogue grids, a throw from the elements grid skips the positions
                // grid and is silently swallowed.
                gvProjectElements.LoadGridViewStatus(gvProjectElementsSelectionChangedHandler);
                gvProjectElementPositions.LoadGridViewStatus(gvProjectElementPositionsSelectionChangedHandler);
            }
            catch { ; }
        }

        #endregion project grid code
    }
}
