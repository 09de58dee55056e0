/*
 * Builds the dialog's controls from resources and wires their event handlers.
 */
namespace QuickCalc
{
    public partial class LVDlg 
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Layout stays suspended until every control is added and initialized.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LVDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            gvLV = new QCRadUI.QCRadGridView();
            gvResultsByLG = new QCRadUI.QCRadGridView();
            gvResultsByGroup = new QCRadUI.QCRadGridView();
            btClose = new Telerik.WinControls.UI.RadButton();
            gbComposition = new Telerik.WinControls.UI.RadGroupBox();
            pvComposition = new Telerik.WinControls.UI.RadPageView();
            pageCompositionLBPosGroup = new Telerik.WinControls.UI.RadPageViewPage();
            pageCompositionGroup = new Telerik.WinControls.UI.RadPageViewPage();
            gbEstimate = new Telerik.WinControls.UI.RadGroupBox();
            btChangeConstraints = new Telerik.WinControls.UI.RadButton();
            btPositionAttributes = new Telerik.WinControls.UI.RadButton();
            btSumClear = new Telerik.WinControls.UI.RadButton();
            btSumAdd = new Telerik.WinControls.UI.RadButton();
            tbSum = new Telerik.WinControls.UI.RadTextBox();
            btSumSubstract = new Telerik.WinControls.UI.RadButton();
            cbGroupByStep = new Telerik.WinControls.UI.RadCheckBox();
            btEstimatePositionSearchClear = new Telerik.WinControls.UI.RadButton();
            tbEstimatePositionSearch = new Telerik.WinControls.UI.RadTextBox();
            btEstimatesShowPositionInfo = new Telerik.WinControls.UI.RadButton();
            btExportLV = new Telerik.WinControls.UI.RadButton();
            lConstraintsActive = new Telerik.WinControls.UI.RadLabel();
            lGroupValue = new RadCopyLabel();
            lGroup = new Telerik.WinControls.UI.RadLabel();
            lLGGroupValue = new RadCopyLabel();
            lLGGroup = new Telerik.WinControls.UI.RadLabel();
            rbLVShowSinglePrice = new Telerik.WinControls.UI.RadRadioButton();
            rbLVShowTotalPrice = new Telerik.WinControls.UI.RadRadioButton();
            gbDetails = new Telerik.WinControls.UI.RadGroupBox();
            lTotalInclDiscount = new Telerik.WinControls.UI.RadLabel();
            lVATPercentage = new RadCopyLabel();
            lVAT = new Telerik.WinControls.UI.RadLabel();
            lDiscountPercentage = new RadCopyLabel();
            lDiscount = new Telerik.WinControls.UI.RadLabel();
            lDiscountValue = new RadCopyLabel();
            lTotalInclDiscountValue = new RadCopyLabel();
            lCalcHours = new Telerik.WinControls.UI.RadLabel();
            lCalcHoursValue = new RadCopyLabel();
            lCubicMeterPriceUBR = new RadCopyLabel();
            lCubicMeterPriceValue = new RadCopyLabel();
            lCubicMeterPrice = new Telerik.WinControls.UI.RadLabel();
            lUBR = new Telerik.WinControls.UI.RadLabel();
            lPartPRPercent = new Telerik.WinControls.UI.RadLabel();
            lPartBMPercent = new Telerik.WinControls.UI.RadLabel();
            lVATValue = new RadCopyLabel();
            lPartPRValue = new RadCopyLabel();
            lPartPR = new Telerik.WinControls.UI.RadLabel();
            lPartBMValue = new RadCopyLabel();
            lPartBM = new Telerik.WinControls.UI.RadLabel();
            lSquareMeterPriceNFL = new RadCopyLabel();
            lSquareMeterPriceValue = new RadCopyLabel();
            lProjectTotalIncVatValue = new RadCopyLabel();
            lProjectTotalIncVat = new Telerik.WinControls.UI.RadLabel();
            lSquareMeterPrice = new Telerik.WinControls.UI.RadLabel();
            lNFL = new Telerik.WinControls.UI.RadLabel();
            lProjectTotalExVatValue = new RadCopyLabel();
            lProjectTotalExVat = new Telerik.WinControls.UI.RadLabel();
            lTotalOtherValue = new RadCopyLabel();
            lTotalOther = new Telerik.WinControls.UI.RadLabel();
            lTotalWagesValue = new RadCopyLabel();
            lTotalWages = new Telerik.WinControls.UI.RadLabel();
            lFrameTotal = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            scLV = new Telerik.WinControls.UI.RadSplitContainer();
            panelProperties = new Telerik.WinControls.UI.SplitPanel();
            propsPos = new ElementCtrl();
            panelLV = new Telerik.WinControls.UI.SplitPanel();
            btRefresh = new Telerik.WinControls.UI.RadButton();
            cbAutoRefresh = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)gvLV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvLV.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByLG).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByLG.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByGroup.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btClose).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbComposition).BeginInit();
            gbComposition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pvComposition).BeginInit();
            pvComposition.SuspendLayout();
            pageCompositionLBPosGroup.SuspendLayout();
            pageCompositionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gbEstimate).BeginInit();
            gbEstimate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btChangeConstraints).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btPositionAttributes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btSumClear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btSumAdd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbSum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btSumSubstract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbGroupByStep).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btEstimatePositionSearchClear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbEstimatePositionSearch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btEstimatesShowPositionInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btExportLV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lConstraintsActive).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lGroupValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lLGGroupValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lLGGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbLVShowSinglePrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbLVShowTotalPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbDetails).BeginInit();
            gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lTotalInclDiscount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lVATPercentage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lVAT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lDiscountPercentage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lDiscount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lDiscountValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lTotalInclDiscountValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lCalcHours).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lCalcHoursValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPriceUBR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPriceValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lUBR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartPRPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartBMPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lVATValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartPRValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartPR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartBMValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lPartBM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPriceNFL).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPriceValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalIncVatValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalIncVat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lNFL).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalExVatValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalExVat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lTotalOtherValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lTotalOther).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lTotalWagesValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lTotalWages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scLV).BeginInit();
            scLV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelProperties).BeginInit();
            panelProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelLV).BeginInit();
            panelLV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btRefresh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbAutoRefresh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // gvLV
            // 
            resources.ApplyResources(gvLV, "gvLV");
            gvLV.EnableCustomFiltering = true;
            gvLV.MasterTemplate.AllowAddNewRow = false;
            gvLV.MasterTemplate.AllowColumnHeaderContextMenu = false;
            gvLV.MasterTemplate.AllowDeleteRow = false;
            gvLV.MasterTemplate.AllowDragToGroup = false;
            gvLV.MasterTemplate.AllowEditRow = false;
            gvLV.MasterTemplate.AutoGenerateColumns = false;
            gvLV.MasterTemplate.EnableCustomFiltering = true;
            gvLV.MasterTemplate.EnableFiltering = true;
            gvLV.MasterTemplate.EnableGrouping = false;
            gvLV.MasterTemplate.MultiSelect = true;
            gvLV.MasterTemplate.ShowFilteringRow = false;
            gvLV.MasterTemplate.ShowRowHeaderColumn = false;
            gvLV.MasterTemplate.ViewDefinition = tableViewDefinition1;
            gvLV.Name = "gvLV";
            gvLV.ShowGroupPanel = false;
            gvLV.RowFormatting += gvLV_RowFormatting;
            gvLV.ViewRowFormatting += gvLV_RowFormatting;
            gvLV.CellFormatting += gvLV_CellFormatting;
            gvLV.ViewCellFormatting += gvLV_CellFormatting;
            gvLV.SelectionChanged += gvLV_SelectionChanged;
            gvLV.ContextMenuOpening += gvLV_ContextMenuOpening;
            gvLV.CustomFiltering += gvLV_CustomFiltering;
            gvLV.KeyUp += gvLV_KeyUp;
            gvLV.MouseDoubleClick += gvLV_MouseDoubleClick;
            // 
            // gvResultsByLG
            // 
            resources.ApplyResources(gvResultsByLG, "gvResultsByLG");
            gvResultsByLG.AutoSizeRows = true;
            gvResultsByLG.MasterTemplate.AllowAddNewRow = false;
            gvResultsByLG.MasterTemplate.AllowCellContextMenu = false;
            gvResultsByLG.MasterTemplate.AllowColumnChooser = false;
            gvResultsByLG.MasterTemplate.AllowColumnReorder = false;
            gvResultsByLG.MasterTemplate.AllowDeleteRow = false;
            gvResultsByLG.MasterTemplate.AllowEditRow = false;
            gvResultsByLG.MasterTemplate.AllowRowResize = false;
            gvResultsByLG.MasterTemplate.AutoGenerateColumns = false;
            gvResultsByLG.MasterTemplate.EnableGrouping = false;
            gvResultsByLG.MasterTemplate.EnableSorting = false;
            gvResultsByLG.MasterTemplate.ShowFilteringRow = false;
            gvResultsByLG.MasterTemplate.ShowRowHeaderColumn = false;
            gvResultsByLG.MasterTemplate.ViewDefinition = tableViewDefinition2;
            gvResultsByLG.Name = "gvResultsByLG";
            gvResultsByLG.ReadOnly = true;
            gvResultsByLG.ShowCellErrors = false;
            gvResultsByLG.ShowGroupPanel = false;
            gvResultsByLG.CellFormatting += gvLV_CellFormatting;
            gvResultsByLG.ViewCellFormatting += gvLV_CellFormatting;
            gvResultsByLG.ContextMenuOpening += gvResultsByLG_ContextMenuOpening;
            // 
            // gvResultsByGroup
            // 
            resources.ApplyResources(gvResultsByGroup, "gvResultsByGroup");
            gvResultsByGroup.AutoSizeRows = true;
            gvResultsByGroup.MasterTemplate.AllowAddNewRow = false;
            gvResultsByGroup.MasterTemplate.AllowCellContextMenu = false;
            gvResultsByGroup.MasterTemplate.AllowColumnChooser = false;
            gvResultsByGroup.MasterTemplate.AllowColumnReorder = false;
            gvResultsByGroup.MasterTemplate.AllowDeleteRow = false;
            gvResultsByGroup.MasterTemplate.AllowEditRow = false;
            gvResultsByGroup.MasterTemplate.AllowRowResize = false;
            gvResultsByGroup.MasterTemplate.AutoGenerateColumns = false;
            gvResultsByGroup.MasterTemplate.EnableGrouping = false;
            gvResultsByGroup.MasterTemplate.EnableSorting = false;
            gvResultsByGroup.MasterTemplate.ShowFilteringRow = false;
            gvResultsByGroup.MasterTemplate.ShowRowHeaderColumn = false;
            gvResultsByGroup.MasterTemplate.ViewDefinition = tableViewDefinition3;
            gvResultsByGroup.Name = "gvResultsByGroup";
            gvResultsByGroup.ReadOnly = true;
            gvResultsByGroup.ShowCellErrors = false;
            gvResultsByGroup.ShowGroupPanel = false;
            gvResultsByGroup.CellFormatting += gvLV_CellFormatting;
            gvResultsByGroup.ViewCellFormatting += gvLV_CellFormatting;
            gvResultsByGroup.ContextMenuOpening += gvResultsByGroup_ContextMenuOpening;
            // 
            // btClose
            // 
            resources.ApplyResources(btClose, "btClose");
            btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btClose.Name = "btClose";
            btClose.Click += btClose_Click;
            // 
            // gbComposition
            // 
            gbComposition.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(gbComposition, "gbComposition");
            gbComposition.Controls.Add(pvComposition);
            gbComposition.Name = "gbComposition";
            // 
            // pvComposition
            // 
            resources.ApplyResources(pvComposition, "pvComposition");
            pvComposition.Controls.Add(pageCompositionLBPosGroup);
            pvComposition.Controls.Add(pageCompositionGroup);
            pvComposition.Name = "pvComposition";
            pvComposition.SelectedPage = pageCompositionLBPosGroup;
            ((Telerik.WinControls.UI.RadPageViewStripElement)pvComposition.GetChildAt(0)).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            // 
            // pageCompositionLBPosGroup
            // 
            pageCompositionLBPosGroup.Controls.Add(gvResultsByLG);
            pageCompositionLBPosGroup.ItemSize = new System.Drawing.SizeF(45F, 28F);
            resources.ApplyResources(pageCompositionLBPosGroup, "pageCompositionLBPosGroup");
            pageCompositionLBPosGroup.Name = "pageCompositionLBPosGroup";
            // 
            // pageCompositionGroup
            // 
            pageCompositionGroup.Controls.Add(gvResultsByGroup);
            pageCompositionGroup.ItemSize = new System.Drawing.SizeF(98F, 28F);
            resources.ApplyResources(pageCompositionGroup, "pageCompositionGroup");
            pageCompositionGroup.Name = "pageCompositionGroup";
            // 
            // gbEstimate
            // 
            gbEstimate.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(gbEstimate, "gbEstimate");
            gbEstimate.Controls.Add(btExportLV);
            gbEstimate.Controls.Add(btPositionAttributes);
            gbEstimate.Controls.Add(btSumClear);
            gbEstimate.Controls.Add(btSumAdd);
            gbEstimate.Controls.Add(tbSum);
            gbEstimate.Controls.Add(btSumSubstract);
            gbEstimate.Controls.Add(cbGroupByStep);
            gbEstimate.Controls.Add(btEstimatePositionSearchClear);
            gbEstimate.Controls.Add(tbEstimatePositionSearch);
            gbEstimate.Controls.Add(btEstimatesShowPositionInfo);
            gbEstimate.Controls.Add(lGroupValue);
            gbEstimate.Controls.Add(lGroup);
            gbEstimate.Controls.Add(lLGGroupValue);
            gbEstimate.Controls.Add(lLGGroup);
            gbEstimate.Controls.Add(rbLVShowSinglePrice);
            gbEstimate.Controls.Add(rbLVShowTotalPrice);
            gbEstimate.Controls.Add(gvLV);
            gbEstimate.Name = "gbEstimate";
            // 
            // btChangeConstraints
            // 
            resources.ApplyResources(btChangeConstraints, "btChangeConstraints");
            btChangeConstraints.Name = "btChangeConstraints";
            btChangeConstraints.Click += btChangeConstraints_Click;
            // 
            // btPositionAttributes
            // 
            resources.ApplyResources(btPositionAttributes, "btPositionAttributes");
            btPositionAttributes.Name = "btPositionAttributes";
            btPositionAttributes.Click += btPositionAttributes_Click;
            // 
            // btSumClear
            // 
            resources.ApplyResources(btSumClear, "btSumClear");
            btSumClear.Name = "btSumClear";
            btSumClear.Click += btSumClear_Click;
            // 
            // btSumAdd
            // 
            resources.ApplyResources(btSumAdd, "btSumAdd");
            btSumAdd.Name = "btSumAdd";
            btSumAdd.Click += btSumAdd_Click;
            // 
            // tbSum
            // 
            resources.ApplyResources(tbSum, "tbSum");
            tbSum.Name = "tbSum";
            tbSum.ReadOnly = true;
            // 
            // btSumSubstract
            // 
            resources.ApplyResources(btSumSubstract, "btSumSubstract");
            btSumSubstract.Name = "btSumSubstract";
            btSumSubstract.Click += btSumSubstract_Click;
            // 
            // cbGroupByStep
            // 
            resources.ApplyResources(cbGroupByStep, "cbGroupByStep");
            cbGroupByStep.CheckState = System.Windows.Forms.CheckState.Checked;
            cbGroupByStep.Name = "cbGroupByStep";
            cbGroupByStep.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            cbGroupByStep.ToggleStateChanged += cbGroupByStep_ToggleStateChanged;
            // 
            // btEstimatePositionSearchClear
            // 
            resources.ApplyResources(btEstimatePositionSearchClear, "btEstimatePositionSearchClear");
            btEstimatePositionSearchClear.Name = "btEstimatePositionSearchClear";
            btEstimatePositionSearchClear.Click += btEstimatePositionSearchClear_Click;
            // 
            // tbEstimatePositionSearch
            // 
            resources.ApplyResources(tbEstimatePositionSearch, "tbEstimatePositionSearch");
            tbEstimatePositionSearch.Name = "tbEstimatePositionSearch";
            tbEstimatePositionSearch.TextChanged += tbEstimatePositionSearch_TextChanged;
            tbEstimatePositionSearch.KeyUp += tbEstimatePositionSearch_KeyUp;
            // 
            // btEstimatesShowPositionInfo
            // 
            resources.ApplyResources(btEstimatesShowPositionInfo, "btEstimatesShowPositionInfo");
            btEstimatesShowPositionInfo.Name = "btEstimatesShowPositionInfo";
            btEstimatesShowPositionInfo.Click += btEstimatesShowPositionInfo_Click;
            // 
            // btExportLV
            // 
            resources.ApplyResources(btExportLV, "btExportLV");
            btExportLV.Name = "btExportLV";
            btExportLV.Click += btExportLV_Click;
            // 
            // lConstraintsActive
            // 
            resources.ApplyResources(lConstraintsActive, "lConstraintsActive");
            lConstraintsActive.Name = "lConstraintsActive";
            // 
            // lGroupValue
            // 
            resources.ApplyResources(lGroupValue, "lGroupValue");
            lGroupValue.BackColor = System.Drawing.Color.Transparent;
            lGroupValue.Name = "lGroupValue";
            // 
            // lGroup
            // 
            resources.ApplyResources(lGroup, "lGroup");
            lGroup.Name = "lGroup";
            // 
            // lLGGroupValue
            // 
            resources.ApplyResources(lLGGroupValue, "lLGGroupValue");
            lLGGroupValue.BackColor = System.Drawing.Color.Transparent;
            lLGGroupValue.Name = "lLGGroupValue";
            // 
            // lLGGroup
            // 
            resources.ApplyResources(lLGGroup, "lLGGroup");
            lLGGroup.Name = "lLGGroup";
            // 
            // rbLVShowSinglePrice
            // 
            resources.ApplyResources(rbLVShowSinglePrice, "rbLVShowSinglePrice");
            rbLVShowSinglePrice.CheckState = System.Windows.Forms.CheckState.Checked;
            rbLVShowSinglePrice.Name = "rbLVShowSinglePrice";
            rbLVShowSinglePrice.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            rbLVShowSinglePrice.ToggleStateChanged += rbLVShowSinglePrice_ToggleStateChanged;
            // 
            // rbLVShowTotalPrice
            // 
            resources.ApplyResources(rbLVShowTotalPrice, "rbLVShowTotalPrice");
            rbLVShowTotalPrice.Name = "rbLVShowTotalPrice";
            rbLVShowTotalPrice.ToggleStateChanged += rbLVShowTotalPrice_ToggleStateChanged;
            // 
            // gbDetails
            // 
            gbDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(gbDetails, "gbDetails");
            gbDetails.Controls.Add(lTotalInclDiscount);
            gbDetails.Controls.Add(lVATPercentage);
            gbDetails.Controls.Add(lVAT);
            gbDetails.Controls.Add(lDiscountPercentage);
            gbDetails.Controls.Add(lDiscount);
            gbDetails.Controls.Add(lDiscountValue);
            gbDetails.Controls.Add(lTotalInclDiscountValue);
            gbDetails.Controls.Add(lCalcHours);
            gbDetails.Controls.Add(lCalcHoursValue);
            gbDetails.Controls.Add(lCubicMeterPriceUBR);
            gbDetails.Controls.Add(lCubicMeterPriceValue);
            gbDetails.Controls.Add(lCubicMeterPrice);
            gbDetails.Controls.Add(lUBR);
            gbDetails.Controls.Add(lPartPRPercent);
            gbDetails.Controls.Add(lPartBMPercent);
            gbDetails.Controls.Add(lVATValue);
            gbDetails.Controls.Add(lPartPRValue);
            gbDetails.Controls.Add(lPartPR);
            gbDetails.Controls.Add(lPartBMValue);
            gbDetails.Controls.Add(lPartBM);
            gbDetails.Controls.Add(lSquareMeterPriceNFL);
            gbDetails.Controls.Add(lSquareMeterPriceValue);
            gbDetails.Controls.Add(lProjectTotalIncVatValue);
            gbDetails.Controls.Add(lProjectTotalIncVat);
            gbDetails.Controls.Add(lSquareMeterPrice);
            gbDetails.Controls.Add(lNFL);
            gbDetails.Controls.Add(lProjectTotalExVatValue);
            gbDetails.Controls.Add(lProjectTotalExVat);
            gbDetails.Controls.Add(lTotalOtherValue);
            gbDetails.Controls.Add(lTotalOther);
            gbDetails.Controls.Add(lTotalWagesValue);
            gbDetails.Controls.Add(lTotalWages);
            gbDetails.Controls.Add(lFrameTotal);
            gbDetails.Controls.Add(label1);
            gbDetails.Controls.Add(label2);
            gbDetails.Name = "gbDetails";
            // 
            // lTotalInclDiscount
            // 
            resources.ApplyResources(lTotalInclDiscount, "lTotalInclDiscount");
            lTotalInclDiscount.Name = "lTotalInclDiscount";
            // 
            // lVATPercentage
            // 
            resources.ApplyResources(lVATPercentage, "lVATPercentage");
            lVATPercentage.BackColor = System.Drawing.Color.Transparent;
            lVATPercentage.Name = "lVATPercentage";
            // 
            // lVAT
            // 
            resources.ApplyResources(lVAT, "lVAT");
            lVAT.Name = "lVAT";
            // 
            // lDiscountPercentage
            // 
            resources.ApplyResources(lDiscountPercentage, "lDiscountPercentage");
            lDiscountPercentage.BackColor = System.Drawing.Color.Transparent;
            lDiscountPercentage.Name = "lDiscountPercentage";
            // 
            // lDiscount
            // 
            resources.ApplyResources(lDiscount, "lDiscount");
            lDiscount.Name = "lDiscount";
            // 
            // lDiscountValue
            // 
            resources.ApplyResources(lDiscountValue, "lDiscountValue");
            lDiscountValue.BackColor = System.Drawing.Color.Transparent;
            lDiscountValue.Name = "lDiscountValue";
            // 
            // lTotalInclDiscountValue
            // 
            resources.ApplyResources(lTotalInclDiscountValue, "lTotalInclDiscountValue");
            lTotalInclDiscountValue.BackColor = System.Drawing.Color.Transparent;
            lTotalInclDiscountValue.Name = "lTotalInclDiscountValue";
            // 
            // lCalcHours
            // 
            resources.ApplyResources(lCalcHours, "lCalcHours");
            lCalcHours.Name = "lCalcHours";
            // 
            // lCalcHoursValue
            // 
            resources.ApplyResources(lCalcHoursValue, "lCalcHoursValue");
            lCalcHoursValue.BackColor = System.Drawing.Color.Transparent;
            lCalcHoursValue.Name = "lCalcHoursValue";
            // 
            // lCubicMeterPriceUBR
            // 
            resources.ApplyResources(lCubicMeterPriceUBR, "lCubicMeterPriceUBR");
            lCubicMeterPriceUBR.BackColor = System.Drawing.Color.Transparent;
            lCubicMeterPriceUBR.Name = "lCubicMeterPriceUBR";
            // 
            // lCubicMeterPriceValue
            // 
            resources.ApplyResources(lCubicMeterPriceValue, "lCubicMeterPriceValue");
            lCubicMeterPriceValue.BackColor = System.Drawing.Color.Transparent;
            lCubicMeterPriceValue.Name = "lCubicMeterPriceValue";
            // 
            // lCubicMeterPrice
            // 
            resources.ApplyResources(lCubicMeterPrice, "lCubicMeterPrice");
            lCubicMeterPrice.Name = "lCubicMeterPrice";
            // 
            // lUBR
            // 
            resources.ApplyResources(lUBR, "lUBR");
            lUBR.Name = "lUBR";
            // 
            // lPartPRPercent
            // 
            resources.ApplyResources(lPartPRPercent, "lPartPRPercent");
            lPartPRPercent.Name = "lPartPRPercent";
            // 
            // lPartBMPercent
            // 
            resources.ApplyResources(lPartBMPercent, "lPartBMPercent");
            lPartBMPercent.Name = "lPartBMPercent";
            // 
            // lVATValue
            // 
            resources.ApplyResources(lVATValue, "lVATValue");
            lVATValue.BackColor = System.Drawing.Color.Transparent;
            lVATValue.Name = "lVATValue";
            // 
            // lPartPRValue
            // 
            resources.ApplyResources(lPartPRValue, "lPartPRValue");
            lPartPRValue.BackColor = System.Drawing.Color.Transparent;
            lPartPRValue.Name = "lPartPRValue";
            // 
            // lPartPR
            // 
            resources.ApplyResources(lPartPR, "lPartPR");
            lPartPR.Name = "lPartPR";
            // 
            // lPartBMValue
            // 
            resources.ApplyResources(lPartBMValue, "lPartBMValue");
            lPartBMValue.BackColor = System.Drawing.Color.Transparent;
            lPartBMValue.Name = "lPartBMValue";
            // 
            // lPartBM
            // 
            resources.ApplyResources(lPartBM, "lPartBM");
            lPartBM.Name = "lPartBM";
            // 
            // lSquareMeterPriceNFL
            // 
            resources.ApplyResources(lSquareMeterPriceNFL, "lSquareMeterPriceNFL");
            lSquareMeterPriceNFL.BackColor = System.Drawing.Color.Transparent;
            lSquareMeterPriceNFL.Name = "lSquareMeterPriceNFL";
            // 
            // lSquareMeterPriceValue
            // 
            resources.ApplyResources(lSquareMeterPriceValue, "lSquareMeterPriceValue");
            lSquareMeterPriceValue.BackColor = System.Drawing.Color.Transparent;
            lSquareMeterPriceValue.Name = "lSquareMeterPriceValue";
            // 
            // lProjectTotalIncVatValue
            // 
            resources.ApplyResources(lProjectTotalIncVatValue, "lProjectTotalIncVatValue");
            lProjectTotalIncVatValue.BackColor = System.Drawing.Color.Transparent;
            lProjectTotalIncVatValue.Name = "lProjectTotalIncVatValue";
            // 
            // lProjectTotalIncVat
            // 
            resources.ApplyResources(lProjectTotalIncVat, "lProjectTotalIncVat");
            lProjectTotalIncVat.Name = "lProjectTotalIncVat";
            // 
            // lSquareMeterPrice
            // 
            resources.ApplyResources(lSquareMeterPrice, "lSquareMeterPrice");
            lSquareMeterPrice.Name = "lSquareMeterPrice";
            // 
            // lNFL
            // 
            resources.ApplyResources(lNFL, "lNFL");
            lNFL.Name = "lNFL";
            // 
            // lProjectTotalExVatValue
            // 
            resources.ApplyResources(lProjectTotalExVatValue, "lProjectTotalExVatValue");
            lProjectTotalExVatValue.BackColor = System.Drawing.Color.Transparent;
            lProjectTotalExVatValue.Name = "lProjectTotalExVatValue";
            // 
            // lProjectTotalExVat
            // 
            resources.ApplyResources(lProjectTotalExVat, "lProjectTotalExVat");
            lProjectTotalExVat.Name = "lProjectTotalExVat";
            // 
            // lTotalOtherValue
            // 
            resources.ApplyResources(lTotalOtherValue, "lTotalOtherValue");
            lTotalOtherValue.BackColor = System.Drawing.Color.Transparent;
            lTotalOtherValue.Name = "lTotalOtherValue";
            // 
            // lTotalOther
            // 
            resources.ApplyResources(lTotalOther, "lTotalOther");
            lTotalOther.Name = "lTotalOther";
            // 
            // lTotalWagesValue
            // 
            resources.ApplyResources(lTotalWagesValue, "lTotalWagesValue");
            lTotalWagesValue.BackColor = System.Drawing.Color.Transparent;
            lTotalWagesValue.Name = "lTotalWagesValue";
            // 
            // lTotalWages
            // 
            resources.ApplyResources(lTotalWages, "lTotalWages");
            lTotalWages.Name = "lTotalWages";
            // 
            // lFrameTotal
            // 
            lFrameTotal.BackColor = System.Drawing.Color.Transparent;
            lFrameTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(lFrameTotal, "lFrameTotal");
            lFrameTotal.Name = "lFrameTotal";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // scLV
            // 
            scLV.Controls.Add(panelProperties);
            scLV.Controls.Add(panelLV);
            resources.ApplyResources(scLV, "scLV");
            scLV.Name = "scLV";
            // 
            // 
            // 
            scLV.RootElement.MinSize = new System.Drawing.Size(25, 25);
            scLV.TabStop = false;
            // 
            // panelProperties
            // 
            panelProperties.Controls.Add(propsPos);
            resources.ApplyResources(panelProperties, "panelProperties");
            panelProperties.Name = "panelProperties";
            // 
            // 
            // 
            panelProperties.RootElement.MinSize = new System.Drawing.Size(25, 25);
            panelProperties.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.3074468F, 0F);
            panelProperties.SizeInfo.SplitterCorrection = new System.Drawing.Size(-189, 0);
            panelProperties.TabStop = false;
            // 
            // propsPos
            // 
            resources.ApplyResources(propsPos, "propsPos");
            propsPos.InterfaceParent = "LVDlg";
            propsPos.Name = "propsPos";
            // 
            // panelLV
            // 
            panelLV.Controls.Add(cbAutoRefresh);
            panelLV.Controls.Add(btRefresh);
            panelLV.Controls.Add(btChangeConstraints);
            panelLV.Controls.Add(gbEstimate);
            panelLV.Controls.Add(btClose);
            panelLV.Controls.Add(lConstraintsActive);
            panelLV.Controls.Add(gbComposition);
            panelLV.Controls.Add(gbDetails);
            resources.ApplyResources(panelLV, "panelLV");
            panelLV.Name = "panelLV";
            // 
            // 
            // 
            panelLV.RootElement.MinSize = new System.Drawing.Size(25, 25);
            panelLV.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.3074468F, 0F);
            panelLV.SizeInfo.SplitterCorrection = new System.Drawing.Size(189, 0);
            panelLV.TabStop = false;
            // 
            // btRefresh
            // 
            resources.ApplyResources(btRefresh, "btRefresh");
            btRefresh.Name = "btRefresh";
            btRefresh.Click += btRefresh_Click;
            // 
            // cbAutoRefresh
            // 
            resources.ApplyResources(cbAutoRefresh, "cbAutoRefresh");
            cbAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            cbAutoRefresh.Name = "cbAutoRefresh";
            cbAutoRefresh.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // LVDlg
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(scLV);
            Name = "LVDlg";
            // 
            // 
            // 
            RootElement.ApplyShapeToControl = true;
            ThemeName = "ControlDefault";
            FormClosing += LVDlg_FormClosing;
            Load += LVDlg_Load;
            Move += LVDlg_Move;
            Resize += LVDlg_Resize;
            ((System.ComponentModel.ISupportInitialize)gvLV.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvLV).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByLG.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByLG).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByGroup.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvResultsByGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)btClose).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbComposition).EndInit();
            gbComposition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pvComposition).EndInit();
            pvComposition.ResumeLayout(false);
            pageCompositionLBPosGroup.ResumeLayout(false);
            pageCompositionGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gbEstimate).EndInit();
            gbEstimate.ResumeLayout(false);
            gbEstimate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btChangeConstraints).EndInit();
            ((System.ComponentModel.ISupportInitialize)btPositionAttributes).EndInit();
            ((System.ComponentModel.ISupportInitialize)btSumClear).EndInit();
            ((System.ComponentModel.ISupportInitialize)btSumAdd).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbSum).EndInit();
            ((System.ComponentModel.ISupportInitialize)btSumSubstract).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbGroupByStep).EndInit();
            ((System.ComponentModel.ISupportInitialize)btEstimatePositionSearchClear).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbEstimatePositionSearch).EndInit();
            ((System.ComponentModel.ISupportInitialize)btEstimatesShowPositionInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)btExportLV).EndInit();
            ((System.ComponentModel.ISupportInitialize)lConstraintsActive).EndInit();
            ((System.ComponentModel.ISupportInitialize)lGroupValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)lLGGroupValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lLGGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbLVShowSinglePrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbLVShowTotalPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbDetails).EndInit();
            gbDetails.ResumeLayout(false);
            gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lTotalInclDiscount).EndInit();
            ((System.ComponentModel.ISupportInitialize)lVATPercentage).EndInit();
            ((System.ComponentModel.ISupportInitialize)lVAT).EndInit();
            ((System.ComponentModel.ISupportInitialize)lDiscountPercentage).EndInit();
            ((System.ComponentModel.ISupportInitialize)lDiscount).EndInit();
            ((System.ComponentModel.ISupportInitialize)lDiscountValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lTotalInclDiscountValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lCalcHours).EndInit();
            ((System.ComponentModel.ISupportInitialize)lCalcHoursValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPriceUBR).EndInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPriceValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lCubicMeterPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)lUBR).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartPRPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartBMPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)lVATValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartPRValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartPR).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartBMValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lPartBM).EndInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPriceNFL).EndInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPriceValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalIncVatValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalIncVat).EndInit();
            ((System.ComponentModel.ISupportInitialize)lSquareMeterPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)lNFL).EndInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalExVatValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lProjectTotalExVat).EndInit();
            ((System.ComponentModel.ISupportInitialize)lTotalOtherValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lTotalOther).EndInit();
            ((System.ComponentModel.ISupportInitialize)lTotalWagesValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)lTotalWages).EndInit();
            ((System.ComponentModel.ISupportInitialize)scLV).EndInit();
            scLV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelProperties).EndInit();
            panelProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelLV).EndInit();
            panelLV.ResumeLayout(false);
            panelLV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btRefresh).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbAutoRefresh).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
