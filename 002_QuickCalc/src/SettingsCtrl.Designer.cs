namespace QuickCalc {
    partial class SettingsCtrl {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsCtrl));
            this.gbDebugging = new Telerik.WinControls.UI.RadGroupBox();
            this.cbLogSQLqueries = new Telerik.WinControls.UI.RadCheckBox();
            this.cbDebugMode = new Telerik.WinControls.UI.RadCheckBox();
            this.cbComments = new Telerik.WinControls.UI.RadColorBox();
            this.gbCalcMassDialog = new Telerik.WinControls.UI.RadGroupBox();
            this.btResetCalcMassDlg = new Telerik.WinControls.UI.RadButton();
            this.lColorVariables = new Telerik.WinControls.UI.RadLabel();
            this.lColorComments = new Telerik.WinControls.UI.RadLabel();
            this.cbVariables = new Telerik.WinControls.UI.RadColorBox();
            this.gbMainForm = new Telerik.WinControls.UI.RadGroupBox();
            this.cbShowZeroCountsInTables = new Telerik.WinControls.UI.RadCheckBox();
            this.cbHideInactiveElePos_Prj = new Telerik.WinControls.UI.RadCheckBox();
            this.cbHideInactiveElePos_Cat = new Telerik.WinControls.UI.RadCheckBox();
            this.lHideInactiveElePos = new Telerik.WinControls.UI.RadLabel();
            this.lContainsVariableColor = new Telerik.WinControls.UI.RadLabel();
            this.seFontSize_Textbox = new Telerik.WinControls.UI.RadSpinEditor();
            this.cbContainsVariableColor = new Telerik.WinControls.UI.RadColorBox();
            this.lColorFactorFromReference = new Telerik.WinControls.UI.RadLabel();
            this.lFontSize_Textbox = new Telerik.WinControls.UI.RadLabel();
            this.seGridViewFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.cbColorFactorFromReference = new Telerik.WinControls.UI.RadColorBox();
            this.lGridViewFontSize = new Telerik.WinControls.UI.RadLabel();
            this.cbEnableToolTips = new Telerik.WinControls.UI.RadCheckBox();
            this.cbShowPriceBoxes = new Telerik.WinControls.UI.RadCheckBox();
            this.lColorPrice = new Telerik.WinControls.UI.RadLabel();
            this.lColorInactiveElementPosition = new Telerik.WinControls.UI.RadLabel();
            this.cbColorInactiveElementPosition = new Telerik.WinControls.UI.RadColorBox();
            this.lColorFavourites = new Telerik.WinControls.UI.RadLabel();
            this.cbFavourites = new Telerik.WinControls.UI.RadColorBox();
            this.lColorSystemVariables = new Telerik.WinControls.UI.RadLabel();
            this.cbSystemVariables = new Telerik.WinControls.UI.RadColorBox();
            this.cbShowUnitPriceInColumns = new Telerik.WinControls.UI.RadCheckBox();
            this.cbDocNeedsUpate = new Telerik.WinControls.UI.RadCheckBox();
            this.lColorLocked = new Telerik.WinControls.UI.RadLabel();
            this.cbDocNeedsUpateColor = new Telerik.WinControls.UI.RadColorBox();
            this.cbColorLocked = new Telerik.WinControls.UI.RadColorBox();
            this.lColorActiveWindow = new Telerik.WinControls.UI.RadLabel();
            this.cbActiveWindow = new Telerik.WinControls.UI.RadColorBox();
            this.lProjectElementColorAlternative = new Telerik.WinControls.UI.RadLabel();
            this.cbProjectElementColorAlternative = new Telerik.WinControls.UI.RadColorBox();
            this.lMainFormPriceNegativeColor = new Telerik.WinControls.UI.RadLabel();
            this.cbPriceNegative = new Telerik.WinControls.UI.RadColorBox();
            this.lMainFormPriceNullColor = new Telerik.WinControls.UI.RadLabel();
            this.cbPriceNull = new Telerik.WinControls.UI.RadColorBox();
            this.gbOther = new Telerik.WinControls.UI.RadGroupBox();
            this.rgbSearchInElements = new Telerik.WinControls.UI.RadGroupBox();
            this.cbSearchInLongtext = new Telerik.WinControls.UI.RadCheckBox();
            this.cbSearchInFactorString = new Telerik.WinControls.UI.RadCheckBox();
            this.cbHighlightWrongPriceGroup = new Telerik.WinControls.UI.RadCheckBox();
            this.cpHighlightWrongPriceGroupColor = new Telerik.WinControls.UI.RadColorBox();
            this.cbUsePriceGroups = new Telerik.WinControls.UI.RadCheckBox();
            this.cbAddPositionDescriptionAsElementDescription = new Telerik.WinControls.UI.RadCheckBox();
            this.rgbCopyActivation = new Telerik.WinControls.UI.RadGroupBox();
            this.rbCopyPositionActivationAsk = new Telerik.WinControls.UI.RadRadioButton();
            this.rbCopyPositionActivationNever = new Telerik.WinControls.UI.RadRadioButton();
            this.rbCopyPositionActivationAlways = new Telerik.WinControls.UI.RadRadioButton();
            this.btDbSelection = new Telerik.WinControls.UI.RadButton();
            this.cbOpenCheckListOnStart = new Telerik.WinControls.UI.RadCheckBox();
            this.cbOpenNotesOnStart = new Telerik.WinControls.UI.RadCheckBox();
            this.cbAskForCopyProjectElementChangesToRoot = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCheckForUpdatesOnStart = new Telerik.WinControls.UI.RadCheckBox();
            this.gbReport = new Telerik.WinControls.UI.RadGroupBox();
            this.lOpenPrintAttributes = new Telerik.WinControls.UI.RadLabel();
            this.lOpenPrintStyles = new Telerik.WinControls.UI.RadLabel();
            this.btOpenPrintAttributes = new Telerik.WinControls.UI.RadButton();
            this.btOpenPrintStyles = new Telerik.WinControls.UI.RadButton();
            this.lColorCommentsReport = new Telerik.WinControls.UI.RadLabel();
            this.cbCommentsReport = new Telerik.WinControls.UI.RadColorBox();
            this.gbLVDialog = new Telerik.WinControls.UI.RadGroupBox();
            this.cbLVDialogOpenModal = new Telerik.WinControls.UI.RadCheckBox();
            this.cbLVDialogUseIncrementalNumbering = new Telerik.WinControls.UI.RadCheckBox();
            this.tcSettings = new Telerik.WinControls.UI.RadPageView();
            this.pageGeneral = new Telerik.WinControls.UI.RadPageViewPage();
            this.gbAutoSave = new Telerik.WinControls.UI.RadGroupBox();
            this.btChooseAutosaveDirectory = new Telerik.WinControls.UI.RadButton();
            this.tbAutoSaveDirectory = new Telerik.WinControls.UI.RadTextBox();
            this.cbAutoSaveDirectoryPerProject = new Telerik.WinControls.UI.RadCheckBox();
            this.lAutoSaveDirectory = new Telerik.WinControls.UI.RadLabel();
            this.seAutosaveDeleteTreshhold = new Telerik.WinControls.UI.RadSpinEditor();
            this.lAutosaveDeleteTreshhold = new Telerik.WinControls.UI.RadLabel();
            this.seSaveCatalogueIntervall = new Telerik.WinControls.UI.RadSpinEditor();
            this.seSaveProjectIntervall = new Telerik.WinControls.UI.RadSpinEditor();
            this.lSaveCatalogueIntervall = new Telerik.WinControls.UI.RadLabel();
            this.lSaveProjectIntervall = new Telerik.WinControls.UI.RadLabel();
            this.cbSaveOnExit = new Telerik.WinControls.UI.RadCheckBox();
            this.pageUI = new Telerik.WinControls.UI.RadPageViewPage();
            this.gbPositionAttributes = new Telerik.WinControls.UI.RadGroupBox();
            this.sePosNameLengthWarn = new Telerik.WinControls.UI.RadSpinEditor();
            this.lWarnOnPosNameLength = new Telerik.WinControls.UI.RadLabel();
            this.pageOutput = new Telerik.WinControls.UI.RadPageViewPage();
            ((System.ComponentModel.ISupportInitialize)(this.gbDebugging)).BeginInit();
            this.gbDebugging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogSQLqueries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDebugMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalcMassDialog)).BeginInit();
            this.gbCalcMassDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btResetCalcMassDlg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMainForm)).BeginInit();
            this.gbMainForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowZeroCountsInTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideInactiveElePos_Prj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideInactiveElePos_Cat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHideInactiveElePos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lContainsVariableColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFontSize_Textbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContainsVariableColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorFactorFromReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFontSize_Textbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGridViewFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorFactorFromReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGridViewFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableToolTips)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPriceBoxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorInactiveElementPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorInactiveElementPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorFavourites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFavourites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorSystemVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSystemVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowUnitPriceInColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDocNeedsUpate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDocNeedsUpateColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorActiveWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActiveWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementColorAlternative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementColorAlternative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMainFormPriceNegativeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPriceNegative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMainFormPriceNullColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPriceNull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgbSearchInElements)).BeginInit();
            this.rgbSearchInElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchInLongtext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchInFactorString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHighlightWrongPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpHighlightWrongPriceGroupColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsePriceGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAddPositionDescriptionAsElementDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbCopyActivation)).BeginInit();
            this.rgbCopyActivation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationAsk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationNever)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationAlways)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDbSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOpenCheckListOnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOpenNotesOnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAskForCopyProjectElementChangesToRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckForUpdatesOnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lOpenPrintAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOpenPrintStyles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenPrintAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenPrintStyles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorCommentsReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCommentsReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLVDialog)).BeginInit();
            this.gbLVDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLVDialogOpenModal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLVDialogUseIncrementalNumbering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).BeginInit();
            this.tcSettings.SuspendLayout();
            this.pageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAutoSave)).BeginInit();
            this.gbAutoSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseAutosaveDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoSaveDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoSaveDirectoryPerProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAutoSaveDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosaveDeleteTreshhold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAutosaveDeleteTreshhold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSaveCatalogueIntervall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSaveProjectIntervall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSaveCatalogueIntervall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSaveProjectIntervall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaveOnExit)).BeginInit();
            this.pageUI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionAttributes)).BeginInit();
            this.gbPositionAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePosNameLengthWarn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWarnOnPosNameLength)).BeginInit();
            this.pageOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDebugging
            // 
            this.gbDebugging.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbDebugging, "gbDebugging");
            this.gbDebugging.Controls.Add(this.cbLogSQLqueries);
            this.gbDebugging.Controls.Add(this.cbDebugMode);
            this.gbDebugging.Name = "gbDebugging";
            // 
            // cbLogSQLqueries
            // 
            resources.ApplyResources(this.cbLogSQLqueries, "cbLogSQLqueries");
            this.cbLogSQLqueries.Name = "cbLogSQLqueries";
            this.cbLogSQLqueries.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbLogSQLqueries_ToggleStateChanged);
            // 
            // cbDebugMode
            // 
            resources.ApplyResources(this.cbDebugMode, "cbDebugMode");
            this.cbDebugMode.Name = "cbDebugMode";
            this.cbDebugMode.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbDebugMode_ToggleStateChanged);
            // 
            // cbComments
            // 
            resources.ApplyResources(this.cbComments, "cbComments");
            this.cbComments.Name = "cbComments";
            this.cbComments.ValueChanged += new System.EventHandler(this.cbComments_ValueChanged);
            // 
            // gbCalcMassDialog
            // 
            this.gbCalcMassDialog.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbCalcMassDialog, "gbCalcMassDialog");
            this.gbCalcMassDialog.Controls.Add(this.btResetCalcMassDlg);
            this.gbCalcMassDialog.Controls.Add(this.lColorVariables);
            this.gbCalcMassDialog.Controls.Add(this.lColorComments);
            this.gbCalcMassDialog.Controls.Add(this.cbVariables);
            this.gbCalcMassDialog.Controls.Add(this.cbComments);
            this.gbCalcMassDialog.Name = "gbCalcMassDialog";
            // 
            // btResetCalcMassDlg
            // 
            resources.ApplyResources(this.btResetCalcMassDlg, "btResetCalcMassDlg");
            this.btResetCalcMassDlg.Name = "btResetCalcMassDlg";
            this.btResetCalcMassDlg.Click += new System.EventHandler(this.btResetCalcMassDlg_Click);
            // 
            // lColorVariables
            // 
            resources.ApplyResources(this.lColorVariables, "lColorVariables");
            this.lColorVariables.Name = "lColorVariables";
            // 
            // lColorComments
            // 
            resources.ApplyResources(this.lColorComments, "lColorComments");
            this.lColorComments.Name = "lColorComments";
            // 
            // cbVariables
            // 
            resources.ApplyResources(this.cbVariables, "cbVariables");
            this.cbVariables.Name = "cbVariables";
            this.cbVariables.ValueChanged += new System.EventHandler(this.cbVariables_ValueChanged);
            // 
            // gbMainForm
            // 
            this.gbMainForm.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbMainForm, "gbMainForm");
            this.gbMainForm.Controls.Add(this.cbShowZeroCountsInTables);
            this.gbMainForm.Controls.Add(this.cbHideInactiveElePos_Prj);
            this.gbMainForm.Controls.Add(this.cbHideInactiveElePos_Cat);
            this.gbMainForm.Controls.Add(this.lHideInactiveElePos);
            this.gbMainForm.Controls.Add(this.lContainsVariableColor);
            this.gbMainForm.Controls.Add(this.seFontSize_Textbox);
            this.gbMainForm.Controls.Add(this.cbContainsVariableColor);
            this.gbMainForm.Controls.Add(this.lColorFactorFromReference);
            this.gbMainForm.Controls.Add(this.lFontSize_Textbox);
            this.gbMainForm.Controls.Add(this.seGridViewFontSize);
            this.gbMainForm.Controls.Add(this.cbColorFactorFromReference);
            this.gbMainForm.Controls.Add(this.lGridViewFontSize);
            this.gbMainForm.Controls.Add(this.cbEnableToolTips);
            this.gbMainForm.Controls.Add(this.cbShowPriceBoxes);
            this.gbMainForm.Controls.Add(this.lColorPrice);
            this.gbMainForm.Controls.Add(this.lColorInactiveElementPosition);
            this.gbMainForm.Controls.Add(this.cbColorInactiveElementPosition);
            this.gbMainForm.Controls.Add(this.lColorFavourites);
            this.gbMainForm.Controls.Add(this.cbFavourites);
            this.gbMainForm.Controls.Add(this.lColorSystemVariables);
            this.gbMainForm.Controls.Add(this.cbSystemVariables);
            this.gbMainForm.Controls.Add(this.cbShowUnitPriceInColumns);
            this.gbMainForm.Controls.Add(this.cbDocNeedsUpate);
            this.gbMainForm.Controls.Add(this.lColorLocked);
            this.gbMainForm.Controls.Add(this.cbDocNeedsUpateColor);
            this.gbMainForm.Controls.Add(this.cbColorLocked);
            this.gbMainForm.Controls.Add(this.lColorActiveWindow);
            this.gbMainForm.Controls.Add(this.cbActiveWindow);
            this.gbMainForm.Controls.Add(this.lProjectElementColorAlternative);
            this.gbMainForm.Controls.Add(this.cbProjectElementColorAlternative);
            this.gbMainForm.Controls.Add(this.lMainFormPriceNegativeColor);
            this.gbMainForm.Controls.Add(this.cbPriceNegative);
            this.gbMainForm.Controls.Add(this.lMainFormPriceNullColor);
            this.gbMainForm.Controls.Add(this.cbPriceNull);
            this.gbMainForm.Name = "gbMainForm";
            // 
            // cbShowZeroCountsInTables
            // 
            resources.ApplyResources(this.cbShowZeroCountsInTables, "cbShowZeroCountsInTables");
            this.cbShowZeroCountsInTables.Name = "cbShowZeroCountsInTables";
            this.cbShowZeroCountsInTables.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbShowZeroCountsInTables_ToggleStateChanged);
            // 
            // cbHideInactiveElePos_Prj
            // 
            resources.ApplyResources(this.cbHideInactiveElePos_Prj, "cbHideInactiveElePos_Prj");
            this.cbHideInactiveElePos_Prj.Name = "cbHideInactiveElePos_Prj";
            this.cbHideInactiveElePos_Prj.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbHideInactiveElePos_Prj_ToggleStateChanged);
            // 
            // cbHideInactiveElePos_Cat
            // 
            resources.ApplyResources(this.cbHideInactiveElePos_Cat, "cbHideInactiveElePos_Cat");
            this.cbHideInactiveElePos_Cat.Name = "cbHideInactiveElePos_Cat";
            this.cbHideInactiveElePos_Cat.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbHideInactiveElePos_Cat_ToggleStateChanged);
            // 
            // lHideInactiveElePos
            // 
            resources.ApplyResources(this.lHideInactiveElePos, "lHideInactiveElePos");
            this.lHideInactiveElePos.Name = "lHideInactiveElePos";
            // 
            // lContainsVariableColor
            // 
            resources.ApplyResources(this.lContainsVariableColor, "lContainsVariableColor");
            this.lContainsVariableColor.Name = "lContainsVariableColor";
            // 
            // seFontSize_Textbox
            // 
            resources.ApplyResources(this.seFontSize_Textbox, "seFontSize_Textbox");
            this.seFontSize_Textbox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seFontSize_Textbox.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seFontSize_Textbox.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seFontSize_Textbox.Name = "seFontSize_Textbox";
            this.seFontSize_Textbox.NullableValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seFontSize_Textbox.TabStop = false;
            this.seFontSize_Textbox.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seFontSize_Textbox.ValueChanged += new System.EventHandler(this.seFontSize_Textbox_ValueChanged);
            // 
            // cbContainsVariableColor
            // 
            resources.ApplyResources(this.cbContainsVariableColor, "cbContainsVariableColor");
            this.cbContainsVariableColor.Name = "cbContainsVariableColor";
            this.cbContainsVariableColor.ValueChanged += new System.EventHandler(this.cbContainsVariableColor_ValueChanged);
            // 
            // lColorFactorFromReference
            // 
            resources.ApplyResources(this.lColorFactorFromReference, "lColorFactorFromReference");
            this.lColorFactorFromReference.Name = "lColorFactorFromReference";
            // 
            // lFontSize_Textbox
            // 
            resources.ApplyResources(this.lFontSize_Textbox, "lFontSize_Textbox");
            this.lFontSize_Textbox.Name = "lFontSize_Textbox";
            // 
            // seGridViewFontSize
            // 
            resources.ApplyResources(this.seGridViewFontSize, "seGridViewFontSize");
            this.seGridViewFontSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seGridViewFontSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seGridViewFontSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seGridViewFontSize.Name = "seGridViewFontSize";
            this.seGridViewFontSize.NullableValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seGridViewFontSize.TabStop = false;
            this.seGridViewFontSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seGridViewFontSize.ValueChanged += new System.EventHandler(this.seGridViewFontSize_ValueChanged);
            // 
            // cbColorFactorFromReference
            // 
            resources.ApplyResources(this.cbColorFactorFromReference, "cbColorFactorFromReference");
            this.cbColorFactorFromReference.Name = "cbColorFactorFromReference";
            this.cbColorFactorFromReference.ValueChanged += new System.EventHandler(this.cbColorFactorFromReference_ValueChanged);
            // 
            // lGridViewFontSize
            // 
            resources.ApplyResources(this.lGridViewFontSize, "lGridViewFontSize");
            this.lGridViewFontSize.Name = "lGridViewFontSize";
            // 
            // cbEnableToolTips
            // 
            resources.ApplyResources(this.cbEnableToolTips, "cbEnableToolTips");
            this.cbEnableToolTips.Name = "cbEnableToolTips";
            this.cbEnableToolTips.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbEnableToolTips_ToggleStateChanged);
            // 
            // cbShowPriceBoxes
            // 
            resources.ApplyResources(this.cbShowPriceBoxes, "cbShowPriceBoxes");
            this.cbShowPriceBoxes.Name = "cbShowPriceBoxes";
            this.cbShowPriceBoxes.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbShowPriceBoxes_ToggleStateChanged);
            // 
            // lColorPrice
            // 
            resources.ApplyResources(this.lColorPrice, "lColorPrice");
            this.lColorPrice.Name = "lColorPrice";
            // 
            // lColorInactiveElementPosition
            // 
            resources.ApplyResources(this.lColorInactiveElementPosition, "lColorInactiveElementPosition");
            this.lColorInactiveElementPosition.Name = "lColorInactiveElementPosition";
            // 
            // cbColorInactiveElementPosition
            // 
            resources.ApplyResources(this.cbColorInactiveElementPosition, "cbColorInactiveElementPosition");
            this.cbColorInactiveElementPosition.Name = "cbColorInactiveElementPosition";
            this.cbColorInactiveElementPosition.ValueChanged += new System.EventHandler(this.cbColorInactiveElementPosition_ValueChanged);
            // 
            // lColorFavourites
            // 
            resources.ApplyResources(this.lColorFavourites, "lColorFavourites");
            this.lColorFavourites.Name = "lColorFavourites";
            // 
            // cbFavourites
            // 
            resources.ApplyResources(this.cbFavourites, "cbFavourites");
            this.cbFavourites.Name = "cbFavourites";
            this.cbFavourites.ValueChanged += new System.EventHandler(this.cbFavourites_ValueChanged);
            // 
            // lColorSystemVariables
            // 
            resources.ApplyResources(this.lColorSystemVariables, "lColorSystemVariables");
            this.lColorSystemVariables.Name = "lColorSystemVariables";
            // 
            // cbSystemVariables
            // 
            resources.ApplyResources(this.cbSystemVariables, "cbSystemVariables");
            this.cbSystemVariables.Name = "cbSystemVariables";
            this.cbSystemVariables.ValueChanged += new System.EventHandler(this.cbSystemVariables_ValueChanged);
            // 
            // cbShowUnitPriceInColumns
            // 
            resources.ApplyResources(this.cbShowUnitPriceInColumns, "cbShowUnitPriceInColumns");
            this.cbShowUnitPriceInColumns.Name = "cbShowUnitPriceInColumns";
            this.cbShowUnitPriceInColumns.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbShowUnitPriceInColumns_ToggleStateChanged);
            // 
            // cbDocNeedsUpate
            // 
            resources.ApplyResources(this.cbDocNeedsUpate, "cbDocNeedsUpate");
            this.cbDocNeedsUpate.Name = "cbDocNeedsUpate";
            this.cbDocNeedsUpate.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbDocNeedsUpate_ToggleStateChanged);
            // 
            // lColorLocked
            // 
            resources.ApplyResources(this.lColorLocked, "lColorLocked");
            this.lColorLocked.Name = "lColorLocked";
            // 
            // cbDocNeedsUpateColor
            // 
            resources.ApplyResources(this.cbDocNeedsUpateColor, "cbDocNeedsUpateColor");
            this.cbDocNeedsUpateColor.Name = "cbDocNeedsUpateColor";
            this.cbDocNeedsUpateColor.ValueChanged += new System.EventHandler(this.cbDocNeedsUpate_ValueChanged);
            // 
            // cbColorLocked
            // 
            resources.ApplyResources(this.cbColorLocked, "cbColorLocked");
            this.cbColorLocked.Name = "cbColorLocked";
            this.cbColorLocked.ValueChanged += new System.EventHandler(this.cbColorLocked_ValueChanged);
            // 
            // lColorActiveWindow
            // 
            resources.ApplyResources(this.lColorActiveWindow, "lColorActiveWindow");
            this.lColorActiveWindow.Name = "lColorActiveWindow";
            // 
            // cbActiveWindow
            // 
            resources.ApplyResources(this.cbActiveWindow, "cbActiveWindow");
            this.cbActiveWindow.Name = "cbActiveWindow";
            this.cbActiveWindow.ValueChanged += new System.EventHandler(this.cbActiveWindow_ValueChanged);
            // 
            // lProjectElementColorAlternative
            // 
            resources.ApplyResources(this.lProjectElementColorAlternative, "lProjectElementColorAlternative");
            this.lProjectElementColorAlternative.Name = "lProjectElementColorAlternative";
            // 
            // cbProjectElementColorAlternative
            // 
            resources.ApplyResources(this.cbProjectElementColorAlternative, "cbProjectElementColorAlternative");
            this.cbProjectElementColorAlternative.Name = "cbProjectElementColorAlternative";
            this.cbProjectElementColorAlternative.ValueChanged += new System.EventHandler(this.cbProjectElementColorAlternative_ValueChanged);
            // 
            // lMainFormPriceNegativeColor
            // 
            resources.ApplyResources(this.lMainFormPriceNegativeColor, "lMainFormPriceNegativeColor");
            this.lMainFormPriceNegativeColor.Name = "lMainFormPriceNegativeColor";
            // 
            // cbPriceNegative
            // 
            resources.ApplyResources(this.cbPriceNegative, "cbPriceNegative");
            this.cbPriceNegative.Name = "cbPriceNegative";
            this.cbPriceNegative.ValueChanged += new System.EventHandler(this.cbPriceNegative_ValueChanged);
            // 
            // lMainFormPriceNullColor
            // 
            resources.ApplyResources(this.lMainFormPriceNullColor, "lMainFormPriceNullColor");
            this.lMainFormPriceNullColor.Name = "lMainFormPriceNullColor";
            // 
            // cbPriceNull
            // 
            resources.ApplyResources(this.cbPriceNull, "cbPriceNull");
            this.cbPriceNull.Name = "cbPriceNull";
            this.cbPriceNull.ValueChanged += new System.EventHandler(this.cbPriceNull_ValueChanged);
            // 
            // gbOther
            // 
            this.gbOther.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.rgbSearchInElements);
            this.gbOther.Controls.Add(this.cbHighlightWrongPriceGroup);
            this.gbOther.Controls.Add(this.cpHighlightWrongPriceGroupColor);
            this.gbOther.Controls.Add(this.cbUsePriceGroups);
            this.gbOther.Controls.Add(this.cbAddPositionDescriptionAsElementDescription);
            this.gbOther.Controls.Add(this.rgbCopyActivation);
            this.gbOther.Controls.Add(this.btDbSelection);
            this.gbOther.Controls.Add(this.cbOpenCheckListOnStart);
            this.gbOther.Controls.Add(this.cbOpenNotesOnStart);
            this.gbOther.Controls.Add(this.cbAskForCopyProjectElementChangesToRoot);
            this.gbOther.Controls.Add(this.cbCheckForUpdatesOnStart);
            this.gbOther.Name = "gbOther";
            // 
            // rgbSearchInElements
            // 
            this.rgbSearchInElements.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.rgbSearchInElements, "rgbSearchInElements");
            this.rgbSearchInElements.Controls.Add(this.cbSearchInLongtext);
            this.rgbSearchInElements.Controls.Add(this.cbSearchInFactorString);
            this.rgbSearchInElements.Name = "rgbSearchInElements";
            // 
            // cbSearchInLongtext
            // 
            resources.ApplyResources(this.cbSearchInLongtext, "cbSearchInLongtext");
            this.cbSearchInLongtext.Name = "cbSearchInLongtext";
            this.cbSearchInLongtext.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbSearchInLongtext_ToggleStateChanged);
            // 
            // cbSearchInFactorString
            // 
            resources.ApplyResources(this.cbSearchInFactorString, "cbSearchInFactorString");
            this.cbSearchInFactorString.Name = "cbSearchInFactorString";
            this.cbSearchInFactorString.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbSearchInFactorString_ToggleStateChanged);
            // 
            // cbHighlightWrongPriceGroup
            // 
            resources.ApplyResources(this.cbHighlightWrongPriceGroup, "cbHighlightWrongPriceGroup");
            this.cbHighlightWrongPriceGroup.Name = "cbHighlightWrongPriceGroup";
            this.cbHighlightWrongPriceGroup.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbHighlightWrongPriceGroup_ToggleStateChanged);
            // 
            // cpHighlightWrongPriceGroupColor
            // 
            resources.ApplyResources(this.cpHighlightWrongPriceGroupColor, "cpHighlightWrongPriceGroupColor");
            this.cpHighlightWrongPriceGroupColor.Name = "cpHighlightWrongPriceGroupColor";
            this.cpHighlightWrongPriceGroupColor.ValueChanged += new System.EventHandler(this.cpHighlightWrongPriceGroupColor_ValueChanged);
            // 
            // cbUsePriceGroups
            // 
            resources.ApplyResources(this.cbUsePriceGroups, "cbUsePriceGroups");
            this.cbUsePriceGroups.Name = "cbUsePriceGroups";
            this.cbUsePriceGroups.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbUsePriceGroups_ToggleStateChanged);
            // 
            // cbAddPositionDescriptionAsElementDescription
            // 
            resources.ApplyResources(this.cbAddPositionDescriptionAsElementDescription, "cbAddPositionDescriptionAsElementDescription");
            this.cbAddPositionDescriptionAsElementDescription.Name = "cbAddPositionDescriptionAsElementDescription";
            this.cbAddPositionDescriptionAsElementDescription.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbAddPositionDescriptionAsElementDescription_ToggleStateChanged);
            // 
            // rgbCopyActivation
            // 
            this.rgbCopyActivation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.rgbCopyActivation, "rgbCopyActivation");
            this.rgbCopyActivation.Controls.Add(this.rbCopyPositionActivationAsk);
            this.rgbCopyActivation.Controls.Add(this.rbCopyPositionActivationNever);
            this.rgbCopyActivation.Controls.Add(this.rbCopyPositionActivationAlways);
            this.rgbCopyActivation.Name = "rgbCopyActivation";
            // 
            // rbCopyPositionActivationAsk
            // 
            resources.ApplyResources(this.rbCopyPositionActivationAsk, "rbCopyPositionActivationAsk");
            this.rbCopyPositionActivationAsk.Name = "rbCopyPositionActivationAsk";
            this.rbCopyPositionActivationAsk.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbCopyPositionActivationAlways_ToggleStateChanged);
            // 
            // rbCopyPositionActivationNever
            // 
            resources.ApplyResources(this.rbCopyPositionActivationNever, "rbCopyPositionActivationNever");
            this.rbCopyPositionActivationNever.Name = "rbCopyPositionActivationNever";
            this.rbCopyPositionActivationNever.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbCopyPositionActivationAlways_ToggleStateChanged);
            // 
            // rbCopyPositionActivationAlways
            // 
            resources.ApplyResources(this.rbCopyPositionActivationAlways, "rbCopyPositionActivationAlways");
            this.rbCopyPositionActivationAlways.Name = "rbCopyPositionActivationAlways";
            this.rbCopyPositionActivationAlways.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbCopyPositionActivationAlways_ToggleStateChanged);
            // 
            // btDbSelection
            // 
            resources.ApplyResources(this.btDbSelection, "btDbSelection");
            this.btDbSelection.Name = "btDbSelection";
            this.btDbSelection.Click += new System.EventHandler(this.btDbSelection_Click);
            // 
            // cbOpenCheckListOnStart
            // 
            resources.ApplyResources(this.cbOpenCheckListOnStart, "cbOpenCheckListOnStart");
            this.cbOpenCheckListOnStart.Name = "cbOpenCheckListOnStart";
            this.cbOpenCheckListOnStart.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbOpenCheckListOnStart_ToggleStateChanged);
            // 
            // cbOpenNotesOnStart
            // 
            resources.ApplyResources(this.cbOpenNotesOnStart, "cbOpenNotesOnStart");
            this.cbOpenNotesOnStart.Name = "cbOpenNotesOnStart";
            this.cbOpenNotesOnStart.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbOpenNotesOnStart_ToggleStateChanged);
            // 
            // cbAskForCopyProjectElementChangesToRoot
            // 
            resources.ApplyResources(this.cbAskForCopyProjectElementChangesToRoot, "cbAskForCopyProjectElementChangesToRoot");
            this.cbAskForCopyProjectElementChangesToRoot.Name = "cbAskForCopyProjectElementChangesToRoot";
            this.cbAskForCopyProjectElementChangesToRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbAskForCopyProjectElementChangesToRoot_ToggleStateChanged);
            // 
            // cbCheckForUpdatesOnStart
            // 
            resources.ApplyResources(this.cbCheckForUpdatesOnStart, "cbCheckForUpdatesOnStart");
            this.cbCheckForUpdatesOnStart.Name = "cbCheckForUpdatesOnStart";
            this.cbCheckForUpdatesOnStart.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbCheckForUpdatesOnStart_ToggleStateChanged);
            // 
            // gbReport
            // 
            this.gbReport.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.lOpenPrintAttributes);
            this.gbReport.Controls.Add(this.lOpenPrintStyles);
            this.gbReport.Controls.Add(this.btOpenPrintAttributes);
            this.gbReport.Controls.Add(this.btOpenPrintStyles);
            this.gbReport.Controls.Add(this.lColorCommentsReport);
            this.gbReport.Controls.Add(this.cbCommentsReport);
            this.gbReport.Name = "gbReport";
            // 
            // lOpenPrintAttributes
            // 
            resources.ApplyResources(this.lOpenPrintAttributes, "lOpenPrintAttributes");
            this.lOpenPrintAttributes.Name = "lOpenPrintAttributes";
            // 
            // lOpenPrintStyles
            // 
            resources.ApplyResources(this.lOpenPrintStyles, "lOpenPrintStyles");
            this.lOpenPrintStyles.Name = "lOpenPrintStyles";
            // 
            // btOpenPrintAttributes
            // 
            resources.ApplyResources(this.btOpenPrintAttributes, "btOpenPrintAttributes");
            this.btOpenPrintAttributes.Name = "btOpenPrintAttributes";
            this.btOpenPrintAttributes.Click += new System.EventHandler(this.btOpenPrintAttributes_Click);
            // 
            // btOpenPrintStyles
            // 
            resources.ApplyResources(this.btOpenPrintStyles, "btOpenPrintStyles");
            this.btOpenPrintStyles.Name = "btOpenPrintStyles";
            this.btOpenPrintStyles.Click += new System.EventHandler(this.btOpenPrintStyles_Click);
            // 
            // lColorCommentsReport
            // 
            resources.ApplyResources(this.lColorCommentsReport, "lColorCommentsReport");
            this.lColorCommentsReport.Name = "lColorCommentsReport";
            // 
            // cbCommentsReport
            // 
            resources.ApplyResources(this.cbCommentsReport, "cbCommentsReport");
            this.cbCommentsReport.Name = "cbCommentsReport";
            this.cbCommentsReport.ValueChanged += new System.EventHandler(this.cbCommentsReport_ValueChanged);
            // 
            // gbLVDialog
            // 
            this.gbLVDialog.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbLVDialog, "gbLVDialog");
            this.gbLVDialog.Controls.Add(this.cbLVDialogOpenModal);
            this.gbLVDialog.Controls.Add(this.cbLVDialogUseIncrementalNumbering);
            this.gbLVDialog.Name = "gbLVDialog";
            // 
            // cbLVDialogOpenModal
            // 
            resources.ApplyResources(this.cbLVDialogOpenModal, "cbLVDialogOpenModal");
            this.cbLVDialogOpenModal.Name = "cbLVDialogOpenModal";
            this.cbLVDialogOpenModal.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbLVDialogOpenModal_ToggleStateChanged);
            // 
            // cbLVDialogUseIncrementalNumbering
            // 
            resources.ApplyResources(this.cbLVDialogUseIncrementalNumbering, "cbLVDialogUseIncrementalNumbering");
            this.cbLVDialogUseIncrementalNumbering.Name = "cbLVDialogUseIncrementalNumbering";
            this.cbLVDialogUseIncrementalNumbering.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbLVDialogUseIncrementalNumbering_ToggleStateChanged);
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.pageGeneral);
            this.tcSettings.Controls.Add(this.pageUI);
            this.tcSettings.Controls.Add(this.pageOutput);
            resources.ApplyResources(this.tcSettings, "tcSettings");
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedPage = this.pageGeneral;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tcSettings.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            // 
            // pageGeneral
            // 
            this.pageGeneral.Controls.Add(this.gbAutoSave);
            this.pageGeneral.Controls.Add(this.gbOther);
            this.pageGeneral.Controls.Add(this.gbDebugging);
            this.pageGeneral.ItemSize = new System.Drawing.SizeF(55F, 28F);
            resources.ApplyResources(this.pageGeneral, "pageGeneral");
            this.pageGeneral.Name = "pageGeneral";
            // 
            // gbAutoSave
            // 
            this.gbAutoSave.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbAutoSave, "gbAutoSave");
            this.gbAutoSave.Controls.Add(this.btChooseAutosaveDirectory);
            this.gbAutoSave.Controls.Add(this.tbAutoSaveDirectory);
            this.gbAutoSave.Controls.Add(this.cbAutoSaveDirectoryPerProject);
            this.gbAutoSave.Controls.Add(this.lAutoSaveDirectory);
            this.gbAutoSave.Controls.Add(this.seAutosaveDeleteTreshhold);
            this.gbAutoSave.Controls.Add(this.lAutosaveDeleteTreshhold);
            this.gbAutoSave.Controls.Add(this.seSaveCatalogueIntervall);
            this.gbAutoSave.Controls.Add(this.seSaveProjectIntervall);
            this.gbAutoSave.Controls.Add(this.lSaveCatalogueIntervall);
            this.gbAutoSave.Controls.Add(this.lSaveProjectIntervall);
            this.gbAutoSave.Controls.Add(this.cbSaveOnExit);
            this.gbAutoSave.Name = "gbAutoSave";
            // 
            // btChooseAutosaveDirectory
            // 
            resources.ApplyResources(this.btChooseAutosaveDirectory, "btChooseAutosaveDirectory");
            this.btChooseAutosaveDirectory.Name = "btChooseAutosaveDirectory";
            this.btChooseAutosaveDirectory.Click += new System.EventHandler(this.btChooseAutosaveDirectory_Click);
            // 
            // tbAutoSaveDirectory
            // 
            resources.ApplyResources(this.tbAutoSaveDirectory, "tbAutoSaveDirectory");
            this.tbAutoSaveDirectory.Name = "tbAutoSaveDirectory";
            this.tbAutoSaveDirectory.ReadOnly = true;
            this.tbAutoSaveDirectory.TextChanged += new System.EventHandler(this.tbAutoSaveDirectory_TextChanged);
            // 
            // cbAutoSaveDirectoryPerProject
            // 
            resources.ApplyResources(this.cbAutoSaveDirectoryPerProject, "cbAutoSaveDirectoryPerProject");
            this.cbAutoSaveDirectoryPerProject.Name = "cbAutoSaveDirectoryPerProject";
            this.cbAutoSaveDirectoryPerProject.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbAutoSaveDirectoryPerProject_ToggleStateChanged);
            // 
            // lAutoSaveDirectory
            // 
            resources.ApplyResources(this.lAutoSaveDirectory, "lAutoSaveDirectory");
            this.lAutoSaveDirectory.Name = "lAutoSaveDirectory";
            // 
            // seAutosaveDeleteTreshhold
            // 
            resources.ApplyResources(this.seAutosaveDeleteTreshhold, "seAutosaveDeleteTreshhold");
            this.seAutosaveDeleteTreshhold.Name = "seAutosaveDeleteTreshhold";
            this.seAutosaveDeleteTreshhold.ValueChanged += new System.EventHandler(this.seAutosaveDeleteTreshhold_ValueChanged);
            // 
            // lAutosaveDeleteTreshhold
            // 
            resources.ApplyResources(this.lAutosaveDeleteTreshhold, "lAutosaveDeleteTreshhold");
            this.lAutosaveDeleteTreshhold.Name = "lAutosaveDeleteTreshhold";
            // 
            // seSaveCatalogueIntervall
            // 
            resources.ApplyResources(this.seSaveCatalogueIntervall, "seSaveCatalogueIntervall");
            this.seSaveCatalogueIntervall.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.seSaveCatalogueIntervall.Name = "seSaveCatalogueIntervall";
            this.seSaveCatalogueIntervall.ValueChanged += new System.EventHandler(this.seSaveCatalogueIntervall_ValueChanged);
            // 
            // seSaveProjectIntervall
            // 
            resources.ApplyResources(this.seSaveProjectIntervall, "seSaveProjectIntervall");
            this.seSaveProjectIntervall.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.seSaveProjectIntervall.Name = "seSaveProjectIntervall";
            this.seSaveProjectIntervall.ValueChanged += new System.EventHandler(this.seSaveProjectIntervall_ValueChanged);
            // 
            // lSaveCatalogueIntervall
            // 
            resources.ApplyResources(this.lSaveCatalogueIntervall, "lSaveCatalogueIntervall");
            this.lSaveCatalogueIntervall.Name = "lSaveCatalogueIntervall";
            // 
            // lSaveProjectIntervall
            // 
            resources.ApplyResources(this.lSaveProjectIntervall, "lSaveProjectIntervall");
            this.lSaveProjectIntervall.Name = "lSaveProjectIntervall";
            // 
            // cbSaveOnExit
            // 
            resources.ApplyResources(this.cbSaveOnExit, "cbSaveOnExit");
            this.cbSaveOnExit.Name = "cbSaveOnExit";
            this.cbSaveOnExit.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbSaveOnExit_ToggleStateChanged);
            // 
            // pageUI
            // 
            this.pageUI.Controls.Add(this.gbPositionAttributes);
            this.pageUI.Controls.Add(this.gbMainForm);
            this.pageUI.Controls.Add(this.gbCalcMassDialog);
            this.pageUI.ItemSize = new System.Drawing.SizeF(60F, 28F);
            resources.ApplyResources(this.pageUI, "pageUI");
            this.pageUI.Name = "pageUI";
            // 
            // gbPositionAttributes
            // 
            this.gbPositionAttributes.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbPositionAttributes, "gbPositionAttributes");
            this.gbPositionAttributes.Controls.Add(this.sePosNameLengthWarn);
            this.gbPositionAttributes.Controls.Add(this.lWarnOnPosNameLength);
            this.gbPositionAttributes.Name = "gbPositionAttributes";
            // 
            // sePosNameLengthWarn
            // 
            resources.ApplyResources(this.sePosNameLengthWarn, "sePosNameLengthWarn");
            this.sePosNameLengthWarn.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sePosNameLengthWarn.Name = "sePosNameLengthWarn";
            this.sePosNameLengthWarn.TabStop = false;
            this.sePosNameLengthWarn.ValueChanged += new System.EventHandler(this.sePosNameLengthWarn_ValueChanged);
            // 
            // lWarnOnPosNameLength
            // 
            resources.ApplyResources(this.lWarnOnPosNameLength, "lWarnOnPosNameLength");
            this.lWarnOnPosNameLength.Name = "lWarnOnPosNameLength";
            // 
            // pageOutput
            // 
            this.pageOutput.Controls.Add(this.gbLVDialog);
            this.pageOutput.Controls.Add(this.gbReport);
            this.pageOutput.ItemSize = new System.Drawing.SizeF(52F, 28F);
            resources.ApplyResources(this.pageOutput, "pageOutput");
            this.pageOutput.Name = "pageOutput";
            // 
            // SettingsCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcSettings);
            this.Name = "SettingsCtrl";
            this.Load += new System.EventHandler(this.SettingsCtrl_Load);

            ((System.ComponentModel.ISupportInitialize)(this.gbDebugging)).EndInit();
            this.gbDebugging.ResumeLayout(false);
            this.gbDebugging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogSQLqueries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDebugMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalcMassDialog)).EndInit();
            this.gbCalcMassDialog.ResumeLayout(false);
            this.gbCalcMassDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btResetCalcMassDlg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMainForm)).EndInit();
            this.gbMainForm.ResumeLayout(false);
            this.gbMainForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowZeroCountsInTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideInactiveElePos_Prj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideInactiveElePos_Cat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHideInactiveElePos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lContainsVariableColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFontSize_Textbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContainsVariableColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorFactorFromReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFontSize_Textbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGridViewFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorFactorFromReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGridViewFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableToolTips)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPriceBoxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorInactiveElementPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorInactiveElementPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorFavourites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFavourites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorSystemVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSystemVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowUnitPriceInColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDocNeedsUpate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDocNeedsUpateColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColorLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorActiveWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActiveWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementColorAlternative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementColorAlternative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMainFormPriceNegativeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPriceNegative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMainFormPriceNullColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPriceNull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgbSearchInElements)).EndInit();
            this.rgbSearchInElements.ResumeLayout(false);
            this.rgbSearchInElements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchInLongtext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchInFactorString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHighlightWrongPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpHighlightWrongPriceGroupColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsePriceGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAddPositionDescriptionAsElementDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbCopyActivation)).EndInit();
            this.rgbCopyActivation.ResumeLayout(false);
            this.rgbCopyActivation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationAsk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationNever)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCopyPositionActivationAlways)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDbSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOpenCheckListOnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOpenNotesOnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAskForCopyProjectElementChangesToRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckForUpdatesOnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lOpenPrintAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOpenPrintStyles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenPrintAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenPrintStyles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorCommentsReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCommentsReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLVDialog)).EndInit();
            this.gbLVDialog.ResumeLayout(false);
            this.gbLVDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLVDialogOpenModal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLVDialogUseIncrementalNumbering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).EndInit();
            this.tcSettings.ResumeLayout(false);
            this.pageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAutoSave)).EndInit();
            this.gbAutoSave.ResumeLayout(false);
            this.gbAutoSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseAutosaveDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoSaveDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoSaveDirectoryPerProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAutoSaveDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutosaveDeleteTreshhold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAutosaveDeleteTreshhold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSaveCatalogueIntervall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSaveProjectIntervall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSaveCatalogueIntervall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSaveProjectIntervall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaveOnExit)).EndInit();
            this.pageUI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionAttributes)).EndInit();
            this.gbPositionAttributes.ResumeLayout(false);
            this.gbPositionAttributes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePosNameLengthWarn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWarnOnPosNameLength)).EndInit();
            this.pageOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbDebugging;
        private Telerik.WinControls.UI.RadCheckBox cbDebugMode;
        private Telerik.WinControls.UI.RadColorBox cbComments;
        private Telerik.WinControls.UI.RadGroupBox gbCalcMassDialog;
        private Telerik.WinControls.UI.RadLabel lColorVariables;
        private Telerik.WinControls.UI.RadLabel lColorComments;
        private Telerik.WinControls.UI.RadColorBox cbVariables;
        private Telerik.WinControls.UI.RadButton btResetCalcMassDlg;
        private Telerik.WinControls.UI.RadGroupBox gbMainForm;
        private Telerik.WinControls.UI.RadLabel lMainFormPriceNullColor;
        private Telerik.WinControls.UI.RadColorBox cbPriceNull;
        private Telerik.WinControls.UI.RadLabel lMainFormPriceNegativeColor;
        private Telerik.WinControls.UI.RadColorBox cbPriceNegative;
        private Telerik.WinControls.UI.RadLabel lProjectElementColorAlternative;
        private Telerik.WinControls.UI.RadColorBox cbProjectElementColorAlternative;
        private Telerik.WinControls.UI.RadLabel lColorActiveWindow;
        private Telerik.WinControls.UI.RadColorBox cbActiveWindow;
        private Telerik.WinControls.UI.RadGroupBox gbOther;
        private Telerik.WinControls.UI.RadLabel lColorLocked;
        private Telerik.WinControls.UI.RadColorBox cbDocNeedsUpateColor;
        private Telerik.WinControls.UI.RadColorBox cbColorLocked;
        private Telerik.WinControls.UI.RadCheckBox cbDocNeedsUpate;
        private Telerik.WinControls.UI.RadCheckBox cbCheckForUpdatesOnStart;
        private Telerik.WinControls.UI.RadCheckBox cbShowUnitPriceInColumns;
        private Telerik.WinControls.UI.RadGroupBox gbReport;
        private Telerik.WinControls.UI.RadLabel lColorCommentsReport;
        private Telerik.WinControls.UI.RadColorBox cbCommentsReport;
        private Telerik.WinControls.UI.RadGroupBox gbLVDialog;
        private Telerik.WinControls.UI.RadCheckBox cbLVDialogUseIncrementalNumbering;
        private Telerik.WinControls.UI.RadCheckBox cbAskForCopyProjectElementChangesToRoot;
        private Telerik.WinControls.UI.RadPageView tcSettings;
        private Telerik.WinControls.UI.RadPageViewPage pageUI;
        private Telerik.WinControls.UI.RadPageViewPage pageOutput;
        private Telerik.WinControls.UI.RadPageViewPage pageGeneral;
        private Telerik.WinControls.UI.RadLabel lColorFavourites;
        private Telerik.WinControls.UI.RadColorBox cbFavourites;
        private Telerik.WinControls.UI.RadLabel lColorSystemVariables;
        private Telerik.WinControls.UI.RadColorBox cbSystemVariables;
        private Telerik.WinControls.UI.RadCheckBox cbOpenCheckListOnStart;
        private Telerik.WinControls.UI.RadCheckBox cbOpenNotesOnStart;
        private Telerik.WinControls.UI.RadLabel lOpenPrintAttributes;
        private Telerik.WinControls.UI.RadLabel lOpenPrintStyles;
        private Telerik.WinControls.UI.RadButton btOpenPrintAttributes;
        private Telerik.WinControls.UI.RadButton btOpenPrintStyles;
        private Telerik.WinControls.UI.RadGroupBox gbPositionAttributes;
        private Telerik.WinControls.UI.RadSpinEditor sePosNameLengthWarn;
        private Telerik.WinControls.UI.RadLabel lWarnOnPosNameLength;
        private Telerik.WinControls.UI.RadLabel lColorInactiveElementPosition;
        private Telerik.WinControls.UI.RadColorBox cbColorInactiveElementPosition;
        private Telerik.WinControls.UI.RadButton btDbSelection;
        private Telerik.WinControls.UI.RadGroupBox rgbCopyActivation;
        private Telerik.WinControls.UI.RadRadioButton rbCopyPositionActivationAsk;
        private Telerik.WinControls.UI.RadRadioButton rbCopyPositionActivationNever;
        private Telerik.WinControls.UI.RadRadioButton rbCopyPositionActivationAlways;
        private Telerik.WinControls.UI.RadCheckBox cbAddPositionDescriptionAsElementDescription;
        private Telerik.WinControls.UI.RadCheckBox cbUsePriceGroups;
        private Telerik.WinControls.UI.RadCheckBox cbHighlightWrongPriceGroup;
        private Telerik.WinControls.UI.RadColorBox cpHighlightWrongPriceGroupColor;
        private Telerik.WinControls.UI.RadLabel lColorPrice;
        private Telerik.WinControls.UI.RadCheckBox cbShowPriceBoxes;
        private Telerik.WinControls.UI.RadCheckBox cbEnableToolTips;
        private Telerik.WinControls.UI.RadCheckBox cbLogSQLqueries;
        private Telerik.WinControls.UI.RadCheckBox cbSearchInLongtext;
        private Telerik.WinControls.UI.RadCheckBox cbSearchInFactorString;
        private Telerik.WinControls.UI.RadGroupBox rgbSearchInElements;
        private Telerik.WinControls.UI.RadSpinEditor seGridViewFontSize;
        private Telerik.WinControls.UI.RadLabel lGridViewFontSize;
        private Telerik.WinControls.UI.RadLabel lColorFactorFromReference;
        private Telerik.WinControls.UI.RadColorBox cbColorFactorFromReference;
        private Telerik.WinControls.UI.RadSpinEditor seFontSize_Textbox;
        private Telerik.WinControls.UI.RadLabel lFontSize_Textbox;
        private Telerik.WinControls.UI.RadGroupBox gbAutoSave;
        private Telerik.WinControls.UI.RadLabel lSaveCatalogueIntervall;
        private Telerik.WinControls.UI.RadLabel lSaveProjectIntervall;
        private Telerik.WinControls.UI.RadCheckBox cbSaveOnExit;
        private Telerik.WinControls.UI.RadButton btChooseAutosaveDirectory;
        private Telerik.WinControls.UI.RadTextBox tbAutoSaveDirectory;
        private Telerik.WinControls.UI.RadCheckBox cbAutoSaveDirectoryPerProject;
        private Telerik.WinControls.UI.RadLabel lAutoSaveDirectory;
        private Telerik.WinControls.UI.RadSpinEditor seAutosaveDeleteTreshhold;
        private Telerik.WinControls.UI.RadLabel lAutosaveDeleteTreshhold;
        private Telerik.WinControls.UI.RadSpinEditor seSaveCatalogueIntervall;
        private Telerik.WinControls.UI.RadSpinEditor seSaveProjectIntervall;
        private Telerik.WinControls.UI.RadCheckBox cbLVDialogOpenModal;
        private Telerik.WinControls.UI.RadLabel lContainsVariableColor;
        private Telerik.WinControls.UI.RadColorBox cbContainsVariableColor;
        private Telerik.WinControls.UI.RadCheckBox cbHideInactiveElePos_Prj;
        private Telerik.WinControls.UI.RadCheckBox cbHideInactiveElePos_Cat;
        private Telerik.WinControls.UI.RadLabel lHideInactiveElePos;
        private Telerik.WinControls.UI.RadCheckBox cbShowZeroCountsInTables;
    }
}
