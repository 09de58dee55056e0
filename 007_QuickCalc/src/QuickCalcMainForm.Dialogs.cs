/*
 * Manages the main form's dialogs and checks whether the data it needs is loaded. The description
 * and position dialogs are each created once, kept in fields, and reused. CheckForeGround chooses
 * which window owns each modal dialog. CheckCurData checks the shared _CurData state before
 * project or catalogue work and can send the user to database or project selection. Other handlers
 * format list view images, pass key presses on to the grids, and provide predicates that find menu
 * items by their displayed text.
 */
using Newtonsoft.Json;
using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;
using QuickCalc.Properties;
using RefactorThis.GraphDiff;
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region Visual Control
        /// <summary>
        /// Load descriptions images up on load in control
        /// </summary>
        private void lvDescriptionImages_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Each bound item is treated as an Image entity, and its ImageBitmap becomes the
            // item's picture, so the list expects only such entities as data.
            e.Item.Image = (System.Drawing.Image)(e.Item.DataBoundItem as QCDatabase.Entities.Image).ImageBitmap;
        }

        /// <summary>
        /// Zoom the image of the item
        /// </summary>
        private void lvDescriptionImages_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            ((LightVisualElement)(e.VisualItem)).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        }

        #endregion

        /// <summary>
        /// The dialog is created on first use with the shared data and then reused. Each click
        /// points it at the current element and flips its visibility, so a second click hides it.
        /// Nothing happens while no element is selected.
        /// </summary>
        private void btDescriptionsAttributes_Click(object sender, EventArgs e)
        {
            if (currentDescriptionElement == null)
                return;
            if (_descDialog == null)
                _descDialog = new DescriptionEditDlg(_CurData);

            _descDialog.CurrentElementRow = currentDescriptionElement;
            _descDialog.Visible = !_descDialog.Visible;
        }

        private void QuickCalcMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Rows whose parent is collapsed cannot be scrolled into view, so the parent row is
        /// expanded before EnsureVisible. A null row is ignored.
        /// </summary>
        private void GridViewRowEnsureVisibility(GridViewRowInfo row)
        {
            if (row == null)
                return;

            // A parent that is not a grid row is left alone, so only hierarchy child rows cause an
            // expansion.
            if (row.Parent != null && row.Parent is GridViewRowInfo)
                ((GridViewRowInfo)row.Parent).IsExpanded = true;
            row.EnsureVisible();
        }

        private void radButtonElement2_Click(object sender, EventArgs e)
        {
            FormExtenstions.LoadToolTips(this, true);
        }

        private void radButtonElement3_Click(object sender, EventArgs e)
        {
            currentCataloguePosition.RefreshCachedValues();
        }

        private void radButtonElement10_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }


        #region ChildFormInterface
        /// <summary>
        /// A visible description dialog wins over a visible position dialog, and the main form is
        /// used when neither is showing. Modal dialogs opened with this owner therefore appear over
        /// the front-most child window.
        /// </summary>
        private IWin32Window CheckForeGround()
        {
            if (_descDialog != null && _descDialog.Visible)
                return _descDialog;
            else if (_elePosDialog != null && _elePosDialog.Visible)
                return _elePosDialog;

            return this as IWin32Window; ;
        }

        /// <summary>
        /// Returning false for every message means a registered instance lets all messages go on to
        /// normal dispatch unchanged.
        /// </summary>
        public class MyFilterClass : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                return false;
            }
        }

        /// <summary>
        /// Forward key up events to the element position grids
        /// if their window is active but the grid itself is not focused
        /// </summary>
        private void QuickCalcMainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The two checks are independent. When a positions window is the active dock window
            // but the named grid lacks focus, the key event goes to that grid's handler.
            if (dockMain.ActiveWindow == winRootElementPositions && !gvCatalogueElementPositions.Focused)
                gvRootElementPositions_KeyUp(sender, e);

            if (dockMain.ActiveWindow == winProjectElementPositions && !gvProjectElementPositions.Focused)
                gvProjectElementPositions_KeyUp(sender, e);
        }


        #endregion
        /// <summary>
        /// Sender is set again on every call, so the reused dialog always refers back to this form.
        /// </summary>
        private void GetElePosDialog()
        {
            if (_elePosDialog == null)
                _elePosDialog = new PositionRowDlg(_CurData, true);
            _elePosDialog.Sender = this;
        }

        private void btOpenReports_Click(object sender, EventArgs e)
        {
            // The edit mode flag lives on the shared data object, so it stays off after the
            // preview closes.
            _CurData.PositionEditMode = false;
            PreviewDlg dlg = new PreviewDlg(_CurData, true);
            dlg.ShowDialog(CheckForeGround());
        }

        private void QCSettings_OnOpenPrintAttributes(object source, EventArgs e)
        {
            PrintAttributesDlg dlg = new PrintAttributesDlg(_CurData);
            dlg.ShowDialog(this.CheckForeGround());
            // The current project is written to the database after the dialog closes, whatever the
            // dialog result was.
            _CurData.UpdateEntityInDb<Project>(_CurData.CurrentProject);
        }

        private void QCSettings_OnOpenPrintStyles(object source, EventArgs e)
        {
            PrintSettingsDlg dlg = new PrintSettingsDlg(_CurData);
             dlg.ShowDialog(CheckForeGround());
        }

        /// <summary>
        /// Returns true only after initialisation, with data present and the required project or
        /// catalogue loaded. When showMessage is false, a failed check just returns false. When it
        /// is true, a failure shows an error and opens the recovery dialog but still returns false,
        /// so the caller must try again. Example: prjType Catalogue, CurrentCatalogue null and
        /// showMessage true show the no-catalogue message, open the project and catalogue manager,
        /// and return false.
        /// </summary>
        private bool CheckCurData(ProjectTypes prjType = ProjectTypes.Project, bool showMessage = false)
        {
            if (!_initDone)
                return false;

            if (_CurData == null)
            {
                if (!showMessage)
                    return false;

                Telerik.WinControls.RadMessageBox.Show(this, Resources.Text_ErrorOpeningDB, Resources.Title_Error, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                DBSelectionDlg dbSelDlg = new DBSelectionDlg();

                // While the splash screen is visible, the selection dialog is made top-most so it
                // cannot be hidden behind the splash.
                if (_splash != null && _splash.Visible)
                    dbSelDlg.TopMost = true;
                dbSelDlg.ShowDialog(this);
                // Bindings and the last-used database list are reloaded after selection, but false
                // is still returned.
                SetupDataBindings();
                LoadLastUsedDBEntries();
                return false;
            }

            // A catalogue request is settled here without checking CurrentProject. Every other
            // type, including the default, checks the project instead.
            if (prjType == ProjectTypes.Catalogue)
            {
                if (_CurData.CurrentCatalogue == null)
                {
                    if (!showMessage)
                        return false;
                    Telerik.WinControls.RadMessageBox.Show(this, Resources.Text_NoCatalogueLoaded, Resources.Title_Error, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    btManagePrjCat_Click(this, null);
                    return false;
                }
                return true;
            }

            if (_CurData.CurrentProject == null)
            {
                if (!showMessage)
                    return false;
                Telerik.WinControls.RadMessageBox.Show(this, Resources.Text_NoProjectLoaded, Resources.Title_Error, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                btManagePrjCat_Click(this, null);
                return false;
            }

            return true;
        }

        private void gvProjectElementPositions_CreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            // Only header cells are swapped for NoUserSortingHeaderCell; every other cell type is
            // kept.
            if (e.CellType == typeof(Telerik.WinControls.UI.GridHeaderCellElement))
            {
                e.CellType = typeof(NoUserSortingHeaderCell);
            }
        }

        private void btEditSessions_Click(object sender, EventArgs e)
        {

        }

        private void btEditUsers_Click(object sender, EventArgs e)
        {
      
        }
        private void btStartOnlineSupport_Click(object sender, EventArgs e)
        {
            // The executable path is built from the application's startup folder, so the file must
            // sit next to the program.
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + @"\TeamViewerQS_evviVan.exe");
        }

        private void btChangeValueCalcStringRelationShip_Click(object sender, EventArgs e)
        {
            CalcStringValueRelationDlg dlg = new CalcStringValueRelationDlg(_CurData);
            // Catalogue and project views are refreshed only when the dialog ends with OK.
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                RefreshCatalogueViews();
                RefreshProjectViews();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and the base form is
            // disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region RadMenuItems
        /// <summary>
        /// These predicates find menu items. The checkbox variants match host items whose hosted
        /// RadCheckBox text equals the named checkbox's text, and the others compare item text with
        /// a control's text. Because matching uses captions, a menu item and its source control
        /// must keep identical text.
        /// </summary>
        private bool matchRadMenuElementPostition(RadItem i)
        {
          

            return i is Telerik.WinControls.UI.RadMenuHostItem && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl is RadCheckBox && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl.Text == cbCatalogueElementPositionActive.Text;

        }
        private bool matchRadMenuProjectElementPostition(RadItem i) { return i is Telerik.WinControls.UI.RadMenuHostItem && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl is RadCheckBox && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl.Text == cbProjectElementPositionActive.Text; }
        private bool matchRadMenuProjectElementIsOptional(RadItem i) { return i is Telerik.WinControls.UI.RadMenuHostItem && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl is RadCheckBox && (i as Telerik.WinControls.UI.RadMenuHostItem).HostedControl.Text == cbProjectElementIsOptional.Text; }
        private bool matchRadMenuProjectElementAttributes(RadItem i) { return i.Text == miProjectElementAttributes.Text; }
        private bool matchRadMenuProjectElementDescriptions(RadItem i) { return i.Text == btProjectElementDescriptions.Text; }
        private bool matchRadMenuProjectElementImages(RadItem i) { return i.Text == btProjectElementPhoto.Text; }
        private bool matchRadMenuProjectElementGrouping(RadItem i) { return i.Text == btProjectElementGrouping.Text; }
        private bool matchRadMenuProjectElementGroupToggleGroup(RadItem i) { return i.Text == miProjectElementGroupToggleGroup.Text; }
        private bool matchRadMenuCatalogueElementGrouping(RadItem i) { return i.Text == btProjectElementGrouping.Text; }
        private bool matchRadMenuCatalogueElementGroupToggleCategory(RadItem i) { return i.Text == miProjectElementGroupToggleCategory.Text; }
        #endregion

    }
}
