namespace QuickCalc
{
    partial class PositionRowDlg {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionRowDlg));
            this.tbName = new Telerik.WinControls.UI.RadTextBox();
            this.lName = new Telerik.WinControls.UI.RadLabel();
            this.lLongText = new Telerik.WinControls.UI.RadLabel();
            this.tbLongText = new Telerik.WinControls.UI.RadTextBox();
            this.lUnit = new Telerik.WinControls.UI.RadLabel();
            this.ddUnit = new Telerik.WinControls.UI.RadDropDownList();
            this.lFromCompany = new Telerik.WinControls.UI.RadLabel();
            this.tbFromCompany = new Telerik.WinControls.UI.RadTextBox();
            this.lDate = new Telerik.WinControls.UI.RadLabel();
            this.dtDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.lFromBuilding = new Telerik.WinControls.UI.RadLabel();
            this.tbFromBuilding = new Telerik.WinControls.UI.RadTextBox();
            this.ddBuildingStep = new Telerik.WinControls.UI.RadDropDownList();
            this.lBuildingStep = new Telerik.WinControls.UI.RadLabel();
            this.lHours = new Telerik.WinControls.UI.RadLabel();
            this.gbCalculation = new Telerik.WinControls.UI.RadGroupBox();
            this.tbCalcUnitPrice = new QuickCalc.CalcTextBox();
            this.btAddHoursRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd6Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd5Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd4Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd3Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAddOtherRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd2Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAdd1Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btAddWagesRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btHoursRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice6Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btHoursPercentage = new Telerik.WinControls.UI.RadButton();
            this.btPrice5Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice6Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPrice4Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice5Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPrice3Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice4Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPriceOtherRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice3Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPrice2Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btPriceOtherPercentage = new Telerik.WinControls.UI.RadButton();
            this.btPrice1Root = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice2Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPriceWagesRoot = new Telerik.WinControls.UI.RadToggleButton();
            this.btPrice1Percentage = new Telerik.WinControls.UI.RadButton();
            this.btPriceWagesChange = new Telerik.WinControls.UI.RadButton();
            this.tbWagesText = new Telerik.WinControls.UI.RadTextBox();
            this.tbOtherText = new Telerik.WinControls.UI.RadTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lSumOtherPrice = new Telerik.WinControls.UI.RadLabel();
            this.lSumOtherCosts = new Telerik.WinControls.UI.RadLabel();
            this.lSumOther = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lSumWagesPrice = new Telerik.WinControls.UI.RadLabel();
            this.lSumWagesCosts = new Telerik.WinControls.UI.RadLabel();
            this.lSumWages = new Telerik.WinControls.UI.RadLabel();
            this.lHeaderPrice = new Telerik.WinControls.UI.RadLabel();
            this.lHeaderCosts = new Telerik.WinControls.UI.RadLabel();
            this.lSeperator1 = new System.Windows.Forms.Label();
            this.tbPrice6Text = new Telerik.WinControls.UI.RadTextBox();
            this.tbPrice5Text = new Telerik.WinControls.UI.RadTextBox();
            this.tbPrice4Text = new Telerik.WinControls.UI.RadTextBox();
            this.tbPrice3Text = new Telerik.WinControls.UI.RadTextBox();
            this.tbPrice2Text = new Telerik.WinControls.UI.RadTextBox();
            this.tbPrice1Text = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel25 = new Telerik.WinControls.UI.RadLabel();
            this.tbSumHours = new Telerik.WinControls.UI.RadLabel();
            this.tbAdd3 = new Telerik.WinControls.UI.RadLabel();
            this.tbSumWages = new Telerik.WinControls.UI.RadLabel();
            this.radLabel22 = new Telerik.WinControls.UI.RadLabel();
            this.tbSumOther = new Telerik.WinControls.UI.RadLabel();
            this.tbSumProject = new Telerik.WinControls.UI.RadLabel();
            this.lHeaderAdditions = new Telerik.WinControls.UI.RadLabel();
            this.tbSum3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel23 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.ddAdd3 = new Telerik.WinControls.UI.RadDropDownList();
            this.tbAddHoursValue = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.tbPrice3 = new QuickCalc.CalcTextBox();
            this.tbAdd2 = new Telerik.WinControls.UI.RadLabel();
            this.lPrice3 = new Telerik.WinControls.UI.RadLabel();
            this.tbAddOtherValue = new Telerik.WinControls.UI.RadLabel();
            this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
            this.ddAdd2 = new Telerik.WinControls.UI.RadDropDownList();
            this.tbSum4 = new Telerik.WinControls.UI.RadLabel();
            this.tbPrice2 = new QuickCalc.CalcTextBox();
            this.tbSum2 = new Telerik.WinControls.UI.RadLabel();
            this.lPrice2 = new Telerik.WinControls.UI.RadLabel();
            this.tbAdd1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.ddAdd1 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.tbPrice1 = new QuickCalc.CalcTextBox();
            this.tbAddWagesValue = new Telerik.WinControls.UI.RadLabel();
            this.lPrice1 = new Telerik.WinControls.UI.RadLabel();
            this.tbSum1 = new Telerik.WinControls.UI.RadLabel();
            this.tbAdd4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.tbSum5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.tbML = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.tbSum6 = new Telerik.WinControls.UI.RadLabel();
            this.ddAdd6 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.tbPrice6 = new QuickCalc.CalcTextBox();
            this.tbAdd6 = new Telerik.WinControls.UI.RadLabel();
            this.lSumTotal = new Telerik.WinControls.UI.RadLabel();
            this.tbAdd5 = new Telerik.WinControls.UI.RadLabel();
            this.tbSumTotal = new Telerik.WinControls.UI.RadLabel();
            this.lPrice6 = new Telerik.WinControls.UI.RadLabel();
            this.ddAddOther = new Telerik.WinControls.UI.RadDropDownList();
            this.tbOther = new QuickCalc.CalcTextBox();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.lOther = new Telerik.WinControls.UI.RadLabel();
            this.ddAddWages = new Telerik.WinControls.UI.RadDropDownList();
            this.ddAdd5 = new Telerik.WinControls.UI.RadDropDownList();
            this.ddAddHours = new Telerik.WinControls.UI.RadDropDownList();
            this.tbWages = new QuickCalc.CalcTextBox();
            this.tbPrice5 = new QuickCalc.CalcTextBox();
            this.lWages = new Telerik.WinControls.UI.RadLabel();
            this.lPrice4 = new Telerik.WinControls.UI.RadLabel();
            this.lPrice5 = new Telerik.WinControls.UI.RadLabel();
            this.lResultAgvWage = new Telerik.WinControls.UI.RadLabel();
            this.tbPrice4 = new QuickCalc.CalcTextBox();
            this.lTimesAvgWage = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.tbCalcHours = new QuickCalc.CalcTextBox();
            this.ddAdd4 = new Telerik.WinControls.UI.RadDropDownList();
            this.btEditAdditions = new Telerik.WinControls.UI.RadButton();
            this.ssPositionColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.cbKeepTopMost = new Telerik.WinControls.UI.RadCheckBox();
            this.btCopyPriceAttributes = new Telerik.WinControls.UI.RadButton();
            this.btPastePriceAttributes = new Telerik.WinControls.UI.RadButton();
            this.btEditUnits = new Telerik.WinControls.UI.RadButton();
            this.btEditBuildingSteps = new Telerik.WinControls.UI.RadButton();
            this.lNameLength = new Telerik.WinControls.UI.RadLabel();
            this.tbAdditionalText = new Telerik.WinControls.UI.RadTextBox();
            this.lAdditionalText = new Telerik.WinControls.UI.RadLabel();
            this.btEditClassification = new Telerik.WinControls.UI.RadButton();
            this.ddClassification = new Telerik.WinControls.UI.RadDropDownList();
            this.lClassification = new Telerik.WinControls.UI.RadLabel();
            this.ddProductGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.lProdutGroup = new Telerik.WinControls.UI.RadLabel();
            this.btEditProductGroups = new Telerik.WinControls.UI.RadButton();
            this.ddActivePriceSet = new Telerik.WinControls.UI.RadDropDownList();
            this.lPricesetBoundTo = new Telerik.WinControls.UI.RadLabel();
            this.lPricesetBoundToValue = new Telerik.WinControls.UI.RadLabel();
            this.lPriceGroupBoundWanted = new Telerik.WinControls.UI.RadLabel();
            this.btAddPriceSet = new Telerik.WinControls.UI.RadButton();
            this.btDeletePriceSet = new Telerik.WinControls.UI.RadButton();
            this.cbPositionEditMode = new Telerik.WinControls.UI.RadCheckBox();
            this.btClearProductGroup = new Telerik.WinControls.UI.RadButton();
            this.btClearClassification = new Telerik.WinControls.UI.RadButton();
            this.btClearBuildingStep = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFromCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFromCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFromBuilding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFromBuilding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalculation)).BeginInit();
            this.gbCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btAddHoursRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd6Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd5Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd4Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd3Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddOtherRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd2Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd1Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddWagesRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btHoursRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice6Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btHoursPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice5Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice6Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice4Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice5Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice3Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice4Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceOtherRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice3Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice2Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceOtherPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice1Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice2Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceWagesRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice1Percentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceWagesChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWagesText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOtherText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOtherPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOtherCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWagesPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWagesCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice6Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice5Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice4Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice3Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice2Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice1Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderAdditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddHoursValue)).BeginInit();
            this.tbAddHoursValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultAgvWage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lTimesAvgWage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAdditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssPositionColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepTopMost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCopyPriceAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPastePriceAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditBuildingSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lNameLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdditionalText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAdditionalText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddProductGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProdutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditProductGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddActivePriceSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricesetBoundTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricesetBoundToValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPriceGroupBoundWanted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddPriceSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeletePriceSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionEditMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearProductGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lLongText
            // 
            resources.ApplyResources(this.lLongText, "lLongText");
            this.lLongText.Name = "lLongText";
            // 
            // tbLongText
            // 
            this.tbLongText.AcceptsReturn = true;
            resources.ApplyResources(this.tbLongText, "tbLongText");
            this.tbLongText.Multiline = true;
            this.tbLongText.Name = "tbLongText";
            this.tbLongText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLongText.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // lUnit
            // 
            resources.ApplyResources(this.lUnit, "lUnit");
            this.lUnit.Name = "lUnit";
            // 
            // ddUnit
            // 
            resources.ApplyResources(this.ddUnit, "ddUnit");
            this.ddUnit.AutoCompleteDisplayMember = null;
            this.ddUnit.AutoCompleteValueMember = null;
            this.ddUnit.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddUnit.Name = "ddUnit";
            this.ddUnit.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddUnit.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddUnit_SelectedIndexChanged);
            // 
            // lFromCompany
            // 
            resources.ApplyResources(this.lFromCompany, "lFromCompany");
            this.lFromCompany.Name = "lFromCompany";
            // 
            // tbFromCompany
            // 
            resources.ApplyResources(this.tbFromCompany, "tbFromCompany");
            this.tbFromCompany.MaxLength = 256;
            this.tbFromCompany.Name = "tbFromCompany";
            this.tbFromCompany.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // lDate
            // 
            resources.ApplyResources(this.lDate, "lDate");
            this.lDate.Name = "lDate";
            // 
            // dtDate
            // 
            resources.ApplyResources(this.dtDate, "dtDate");
            this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDate.Name = "dtDate";
            this.dtDate.TabStop = false;
            this.dtDate.Value = new System.DateTime(2014, 4, 23, 12, 35, 1, 159);
            this.dtDate.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lFromBuilding
            // 
            resources.ApplyResources(this.lFromBuilding, "lFromBuilding");
            this.lFromBuilding.Name = "lFromBuilding";
            // 
            // tbFromBuilding
            // 
            resources.ApplyResources(this.tbFromBuilding, "tbFromBuilding");
            this.tbFromBuilding.MaxLength = 256;
            this.tbFromBuilding.Name = "tbFromBuilding";
            this.tbFromBuilding.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // ddBuildingStep
            // 
            resources.ApplyResources(this.ddBuildingStep, "ddBuildingStep");
            this.ddBuildingStep.AutoCompleteDisplayMember = null;
            this.ddBuildingStep.AutoCompleteValueMember = null;
            this.ddBuildingStep.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddBuildingStep.Name = "ddBuildingStep";
            this.ddBuildingStep.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddBuildingStep.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddBuildingStep_SelectedIndexChanged);
            this.ddBuildingStep.VisualListItemFormatting += new Telerik.WinControls.UI.VisualListItemFormattingEventHandler(this.ddBuildingStep_VisualListItemFormatting);
            // 
            // lBuildingStep
            // 
            resources.ApplyResources(this.lBuildingStep, "lBuildingStep");
            this.lBuildingStep.Name = "lBuildingStep";
            // 
            // lHours
            // 
            resources.ApplyResources(this.lHours, "lHours");
            this.lHours.Name = "lHours";
            // 
            // gbCalculation
            // 
            this.gbCalculation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbCalculation, "gbCalculation");
            this.gbCalculation.Controls.Add(this.tbCalcUnitPrice);
            this.gbCalculation.Controls.Add(this.btAddHoursRoot);
            this.gbCalculation.Controls.Add(this.btAdd6Root);
            this.gbCalculation.Controls.Add(this.btAdd5Root);
            this.gbCalculation.Controls.Add(this.btAdd4Root);
            this.gbCalculation.Controls.Add(this.btAdd3Root);
            this.gbCalculation.Controls.Add(this.btAddOtherRoot);
            this.gbCalculation.Controls.Add(this.btAdd2Root);
            this.gbCalculation.Controls.Add(this.btAdd1Root);
            this.gbCalculation.Controls.Add(this.btAddWagesRoot);
            this.gbCalculation.Controls.Add(this.btHoursRoot);
            this.gbCalculation.Controls.Add(this.btPrice6Root);
            this.gbCalculation.Controls.Add(this.btHoursPercentage);
            this.gbCalculation.Controls.Add(this.btPrice5Root);
            this.gbCalculation.Controls.Add(this.btPrice6Percentage);
            this.gbCalculation.Controls.Add(this.btPrice4Root);
            this.gbCalculation.Controls.Add(this.btPrice5Percentage);
            this.gbCalculation.Controls.Add(this.btPrice3Root);
            this.gbCalculation.Controls.Add(this.btPrice4Percentage);
            this.gbCalculation.Controls.Add(this.btPriceOtherRoot);
            this.gbCalculation.Controls.Add(this.btPrice3Percentage);
            this.gbCalculation.Controls.Add(this.btPrice2Root);
            this.gbCalculation.Controls.Add(this.btPriceOtherPercentage);
            this.gbCalculation.Controls.Add(this.btPrice1Root);
            this.gbCalculation.Controls.Add(this.btPrice2Percentage);
            this.gbCalculation.Controls.Add(this.btPriceWagesRoot);
            this.gbCalculation.Controls.Add(this.btPrice1Percentage);
            this.gbCalculation.Controls.Add(this.btPriceWagesChange);
            this.gbCalculation.Controls.Add(this.tbWagesText);
            this.gbCalculation.Controls.Add(this.tbOtherText);
            this.gbCalculation.Controls.Add(this.label2);
            this.gbCalculation.Controls.Add(this.lSumOtherPrice);
            this.gbCalculation.Controls.Add(this.lSumOtherCosts);
            this.gbCalculation.Controls.Add(this.lSumOther);
            this.gbCalculation.Controls.Add(this.label1);
            this.gbCalculation.Controls.Add(this.lSumWagesPrice);
            this.gbCalculation.Controls.Add(this.lSumWagesCosts);
            this.gbCalculation.Controls.Add(this.lSumWages);
            this.gbCalculation.Controls.Add(this.lHeaderPrice);
            this.gbCalculation.Controls.Add(this.lHeaderCosts);
            this.gbCalculation.Controls.Add(this.lSeperator1);
            this.gbCalculation.Controls.Add(this.tbPrice6Text);
            this.gbCalculation.Controls.Add(this.tbPrice5Text);
            this.gbCalculation.Controls.Add(this.tbPrice4Text);
            this.gbCalculation.Controls.Add(this.tbPrice3Text);
            this.gbCalculation.Controls.Add(this.tbPrice2Text);
            this.gbCalculation.Controls.Add(this.tbPrice1Text);
            this.gbCalculation.Controls.Add(this.radLabel25);
            this.gbCalculation.Controls.Add(this.tbSumHours);
            this.gbCalculation.Controls.Add(this.tbAdd3);
            this.gbCalculation.Controls.Add(this.tbSumWages);
            this.gbCalculation.Controls.Add(this.radLabel22);
            this.gbCalculation.Controls.Add(this.tbSumOther);
            this.gbCalculation.Controls.Add(this.tbSumProject);
            this.gbCalculation.Controls.Add(this.lHeaderAdditions);
            this.gbCalculation.Controls.Add(this.tbSum3);
            this.gbCalculation.Controls.Add(this.radLabel5);
            this.gbCalculation.Controls.Add(this.radLabel23);
            this.gbCalculation.Controls.Add(this.radLabel6);
            this.gbCalculation.Controls.Add(this.ddAdd3);
            this.gbCalculation.Controls.Add(this.tbAddHoursValue);
            this.gbCalculation.Controls.Add(this.tbPrice3);
            this.gbCalculation.Controls.Add(this.tbAdd2);
            this.gbCalculation.Controls.Add(this.lPrice3);
            this.gbCalculation.Controls.Add(this.tbAddOtherValue);
            this.gbCalculation.Controls.Add(this.radLabel20);
            this.gbCalculation.Controls.Add(this.radLabel19);
            this.gbCalculation.Controls.Add(this.ddAdd2);
            this.gbCalculation.Controls.Add(this.tbSum4);
            this.gbCalculation.Controls.Add(this.tbPrice2);
            this.gbCalculation.Controls.Add(this.tbSum2);
            this.gbCalculation.Controls.Add(this.lPrice2);
            this.gbCalculation.Controls.Add(this.tbAdd1);
            this.gbCalculation.Controls.Add(this.radLabel17);
            this.gbCalculation.Controls.Add(this.radLabel7);
            this.gbCalculation.Controls.Add(this.ddAdd1);
            this.gbCalculation.Controls.Add(this.radLabel16);
            this.gbCalculation.Controls.Add(this.tbPrice1);
            this.gbCalculation.Controls.Add(this.tbAddWagesValue);
            this.gbCalculation.Controls.Add(this.lPrice1);
            this.gbCalculation.Controls.Add(this.tbSum1);
            this.gbCalculation.Controls.Add(this.tbAdd4);
            this.gbCalculation.Controls.Add(this.radLabel14);
            this.gbCalculation.Controls.Add(this.tbSum5);
            this.gbCalculation.Controls.Add(this.radLabel3);
            this.gbCalculation.Controls.Add(this.tbML);
            this.gbCalculation.Controls.Add(this.radLabel2);
            this.gbCalculation.Controls.Add(this.tbSum6);
            this.gbCalculation.Controls.Add(this.ddAdd6);
            this.gbCalculation.Controls.Add(this.radLabel10);
            this.gbCalculation.Controls.Add(this.radLabel1);
            this.gbCalculation.Controls.Add(this.radLabel13);
            this.gbCalculation.Controls.Add(this.tbPrice6);
            this.gbCalculation.Controls.Add(this.tbAdd6);
            this.gbCalculation.Controls.Add(this.lSumTotal);
            this.gbCalculation.Controls.Add(this.tbAdd5);
            this.gbCalculation.Controls.Add(this.tbSumTotal);
            this.gbCalculation.Controls.Add(this.lPrice6);
            this.gbCalculation.Controls.Add(this.ddAddOther);
            this.gbCalculation.Controls.Add(this.tbOther);
            this.gbCalculation.Controls.Add(this.radLabel11);
            this.gbCalculation.Controls.Add(this.lOther);
            this.gbCalculation.Controls.Add(this.ddAddWages);
            this.gbCalculation.Controls.Add(this.ddAdd5);
            this.gbCalculation.Controls.Add(this.ddAddHours);
            this.gbCalculation.Controls.Add(this.tbWages);
            this.gbCalculation.Controls.Add(this.tbPrice5);
            this.gbCalculation.Controls.Add(this.lWages);
            this.gbCalculation.Controls.Add(this.lPrice4);
            this.gbCalculation.Controls.Add(this.lPrice5);
            this.gbCalculation.Controls.Add(this.lResultAgvWage);
            this.gbCalculation.Controls.Add(this.tbPrice4);
            this.gbCalculation.Controls.Add(this.lTimesAvgWage);
            this.gbCalculation.Controls.Add(this.radLabel8);
            this.gbCalculation.Controls.Add(this.tbCalcHours);
            this.gbCalculation.Controls.Add(this.ddAdd4);
            this.gbCalculation.Controls.Add(this.lHours);
            this.gbCalculation.Name = "gbCalculation";
            // 
            // tbCalcUnitPrice
            // 
            this.tbCalcUnitPrice.BackColor = System.Drawing.Color.Transparent;
            this.tbCalcUnitPrice.CalcInputWidth = 100;
            this.tbCalcUnitPrice.CalcString = null;
            this.tbCalcUnitPrice.CalcUnit = null;
            this.tbCalcUnitPrice.InfoString = null;
            resources.ApplyResources(this.tbCalcUnitPrice, "tbCalcUnitPrice");
            this.tbCalcUnitPrice.Name = "tbCalcUnitPrice";
            this.tbCalcUnitPrice.ShowCalcStringLabel = false;
            this.tbCalcUnitPrice.Value = 0D;
            this.tbCalcUnitPrice.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbCalcUnitPrice_PropertyChanged);
            // 
            // btAddHoursRoot
            // 
            resources.ApplyResources(this.btAddHoursRoot, "btAddHoursRoot");
            this.btAddHoursRoot.Name = "btAddHoursRoot";
            this.btAddHoursRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd6Root
            // 
            resources.ApplyResources(this.btAdd6Root, "btAdd6Root");
            this.btAdd6Root.Name = "btAdd6Root";
            this.btAdd6Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd5Root
            // 
            resources.ApplyResources(this.btAdd5Root, "btAdd5Root");
            this.btAdd5Root.Name = "btAdd5Root";
            this.btAdd5Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd4Root
            // 
            resources.ApplyResources(this.btAdd4Root, "btAdd4Root");
            this.btAdd4Root.Name = "btAdd4Root";
            this.btAdd4Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd3Root
            // 
            resources.ApplyResources(this.btAdd3Root, "btAdd3Root");
            this.btAdd3Root.Name = "btAdd3Root";
            this.btAdd3Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAddOtherRoot
            // 
            resources.ApplyResources(this.btAddOtherRoot, "btAddOtherRoot");
            this.btAddOtherRoot.Name = "btAddOtherRoot";
            this.btAddOtherRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd2Root
            // 
            resources.ApplyResources(this.btAdd2Root, "btAdd2Root");
            this.btAdd2Root.Name = "btAdd2Root";
            this.btAdd2Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAdd1Root
            // 
            resources.ApplyResources(this.btAdd1Root, "btAdd1Root");
            this.btAdd1Root.Name = "btAdd1Root";
            this.btAdd1Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btAddWagesRoot
            // 
            resources.ApplyResources(this.btAddWagesRoot, "btAddWagesRoot");
            this.btAddWagesRoot.Name = "btAddWagesRoot";
            this.btAddWagesRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btHoursRoot
            // 
            resources.ApplyResources(this.btHoursRoot, "btHoursRoot");
            this.btHoursRoot.Name = "btHoursRoot";
            this.btHoursRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice6Root
            // 
            resources.ApplyResources(this.btPrice6Root, "btPrice6Root");
            this.btPrice6Root.Name = "btPrice6Root";
            this.btPrice6Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btHoursPercentage
            // 
            resources.ApplyResources(this.btHoursPercentage, "btHoursPercentage");
            this.btHoursPercentage.Name = "btHoursPercentage";
            this.btHoursPercentage.Click += new System.EventHandler(this.btHoursPercentage_Click);
            // 
            // btPrice5Root
            // 
            resources.ApplyResources(this.btPrice5Root, "btPrice5Root");
            this.btPrice5Root.Name = "btPrice5Root";
            this.btPrice5Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice6Percentage
            // 
            resources.ApplyResources(this.btPrice6Percentage, "btPrice6Percentage");
            this.btPrice6Percentage.Name = "btPrice6Percentage";
            this.btPrice6Percentage.Click += new System.EventHandler(this.btPrice6Percentage_Click);
            // 
            // btPrice4Root
            // 
            resources.ApplyResources(this.btPrice4Root, "btPrice4Root");
            this.btPrice4Root.Name = "btPrice4Root";
            this.btPrice4Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice5Percentage
            // 
            resources.ApplyResources(this.btPrice5Percentage, "btPrice5Percentage");
            this.btPrice5Percentage.Name = "btPrice5Percentage";
            this.btPrice5Percentage.Click += new System.EventHandler(this.btPrice5Percentage_Click);
            // 
            // btPrice3Root
            // 
            resources.ApplyResources(this.btPrice3Root, "btPrice3Root");
            this.btPrice3Root.Name = "btPrice3Root";
            this.btPrice3Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice4Percentage
            // 
            resources.ApplyResources(this.btPrice4Percentage, "btPrice4Percentage");
            this.btPrice4Percentage.Name = "btPrice4Percentage";
            this.btPrice4Percentage.Click += new System.EventHandler(this.btPrice4Percentage_Click);
            // 
            // btPriceOtherRoot
            // 
            resources.ApplyResources(this.btPriceOtherRoot, "btPriceOtherRoot");
            this.btPriceOtherRoot.Name = "btPriceOtherRoot";
            this.btPriceOtherRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice3Percentage
            // 
            resources.ApplyResources(this.btPrice3Percentage, "btPrice3Percentage");
            this.btPrice3Percentage.Name = "btPrice3Percentage";
            this.btPrice3Percentage.Click += new System.EventHandler(this.btPrice3Percentage_Click);
            // 
            // btPrice2Root
            // 
            resources.ApplyResources(this.btPrice2Root, "btPrice2Root");
            this.btPrice2Root.Name = "btPrice2Root";
            this.btPrice2Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPriceOtherPercentage
            // 
            resources.ApplyResources(this.btPriceOtherPercentage, "btPriceOtherPercentage");
            this.btPriceOtherPercentage.Name = "btPriceOtherPercentage";
            this.btPriceOtherPercentage.Click += new System.EventHandler(this.btPriceOtherPercentage_Click);
            // 
            // btPrice1Root
            // 
            resources.ApplyResources(this.btPrice1Root, "btPrice1Root");
            this.btPrice1Root.Name = "btPrice1Root";
            this.btPrice1Root.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice2Percentage
            // 
            resources.ApplyResources(this.btPrice2Percentage, "btPrice2Percentage");
            this.btPrice2Percentage.Name = "btPrice2Percentage";
            this.btPrice2Percentage.Click += new System.EventHandler(this.btPrice2Percentage_Click);
            // 
            // btPriceWagesRoot
            // 
            resources.ApplyResources(this.btPriceWagesRoot, "btPriceWagesRoot");
            this.btPriceWagesRoot.Name = "btPriceWagesRoot";
            this.btPriceWagesRoot.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.FromRoot_ToggleStateChanged);
            // 
            // btPrice1Percentage
            // 
            resources.ApplyResources(this.btPrice1Percentage, "btPrice1Percentage");
            this.btPrice1Percentage.Name = "btPrice1Percentage";
            this.btPrice1Percentage.Click += new System.EventHandler(this.btPrice1Percentage_Click);
            // 
            // btPriceWagesChange
            // 
            resources.ApplyResources(this.btPriceWagesChange, "btPriceWagesChange");
            this.btPriceWagesChange.Name = "btPriceWagesChange";
            this.btPriceWagesChange.Click += new System.EventHandler(this.btPriceWagesChange_Click);
            // 
            // tbWagesText
            // 
            resources.ApplyResources(this.tbWagesText, "tbWagesText");
            this.tbWagesText.Name = "tbWagesText";
            this.tbWagesText.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbOtherText
            // 
            resources.ApplyResources(this.tbOtherText, "tbOtherText");
            this.tbOtherText.Name = "tbOtherText";
            this.tbOtherText.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // lSumOtherPrice
            // 
            resources.ApplyResources(this.lSumOtherPrice, "lSumOtherPrice");
            this.lSumOtherPrice.Name = "lSumOtherPrice";
            // 
            // lSumOtherCosts
            // 
            resources.ApplyResources(this.lSumOtherCosts, "lSumOtherCosts");
            this.lSumOtherCosts.Name = "lSumOtherCosts";
            // 
            // lSumOther
            // 
            resources.ApplyResources(this.lSumOther, "lSumOther");
            this.lSumOther.Name = "lSumOther";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // lSumWagesPrice
            // 
            resources.ApplyResources(this.lSumWagesPrice, "lSumWagesPrice");
            this.lSumWagesPrice.Name = "lSumWagesPrice";
            // 
            // lSumWagesCosts
            // 
            resources.ApplyResources(this.lSumWagesCosts, "lSumWagesCosts");
            this.lSumWagesCosts.Name = "lSumWagesCosts";
            // 
            // lSumWages
            // 
            resources.ApplyResources(this.lSumWages, "lSumWages");
            this.lSumWages.Name = "lSumWages";
            // 
            // lHeaderPrice
            // 
            resources.ApplyResources(this.lHeaderPrice, "lHeaderPrice");
            this.lHeaderPrice.Name = "lHeaderPrice";
            // 
            // lHeaderCosts
            // 
            resources.ApplyResources(this.lHeaderCosts, "lHeaderCosts");
            this.lHeaderCosts.Name = "lHeaderCosts";
            // 
            // lSeperator1
            // 
            resources.ApplyResources(this.lSeperator1, "lSeperator1");
            this.lSeperator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lSeperator1.Name = "lSeperator1";
            // 
            // tbPrice6Text
            // 
            resources.ApplyResources(this.tbPrice6Text, "tbPrice6Text");
            this.tbPrice6Text.Name = "tbPrice6Text";
            this.tbPrice6Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbPrice5Text
            // 
            resources.ApplyResources(this.tbPrice5Text, "tbPrice5Text");
            this.tbPrice5Text.Name = "tbPrice5Text";
            this.tbPrice5Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbPrice4Text
            // 
            resources.ApplyResources(this.tbPrice4Text, "tbPrice4Text");
            this.tbPrice4Text.Name = "tbPrice4Text";
            this.tbPrice4Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbPrice3Text
            // 
            resources.ApplyResources(this.tbPrice3Text, "tbPrice3Text");
            this.tbPrice3Text.Name = "tbPrice3Text";
            this.tbPrice3Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbPrice2Text
            // 
            resources.ApplyResources(this.tbPrice2Text, "tbPrice2Text");
            this.tbPrice2Text.Name = "tbPrice2Text";
            this.tbPrice2Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // tbPrice1Text
            // 
            resources.ApplyResources(this.tbPrice1Text, "tbPrice1Text");
            this.tbPrice1Text.Name = "tbPrice1Text";
            this.tbPrice1Text.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // radLabel25
            // 
            resources.ApplyResources(this.radLabel25, "radLabel25");
            this.radLabel25.Name = "radLabel25";
            // 
            // tbSumHours
            // 
            resources.ApplyResources(this.tbSumHours, "tbSumHours");
            this.tbSumHours.Name = "tbSumHours";
            // 
            // tbAdd3
            // 
            resources.ApplyResources(this.tbAdd3, "tbAdd3");
            this.tbAdd3.Name = "tbAdd3";
            // 
            // tbSumWages
            // 
            resources.ApplyResources(this.tbSumWages, "tbSumWages");
            this.tbSumWages.Name = "tbSumWages";
            // 
            // radLabel22
            // 
            resources.ApplyResources(this.radLabel22, "radLabel22");
            this.radLabel22.Name = "radLabel22";
            // 
            // tbSumOther
            // 
            resources.ApplyResources(this.tbSumOther, "tbSumOther");
            this.tbSumOther.Name = "tbSumOther";
            // 
            // tbSumProject
            // 
            resources.ApplyResources(this.tbSumProject, "tbSumProject");
            this.tbSumProject.Name = "tbSumProject";
            // 
            // lHeaderAdditions
            // 
            resources.ApplyResources(this.lHeaderAdditions, "lHeaderAdditions");
            this.lHeaderAdditions.Name = "lHeaderAdditions";
            // 
            // tbSum3
            // 
            resources.ApplyResources(this.tbSum3, "tbSum3");
            this.tbSum3.Name = "tbSum3";
            // 
            // radLabel5
            // 
            resources.ApplyResources(this.radLabel5, "radLabel5");
            this.radLabel5.Name = "radLabel5";
            // 
            // radLabel23
            // 
            resources.ApplyResources(this.radLabel23, "radLabel23");
            this.radLabel23.Name = "radLabel23";
            // 
            // radLabel6
            // 
            resources.ApplyResources(this.radLabel6, "radLabel6");
            this.radLabel6.Name = "radLabel6";
            // 
            // ddAdd3
            // 
            this.ddAdd3.AutoCompleteDisplayMember = null;
            this.ddAdd3.AutoCompleteValueMember = null;
            this.ddAdd3.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd3.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd3, "ddAdd3");
            this.ddAdd3.Name = "ddAdd3";
            this.ddAdd3.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd3.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd3.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // tbAddHoursValue
            // 
            resources.ApplyResources(this.tbAddHoursValue, "tbAddHoursValue");
            this.tbAddHoursValue.Controls.Add(this.radLabel4);
            this.tbAddHoursValue.Name = "tbAddHoursValue";
            // 
            // radLabel4
            // 
            resources.ApplyResources(this.radLabel4, "radLabel4");
            this.radLabel4.Name = "radLabel4";
            // 
            // tbPrice3
            // 
            this.tbPrice3.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice3.CalcInputWidth = 100;
            this.tbPrice3.CalcString = null;
            this.tbPrice3.CalcUnit = null;
            this.tbPrice3.InfoString = null;
            resources.ApplyResources(this.tbPrice3, "tbPrice3");
            this.tbPrice3.Name = "tbPrice3";
            this.tbPrice3.ShowCalcStringLabel = false;
            this.tbPrice3.Value = 0D;
            this.tbPrice3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice3_PropertyChanged);
            // 
            // tbAdd2
            // 
            resources.ApplyResources(this.tbAdd2, "tbAdd2");
            this.tbAdd2.Name = "tbAdd2";
            // 
            // lPrice3
            // 
            resources.ApplyResources(this.lPrice3, "lPrice3");
            this.lPrice3.Name = "lPrice3";
            // 
            // tbAddOtherValue
            // 
            resources.ApplyResources(this.tbAddOtherValue, "tbAddOtherValue");
            this.tbAddOtherValue.Name = "tbAddOtherValue";
            // 
            // radLabel20
            // 
            resources.ApplyResources(this.radLabel20, "radLabel20");
            this.radLabel20.Name = "radLabel20";
            // 
            // radLabel19
            // 
            resources.ApplyResources(this.radLabel19, "radLabel19");
            this.radLabel19.Name = "radLabel19";
            // 
            // ddAdd2
            // 
            this.ddAdd2.AutoCompleteDisplayMember = null;
            this.ddAdd2.AutoCompleteValueMember = null;
            this.ddAdd2.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd2, "ddAdd2");
            this.ddAdd2.Name = "ddAdd2";
            this.ddAdd2.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd2.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd2.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // tbSum4
            // 
            resources.ApplyResources(this.tbSum4, "tbSum4");
            this.tbSum4.Name = "tbSum4";
            // 
            // tbPrice2
            // 
            this.tbPrice2.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice2.CalcInputWidth = 100;
            this.tbPrice2.CalcString = null;
            this.tbPrice2.CalcUnit = null;
            this.tbPrice2.InfoString = null;
            resources.ApplyResources(this.tbPrice2, "tbPrice2");
            this.tbPrice2.Name = "tbPrice2";
            this.tbPrice2.ShowCalcStringLabel = false;
            this.tbPrice2.Value = 0D;
            this.tbPrice2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice2_PropertyChanged);
            // 
            // tbSum2
            // 
            resources.ApplyResources(this.tbSum2, "tbSum2");
            this.tbSum2.Name = "tbSum2";
            // 
            // lPrice2
            // 
            resources.ApplyResources(this.lPrice2, "lPrice2");
            this.lPrice2.Name = "lPrice2";
            // 
            // tbAdd1
            // 
            resources.ApplyResources(this.tbAdd1, "tbAdd1");
            this.tbAdd1.Name = "tbAdd1";
            // 
            // radLabel17
            // 
            resources.ApplyResources(this.radLabel17, "radLabel17");
            this.radLabel17.Name = "radLabel17";
            // 
            // radLabel7
            // 
            resources.ApplyResources(this.radLabel7, "radLabel7");
            this.radLabel7.Name = "radLabel7";
            // 
            // ddAdd1
            // 
            this.ddAdd1.AutoCompleteDisplayMember = null;
            this.ddAdd1.AutoCompleteValueMember = null;
            this.ddAdd1.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd1, "ddAdd1");
            this.ddAdd1.Name = "ddAdd1";
            this.ddAdd1.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd1.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // radLabel16
            // 
            resources.ApplyResources(this.radLabel16, "radLabel16");
            this.radLabel16.Name = "radLabel16";
            // 
            // tbPrice1
            // 
            this.tbPrice1.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice1.CalcInputWidth = 100;
            this.tbPrice1.CalcString = null;
            this.tbPrice1.CalcUnit = null;
            this.tbPrice1.InfoString = null;
            resources.ApplyResources(this.tbPrice1, "tbPrice1");
            this.tbPrice1.Name = "tbPrice1";
            this.tbPrice1.ShowCalcStringLabel = false;
            this.tbPrice1.Value = 0D;
            this.tbPrice1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice1_PropertyChanged);
            // 
            // tbAddWagesValue
            // 
            resources.ApplyResources(this.tbAddWagesValue, "tbAddWagesValue");
            this.tbAddWagesValue.Name = "tbAddWagesValue";
            // 
            // lPrice1
            // 
            resources.ApplyResources(this.lPrice1, "lPrice1");
            this.lPrice1.Name = "lPrice1";
            // 
            // tbSum1
            // 
            resources.ApplyResources(this.tbSum1, "tbSum1");
            this.tbSum1.Name = "tbSum1";
            // 
            // tbAdd4
            // 
            resources.ApplyResources(this.tbAdd4, "tbAdd4");
            this.tbAdd4.Name = "tbAdd4";
            // 
            // radLabel14
            // 
            resources.ApplyResources(this.radLabel14, "radLabel14");
            this.radLabel14.Name = "radLabel14";
            // 
            // tbSum5
            // 
            resources.ApplyResources(this.tbSum5, "tbSum5");
            this.tbSum5.Name = "tbSum5";
            // 
            // radLabel3
            // 
            resources.ApplyResources(this.radLabel3, "radLabel3");
            this.radLabel3.Name = "radLabel3";
            // 
            // tbML
            // 
            resources.ApplyResources(this.tbML, "tbML");
            this.tbML.Name = "tbML";
            // 
            // radLabel2
            // 
            resources.ApplyResources(this.radLabel2, "radLabel2");
            this.radLabel2.Name = "radLabel2";
            // 
            // tbSum6
            // 
            resources.ApplyResources(this.tbSum6, "tbSum6");
            this.tbSum6.Name = "tbSum6";
            // 
            // ddAdd6
            // 
            this.ddAdd6.AutoCompleteDisplayMember = null;
            this.ddAdd6.AutoCompleteValueMember = null;
            this.ddAdd6.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd6.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd6, "ddAdd6");
            this.ddAdd6.Name = "ddAdd6";
            this.ddAdd6.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd6.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd6.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // radLabel10
            // 
            resources.ApplyResources(this.radLabel10, "radLabel10");
            this.radLabel10.Name = "radLabel10";
            // 
            // radLabel1
            // 
            resources.ApplyResources(this.radLabel1, "radLabel1");
            this.radLabel1.Name = "radLabel1";
            // 
            // radLabel13
            // 
            resources.ApplyResources(this.radLabel13, "radLabel13");
            this.radLabel13.Name = "radLabel13";
            // 
            // tbPrice6
            // 
            this.tbPrice6.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice6.CalcInputWidth = 100;
            this.tbPrice6.CalcString = null;
            this.tbPrice6.CalcUnit = null;
            this.tbPrice6.InfoString = null;
            resources.ApplyResources(this.tbPrice6, "tbPrice6");
            this.tbPrice6.Name = "tbPrice6";
            this.tbPrice6.ShowCalcStringLabel = false;
            this.tbPrice6.Value = 0D;
            this.tbPrice6.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice6_PropertyChanged);
            // 
            // tbAdd6
            // 
            resources.ApplyResources(this.tbAdd6, "tbAdd6");
            this.tbAdd6.Name = "tbAdd6";
            // 
            // lSumTotal
            // 
            resources.ApplyResources(this.lSumTotal, "lSumTotal");
            this.lSumTotal.Name = "lSumTotal";
            // 
            // tbAdd5
            // 
            resources.ApplyResources(this.tbAdd5, "tbAdd5");
            this.tbAdd5.Name = "tbAdd5";
            // 
            // tbSumTotal
            // 
            resources.ApplyResources(this.tbSumTotal, "tbSumTotal");
            this.tbSumTotal.Name = "tbSumTotal";
            // 
            // lPrice6
            // 
            resources.ApplyResources(this.lPrice6, "lPrice6");
            this.lPrice6.Name = "lPrice6";
            // 
            // ddAddOther
            // 
            this.ddAddOther.AutoCompleteDisplayMember = null;
            this.ddAddOther.AutoCompleteValueMember = null;
            this.ddAddOther.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAddOther.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAddOther, "ddAddOther");
            this.ddAddOther.Name = "ddAddOther";
            this.ddAddOther.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAddOther.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAddOther.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // tbOther
            // 
            this.tbOther.BackColor = System.Drawing.Color.Transparent;
            this.tbOther.CalcInputWidth = 100;
            this.tbOther.CalcString = null;
            this.tbOther.CalcUnit = null;
            this.tbOther.InfoString = null;
            resources.ApplyResources(this.tbOther, "tbOther");
            this.tbOther.Name = "tbOther";
            this.tbOther.ShowCalcStringLabel = false;
            this.tbOther.Value = 0D;
            this.tbOther.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbOther_PropertyChanged);
            // 
            // radLabel11
            // 
            resources.ApplyResources(this.radLabel11, "radLabel11");
            this.radLabel11.Name = "radLabel11";
            // 
            // lOther
            // 
            resources.ApplyResources(this.lOther, "lOther");
            this.lOther.Name = "lOther";
            // 
            // ddAddWages
            // 
            this.ddAddWages.AutoCompleteDisplayMember = null;
            this.ddAddWages.AutoCompleteValueMember = null;
            this.ddAddWages.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAddWages.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAddWages, "ddAddWages");
            this.ddAddWages.Name = "ddAddWages";
            this.ddAddWages.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAddWages.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAddWages.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // ddAdd5
            // 
            this.ddAdd5.AutoCompleteDisplayMember = null;
            this.ddAdd5.AutoCompleteValueMember = null;
            this.ddAdd5.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd5.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd5, "ddAdd5");
            this.ddAdd5.Name = "ddAdd5";
            this.ddAdd5.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd5.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd5.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // ddAddHours
            // 
            this.ddAddHours.AutoCompleteDisplayMember = null;
            this.ddAddHours.AutoCompleteValueMember = null;
            this.ddAddHours.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAddHours.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAddHours, "ddAddHours");
            this.ddAddHours.Name = "ddAddHours";
            this.ddAddHours.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAddHours.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAddHours.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // tbWages
            // 
            this.tbWages.BackColor = System.Drawing.Color.Transparent;
            this.tbWages.CalcInputWidth = 100;
            this.tbWages.CalcString = null;
            this.tbWages.CalcUnit = null;
            this.tbWages.InfoString = null;
            resources.ApplyResources(this.tbWages, "tbWages");
            this.tbWages.Name = "tbWages";
            this.tbWages.ShowCalcStringLabel = false;
            this.tbWages.Value = 0D;
            this.tbWages.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbWages_PropertyChanged);
            this.tbWages.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbWages_KeyUp);
            // 
            // tbPrice5
            // 
            this.tbPrice5.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice5.CalcInputWidth = 100;
            this.tbPrice5.CalcString = null;
            this.tbPrice5.CalcUnit = null;
            this.tbPrice5.InfoString = null;
            resources.ApplyResources(this.tbPrice5, "tbPrice5");
            this.tbPrice5.Name = "tbPrice5";
            this.tbPrice5.ShowCalcStringLabel = false;
            this.tbPrice5.Value = 0D;
            this.tbPrice5.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice5_PropertyChanged);
            // 
            // lWages
            // 
            resources.ApplyResources(this.lWages, "lWages");
            this.lWages.Name = "lWages";
            // 
            // lPrice4
            // 
            resources.ApplyResources(this.lPrice4, "lPrice4");
            this.lPrice4.Name = "lPrice4";
            // 
            // lPrice5
            // 
            resources.ApplyResources(this.lPrice5, "lPrice5");
            this.lPrice5.Name = "lPrice5";
            // 
            // lResultAgvWage
            // 
            resources.ApplyResources(this.lResultAgvWage, "lResultAgvWage");
            this.lResultAgvWage.Name = "lResultAgvWage";
            // 
            // tbPrice4
            // 
            this.tbPrice4.BackColor = System.Drawing.Color.Transparent;
            this.tbPrice4.CalcInputWidth = 100;
            this.tbPrice4.CalcString = null;
            this.tbPrice4.CalcUnit = null;
            this.tbPrice4.InfoString = null;
            resources.ApplyResources(this.tbPrice4, "tbPrice4");
            this.tbPrice4.Name = "tbPrice4";
            this.tbPrice4.ShowCalcStringLabel = false;
            this.tbPrice4.Value = 0D;
            this.tbPrice4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbPrice4_PropertyChanged);
            // 
            // lTimesAvgWage
            // 
            resources.ApplyResources(this.lTimesAvgWage, "lTimesAvgWage");
            this.lTimesAvgWage.Name = "lTimesAvgWage";
            // 
            // radLabel8
            // 
            resources.ApplyResources(this.radLabel8, "radLabel8");
            this.radLabel8.Name = "radLabel8";
            // 
            // tbCalcHours
            // 
            this.tbCalcHours.BackColor = System.Drawing.Color.Transparent;
            this.tbCalcHours.CalcInputWidth = 100;
            this.tbCalcHours.CalcString = null;
            this.tbCalcHours.CalcUnit = null;
            this.tbCalcHours.InfoString = null;
            resources.ApplyResources(this.tbCalcHours, "tbCalcHours");
            this.tbCalcHours.Name = "tbCalcHours";
            this.tbCalcHours.ShowCalcStringLabel = false;
            this.tbCalcHours.Value = 0D;
            this.tbCalcHours.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbCalcHours_PropertyChanged);
            // 
            // ddAdd4
            // 
            this.ddAdd4.AutoCompleteDisplayMember = null;
            this.ddAdd4.AutoCompleteValueMember = null;
            this.ddAdd4.DropDownMinSize = new System.Drawing.Size(200, 0);
            this.ddAdd4.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddAdd4, "ddAdd4");
            this.ddAdd4.Name = "ddAdd4";
            this.ddAdd4.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddAdd4.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.AddSelectionChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddAdd4.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // btEditAdditions
            // 
            resources.ApplyResources(this.btEditAdditions, "btEditAdditions");
            this.btEditAdditions.Name = "btEditAdditions";
            this.btEditAdditions.Click += new System.EventHandler(this.btEditAdditions_Click);
            // 
            // ssPositionColorStrip
            // 
            resources.ApplyResources(this.ssPositionColorStrip, "ssPositionColorStrip");
            this.ssPositionColorStrip.EnableTheming = false;
            this.ssPositionColorStrip.Name = "ssPositionColorStrip";
            // 
            // cbKeepTopMost
            // 
            resources.ApplyResources(this.cbKeepTopMost, "cbKeepTopMost");
            this.cbKeepTopMost.Name = "cbKeepTopMost";
            this.cbKeepTopMost.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbKeepTopMost_ToggleStateChanged);
            // 
            // btCopyPriceAttributes
            // 
            resources.ApplyResources(this.btCopyPriceAttributes, "btCopyPriceAttributes");
            this.btCopyPriceAttributes.Name = "btCopyPriceAttributes";
            this.btCopyPriceAttributes.Click += new System.EventHandler(this.btCopyPriceAttributes_Click);
            // 
            // btPastePriceAttributes
            // 
            resources.ApplyResources(this.btPastePriceAttributes, "btPastePriceAttributes");
            this.btPastePriceAttributes.Name = "btPastePriceAttributes";
            this.btPastePriceAttributes.Click += new System.EventHandler(this.btPastePriceAttributes_Click);
            // 
            // btEditUnits
            // 
            resources.ApplyResources(this.btEditUnits, "btEditUnits");
            this.btEditUnits.Name = "btEditUnits";
            this.btEditUnits.Click += new System.EventHandler(this.btEditUnits_Click);
            // 
            // btEditBuildingSteps
            // 
            resources.ApplyResources(this.btEditBuildingSteps, "btEditBuildingSteps");
            this.btEditBuildingSteps.Name = "btEditBuildingSteps";
            this.btEditBuildingSteps.Click += new System.EventHandler(this.btEditBuildingSteps_Click);
            // 
            // lNameLength
            // 
            resources.ApplyResources(this.lNameLength, "lNameLength");
            this.lNameLength.Name = "lNameLength";
            // 
            // tbAdditionalText
            // 
            this.tbAdditionalText.AcceptsReturn = true;
            resources.ApplyResources(this.tbAdditionalText, "tbAdditionalText");
            this.tbAdditionalText.Multiline = true;
            this.tbAdditionalText.Name = "tbAdditionalText";
            this.tbAdditionalText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAdditionalText.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // lAdditionalText
            // 
            resources.ApplyResources(this.lAdditionalText, "lAdditionalText");
            this.lAdditionalText.Name = "lAdditionalText";
            // 
            // btEditClassification
            // 
            resources.ApplyResources(this.btEditClassification, "btEditClassification");
            this.btEditClassification.Name = "btEditClassification";
            this.btEditClassification.Click += new System.EventHandler(this.btEditClassification_Click);
            // 
            // ddClassification
            // 
            resources.ApplyResources(this.ddClassification, "ddClassification");
            this.ddClassification.AutoCompleteDisplayMember = null;
            this.ddClassification.AutoCompleteValueMember = null;
            this.ddClassification.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddClassification.Name = "ddClassification";
            this.ddClassification.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddClassification.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddClassification_SelectedIndexChanged);
            this.ddClassification.VisualListItemFormatting += new Telerik.WinControls.UI.VisualListItemFormattingEventHandler(this.ddClassification_VisualListItemFormatting);
            // 
            // lClassification
            // 
            resources.ApplyResources(this.lClassification, "lClassification");
            this.lClassification.Name = "lClassification";
            // 
            // ddProductGroup
            // 
            resources.ApplyResources(this.ddProductGroup, "ddProductGroup");
            this.ddProductGroup.AutoCompleteDisplayMember = null;
            this.ddProductGroup.AutoCompleteValueMember = null;
            this.ddProductGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddProductGroup.Name = "ddProductGroup";
            this.ddProductGroup.TextChanged += new System.EventHandler(this.Text_TextChanged);
            this.ddProductGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddProductGroup_SelectedIndexChanged);
            // 
            // lProdutGroup
            // 
            resources.ApplyResources(this.lProdutGroup, "lProdutGroup");
            this.lProdutGroup.Name = "lProdutGroup";
            // 
            // btEditProductGroups
            // 
            resources.ApplyResources(this.btEditProductGroups, "btEditProductGroups");
            this.btEditProductGroups.Name = "btEditProductGroups";
            this.btEditProductGroups.Click += new System.EventHandler(this.btEditProductGroups_Click);
            // 
            // ddActivePriceSet
            // 
            this.ddActivePriceSet.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddActivePriceSet, "ddActivePriceSet");
            this.ddActivePriceSet.Name = "ddActivePriceSet";
            this.ddActivePriceSet.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddActivePriceSet_SelectedIndexChanged);
            // 
            // lPricesetBoundTo
            // 
            resources.ApplyResources(this.lPricesetBoundTo, "lPricesetBoundTo");
            this.lPricesetBoundTo.Name = "lPricesetBoundTo";
            // 
            // lPricesetBoundToValue
            // 
            resources.ApplyResources(this.lPricesetBoundToValue, "lPricesetBoundToValue");
            this.lPricesetBoundToValue.Name = "lPricesetBoundToValue";
            // 
            // lPriceGroupBoundWanted
            // 
            resources.ApplyResources(this.lPriceGroupBoundWanted, "lPriceGroupBoundWanted");
            this.lPriceGroupBoundWanted.Name = "lPriceGroupBoundWanted";
            // 
            // btAddPriceSet
            // 
            resources.ApplyResources(this.btAddPriceSet, "btAddPriceSet");
            this.btAddPriceSet.Name = "btAddPriceSet";
            this.btAddPriceSet.Click += new System.EventHandler(this.btAddPriceSet_Click);
            // 
            // btDeletePriceSet
            // 
            resources.ApplyResources(this.btDeletePriceSet, "btDeletePriceSet");
            this.btDeletePriceSet.Name = "btDeletePriceSet";
            this.btDeletePriceSet.Click += new System.EventHandler(this.btDeletePriceSet_Click);
            // 
            // cbPositionEditMode
            // 
            resources.ApplyResources(this.cbPositionEditMode, "cbPositionEditMode");
            this.cbPositionEditMode.Name = "cbPositionEditMode";
            this.cbPositionEditMode.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPositionEditMode_ToggleStateChanged);
            // 
            // btClearProductGroup
            // 
            resources.ApplyResources(this.btClearProductGroup, "btClearProductGroup");
            this.btClearProductGroup.Name = "btClearProductGroup";
            this.btClearProductGroup.Click += new System.EventHandler(this.btClearProductGroup_Click);
            // 
            // btClearClassification
            // 
            resources.ApplyResources(this.btClearClassification, "btClearClassification");
            this.btClearClassification.Name = "btClearClassification";
            this.btClearClassification.Click += new System.EventHandler(this.btClearClassification_Click);
            // 
            // btClearBuildingStep
            // 
            resources.ApplyResources(this.btClearBuildingStep, "btClearBuildingStep");
            this.btClearBuildingStep.Name = "btClearBuildingStep";
            this.btClearBuildingStep.Click += new System.EventHandler(this.btClearBuildingStep_Click);
            // 
            // PositionRowDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btClearProductGroup);
            this.Controls.Add(this.btClearClassification);
            this.Controls.Add(this.btClearBuildingStep);
            this.Controls.Add(this.cbPositionEditMode);
            this.Controls.Add(this.btDeletePriceSet);
            this.Controls.Add(this.btAddPriceSet);
            this.Controls.Add(this.lPriceGroupBoundWanted);
            this.Controls.Add(this.lPricesetBoundToValue);
            this.Controls.Add(this.lPricesetBoundTo);
            this.Controls.Add(this.ddActivePriceSet);
            this.Controls.Add(this.btEditProductGroups);
            this.Controls.Add(this.ddProductGroup);
            this.Controls.Add(this.lProdutGroup);
            this.Controls.Add(this.btEditClassification);
            this.Controls.Add(this.ddClassification);
            this.Controls.Add(this.lClassification);
            this.Controls.Add(this.tbAdditionalText);
            this.Controls.Add(this.lAdditionalText);
            this.Controls.Add(this.lNameLength);
            this.Controls.Add(this.btEditBuildingSteps);
            this.Controls.Add(this.btEditUnits);
            this.Controls.Add(this.btPastePriceAttributes);
            this.Controls.Add(this.btCopyPriceAttributes);
            this.Controls.Add(this.cbKeepTopMost);
            this.Controls.Add(this.ssPositionColorStrip);
            this.Controls.Add(this.btEditAdditions);
            this.Controls.Add(this.gbCalculation);
            this.Controls.Add(this.ddBuildingStep);
            this.Controls.Add(this.lFromBuilding);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbFromBuilding);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.dtDate);
            this.Controls.Add(this.lDate);
            this.Controls.Add(this.tbFromCompany);
            this.Controls.Add(this.lFromCompany);
            this.Controls.Add(this.ddUnit);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.tbLongText);
            this.Controls.Add(this.lLongText);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lBuildingStep);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PositionRowDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(829, 825);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PositionDlg_FormClosing);
            this.Load += new System.EventHandler(this.PositionDlg_Load);
            this.Move += new System.EventHandler(this.PositionDlg_Move);
            this.Resize += new System.EventHandler(this.PositionDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFromCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFromCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFromBuilding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFromBuilding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalculation)).EndInit();
            this.gbCalculation.ResumeLayout(false);
            this.gbCalculation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btAddHoursRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd6Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd5Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd4Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd3Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddOtherRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd2Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd1Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddWagesRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btHoursRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice6Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btHoursPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice5Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice6Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice4Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice5Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice3Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice4Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceOtherRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice3Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice2Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceOtherPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice1Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice2Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceWagesRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrice1Percentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPriceWagesChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWagesText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOtherText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOtherPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOtherCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWagesPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWagesCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice6Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice5Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice4Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice3Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice2Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPrice1Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeaderAdditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddHoursValue)).EndInit();
            this.tbAddHoursValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSumTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdd5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSumTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrice5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultAgvWage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lTimesAvgWage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddAdd4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAdditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssPositionColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepTopMost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCopyPriceAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPastePriceAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditBuildingSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lNameLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdditionalText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAdditionalText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddProductGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProdutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditProductGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddActivePriceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricesetBoundTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricesetBoundToValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPriceGroupBoundWanted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddPriceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeletePriceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionEditMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearProductGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
