/*
 * Shows the current project's element positions in a grid alongside result breakdowns and total
 * labels, and keeps them current with the project data. The constructor builds the grid columns,
 * fills the views once, restores the saved grid layout, sets the localized headers and creates the
 * context menus. UpdateData is the single refresh path: it runs on each activation and on
 * data-change notifications when auto-refresh is checked. Each refresh keeps the user's selection
 * and scroll position across the refill. The context menu items reuse the buttons' texts, images,
 * tooltips and click handlers, so a menu entry and its button behave the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using QCDatabase.Entities;

namespace QuickCalc
{
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public partial class LVDlg : Telerik.WinControls.UI.RadForm
    {
        public event SelectionRequest OnSelectionRequest;

        private WindowRestorer LVDlgRestorer;

        private QCDatabase.QCCurrentData _CurData;
        /// <summary>
        /// Rebuilt on every UpdateData call. It holds only positions whose element is not optional
        /// and which are neither constrained nor inactive.
        /// </summary>
        private System.Collections.Generic.List<ElementHasPosition> _AllElePos;

        int _maxPercentage = 100;

        RadContextMenu cmLV;
        RadContextMenu cmResultGroup;
        RadContextMenu cmResultLG;

        bool _isInitialized = false;
        /// <summary>
        /// True only while UpdateData refills the grids. It is cleared before the closing
        /// gvLV_SelectionChanged call, so that handler sees false.
        /// </summary>
        bool _updateActive = false;
        int _minPercentage = 0;
        EventHandler positionChangedHandler;

        private System.ComponentModel.IContainer components;
        private QCRadUI.QCRadGridView gvLV;
        private QCRadUI.QCRadGridView gvResultsByLG;
        private RadRadioButton rbLVShowTotalPrice;
        private RadRadioButton rbLVShowSinglePrice;
        private RadButton btChangeConstraints;
        private RadButton btClose;
        private RadCopyLabel lTotalWagesValue;
        private RadLabel lTotalWages;
        private RadCopyLabel lTotalOtherValue;
        private RadLabel lTotalOther;
        private RadCopyLabel lProjectTotalIncVatValue;
        private RadLabel lProjectTotalIncVat;
        private RadCopyLabel lProjectTotalExVatValue;
        private RadLabel lProjectTotalExVat;
        private System.Windows.Forms.Label lFrameTotal;
        private RadCopyLabel lSquareMeterPriceValue;
        private RadLabel lSquareMeterPrice;
        private RadLabel lNFL;
        private RadCopyLabel lSquareMeterPriceNFL;
        private RadCopyLabel lCalcHoursValue;
        private RadLabel lCalcHours;
        private RadLabel lPartPRPercent;
        private RadLabel lPartBMPercent;
        private RadCopyLabel lVATValue;
        private RadCopyLabel lPartPRValue;
        private RadLabel lPartPR;
        private RadCopyLabel lPartBMValue;
        private RadLabel lPartBM;
        private RadGroupBox gbComposition;
        private RadGroupBox gbEstimate;
        private RadGroupBox gbDetails;
        private RadCopyLabel lGroupValue;
        private RadLabel lGroup;
        private RadCopyLabel lLGGroupValue;
        private RadLabel lLGGroup;
        private RadButton btEstimatesShowPositionInfo;
        private RadButton btEstimatePositionSearchClear;
        private RadTextBox tbEstimatePositionSearch;
        private RadPageView pvComposition;
        private RadPageViewPage pageCompositionLBPosGroup;
        private RadPageViewPage pageCompositionGroup;
        private QCRadUI.QCRadGridView gvResultsByGroup;
        private RadCheckBox cbGroupByStep;
        private RadButton btSumAdd;
        private RadTextBox tbSum;
        private RadButton btSumSubstract;
        private RadButton btSumClear;
        private RadButton btPositionAttributes;
        private RadLabel lConstraintsActive;
        private RadButton btExportLV;
        private RadCopyLabel lCubicMeterPriceUBR;
        private RadCopyLabel lCubicMeterPriceValue;
        private RadLabel lCubicMeterPrice;
        private RadLabel lUBR;
        private RadCopyLabel lDiscountValue;
        private RadCopyLabel lTotalInclDiscountValue;
        private RadLabel lDiscount;
        private RadCopyLabel lDiscountPercentage;
        private RadLabel lTotalInclDiscount;
        private RadCopyLabel lVATPercentage;
        private RadLabel lVAT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private RadSplitContainer scLV;
        private SplitPanel panelProperties;
        private ElementCtrl propsPos;
        private SplitPanel panelLV;
        private RadButton btRefresh;
        private RadCheckBox cbAutoRefresh;

        public LVDlg(QCDatabase.QCCurrentData curData)
        {
            // The wait cursor covers the whole construction, including the first data fill, and is
            // reset to the default at the end.
            Cursor = Globals.QCWaitCursor;

            // Must come first, because every later step touches designer-created controls.
            InitializeComponent();

            this.propsPos.InterfaceParent = "LVDlg";

            this.LoadToolTips(false);
            this.Activated += LVDlg_Activated;

            _CurData = curData;

            // The subscription is permanent, but the handler refreshes only while cbAutoRefresh is
            // checked.
            _CurData.OnDataChanged += _CurData_OnDataChanged;

            gvLV.GridViewElement.BorderWidth = 2;
            Globals.SetButtonWithImageFormat(btEstimatePositionSearchClear, Properties.Resources.delete_16x16);
            Globals.SetButtonWithImageFormat(btSumClear, Properties.Resources.delete_16x16);

            // Columns have to exist before UpdateData adds rows, before the saved layout is loaded
            // and before the headers are renamed by column name.
            SetGvLVColumns();

            UpdateData();

            gvLV.LoadGridViewStatus(null);

            // Runs after LoadGridViewStatus, so the resource texts are the headers the grid
            // finally shows.
            ResetColunHeaderNames();

            // Must follow InitializeComponent, because the menu items copy text, images and
            // tooltips from existing buttons.
            CreateContextMenus();

            lConstraintsActive.Visible = _CurData.CurrentProject.ConstraintsActive;

            // Lambda that simply re-runs the full UpdateData refresh, stored so it can be used as
            // an ordinary EventHandler.
            positionChangedHandler = (sender, args) =>
            {
                UpdateData();
            };


            this.Cursor = Cursors.Default;
        }



        private void LVDlg_Activated(object sender, EventArgs e)
        {
            // The manual refresh button shows only when the settings say the dialog is not opened
            // modally. Every activation refreshes the data anyway, so returning to the window
            // always shows current values.
            btRefresh.Visible = !Properties.QuickCalcSettings.Default.LVDialogOpenModal;
            UpdateData();
        }

        /// <summary>
        /// Brings the dialog forward without creating a new one: a minimized window is restored to
        /// prevState. Setting TopMost to true and then false raises it above other windows without
        /// leaving it pinned on top. A hidden dialog is just shown.
        /// </summary>
        public void EnsureVisibility()
        {
            if (Visible)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = prevState;
                }
                TopMost = true;
                TopMost = false;
            }
            else
            {
                Show();
            }
        }

        private void _CurData_OnDataChanged(object source, QCDatabase.DBChangeEventArgs e)
        {
            if (cbAutoRefresh.Checked)
                UpdateData();
        }


		List<List<object>> curSumValues;
		FormWindowState prevState;

		private void UpdateData()
        {
            _updateActive = true;

            // Selection is remembered by the PosTitle cell values, not by row objects, because
            // FillPositionList rebuilds the rows. With no selection the list is null or empty, and
            // restoring is skipped.
            var curSels = gvLV.SelectedRows?.Select(r => r.Cells["PosTitle"].Value)?.ToList();
			int curScrollOffset = gvLV.TableElement.VScrollBar.Value;

            // For example, a project with 10 positions, 2 of them optional elements and 1
            // inactive, gives 7 entries. Lists and labels filled later use this filtered set.
            _AllElePos = _CurData.CurrentProject.ElementPositions.Where(ep => !ep.Element.IsOptional && !ep.IsConstrained && !ep.IsInActive).ToList();

            lConstraintsActive.Visible = _CurData.CurrentProject.ConstraintsActive;

            FillPositionList();

            // Selection and scroll changes are batched inside SuspendUpdate and ResumeUpdate, so
            // the grid redraws once rather than for every row.
            gvLV.SuspendUpdate();
            {
                // When nothing was selected before, the selection is left as the fill produced it.
                // Otherwise every row is set or cleared, and rows with the same PosTitle are all
                // selected together.
                if (curSels?.Count > 0)
                {
                    foreach (var row in gvLV.Rows)
                    {
                        row.IsSelected = curSels.Contains(row.Cells["PosTitle"].Value);
                    }
                }
                // The old offset is clamped because the refilled list may be shorter. For example,
                // an offset of 500 with a new Maximum of 300 becomes 300.
                gvLV.TableElement.VScrollBar.Value = Math.Min(curScrollOffset, gvLV.TableElement.VScrollBar.Maximum);
            }
            gvLV.ResumeUpdate();

            // Filled after the position grid, from the same refreshed data.
            FillResultList();
            FillResultListGroup();
            FillLabels();

            _updateActive = false;

            // Called directly once _updateActive is false, so the views that depend on the
            // selection reflect the restored selection even when no selection event fired during
            // the refill.
            gvLV_SelectionChanged(gvLV, new EventArgs());
        }


        PositionRowDlg _posDlg;
        /// <summary>
        /// Builds three menus. cmLV serves the position grid; cmResultGroup and cmResultLG each
        /// hold only a copy item and are hooked up through the result grids' ContextMenuOpening
        /// events. Each item that mirrors a button registers that button's own click handler.
        /// </summary>
        private void CreateContextMenus()
        {
            cmLV = new RadContextMenu();

            //Position-Attribute
            RadMenuItem item = new RadMenuItem()
            {
                Text = btPositionAttributes.Text,
                Image = btPositionAttributes.Image,
                ToolTipText = btPositionAttributes.ButtonElement.ToolTipText
            };
            item.Click += new EventHandler(btPositionAttributes_Click);
            cmLV.Items.Add(item);


            //Detailanzeige einstellen
            item = new RadMenuItem()
            {
                Text = btEstimatesShowPositionInfo.Text,
                Image = btEstimatesShowPositionInfo.Image,
                ToolTipText = btEstimatesShowPositionInfo.ButtonElement.ToolTipText
            };
            item.Click += new EventHandler(btEstimatesShowPositionInfo_Click);
            cmLV.Items.Add(item);

            //Kopieren
            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.String_Cmd_Copy,
                Image = QuickCalc.Properties.Resources.copy_16x16,
                ToolTipText = QuickCalc.Properties.Resources.String_Cmd_Copy_Tooltip
            };
            item.Click += new EventHandler(miCopyValue_Click);
            cmLV.Items.Add(item);

            // Separators split the menu into three blocks: inspect and copy, the running sum (add,
            // subtract, reset), and the grouping toggle.
            cmLV.Items.Add(new RadMenuSeparatorItem());

            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.Text_LVDlg_AddToCalc,
                Image = btSumAdd.Image,
                ToolTipText = btSumAdd.ButtonElement.ToolTipText
            };
            item.Click += new EventHandler(btSumAdd_Click);
            cmLV.Items.Add(item);

            //Verringern
            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.Text_LVDlg_SubstractFromCalc,
                Image = btSumSubstract.Image,
                ToolTipText = btSumSubstract.ButtonElement.ToolTipText
            };
            item.Click += new EventHandler(btSumSubstract_Click);
            cmLV.Items.Add(item);

            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.Text_LVDlg_ResetCalc,
                Image = btSumClear.Image,
                ToolTipText = btSumClear.ButtonElement.ToolTipText
            };
            item.Click += new EventHandler(btSumClear_Click);
            cmLV.Items.Add(item);

            cmLV.Items.Add(new RadMenuSeparatorItem());

            //Submenu with checkbox
            RadCheckBox cb = new RadCheckBox()
            {
                Text = cbGroupByStep.Text,
            };
            cb.ButtonElement.ToolTipText = cbGroupByStep.ButtonElement.ToolTipText;

            cb.Click += (s, e) => { cbGroupByStep.Checked = !cbGroupByStep.Checked; };

            var itemHost = new RadMenuHostItem(cb);
            cmLV.Items.Add(itemHost);

            // second contextmenus
            cmResultGroup = new RadContextMenu();

            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.String_Cmd_Copy,
                Image = QuickCalc.Properties.Resources.copy_16x16,
                ToolTipText = QuickCalc.Properties.Resources.String_Cmd_Copy_Tooltip
            };
            item.Click += new EventHandler(miCopyValueResultGroup_Click);
            cmResultGroup.Items.Add(item);

            this.gvResultsByGroup.ContextMenuOpening += gvResultsByGroup_ContextMenuOpening;

            cmResultLG = new RadContextMenu();

            item = new RadMenuItem()
            {
                Text = QuickCalc.Properties.Resources.String_Cmd_Copy,
                Image = QuickCalc.Properties.Resources.copy_16x16,
                ToolTipText = QuickCalc.Properties.Resources.String_Cmd_Copy_Tooltip
            };
            item.Click += new EventHandler(miCopyValueResultLG_Click);
            cmResultLG.Items.Add(item);

            this.gvResultsByLG.ContextMenuOpening += gvResultsByLG_ContextMenuOpening;

        }

        /// <summary>
        /// Copies the display text of the focused cell in the position grid. With no current cell,
        /// nothing is copied.
        /// </summary>
        private void miCopyValue_Click(object sender, EventArgs e)
        {
            if (gvLV.CurrentCell != null)
            {
                System.Windows.Forms.Clipboard.SetText(gvLV.CurrentCell.Text);
            }
        }

        /// <summary>
        /// Same as miCopyValue_Click, but for the group result grid.
        /// </summary>
        private void miCopyValueResultGroup_Click(object sender, EventArgs e)
        {
            if (gvResultsByGroup.CurrentCell != null)
            {
                System.Windows.Forms.Clipboard.SetText(gvResultsByGroup.CurrentCell.Text);
            }
        }

        /// <summary>
        /// Same as miCopyValue_Click, but for the result grid of gvResultsByLG.
        /// </summary>
        private void miCopyValueResultLG_Click(object sender, EventArgs e)
        {
            if (gvResultsByLG.CurrentCell != null)
            {
                System.Windows.Forms.Clipboard.SetText(gvResultsByLG.CurrentCell.Text);
            }
        }

        /// <summary>
        /// Looks up columns by the names SetGvLVColumns creates, so renaming a column there also
        /// requires changing it here. GroupName gets two resource strings joined with a space.
        /// </summary>
        private void ResetColunHeaderNames()
        {
            gvLV.Columns["GroupNumber"].HeaderText = QuickCalc.Properties.Resources.Title_Group;
            gvLV.Columns["GroupName"].HeaderText = QuickCalc.Properties.Resources.Title_Group + " " + QuickCalc.Properties.Resources.Title_Name;
            gvLV.Columns["LBPosGroup"].HeaderText = QuickCalc.Properties.Resources.Title_LBPosGroup;
            gvLV.Columns["LBPosNumber"].HeaderText = QuickCalc.Properties.Resources.Title_LBPosNumber;
            gvLV.Columns["PosTitle"].HeaderText = QuickCalc.Properties.Resources.Title_ShortName;
            gvLV.Columns["BuildingStep"].HeaderText = QuickCalc.Properties.Resources.Title_BuildingStep;
            gvLV.Columns["Classification"].HeaderText = QuickCalc.Properties.Resources.Title_Classification;
            gvLV.Columns["PriceSet"].HeaderText = QuickCalc.Properties.Resources.Title_PriceSet;
            gvLV.Columns["PriceSetWanted"].HeaderText = QuickCalc.Properties.Resources.Text_WantedPriceGroup;
            gvLV.Columns["ProductGroup"].HeaderText = QuickCalc.Properties.Resources.Title_ProductGroup;
            gvLV.Columns["Flag"].HeaderText = QuickCalc.Properties.Resources.Title_Flag;
            gvLV.Columns["TotalAmount"].HeaderText = QuickCalc.Properties.Resources.Title_ProjectElementFactor;
            gvLV.Columns["PosUnit"].HeaderText = QuickCalc.Properties.Resources.Title_Unit;
            gvLV.Columns["WagesNetto"].HeaderText = QuickCalc.Properties.Resources.Title_WagesNetto;
            gvLV.Columns["OtherNetto"].HeaderText = QuickCalc.Properties.Resources.Title_OtherNetto;
            gvLV.Columns["WageAverage"].HeaderText = QuickCalc.Properties.Resources.Title_WageAverage;
            gvLV.Columns["WagesBrutto"].HeaderText = QuickCalc.Properties.Resources.Title_WagesBrutto;
            gvLV.Columns["OtherBrutto"].HeaderText = QuickCalc.Properties.Resources.Title_OtherBrutto;
            gvLV.Columns["TotalPosition"].HeaderText = QuickCalc.Properties.Resources.Title_TotalPosition;
            gvLV.Columns["Total"].HeaderText = QuickCalc.Properties.Resources.Title_Total;
            gvLV.Columns["ImageCount"].HeaderText = QuickCalc.Properties.Resources.Title_Images;
        }
    }
}
