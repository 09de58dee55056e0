using System.Threading;

namespace QuickCalc
{
    public partial class QuickCalcMainForm
    {
        public QuickCalcMainForm()
        {
            // The splash runs its own message loop on a thread of its own until Load clears
            // _showSplash.
            _splash = new SplashDlg();
            _showSplash = true;
            Thread splashThread = new Thread(ShowSplashScreen);
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();

            InitializeComponent();
            SetupDataBindings();

            QCSettings.OnConnectionInfoChanged += new SettingsCtrl.ConnectionInfoChanged(QCSettings_OnConnectionInfoChanged);
            QCSettings.OnOpenPrintStyles += new SettingsCtrl.OpenPrintStylesEvent(QCSettings_OnOpenPrintStyles);
            QCSettings.OnOpenPrintAttributes += new SettingsCtrl.OpenPrintAttributesEvent(QCSettings_OnOpenPrintAttributes);

            InitDragDropForGridView(gvCatalogueElements);
            InitDragDropForGridView(gvCatalogueElementPositions);
            InitDragDropForGridView(gvCataloguePositions);
            InitDragDropForGridView(gvProjectElements);
            InitDragDropForGridView(gvProjectElementPositions);

            Globals.TheInstance.QCMainForm = this;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gvProjectElements = new QCRadUI.QCRadGridView();
            this.visualStudio2012DarkTheme = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.radRibbonBarGroup1 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup1 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBarButtonGroup2 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBarButtonGroup3 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.rbMainMenu = new Telerik.WinControls.UI.RadRibbonBar();
            this.tabOffer = new Telerik.WinControls.UI.RibbonTab();
            this.rbGroupOffer_Project = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbGroupOffer_Catalogue = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.ssMainForm = new Telerik.WinControls.UI.RadStatusStrip();
            this.tabIO = new Telerik.WinControls.UI.RibbonTab();
            this.tabOther = new Telerik.WinControls.UI.RibbonTab();
            this.gvCatalogueElementPositions = new QCRadUI.QCRadGridView();
            this.gvProjectElementPositions = new QCRadUI.QCRadGridView();
            this.rbGroupTheme = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.btThemeQC = new Telerik.WinControls.UI.RadButtonElement();
            this.btThemeBlue = new Telerik.WinControls.UI.RadButtonElement();
            this.office2010BlueTheme = new Telerik.WinControls.Themes.Office2010BlueTheme();
            this.fluentTheme = new Telerik.WinControls.Themes.FluentTheme();
            this.fluentDarkTheme = new Telerik.WinControls.Themes.FluentDarkTheme();
            this.tabDebug = new Telerik.WinControls.UI.RibbonTab();
            this.winRootElements = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.winRootElementPositions = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.qcBackStage = new Telerik.WinControls.UI.RadRibbonBarBackstageView();
            this.winProjectElements = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.winProjectElementPositions = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.containerTop = new Telerik.WinControls.UI.RadSplitContainer();
            this.toolTabStrip1 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.toolTabStrip2 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.containerBottom = new Telerik.WinControls.UI.RadSplitContainer();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.gvCatalogueElements = new QCRadUI.QCRadGridView();
            this.commandBarButton1 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton2 = new Telerik.WinControls.UI.CommandBarButton();
            this.toolTabStrip4 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.winRootPositions = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.toolTabStrip5 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.documentTabStrip1 = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
            this.documentWindow1 = new Telerik.WinControls.UI.Docking.DocumentWindow();
            this.gvCataloguePositions = new QCRadUI.QCRadGridView();
            this.toolTabStrip6 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.splitContainerRootElementsLeft = new Telerik.WinControls.UI.RadSplitContainer();
            this.panelRootElementsGrid = new Telerik.WinControls.UI.SplitPanel();
            this.panelRootElementsInfo = new Telerik.WinControls.UI.SplitPanel();
            this.splitContainerRootElementPositions = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel3 = new Telerik.WinControls.UI.SplitPanel();
            this.spCatalogueElementPositionsInfo = new Telerik.WinControls.UI.SplitPanel();
            this.lRootElementPositionFactor = new Telerik.WinControls.UI.RadLabel();
            this.btRootElementPositionInsertFromRootPositions = new Telerik.WinControls.UI.RadButton();
            this.btRootElementPositionDelete = new Telerik.WinControls.UI.RadButton();
            this.btRootElementPositionMoveDown = new Telerik.WinControls.UI.RadButton();
            this.btRootElementPositionMoveUp = new Telerik.WinControls.UI.RadButton();
            this.btRootElementPositionReplace = new Telerik.WinControls.UI.RadButton();
            this.splitContainerRootElementsData = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel5 = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel6 = new Telerik.WinControls.UI.SplitPanel();
            this.tbRootElementSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btRootElementPhoto = new Telerik.WinControls.UI.RadButton();
            this.rbGroupOffer_Sum = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.splitContainerProjectElements = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel7 = new Telerik.WinControls.UI.SplitPanel();
            this.splitContainerProjectElementsLeft = new Telerik.WinControls.UI.RadSplitContainer();
            this.panelPrjElementsGrid = new Telerik.WinControls.UI.SplitPanel();
            this.panelPrjElementsInfo = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel8 = new Telerik.WinControls.UI.SplitPanel();
            this.rbGroupLanguage = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbButtonGroupLanguage = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btLanguageEnglish = new Telerik.WinControls.UI.RadButtonElement();
            this.btLangaugeGerman = new Telerik.WinControls.UI.RadButtonElement();
            this.splitContainerRootElementPositionsTop = new Telerik.WinControls.UI.RadSplitContainer();
            this.lRootElementName = new Telerik.WinControls.UI.RadLabel();
            this.splitPanel12 = new Telerik.WinControls.UI.SplitPanel();
            this.panelRootElementPosGrid = new Telerik.WinControls.UI.SplitPanel();
            this.splitContainerRootPositions = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel11 = new Telerik.WinControls.UI.SplitPanel();
            this.ssProjectElementsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.ssProjectElementPositionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.ssRootElementsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.ssRootElementPositionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.splitContainerRootElementPositionsMain = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel15 = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel16 = new Telerik.WinControls.UI.SplitPanel();
            this.btRootElementClearSearchBox = new Telerik.WinControls.UI.RadButton();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel17 = new Telerik.WinControls.UI.SplitPanel();
            this.btRootElementsSearchByCategory = new Telerik.WinControls.UI.RadButton();
            this.splitPanel18 = new Telerik.WinControls.UI.SplitPanel();
            this.lRootElementPositionUnit = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionCategory = new Telerik.WinControls.UI.RadLabel();
            this.radRibbonBarButtonGroup6 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.rbGroupInterfaceLayout = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbButtonGroupInterfaceLayout = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btResetUILayout = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarGroup4 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup4 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.splitPanel14 = new Telerik.WinControls.UI.SplitPanel();
            this.ssRootPositionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.radSplitContainer5 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel21 = new Telerik.WinControls.UI.SplitPanel();
            this.btRootPositionClearSearchBox = new Telerik.WinControls.UI.RadButton();
            this.tbRootPositionSearch = new Telerik.WinControls.UI.RadTextBox();
            this.splitPanel22 = new Telerik.WinControls.UI.SplitPanel();
            this.splitContainerRootPosLeft = new Telerik.WinControls.UI.RadSplitContainer();
            this.panelRootPosGrid = new Telerik.WinControls.UI.SplitPanel();
            this.panelRootPosInfo = new Telerik.WinControls.UI.SplitPanel();
            this.btRootPositionChangePosNr = new Telerik.WinControls.UI.RadButton();
            this.splitContainerProjectElementPositions = new Telerik.WinControls.UI.RadSplitContainer();
            this.spProjectElementPositionsLeft = new Telerik.WinControls.UI.SplitPanel();
            this.splitContainerProjectElementPositionsLeft = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel25 = new Telerik.WinControls.UI.SplitPanel();
            this.panelPrjElementPositionsGrid = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel24 = new Telerik.WinControls.UI.SplitPanel();
            this.btProjectElementPositionMoveDown = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementPositionMoveUp = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementPositionInsertRootPosition = new Telerik.WinControls.UI.RadButton();
            this.splitContainerProjectElementsMain = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel27 = new Telerik.WinControls.UI.SplitPanel();
            this.btProjectElementsClearSearchBox = new Telerik.WinControls.UI.RadButton();
            this.tbProjectElementSearch = new Telerik.WinControls.UI.RadTextBox();
            this.splitPanel28 = new Telerik.WinControls.UI.SplitPanel();
            this.winDescriptionOverview = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.splitContainerDescriptionOverviewMain = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel29 = new Telerik.WinControls.UI.SplitPanel();
            this.ssDescriptionOverview = new Telerik.WinControls.UI.RadStatusStrip();
            this.btDescriptionsAttributes = new Telerik.WinControls.UI.RadButton();
            this.btChooseVisibleWindows = new Telerik.WinControls.UI.RadSplitButtonElement();
            this.tbDescriptionTexts = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lvDescriptionImages = new Telerik.WinControls.UI.RadListView();
            this.tbRootPositionsText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.radRibbonBarButtonGroup8 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBarGroup5 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.backstageViewPage2 = new Telerik.WinControls.UI.BackstageViewPage();
            this.QCSettings = new QuickCalc.SettingsCtrl();
            this.backstageViewPage1 = new Telerik.WinControls.UI.BackstageViewPage();
            this.tabBackStageSettings = new Telerik.WinControls.UI.BackstageTabItem();
            this.tabBackStageInfo = new Telerik.WinControls.UI.BackstageTabItem();
            this.btProjectElementsSetFavourite = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementsGotoFavourite = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementMoveDown = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementMoveUp = new Telerik.WinControls.UI.RadButton();
            this.btRootElementGrouping = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootElementGroupToggle = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementGroupCollapseAll = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementGroupExpandAll = new Telerik.WinControls.UI.RadMenuItem();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.lProjectElementName = new Telerik.WinControls.UI.RadLabel();
            this.spProjectElementPositionsInfo = new Telerik.WinControls.UI.SplitPanel();
            this.tbProjectElementPositionFactor = new QuickCalc.CalcTextBox();
            this.lProjectElementPositionFactor = new Telerik.WinControls.UI.RadLabel();
            this.lStatusProjectTotal = new Telerik.WinControls.UI.RadLabelElement();
            this.btRootElementDescriptions = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementDescriptions = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementPositionFactor = new Telerik.WinControls.UI.RadButton();
            this.btRootElementPositionFactor = new Telerik.WinControls.UI.RadButton();
            this.cbProjectElementIsOptional = new Telerik.WinControls.UI.RadCheckBox();
            this.tbProjectElementText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.rbProjectElementCalcShown = new Telerik.WinControls.UI.RadRadioButton();
            this.rbProjectElementTextShown = new Telerik.WinControls.UI.RadRadioButton();
            this.btProjectElementMoveToPosition = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementMoveLast = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementMoveFirst = new Telerik.WinControls.UI.RadButton();
            this.tbProjectElementPositionLongText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lProjectElementPositionBuildingStep = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionBuildingStep = new Telerik.WinControls.UI.RadLabel();
            this.tbRootElementPositionFactor = new QuickCalc.CalcTextBox();
            this.btProjectElementsMoveToFavorite = new Telerik.WinControls.UI.RadButton();
            this.btEditGroupsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditAdditionsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditVariables = new Telerik.WinControls.UI.RadButtonElement();
            this.btRootPositionFilter = new Telerik.WinControls.UI.RadSplitButton();
            this.btProjectElementGrouping = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementGroupToggleGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementGroupToggleCategory = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementGroupCollapseAll = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementGroupExpandAll = new Telerik.WinControls.UI.RadMenuItem();
            this.tbRootElementPositionLongText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.miProjectElementGroupToggleGrouping = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionFilterInRoot = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionFilterInProject = new Telerik.WinControls.UI.RadMenuItem();
            this.btRootElementAttributes = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootElementNew = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementDuplicate = new Telerik.WinControls.UI.RadMenuItem();
            this.btRootElementEditPositions = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootElementEditPositionsDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementEditPositionsReplace = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementEditPositionsAddNew = new Telerik.WinControls.UI.RadMenuItem();
            this.radRibbonBarGroup8 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup5 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.miRootElementAttributes = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementLock = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementPrint = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.lRootElementTotal = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementOther = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementWages = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementML = new Telerik.WinControls.UI.RadLabel();
            this.gbRootElementCosts = new Telerik.WinControls.UI.RadGroupBox();
            this.gbRootElementPositionCosts = new Telerik.WinControls.UI.RadGroupBox();
            this.lRootElementPositionPriceTotal = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionOther = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionWages = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionML = new Telerik.WinControls.UI.RadLabel();
            this.gbProjectElementPositionPrice = new Telerik.WinControls.UI.RadGroupBox();
            this.lProjectElementPositionPriceTotal = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementPositionOther = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementPositionWages = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementPositionML = new Telerik.WinControls.UI.RadLabel();
            this.btProjectElementAttributes = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementDuplicate = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementReplace = new Telerik.WinControls.UI.RadMenuItem();
            this.btProjectElementEdit = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementAttributes = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementChangeGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementValue = new Telerik.WinControls.UI.RadMenuItem();
            this.gbProjectElementPrice = new Telerik.WinControls.UI.RadGroupBox();
            this.lProjectElementPriceTotal = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementOther = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementWages = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementML = new Telerik.WinControls.UI.RadLabel();
            this.gbRootPositionCosts = new Telerik.WinControls.UI.RadGroupBox();
            this.lRootPositionPriceTotal = new Telerik.WinControls.UI.RadLabel();
            this.lRootPositionOther = new Telerik.WinControls.UI.RadLabel();
            this.lRootPositionWages = new Telerik.WinControls.UI.RadLabel();
            this.lRootPositionML = new Telerik.WinControls.UI.RadLabel();
            this.btProjectElementPositionAttributes = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementPositionAttributes = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementPositionReplace = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementPositionDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.btCataloguePositionAttributes = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootPositionAttributes = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionDuplicate = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionNew = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.btRootPositionGrouping = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootPositionGroupToggle = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionGroupingCollapseAll = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionGroupingExpandAll = new Telerik.WinControls.UI.RadMenuItem();
            this.tbRootElementLongText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btRootElementDescriptionsEdited = new Telerik.WinControls.UI.RadButton();
            this.miProjectElementDefaultSorting = new Telerik.WinControls.UI.RadMenuItem();
            this.rbBGProject = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btProjectProperties = new Telerik.WinControls.UI.RadButtonElement();
            this.rbBGCatalogue = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btCatalogueProperties = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditAdditionsRoot = new Telerik.WinControls.UI.RadButtonElement();
            this.backstageViewPage3 = new Telerik.WinControls.UI.BackstageViewPage();
            this.tabBackStageActivation = new Telerik.WinControls.UI.BackstageTabItem();
            this.activationCtrl1 = new QuickCalc.ActivationCtrl();
            this.lStatusVersionInfo = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
            this.infoCtrl1 = new QuickCalc.InfoCtrl();
            this.ribbonTab1 = new Telerik.WinControls.UI.RibbonTab();
            this.radRibbonBarGroup10 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbBGTools = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btOpenNotes = new Telerik.WinControls.UI.RadButtonElement();
            this.btOpenCheckList = new Telerik.WinControls.UI.RadButtonElement();
            this.miRootPositionPrint = new Telerik.WinControls.UI.RadMenuItem();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.lConstraintsActive = new Telerik.WinControls.UI.RadLabelElement();
            this.radButtonElement2 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement3 = new Telerik.WinControls.UI.RadButtonElement();
            this.rbGroupIOCatalogue = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbBGIOCatalogue = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.lProjectElementFactorInPositionView = new Telerik.WinControls.UI.RadLabel();
            this.rbGroupIOEstimate = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbBGEstimate = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btConstrainEstimate = new Telerik.WinControls.UI.RadButtonElement();
            this.btOpenEstimate = new Telerik.WinControls.UI.RadButtonElement();
            this.btOpenReports = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditBuildingstepsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.ddRootElementCategory = new Telerik.WinControls.UI.RadDropDownList();
            this.ddRootElementUnit = new Telerik.WinControls.UI.RadDropDownList();
            this.dockMain = new Telerik.WinControls.UI.Docking.RadDock();
            this.btProjectElementDescriptionUpdated = new Telerik.WinControls.UI.RadButton();
            this.btSyncPositions = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup9 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBarButtonGroup10 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement4 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement5 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement6 = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditLBGroupsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditBuildingstepsRoot = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditLBGroupsRoot = new Telerik.WinControls.UI.RadButtonElement();
            this.miProjectElementValueSetToZero = new Telerik.WinControls.UI.RadMenuItem();
            this.btEditUnitsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditUnitsCatalogue = new Telerik.WinControls.UI.RadButtonElement();
            this.btImportMDB = new Telerik.WinControls.UI.RadButtonElement();
            this.rbGroupOffer_General = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbGroupProjectSelection = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btManageProjects = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup7 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement7 = new Telerik.WinControls.UI.RadButtonElement();
            this.cbCataloguePositionsSynchronize = new Telerik.WinControls.UI.RadCheckBox();
            this.cbProjectElementPositionActive = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCatalogueElementPositionActive = new Telerik.WinControls.UI.RadCheckBox();
            this.radRibbonBarButtonGroup11 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.tbSumPriceTotal = new Telerik.WinControls.UI.RadTextBoxElement();
            this.cbShowPriceTotalWithDiscount = new Telerik.WinControls.UI.RadCheckBoxElement();
            this.lCatalogueCaption = new Telerik.WinControls.UI.RadLabelElement();
            this.lStatusCurrentCatalogue = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator4 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.lProjectCaption = new Telerik.WinControls.UI.RadLabelElement();
            this.lStatusCurrentProject = new Telerik.WinControls.UI.RadLabelElement();
            this.tbProjectDiscountValue = new Telerik.WinControls.UI.RadTextBoxElement();
            this.radLabelElement1 = new Telerik.WinControls.UI.RadLabelElement();
            this.rbbgPrjSumOptions = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.rbbgProjectConstraints = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.cbProjectContraintsActive = new Telerik.WinControls.UI.RadCheckBoxElement();
            this.btPrjConstraintsRibbonBar = new Telerik.WinControls.UI.RadButtonElement();
            this.rbbgDiscounts = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.lProjectElementPositionClassification = new Telerik.WinControls.UI.RadLabel();
            this.lCataloguePositionClassification = new Telerik.WinControls.UI.RadLabel();
            this.btEditClassificationsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditClassificationsCatalogue = new Telerik.WinControls.UI.RadButtonElement();
            this.btProjectElementPhoto = new Telerik.WinControls.UI.RadButton();
            this.btProjectElementEditPositions = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementEditPositions_Delete = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementEditPositions_Replace = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementEditPositions_Add = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootPositionsDeleteUnused = new Telerik.WinControls.UI.RadMenuItem();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.lStatusSaving = new Telerik.WinControls.UI.RadLabelElement();
            this.ddCataloguePositionFlag = new Telerik.WinControls.UI.RadDropDownList();
            this.btCataloguePositionClearFlag = new Telerik.WinControls.UI.RadButton();
            this.btEditFlagsCatalogue = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup12 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btEditPriceGroupsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup13 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btEditPriceGroupsCatalogue = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement8 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement9 = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditProductGroupsProject = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditProductGroupsCatalogue = new Telerik.WinControls.UI.RadButtonElement();
            this.lProductGroupCataloguePositions = new Telerik.WinControls.UI.RadLabel();
            this.lFlagCataloguePositions = new Telerik.WinControls.UI.RadLabel();
            this.btCataloguePositionClearProductGroup = new Telerik.WinControls.UI.RadButton();
            this.ddCataloguePositionProductGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.lProjectElementPositionPriceGroup = new Telerik.WinControls.UI.RadLabel();
            this.lRootPositionPriceGroup = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionPriceGroup = new Telerik.WinControls.UI.RadLabel();
            this.radRibbonBarButtonGroup14 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btManagePrjCat = new Telerik.WinControls.UI.RadButtonElement();
            this.lPositionEditMode = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator5 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.lFlagCatalogueElements = new Telerik.WinControls.UI.RadLabel();
            this.btCatalogueElementClearFlag = new Telerik.WinControls.UI.RadButton();
            this.ddCatalogueElementFlag = new Telerik.WinControls.UI.RadDropDownList();
            this.lProjectElementHours = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementPositionHours = new Telerik.WinControls.UI.RadLabel();
            this.lRootPositionHours = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementHours = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementPositionHours = new Telerik.WinControls.UI.RadLabel();
            this.miProjectElementValueMultiplicator = new Telerik.WinControls.UI.RadMenuItem();
            this.rbgManagement = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbbgManagement = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btEditUsers = new Telerik.WinControls.UI.RadButtonElement();
            this.btEditSessions = new Telerik.WinControls.UI.RadButtonElement();
            this.btCatalogueImportElements = new Telerik.WinControls.UI.RadButtonElement();
            this.lProjectElementsSelectedRows = new Telerik.WinControls.UI.RadLabel();
            this.lProjectElementSelectedAmount = new QuickCalc.RadCopyLabel();
            this.miProjectElementReplaceVariableWithValue = new Telerik.WinControls.UI.RadMenuItem();
            this.lProjectElementSelectedAmountUnit = new Telerik.WinControls.UI.RadLabel();
            this.lRootElementOtherValue = new QuickCalc.RadCopyLabel();
            this.lRootElementWagesValue = new QuickCalc.RadCopyLabel();
            this.lRootElementMLValue = new QuickCalc.RadCopyLabel();
            this.lRootElementMLCalc = new QuickCalc.RadCopyLabel();
            this.lRootElementPriceTotalValue = new QuickCalc.RadCopyLabel();
            this.lRootElementPositionMLCalc = new QuickCalc.RadCopyLabel();
            this.lRootElementPositionMLValue = new QuickCalc.RadCopyLabel();
            this.lRootElementPositionWagesValue = new QuickCalc.RadCopyLabel();
            this.lRootElementPositionOtherValue = new QuickCalc.RadCopyLabel();
            this.lRootElementPositionPriceTotalValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementPositionMLCalc = new QuickCalc.RadCopyLabel();
            this.lProjectElementPositionMLValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementPositionWagesValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementPositionOtherValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementPositionPriceTotalValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementMLCalc = new QuickCalc.RadCopyLabel();
            this.lProjectElementMLValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementWagesValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementOtherValue = new QuickCalc.RadCopyLabel();
            this.lProjectElementPriceTotalValue = new QuickCalc.RadCopyLabel();
            this.lRootPositionMLCalc = new QuickCalc.RadCopyLabel();
            this.lRootPositionMLValue = new QuickCalc.RadCopyLabel();
            this.lRootPositionWagesValue = new QuickCalc.RadCopyLabel();
            this.lRootPositionOtherValue = new QuickCalc.RadCopyLabel();
            this.lRootPositionPriceTotalValue = new QuickCalc.RadCopyLabel();
            this.btStartOnlineSupport = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement10 = new Telerik.WinControls.UI.RadButtonElement();
            this.btProjectElementPositionDescriptions = new Telerik.WinControls.UI.RadButton();
            this.btCataloguePositionDescription = new Telerik.WinControls.UI.RadButton();
            this.rbbgOperations = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.rbbgOperation = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.btChangeValueCalcStringRelationShip = new Telerik.WinControls.UI.RadButtonElement();
            this.btLanguageGreek = new Telerik.WinControls.UI.RadButtonElement();
            this.toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.winProperties = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.radSplitContainer2 = new Telerik.WinControls.UI.RadSplitContainer();
            this.elePropCtrl = new QuickCalc.ElementCtrl();
            this.rbShowProjectPositions = new Telerik.WinControls.UI.RadRadioButton();
            this.rbShowCataloguePositions = new Telerik.WinControls.UI.RadRadioButton();
            this.gbPositionsSource = new Telerik.WinControls.UI.RadGroupBox();
            this.btElePosPrjShowHidden = new Telerik.WinControls.UI.RadButton();
            this.btElePosCatShowHidden = new Telerik.WinControls.UI.RadButton();
            this.miRootElementExport = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementExport = new Telerik.WinControls.UI.RadMenuItem();
            this.btProjectElementSync = new Telerik.WinControls.UI.RadSplitButton();
            this.miProjectElementSync = new Telerik.WinControls.UI.RadMenuItem();
            this.miProjectElementSyncWOVariables = new Telerik.WinControls.UI.RadMenuItem();
            this.btRootElementSync = new Telerik.WinControls.UI.RadSplitButton();
            this.miRootElementSync = new Telerik.WinControls.UI.RadMenuItem();
            this.miRootElementSyncWOVariables = new Telerik.WinControls.UI.RadMenuItem();
            this.miPositionsShowUsedOnly = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElements.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElementPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElementPositions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElementPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElementPositions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qcBackStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElements.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCataloguePositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCataloguePositions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementsInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCatalogueElementPositionsInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionInsertFromRootPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionReplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementsInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositionsTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementPosGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssProjectElementsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssProjectElementPositionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootElementsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootElementPositionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositionsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementClearSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementsSearchByCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootPositionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionClearSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootPositionSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootPosLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootPosGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootPosInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionChangePosNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProjectElementPositionsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementPositionsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementPositionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionInsertRootPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsClearSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDescriptionOverviewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDescriptionsAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescriptionTexts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvDescriptionImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootPositionsText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsSetFavourite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsGotoFavourite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProjectElementPositionsInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementIsOptional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbProjectElementCalcShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbProjectElementTextShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveToPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementPositionLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsMoveToFavorite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementPositionLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementEditPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootElementCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootElementPositionCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectElementPositionPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectElementPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPriceTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootPositionCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionWages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementDescriptionsEdited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementFactorInPositionView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddRootElementCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddRootElementUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementDescriptionUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCataloguePositionsSynchronize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementPositionActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCatalogueElementPositionActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCataloguePositionClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementEditPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCataloguePositionFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionClearFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProductGroupCataloguePositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFlagCataloguePositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionClearProductGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCataloguePositionProductGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFlagCatalogueElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCatalogueElementClearFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCatalogueElementFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementsSelectedRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementSelectedAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementSelectedAmountUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementMLValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementMLCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPriceTotalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionMLCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionMLValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceTotalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionMLCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionMLValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceTotalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementMLCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementMLValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPriceTotalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionMLCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionMLValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionWagesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionOtherValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceTotalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowCataloguePositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btElePosPrjShowHidden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btElePosCatShowHidden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.dockMain.SuspendLayout();
            this.qcBackStage.SuspendLayout();
            this.containerTop.SuspendLayout();
            this.toolTabStrip1.SuspendLayout();
            this.toolTabStrip2.SuspendLayout();
            this.containerBottom.SuspendLayout();
            this.toolTabStrip4.SuspendLayout();
            this.documentContainer1.SuspendLayout();
            this.documentTabStrip1.SuspendLayout();
            this.toolTabStrip5.SuspendLayout();
            this.toolTabStrip3.SuspendLayout();
            this.toolTabStrip6.SuspendLayout();
            this.winRootElements.SuspendLayout();
            this.splitContainerRootElementsData.SuspendLayout();
            this.splitPanel5.SuspendLayout();
            this.splitPanel6.SuspendLayout();
            this.splitContainerRootElementsLeft.SuspendLayout();
            this.panelRootElementsGrid.SuspendLayout();
            this.panelRootElementsInfo.SuspendLayout();
            this.radSplitContainer1.SuspendLayout();
            this.splitPanel17.SuspendLayout();
            this.splitPanel18.SuspendLayout();
            this.gbRootElementCosts.SuspendLayout();
            this.winRootPositions.SuspendLayout();
            this.splitContainerRootPositions.SuspendLayout();
            this.splitPanel11.SuspendLayout();
            this.splitPanel14.SuspendLayout();
            this.radSplitContainer5.SuspendLayout();
            this.splitPanel21.SuspendLayout();
            this.splitPanel22.SuspendLayout();
            this.splitContainerRootPosLeft.SuspendLayout();
            this.panelRootPosGrid.SuspendLayout();
            this.panelRootPosInfo.SuspendLayout();
            this.gbRootPositionCosts.SuspendLayout();
            this.gbPositionsSource.SuspendLayout();
            this.winRootElementPositions.SuspendLayout();
            this.splitContainerRootElementPositionsMain.SuspendLayout();
            this.splitPanel15.SuspendLayout();
            this.splitPanel16.SuspendLayout();
            this.splitContainerRootElementPositionsTop.SuspendLayout();
            this.splitPanel12.SuspendLayout();
            this.panelRootElementPosGrid.SuspendLayout();
            this.splitContainerRootElementPositions.SuspendLayout();
            this.splitPanel3.SuspendLayout();
            this.spCatalogueElementPositionsInfo.SuspendLayout();
            this.gbRootElementPositionCosts.SuspendLayout();
            this.winProjectElements.SuspendLayout();
            this.splitContainerProjectElementsMain.SuspendLayout();
            this.splitPanel27.SuspendLayout();
            this.splitPanel28.SuspendLayout();
            this.splitContainerProjectElements.SuspendLayout();
            this.splitPanel7.SuspendLayout();
            this.splitPanel8.SuspendLayout();
            this.splitContainerProjectElementsLeft.SuspendLayout();
            this.panelPrjElementsGrid.SuspendLayout();
            this.panelPrjElementsInfo.SuspendLayout();
            this.gbProjectElementPrice.SuspendLayout();
            this.winProjectElementPositions.SuspendLayout();
            this.splitContainerProjectElementPositions.SuspendLayout();
            this.spProjectElementPositionsLeft.SuspendLayout();
            this.splitPanel24.SuspendLayout();
            this.splitContainerProjectElementPositionsLeft.SuspendLayout();
            this.splitPanel25.SuspendLayout();
            this.panelPrjElementPositionsGrid.SuspendLayout();
            this.spProjectElementPositionsInfo.SuspendLayout();
            this.radPanel1.SuspendLayout();
            this.gbProjectElementPositionPrice.SuspendLayout();
            this.winProperties.SuspendLayout();
            this.radSplitContainer2.SuspendLayout();
            this.winDescriptionOverview.SuspendLayout();
            this.splitContainerDescriptionOverviewMain.SuspendLayout();
            this.splitPanel29.SuspendLayout();
            this.backstageViewPage2.SuspendLayout();
            this.backstageViewPage3.SuspendLayout();
            this.backstageViewPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockMain
            // 
            this.dockMain.Controls.Add(this.containerTop);
            this.dockMain.Controls.Add(this.containerBottom);
            this.dockMain.Controls.Add(this.toolTabStrip3);
            this.dockMain.Controls.Add(this.toolTabStrip6);
            this.dockMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockMain.Name = "dockMain";
            this.dockMain.Size = new System.Drawing.Size(1400, 700);
            this.dockMain.TabIndex = 0;
            this.dockMain.ActiveWindowChanged += new Telerik.WinControls.UI.Docking.DockWindowEventHandler(this.dockMain_ActiveWindowChanged);
            this.dockMain.DockWindowClosed += new Telerik.WinControls.UI.Docking.DockWindowEventHandler(this.dockMain_DockWindowClosed);
            this.dockMain.SelectedTabChanged += new Telerik.WinControls.UI.Docking.SelectedTabChangedEventHandler(this.dockMain_SelectedTabChanged);
            // 
            // ssMainForm
            // 
            this.ssMainForm.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.lStatusVersionInfo,
            this.commandBarSeparator2,
            this.lCatalogueCaption,
            this.lStatusCurrentCatalogue,
            this.commandBarSeparator4,
            this.lProjectCaption,
            this.lStatusCurrentProject,
            this.commandBarSeparator3,
            this.lStatusProjectTotal,
            this.lConstraintsActive,
            this.commandBarSeparator5,
            this.lPositionEditMode,
            this.commandBarSeparator1,
            this.lStatusSaving,
            this.commandBarButton1,
            this.commandBarButton2});
            this.ssMainForm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ssMainForm.Name = "ssMainForm";
            this.ssMainForm.Size = new System.Drawing.Size(1400, 26);
            this.ssMainForm.TabIndex = 1;
            // 
            // rbMainMenu
            // 
            this.rbMainMenu.CommandTabs.AddRange(new Telerik.WinControls.RadItem[] {
            this.tabOffer,
            this.tabIO,
            this.ribbonTab1,
            this.tabOther,
            this.tabDebug});
            this.rbMainMenu.BackstageControl = this.qcBackStage;
            this.rbMainMenu.Name = "rbMainMenu";
            this.rbMainMenu.RibbonBarElement.ApplicationButtonElement.Text = "QuickCalc";
            // 
            // qcBackStage
            // 
            this.qcBackStage.Controls.Add(this.backstageViewPage2);
            this.qcBackStage.Controls.Add(this.backstageViewPage3);
            this.qcBackStage.Controls.Add(this.backstageViewPage1);
            this.qcBackStage.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tabBackStageSettings,
            this.tabBackStageActivation,
            this.tabBackStageInfo});
            this.qcBackStage.Name = "qcBackStage";
            // 
            // containerTop
            // 
            this.containerTop.Controls.Add(this.toolTabStrip1);
            this.containerTop.Controls.Add(this.toolTabStrip2);
            this.containerTop.Name = "containerTop";
            this.containerTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.containerTop.Size = new System.Drawing.Size(450, 700);
            this.containerTop.TabIndex = 0;
            // 
            // toolTabStrip1
            // 
            this.toolTabStrip1.Controls.Add(this.winRootElements);
            this.toolTabStrip1.Controls.Add(this.winRootPositions);
            this.toolTabStrip1.Name = "toolTabStrip1";
            this.toolTabStrip1.Size = new System.Drawing.Size(450, 348);
            this.toolTabStrip1.TabIndex = 0;
            // 
            // toolTabStrip2
            // 
            this.toolTabStrip2.Controls.Add(this.winRootElementPositions);
            this.toolTabStrip2.Name = "toolTabStrip2";
            this.toolTabStrip2.Size = new System.Drawing.Size(450, 348);
            this.toolTabStrip2.TabIndex = 1;
            // 
            // containerBottom
            // 
            this.containerBottom.Controls.Add(this.toolTabStrip4);
            this.containerBottom.Controls.Add(this.documentContainer1);
            this.containerBottom.Controls.Add(this.toolTabStrip5);
            this.containerBottom.Name = "containerBottom";
            this.containerBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.containerBottom.Size = new System.Drawing.Size(630, 700);
            this.containerBottom.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.4F, 0F);
            this.containerBottom.TabIndex = 1;
            // 
            // toolTabStrip4
            // 
            this.toolTabStrip4.Controls.Add(this.winProjectElements);
            this.toolTabStrip4.Name = "toolTabStrip4";
            this.toolTabStrip4.Size = new System.Drawing.Size(630, 348);
            this.toolTabStrip4.TabIndex = 0;
            // 
            // documentContainer1
            // 
            this.documentContainer1.Controls.Add(this.documentTabStrip1);
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.Size = new System.Drawing.Size(630, 0);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.TabIndex = 1;
            // 
            // documentTabStrip1
            // 
            this.documentTabStrip1.Controls.Add(this.documentWindow1);
            this.documentTabStrip1.Name = "documentTabStrip1";
            this.documentTabStrip1.Size = new System.Drawing.Size(630, 0);
            this.documentTabStrip1.TabIndex = 0;
            // 
            // documentWindow1
            // 
            this.documentWindow1.Name = "documentWindow1";
            this.documentWindow1.Size = new System.Drawing.Size(630, 0);
            this.documentWindow1.TabIndex = 0;
            this.documentWindow1.Text = "documentWindow1";
            // 
            // toolTabStrip5
            // 
            this.toolTabStrip5.Controls.Add(this.winProjectElementPositions);
            this.toolTabStrip5.Name = "toolTabStrip5";
            this.toolTabStrip5.Size = new System.Drawing.Size(630, 348);
            this.toolTabStrip5.TabIndex = 2;
            // 
            // toolTabStrip3
            // 
            this.toolTabStrip3.Controls.Add(this.winProperties);
            this.toolTabStrip3.Name = "toolTabStrip3";
            this.toolTabStrip3.Size = new System.Drawing.Size(316, 348);
            this.toolTabStrip3.TabIndex = 2;
            // 
            // toolTabStrip6
            // 
            this.toolTabStrip6.Controls.Add(this.winDescriptionOverview);
            this.toolTabStrip6.Name = "toolTabStrip6";
            this.toolTabStrip6.Size = new System.Drawing.Size(316, 348);
            this.toolTabStrip6.TabIndex = 3;
            // 
            // winRootElements
            // 
            this.winRootElements.Controls.Add(this.splitContainerRootElementsData);
            this.winRootElements.Controls.Add(this.ssRootElementsColorStrip);
            this.winRootElements.Caption = "winRootElements";
            this.winRootElements.Name = "winRootElements";
            this.winRootElements.Size = new System.Drawing.Size(450, 322);
            this.winRootElements.TabIndex = 0;
            this.winRootElements.Text = "winRootElements";
            // 
            // splitContainerRootElementsData
            // 
            this.splitContainerRootElementsData.Controls.Add(this.splitPanel5);
            this.splitContainerRootElementsData.Controls.Add(this.splitPanel6);
            this.splitContainerRootElementsData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootElementsData.Name = "splitContainerRootElementsData";
            this.splitContainerRootElementsData.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerRootElementsData.Size = new System.Drawing.Size(450, 312);
            this.splitContainerRootElementsData.TabIndex = 0;
            // 
            // ssRootElementsColorStrip
            // 
            this.ssRootElementsColorStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssRootElementsColorStrip.Name = "ssRootElementsColorStrip";
            this.ssRootElementsColorStrip.Size = new System.Drawing.Size(450, 10);
            this.ssRootElementsColorStrip.TabIndex = 1;
            // 
            // splitPanel5
            // 
            this.splitPanel5.Controls.Add(this.splitContainerRootElementsLeft);
            this.splitPanel5.Name = "splitPanel5";
            this.splitPanel5.Size = new System.Drawing.Size(326, 312);
            this.splitPanel5.TabIndex = 0;
            // 
            // splitPanel6
            // 
            this.splitPanel6.Controls.Add(this.btRootElementAttributes);
            this.splitPanel6.Controls.Add(this.btRootElementSync);
            this.splitPanel6.Controls.Add(this.btRootElementEditPositions);
            this.splitPanel6.Controls.Add(this.btRootElementGrouping);
            this.splitPanel6.Controls.Add(this.btRootElementPhoto);
            this.splitPanel6.Controls.Add(this.btRootElementDescriptions);
            this.splitPanel6.Controls.Add(this.btRootElementDescriptionsEdited);
            this.splitPanel6.Name = "splitPanel6";
            this.splitPanel6.Size = new System.Drawing.Size(120, 312);
            this.splitPanel6.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 0);
            this.splitPanel6.SizeInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.splitPanel6.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel6.TabIndex = 1;
            // 
            // splitContainerRootElementsLeft
            // 
            this.splitContainerRootElementsLeft.Controls.Add(this.panelRootElementsGrid);
            this.splitContainerRootElementsLeft.Controls.Add(this.panelRootElementsInfo);
            this.splitContainerRootElementsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootElementsLeft.Name = "splitContainerRootElementsLeft";
            this.splitContainerRootElementsLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRootElementsLeft.Size = new System.Drawing.Size(326, 312);
            this.splitContainerRootElementsLeft.TabIndex = 0;
            // 
            // panelRootElementsGrid
            // 
            this.panelRootElementsGrid.Controls.Add(this.radSplitContainer1);
            this.panelRootElementsGrid.Name = "panelRootElementsGrid";
            this.panelRootElementsGrid.Size = new System.Drawing.Size(326, 158);
            this.panelRootElementsGrid.TabIndex = 0;
            // 
            // panelRootElementsInfo
            // 
            this.panelRootElementsInfo.Controls.Add(this.lRootElementPositionUnit);
            this.panelRootElementsInfo.Controls.Add(this.ddRootElementUnit);
            this.panelRootElementsInfo.Controls.Add(this.lRootElementPositionCategory);
            this.panelRootElementsInfo.Controls.Add(this.ddRootElementCategory);
            this.panelRootElementsInfo.Controls.Add(this.lFlagCatalogueElements);
            this.panelRootElementsInfo.Controls.Add(this.ddCatalogueElementFlag);
            this.panelRootElementsInfo.Controls.Add(this.btCatalogueElementClearFlag);
            this.panelRootElementsInfo.Controls.Add(this.tbRootElementLongText);
            this.panelRootElementsInfo.Controls.Add(this.gbRootElementCosts);
            this.panelRootElementsInfo.Name = "panelRootElementsInfo";
            this.panelRootElementsInfo.Size = new System.Drawing.Size(326, 150);
            this.panelRootElementsInfo.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 150);
            this.panelRootElementsInfo.SizeInfo.MinimumSize = new System.Drawing.Size(0, 150);
            this.panelRootElementsInfo.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.panelRootElementsInfo.TabIndex = 1;
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel17);
            this.radSplitContainer1.Controls.Add(this.splitPanel18);
            this.radSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer1.Size = new System.Drawing.Size(326, 158);
            this.radSplitContainer1.TabIndex = 0;
            // 
            // splitPanel17
            // 
            this.splitPanel17.Controls.Add(this.tbRootElementSearch);
            this.splitPanel17.Controls.Add(this.btRootElementClearSearchBox);
            this.splitPanel17.Controls.Add(this.btRootElementsSearchByCategory);
            this.splitPanel17.Name = "splitPanel17";
            this.splitPanel17.Size = new System.Drawing.Size(326, 30);
            this.splitPanel17.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 30);
            this.splitPanel17.SizeInfo.MinimumSize = new System.Drawing.Size(0, 30);
            this.splitPanel17.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel17.TabIndex = 0;
            // 
            // splitPanel18
            // 
            this.splitPanel18.Controls.Add(this.gvCatalogueElements);
            this.splitPanel18.Name = "splitPanel18";
            this.splitPanel18.Size = new System.Drawing.Size(326, 124);
            this.splitPanel18.TabIndex = 1;
            // 
            // tbRootElementSearch
            // 
            this.tbRootElementSearch.Location = new System.Drawing.Point(4, 4);
            this.tbRootElementSearch.Name = "tbRootElementSearch";
            this.tbRootElementSearch.Size = new System.Drawing.Size(262, 22);
            this.tbRootElementSearch.TabIndex = 0;
            this.tbRootElementSearch.Text = "";
            this.tbRootElementSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRootElementSearch.TextChanged += new System.EventHandler(this.tbRootElementSearch_TextChanged);
            this.tbRootElementSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbRootElementSearch_KeyUp);
            // 
            // btRootElementClearSearchBox
            // 
            this.btRootElementClearSearchBox.Location = new System.Drawing.Point(270, 4);
            this.btRootElementClearSearchBox.Name = "btRootElementClearSearchBox";
            this.btRootElementClearSearchBox.Size = new System.Drawing.Size(24, 22);
            this.btRootElementClearSearchBox.TabIndex = 1;
            this.btRootElementClearSearchBox.Text = "";
            this.btRootElementClearSearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementClearSearchBox.Click += new System.EventHandler(this.btRootElementClearSearchBox_Click);
            // 
            // btRootElementsSearchByCategory
            // 
            this.btRootElementsSearchByCategory.Location = new System.Drawing.Point(298, 4);
            this.btRootElementsSearchByCategory.Name = "btRootElementsSearchByCategory";
            this.btRootElementsSearchByCategory.Size = new System.Drawing.Size(24, 22);
            this.btRootElementsSearchByCategory.TabIndex = 2;
            this.btRootElementsSearchByCategory.Text = "";
            this.btRootElementsSearchByCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementsSearchByCategory.Click += new System.EventHandler(this.btRootElementsSearchByCategory_Click);
            // 
            // gvCatalogueElements
            // 
            this.gvCatalogueElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvCatalogueElements.MasterTemplate.AllowAddNewRow = false;
            this.gvCatalogueElements.MasterTemplate.AllowDeleteRow = false;
            this.gvCatalogueElements.MasterTemplate.AllowEditRow = false;
            this.gvCatalogueElements.MasterTemplate.AutoGenerateColumns = false;
            this.gvCatalogueElements.MasterTemplate.MultiSelect = true;
            this.gvCatalogueElements.MasterTemplate.ShowFilteringRow = false;
            this.gvCatalogueElements.Name = "gvCatalogueElements";
            this.gvCatalogueElements.ReadOnly = true;
            this.gvCatalogueElements.ShowGroupPanel = false;
            this.gvCatalogueElements.Size = new System.Drawing.Size(326, 124);
            this.gvCatalogueElements.TabIndex = 0;
            this.gvCatalogueElements.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvCatalogueElements_CellFormatting);
            this.gvCatalogueElements.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvCatalogueElements_RowFormatting);
            this.gvCatalogueElements.FilterChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvCatalogueElements_FilterChanged);
            this.gvCatalogueElements.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvCatalogueElements_RowsChanged);
            this.gvCatalogueElements.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.gvCatalogueElements_DataBindingComplete);
            this.gvCatalogueElements.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvCatalogueElements_CellDoubleClick);
            this.gvCatalogueElements.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvCatalogueElements_CellClick);
            this.gvCatalogueElements.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvCatalogueElements_MouseUp);
            this.gvCatalogueElements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DgvRootElements_MouseDown);
            this.gvCatalogueElements.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gvRootElements_KeyPress);
            this.gvCatalogueElements.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvRootElements_KeyUp);
            this.gvCatalogueElements.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            this.gvCatalogueElements.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GvCatalogueElements_ContextMenuOpening);
            // 
            // lRootElementPositionUnit
            // 
            this.lRootElementPositionUnit.AutoSize = false;
            this.lRootElementPositionUnit.Location = new System.Drawing.Point(4, 6);
            this.lRootElementPositionUnit.Name = "lRootElementPositionUnit";
            this.lRootElementPositionUnit.Size = new System.Drawing.Size(40, 18);
            this.lRootElementPositionUnit.TabIndex = 0;
            this.lRootElementPositionUnit.Text = "lRootElementPositionUnit";
            this.lRootElementPositionUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // ddRootElementUnit
            // 
            this.ddRootElementUnit.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddRootElementUnit.Location = new System.Drawing.Point(46, 4);
            this.ddRootElementUnit.Name = "ddRootElementUnit";
            this.ddRootElementUnit.Size = new System.Drawing.Size(130, 20);
            this.ddRootElementUnit.TabIndex = 1;
            this.ddRootElementUnit.Text = "";
            this.ddRootElementUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddRootElementUnit.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.RootElementDropDownChanged);
            // 
            // lRootElementPositionCategory
            // 
            this.lRootElementPositionCategory.AutoSize = false;
            this.lRootElementPositionCategory.Location = new System.Drawing.Point(4, 30);
            this.lRootElementPositionCategory.Name = "lRootElementPositionCategory";
            this.lRootElementPositionCategory.Size = new System.Drawing.Size(40, 18);
            this.lRootElementPositionCategory.TabIndex = 2;
            this.lRootElementPositionCategory.Text = "lRootElementPositionCategory";
            this.lRootElementPositionCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // ddRootElementCategory
            // 
            this.ddRootElementCategory.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddRootElementCategory.Location = new System.Drawing.Point(46, 28);
            this.ddRootElementCategory.Name = "ddRootElementCategory";
            this.ddRootElementCategory.Size = new System.Drawing.Size(130, 20);
            this.ddRootElementCategory.TabIndex = 3;
            this.ddRootElementCategory.Text = "";
            this.ddRootElementCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddRootElementCategory.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.RootElementDropDownChanged);
            // 
            // lFlagCatalogueElements
            // 
            this.lFlagCatalogueElements.AutoSize = false;
            this.lFlagCatalogueElements.Location = new System.Drawing.Point(4, 54);
            this.lFlagCatalogueElements.Name = "lFlagCatalogueElements";
            this.lFlagCatalogueElements.Size = new System.Drawing.Size(40, 18);
            this.lFlagCatalogueElements.TabIndex = 4;
            this.lFlagCatalogueElements.Text = "lFlagCatalogueElements";
            this.lFlagCatalogueElements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // ddCatalogueElementFlag
            // 
            this.ddCatalogueElementFlag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddCatalogueElementFlag.Location = new System.Drawing.Point(46, 52);
            this.ddCatalogueElementFlag.Name = "ddCatalogueElementFlag";
            this.ddCatalogueElementFlag.Size = new System.Drawing.Size(102, 20);
            this.ddCatalogueElementFlag.TabIndex = 5;
            this.ddCatalogueElementFlag.Text = "";
            this.ddCatalogueElementFlag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddCatalogueElementFlag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCatalogueElementFlag_SelectedIndexChanged);
            // 
            // btCatalogueElementClearFlag
            // 
            this.btCatalogueElementClearFlag.Location = new System.Drawing.Point(152, 52);
            this.btCatalogueElementClearFlag.Name = "btCatalogueElementClearFlag";
            this.btCatalogueElementClearFlag.Size = new System.Drawing.Size(24, 20);
            this.btCatalogueElementClearFlag.TabIndex = 6;
            this.btCatalogueElementClearFlag.Text = "btCatalogueElementClearFlag";
            this.btCatalogueElementClearFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCatalogueElementClearFlag.Click += new System.EventHandler(this.btCatalogueElementClearFlag_Click);
            // 
            // tbRootElementLongText
            // 
            this.tbRootElementLongText.Location = new System.Drawing.Point(4, 76);
            this.tbRootElementLongText.Multiline = true;
            this.tbRootElementLongText.Name = "tbRootElementLongText";
            this.tbRootElementLongText.Size = new System.Drawing.Size(174, 70);
            this.tbRootElementLongText.TabIndex = 7;
            this.tbRootElementLongText.Text = "";
            this.tbRootElementLongText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRootElementLongText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbRootElementLongText_KeyUp);
            this.tbRootElementLongText.Leave += new System.EventHandler(this.tbRootElementLongText_Leave);
            // 
            // gbRootElementCosts
            // 
            this.gbRootElementCosts.Controls.Add(this.lRootElementHours);
            this.gbRootElementCosts.Controls.Add(this.lRootElementMLCalc);
            this.gbRootElementCosts.Controls.Add(this.lRootElementML);
            this.gbRootElementCosts.Controls.Add(this.lRootElementMLValue);
            this.gbRootElementCosts.Controls.Add(this.lRootElementWages);
            this.gbRootElementCosts.Controls.Add(this.lRootElementWagesValue);
            this.gbRootElementCosts.Controls.Add(this.lRootElementOther);
            this.gbRootElementCosts.Controls.Add(this.lRootElementOtherValue);
            this.gbRootElementCosts.Controls.Add(this.lRootElementTotal);
            this.gbRootElementCosts.Controls.Add(this.lRootElementPriceTotalValue);
            this.gbRootElementCosts.Location = new System.Drawing.Point(182, 4);
            this.gbRootElementCosts.Name = "gbRootElementCosts";
            this.gbRootElementCosts.Size = new System.Drawing.Size(140, 142);
            this.gbRootElementCosts.TabIndex = 8;
            this.gbRootElementCosts.Text = "gbRootElementCosts";
            this.gbRootElementCosts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementHours
            // 
            this.lRootElementHours.AutoSize = false;
            this.lRootElementHours.Location = new System.Drawing.Point(6, 18);
            this.lRootElementHours.Name = "lRootElementHours";
            this.lRootElementHours.Size = new System.Drawing.Size(74, 16);
            this.lRootElementHours.TabIndex = 0;
            this.lRootElementHours.Text = "lRootElementHours";
            this.lRootElementHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementMLCalc
            // 
            this.lRootElementMLCalc.AutoSize = false;
            this.lRootElementMLCalc.Location = new System.Drawing.Point(82, 18);
            this.lRootElementMLCalc.Name = "lRootElementMLCalc";
            this.lRootElementMLCalc.Size = new System.Drawing.Size(52, 16);
            this.lRootElementMLCalc.TabIndex = 1;
            this.lRootElementMLCalc.Text = "lRootElementMLCalc";
            this.lRootElementMLCalc.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementMLCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementML
            // 
            this.lRootElementML.AutoSize = false;
            this.lRootElementML.Location = new System.Drawing.Point(6, 36);
            this.lRootElementML.Name = "lRootElementML";
            this.lRootElementML.Size = new System.Drawing.Size(74, 16);
            this.lRootElementML.TabIndex = 2;
            this.lRootElementML.Text = "lRootElementML";
            this.lRootElementML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementMLValue
            // 
            this.lRootElementMLValue.AutoSize = false;
            this.lRootElementMLValue.Location = new System.Drawing.Point(82, 36);
            this.lRootElementMLValue.Name = "lRootElementMLValue";
            this.lRootElementMLValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementMLValue.TabIndex = 3;
            this.lRootElementMLValue.Text = "lRootElementMLValue";
            this.lRootElementMLValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementMLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementWages
            // 
            this.lRootElementWages.AutoSize = false;
            this.lRootElementWages.Location = new System.Drawing.Point(6, 54);
            this.lRootElementWages.Name = "lRootElementWages";
            this.lRootElementWages.Size = new System.Drawing.Size(74, 16);
            this.lRootElementWages.TabIndex = 4;
            this.lRootElementWages.Text = "lRootElementWages";
            this.lRootElementWages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementWagesValue
            // 
            this.lRootElementWagesValue.AutoSize = false;
            this.lRootElementWagesValue.Location = new System.Drawing.Point(82, 54);
            this.lRootElementWagesValue.Name = "lRootElementWagesValue";
            this.lRootElementWagesValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementWagesValue.TabIndex = 5;
            this.lRootElementWagesValue.Text = "lRootElementWagesValue";
            this.lRootElementWagesValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementWagesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementOther
            // 
            this.lRootElementOther.AutoSize = false;
            this.lRootElementOther.Location = new System.Drawing.Point(6, 72);
            this.lRootElementOther.Name = "lRootElementOther";
            this.lRootElementOther.Size = new System.Drawing.Size(74, 16);
            this.lRootElementOther.TabIndex = 6;
            this.lRootElementOther.Text = "lRootElementOther";
            this.lRootElementOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementOtherValue
            // 
            this.lRootElementOtherValue.AutoSize = false;
            this.lRootElementOtherValue.Location = new System.Drawing.Point(82, 72);
            this.lRootElementOtherValue.Name = "lRootElementOtherValue";
            this.lRootElementOtherValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementOtherValue.TabIndex = 7;
            this.lRootElementOtherValue.Text = "lRootElementOtherValue";
            this.lRootElementOtherValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementOtherValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementTotal
            // 
            this.lRootElementTotal.AutoSize = false;
            this.lRootElementTotal.Location = new System.Drawing.Point(6, 90);
            this.lRootElementTotal.Name = "lRootElementTotal";
            this.lRootElementTotal.Size = new System.Drawing.Size(74, 16);
            this.lRootElementTotal.TabIndex = 8;
            this.lRootElementTotal.Text = "lRootElementTotal";
            this.lRootElementTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPriceTotalValue
            // 
            this.lRootElementPriceTotalValue.AutoSize = false;
            this.lRootElementPriceTotalValue.Location = new System.Drawing.Point(82, 90);
            this.lRootElementPriceTotalValue.Name = "lRootElementPriceTotalValue";
            this.lRootElementPriceTotalValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPriceTotalValue.TabIndex = 9;
            this.lRootElementPriceTotalValue.Text = "lRootElementPriceTotalValue";
            this.lRootElementPriceTotalValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPriceTotalValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btRootElementAttributes
            // 
            this.btRootElementAttributes.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootElementAttributes,
            this.miRootElementDuplicate,
            this.miRootElementLock,
            this.miRootElementPrint,
            this.miRootElementNew,
            this.miRootElementDelete,
            this.miRootElementExport});
            this.btRootElementAttributes.Location = new System.Drawing.Point(4, 4);
            this.btRootElementAttributes.Name = "btRootElementAttributes";
            this.btRootElementAttributes.Size = new System.Drawing.Size(112, 22);
            this.btRootElementAttributes.TabIndex = 0;
            this.btRootElementAttributes.Text = "btRootElementAttributes";
            this.btRootElementAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootElementAttributes
            // 
            this.miRootElementAttributes.Name = "miRootElementAttributes";
            this.miRootElementAttributes.Text = "miRootElementAttributes";
            this.miRootElementAttributes.Click += new System.EventHandler(this.miRootElementAttributes_Click);
            // 
            // miRootElementDuplicate
            // 
            this.miRootElementDuplicate.Name = "miRootElementDuplicate";
            this.miRootElementDuplicate.Text = "miRootElementDuplicate";
            this.miRootElementDuplicate.Click += new System.EventHandler(this.miRootElementDuplicate_Click);
            // 
            // miRootElementLock
            // 
            this.miRootElementLock.Name = "miRootElementLock";
            this.miRootElementLock.Text = "miRootElementLock";
            this.miRootElementLock.Click += new System.EventHandler(this.miRootElementLock_Click);
            // 
            // miRootElementPrint
            // 
            this.miRootElementPrint.Name = "miRootElementPrint";
            this.miRootElementPrint.Text = "miRootElementPrint";
            this.miRootElementPrint.Click += new System.EventHandler(this.miRootElementPrint_Click);
            // 
            // miRootElementNew
            // 
            this.miRootElementNew.Name = "miRootElementNew";
            this.miRootElementNew.Text = "miRootElementNew";
            this.miRootElementNew.Click += new System.EventHandler(this.miRootElementCreateNew_Click);
            // 
            // miRootElementDelete
            // 
            this.miRootElementDelete.Name = "miRootElementDelete";
            this.miRootElementDelete.Text = "miRootElementDelete";
            this.miRootElementDelete.Click += new System.EventHandler(this.miRootElementDelete_Click);
            // 
            // miRootElementExport
            // 
            this.miRootElementExport.Name = "miRootElementExport";
            this.miRootElementExport.Text = "miRootElementExport";
            this.miRootElementExport.Click += new System.EventHandler(this.miRootElementExport_Click);
            // 
            // btRootElementSync
            // 
            this.btRootElementSync.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootElementSync,
            this.miRootElementSyncWOVariables});
            this.btRootElementSync.Location = new System.Drawing.Point(4, 28);
            this.btRootElementSync.Name = "btRootElementSync";
            this.btRootElementSync.Size = new System.Drawing.Size(112, 22);
            this.btRootElementSync.TabIndex = 1;
            this.btRootElementSync.Text = "btRootElementSync";
            this.btRootElementSync.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootElementSync
            // 
            this.miRootElementSync.Name = "miRootElementSync";
            this.miRootElementSync.Text = "miRootElementSync";
            this.miRootElementSync.Click += new System.EventHandler(this.miRootElementsSync_Click);
            // 
            // miRootElementSyncWOVariables
            // 
            this.miRootElementSyncWOVariables.Name = "miRootElementSyncWOVariables";
            this.miRootElementSyncWOVariables.Text = "miRootElementSyncWOVariables";
            this.miRootElementSyncWOVariables.Click += new System.EventHandler(this.miRootElementSyncWOVariables_Click);
            // 
            // btRootElementEditPositions
            // 
            this.btRootElementEditPositions.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootElementEditPositionsAddNew,
            this.miRootElementEditPositionsDelete,
            this.miRootElementEditPositionsReplace});
            this.btRootElementEditPositions.Location = new System.Drawing.Point(4, 28);
            this.btRootElementEditPositions.Name = "btRootElementEditPositions";
            this.btRootElementEditPositions.Size = new System.Drawing.Size(112, 22);
            this.btRootElementEditPositions.TabIndex = 2;
            this.btRootElementEditPositions.Text = "btRootElementEditPositions";
            this.btRootElementEditPositions.Visible = false;
            this.btRootElementEditPositions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootElementEditPositionsAddNew
            // 
            this.miRootElementEditPositionsAddNew.Name = "miRootElementEditPositionsAddNew";
            this.miRootElementEditPositionsAddNew.Text = "miRootElementEditPositionsAddNew";
            this.miRootElementEditPositionsAddNew.Click += new System.EventHandler(this.miRootElementEditPositionsAddNew_Click);
            // 
            // miRootElementEditPositionsDelete
            // 
            this.miRootElementEditPositionsDelete.Name = "miRootElementEditPositionsDelete";
            this.miRootElementEditPositionsDelete.Text = "miRootElementEditPositionsDelete";
            this.miRootElementEditPositionsDelete.Click += new System.EventHandler(this.miRootElementEditPositionsDelete_Click);
            // 
            // miRootElementEditPositionsReplace
            // 
            this.miRootElementEditPositionsReplace.Name = "miRootElementEditPositionsReplace";
            this.miRootElementEditPositionsReplace.Text = "miRootElementEditPositionsReplace";
            this.miRootElementEditPositionsReplace.Click += new System.EventHandler(this.miRootElementEditPositionsReplace_Click);
            // 
            // btRootElementGrouping
            // 
            this.btRootElementGrouping.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootElementGroupToggle,
            this.miRootElementGroupCollapseAll,
            this.miRootElementGroupExpandAll});
            this.btRootElementGrouping.Location = new System.Drawing.Point(4, 52);
            this.btRootElementGrouping.Name = "btRootElementGrouping";
            this.btRootElementGrouping.Size = new System.Drawing.Size(112, 22);
            this.btRootElementGrouping.TabIndex = 3;
            this.btRootElementGrouping.Text = "btRootElementGrouping";
            this.btRootElementGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootElementGroupToggle
            // 
            this.miRootElementGroupToggle.Name = "miRootElementGroupToggle";
            this.miRootElementGroupToggle.Text = "miRootElementGroupToggle";
            this.miRootElementGroupToggle.Click += new System.EventHandler(this.miRootElementGroupToggle_Click);
            // 
            // miRootElementGroupCollapseAll
            // 
            this.miRootElementGroupCollapseAll.Name = "miRootElementGroupCollapseAll";
            this.miRootElementGroupCollapseAll.Text = "miRootElementGroupCollapseAll";
            this.miRootElementGroupCollapseAll.Click += new System.EventHandler(this.miRootElementGroupCollapseAll_Click);
            // 
            // miRootElementGroupExpandAll
            // 
            this.miRootElementGroupExpandAll.Name = "miRootElementGroupExpandAll";
            this.miRootElementGroupExpandAll.Text = "miRootElementGroupExpandAll";
            this.miRootElementGroupExpandAll.Click += new System.EventHandler(this.miRootElementGroupExpandAll_Click);
            // 
            // btRootElementPhoto
            // 
            this.btRootElementPhoto.Location = new System.Drawing.Point(4, 76);
            this.btRootElementPhoto.Name = "btRootElementPhoto";
            this.btRootElementPhoto.Size = new System.Drawing.Size(112, 22);
            this.btRootElementPhoto.TabIndex = 4;
            this.btRootElementPhoto.Text = "btRootElementPhoto";
            this.btRootElementPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementPhoto.Click += new System.EventHandler(this.btRootElementPhoto_Click);
            // 
            // btRootElementDescriptions
            // 
            this.btRootElementDescriptions.Location = new System.Drawing.Point(4, 100);
            this.btRootElementDescriptions.Name = "btRootElementDescriptions";
            this.btRootElementDescriptions.Size = new System.Drawing.Size(112, 22);
            this.btRootElementDescriptions.TabIndex = 5;
            this.btRootElementDescriptions.Text = "btRootElementDescriptions";
            this.btRootElementDescriptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementDescriptions.Click += new System.EventHandler(this.btRootElementDescriptions_Click);
            // 
            // btRootElementDescriptionsEdited
            // 
            this.btRootElementDescriptionsEdited.Location = new System.Drawing.Point(4, 124);
            this.btRootElementDescriptionsEdited.Name = "btRootElementDescriptionsEdited";
            this.btRootElementDescriptionsEdited.Size = new System.Drawing.Size(112, 22);
            this.btRootElementDescriptionsEdited.TabIndex = 6;
            this.btRootElementDescriptionsEdited.Text = "btRootElementDescriptionsEdited";
            this.btRootElementDescriptionsEdited.Visible = false;
            this.btRootElementDescriptionsEdited.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementDescriptionsEdited.Click += new System.EventHandler(this.btRootElementDescriptionsEdited_Click);
            // 
            // winRootPositions
            // 
            this.winRootPositions.Controls.Add(this.splitContainerRootPositions);
            this.winRootPositions.Controls.Add(this.ssRootPositionsColorStrip);
            this.winRootPositions.Caption = "winRootPositions";
            this.winRootPositions.Name = "winRootPositions";
            this.winRootPositions.Size = new System.Drawing.Size(450, 322);
            this.winRootPositions.TabIndex = 1;
            this.winRootPositions.Text = "winRootPositions";
            // 
            // splitContainerRootPositions
            // 
            this.splitContainerRootPositions.Controls.Add(this.splitPanel11);
            this.splitContainerRootPositions.Controls.Add(this.splitPanel14);
            this.splitContainerRootPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootPositions.Name = "splitContainerRootPositions";
            this.splitContainerRootPositions.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerRootPositions.Size = new System.Drawing.Size(450, 312);
            this.splitContainerRootPositions.TabIndex = 0;
            // 
            // ssRootPositionsColorStrip
            // 
            this.ssRootPositionsColorStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssRootPositionsColorStrip.Name = "ssRootPositionsColorStrip";
            this.ssRootPositionsColorStrip.Size = new System.Drawing.Size(450, 10);
            this.ssRootPositionsColorStrip.TabIndex = 1;
            // 
            // splitPanel11
            // 
            this.splitPanel11.Controls.Add(this.radSplitContainer5);
            this.splitPanel11.Name = "splitPanel11";
            this.splitPanel11.Size = new System.Drawing.Size(326, 312);
            this.splitPanel11.TabIndex = 0;
            // 
            // splitPanel14
            // 
            this.splitPanel14.Controls.Add(this.btCataloguePositionAttributes);
            this.splitPanel14.Controls.Add(this.btRootPositionChangePosNr);
            this.splitPanel14.Controls.Add(this.btRootPositionGrouping);
            this.splitPanel14.Controls.Add(this.btRootPositionFilter);
            this.splitPanel14.Controls.Add(this.btCataloguePositionDescription);
            this.splitPanel14.Controls.Add(this.gbPositionsSource);
            this.splitPanel14.Controls.Add(this.cbCataloguePositionsSynchronize);
            this.splitPanel14.Name = "splitPanel14";
            this.splitPanel14.Size = new System.Drawing.Size(120, 312);
            this.splitPanel14.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 0);
            this.splitPanel14.SizeInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.splitPanel14.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel14.TabIndex = 1;
            // 
            // radSplitContainer5
            // 
            this.radSplitContainer5.Controls.Add(this.splitPanel21);
            this.radSplitContainer5.Controls.Add(this.splitPanel22);
            this.radSplitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radSplitContainer5.Name = "radSplitContainer5";
            this.radSplitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer5.Size = new System.Drawing.Size(326, 312);
            this.radSplitContainer5.TabIndex = 0;
            // 
            // splitPanel21
            // 
            this.splitPanel21.Controls.Add(this.tbRootPositionSearch);
            this.splitPanel21.Controls.Add(this.btRootPositionClearSearchBox);
            this.splitPanel21.Name = "splitPanel21";
            this.splitPanel21.Size = new System.Drawing.Size(326, 30);
            this.splitPanel21.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 30);
            this.splitPanel21.SizeInfo.MinimumSize = new System.Drawing.Size(0, 30);
            this.splitPanel21.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel21.TabIndex = 0;
            // 
            // splitPanel22
            // 
            this.splitPanel22.Controls.Add(this.splitContainerRootPosLeft);
            this.splitPanel22.Name = "splitPanel22";
            this.splitPanel22.Size = new System.Drawing.Size(326, 278);
            this.splitPanel22.TabIndex = 1;
            // 
            // tbRootPositionSearch
            // 
            this.tbRootPositionSearch.Location = new System.Drawing.Point(4, 4);
            this.tbRootPositionSearch.Name = "tbRootPositionSearch";
            this.tbRootPositionSearch.Size = new System.Drawing.Size(290, 22);
            this.tbRootPositionSearch.TabIndex = 0;
            this.tbRootPositionSearch.Text = "";
            this.tbRootPositionSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRootPositionSearch.TextChanged += new System.EventHandler(this.tbRootPositionSearch_TextChanged);
            this.tbRootPositionSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbRootPositionSearch_KeyUp);
            // 
            // btRootPositionClearSearchBox
            // 
            this.btRootPositionClearSearchBox.Location = new System.Drawing.Point(298, 4);
            this.btRootPositionClearSearchBox.Name = "btRootPositionClearSearchBox";
            this.btRootPositionClearSearchBox.Size = new System.Drawing.Size(24, 22);
            this.btRootPositionClearSearchBox.TabIndex = 1;
            this.btRootPositionClearSearchBox.Text = "";
            this.btRootPositionClearSearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootPositionClearSearchBox.Click += new System.EventHandler(this.btRootPositionClearSearchBox_Click);
            // 
            // splitContainerRootPosLeft
            // 
            this.splitContainerRootPosLeft.Controls.Add(this.panelRootPosGrid);
            this.splitContainerRootPosLeft.Controls.Add(this.panelRootPosInfo);
            this.splitContainerRootPosLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootPosLeft.Name = "splitContainerRootPosLeft";
            this.splitContainerRootPosLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRootPosLeft.Size = new System.Drawing.Size(326, 278);
            this.splitContainerRootPosLeft.TabIndex = 0;
            // 
            // panelRootPosGrid
            // 
            this.panelRootPosGrid.Controls.Add(this.gvCataloguePositions);
            this.panelRootPosGrid.Name = "panelRootPosGrid";
            this.panelRootPosGrid.Size = new System.Drawing.Size(326, 124);
            this.panelRootPosGrid.TabIndex = 0;
            // 
            // panelRootPosInfo
            // 
            this.panelRootPosInfo.Controls.Add(this.lRootPositionPriceGroup);
            this.panelRootPosInfo.Controls.Add(this.lFlagCataloguePositions);
            this.panelRootPosInfo.Controls.Add(this.ddCataloguePositionFlag);
            this.panelRootPosInfo.Controls.Add(this.btCataloguePositionClearFlag);
            this.panelRootPosInfo.Controls.Add(this.lProductGroupCataloguePositions);
            this.panelRootPosInfo.Controls.Add(this.ddCataloguePositionProductGroup);
            this.panelRootPosInfo.Controls.Add(this.btCataloguePositionClearProductGroup);
            this.panelRootPosInfo.Controls.Add(this.tbRootPositionsText);
            this.panelRootPosInfo.Controls.Add(this.gbRootPositionCosts);
            this.panelRootPosInfo.Name = "panelRootPosInfo";
            this.panelRootPosInfo.Size = new System.Drawing.Size(326, 150);
            this.panelRootPosInfo.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 150);
            this.panelRootPosInfo.SizeInfo.MinimumSize = new System.Drawing.Size(0, 150);
            this.panelRootPosInfo.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.panelRootPosInfo.TabIndex = 1;
            // 
            // gvCataloguePositions
            // 
            this.gvCataloguePositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvCataloguePositions.MasterTemplate.AllowAddNewRow = false;
            this.gvCataloguePositions.MasterTemplate.AllowDeleteRow = false;
            this.gvCataloguePositions.MasterTemplate.AllowEditRow = false;
            this.gvCataloguePositions.MasterTemplate.AutoGenerateColumns = false;
            this.gvCataloguePositions.MasterTemplate.MultiSelect = true;
            this.gvCataloguePositions.MasterTemplate.ShowFilteringRow = false;
            this.gvCataloguePositions.Name = "gvCataloguePositions";
            this.gvCataloguePositions.ReadOnly = true;
            this.gvCataloguePositions.ShowGroupPanel = false;
            this.gvCataloguePositions.Size = new System.Drawing.Size(326, 124);
            this.gvCataloguePositions.TabIndex = 0;
            this.gvCataloguePositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            this.gvCataloguePositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GvCataloguePositions_ContextMenuOpening);
            // 
            // lRootPositionPriceGroup
            // 
            this.lRootPositionPriceGroup.AutoSize = false;
            this.lRootPositionPriceGroup.Location = new System.Drawing.Point(4, 6);
            this.lRootPositionPriceGroup.Name = "lRootPositionPriceGroup";
            this.lRootPositionPriceGroup.Size = new System.Drawing.Size(174, 18);
            this.lRootPositionPriceGroup.TabIndex = 0;
            this.lRootPositionPriceGroup.Text = "lRootPositionPriceGroup";
            this.lRootPositionPriceGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lFlagCataloguePositions
            // 
            this.lFlagCataloguePositions.AutoSize = false;
            this.lFlagCataloguePositions.Location = new System.Drawing.Point(4, 30);
            this.lFlagCataloguePositions.Name = "lFlagCataloguePositions";
            this.lFlagCataloguePositions.Size = new System.Drawing.Size(40, 18);
            this.lFlagCataloguePositions.TabIndex = 1;
            this.lFlagCataloguePositions.Text = "lFlagCataloguePositions";
            this.lFlagCataloguePositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // ddCataloguePositionFlag
            // 
            this.ddCataloguePositionFlag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddCataloguePositionFlag.Location = new System.Drawing.Point(46, 28);
            this.ddCataloguePositionFlag.Name = "ddCataloguePositionFlag";
            this.ddCataloguePositionFlag.Size = new System.Drawing.Size(102, 20);
            this.ddCataloguePositionFlag.TabIndex = 2;
            this.ddCataloguePositionFlag.Text = "";
            this.ddCataloguePositionFlag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddCataloguePositionFlag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCataloguePositionFlag_SelectedIndexChanged);
            // 
            // btCataloguePositionClearFlag
            // 
            this.btCataloguePositionClearFlag.Location = new System.Drawing.Point(152, 28);
            this.btCataloguePositionClearFlag.Name = "btCataloguePositionClearFlag";
            this.btCataloguePositionClearFlag.Size = new System.Drawing.Size(24, 20);
            this.btCataloguePositionClearFlag.TabIndex = 3;
            this.btCataloguePositionClearFlag.Text = "btCataloguePositionClearFlag";
            this.btCataloguePositionClearFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCataloguePositionClearFlag.Click += new System.EventHandler(this.btCataloguePositionClearFlag_Click);
            // 
            // lProductGroupCataloguePositions
            // 
            this.lProductGroupCataloguePositions.AutoSize = false;
            this.lProductGroupCataloguePositions.Location = new System.Drawing.Point(4, 54);
            this.lProductGroupCataloguePositions.Name = "lProductGroupCataloguePositions";
            this.lProductGroupCataloguePositions.Size = new System.Drawing.Size(40, 18);
            this.lProductGroupCataloguePositions.TabIndex = 4;
            this.lProductGroupCataloguePositions.Text = "lProductGroupCataloguePositions";
            this.lProductGroupCataloguePositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // ddCataloguePositionProductGroup
            // 
            this.ddCataloguePositionProductGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddCataloguePositionProductGroup.Location = new System.Drawing.Point(46, 52);
            this.ddCataloguePositionProductGroup.Name = "ddCataloguePositionProductGroup";
            this.ddCataloguePositionProductGroup.Size = new System.Drawing.Size(102, 20);
            this.ddCataloguePositionProductGroup.TabIndex = 5;
            this.ddCataloguePositionProductGroup.Text = "";
            this.ddCataloguePositionProductGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddCataloguePositionProductGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCataloguePositionProductGroup_SelectedIndexChanged);
            // 
            // btCataloguePositionClearProductGroup
            // 
            this.btCataloguePositionClearProductGroup.Location = new System.Drawing.Point(152, 52);
            this.btCataloguePositionClearProductGroup.Name = "btCataloguePositionClearProductGroup";
            this.btCataloguePositionClearProductGroup.Size = new System.Drawing.Size(24, 20);
            this.btCataloguePositionClearProductGroup.TabIndex = 6;
            this.btCataloguePositionClearProductGroup.Text = "btCataloguePositionClearProductGroup";
            this.btCataloguePositionClearProductGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCataloguePositionClearProductGroup.Click += new System.EventHandler(this.btCataloguePositionClearProductGroup_Click);
            // 
            // tbRootPositionsText
            // 
            this.tbRootPositionsText.IsReadOnly = true;
            this.tbRootPositionsText.Location = new System.Drawing.Point(4, 76);
            this.tbRootPositionsText.Multiline = true;
            this.tbRootPositionsText.Name = "tbRootPositionsText";
            this.tbRootPositionsText.Size = new System.Drawing.Size(174, 70);
            this.tbRootPositionsText.TabIndex = 7;
            this.tbRootPositionsText.Text = "";
            this.tbRootPositionsText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gbRootPositionCosts
            // 
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionHours);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionMLCalc);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionML);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionMLValue);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionWages);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionWagesValue);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionOther);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionOtherValue);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionPriceTotal);
            this.gbRootPositionCosts.Controls.Add(this.lRootPositionPriceTotalValue);
            this.gbRootPositionCosts.Location = new System.Drawing.Point(182, 4);
            this.gbRootPositionCosts.Name = "gbRootPositionCosts";
            this.gbRootPositionCosts.Size = new System.Drawing.Size(140, 142);
            this.gbRootPositionCosts.TabIndex = 8;
            this.gbRootPositionCosts.Text = "gbRootPositionCosts";
            this.gbRootPositionCosts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootPositionHours
            // 
            this.lRootPositionHours.AutoSize = false;
            this.lRootPositionHours.Location = new System.Drawing.Point(6, 18);
            this.lRootPositionHours.Name = "lRootPositionHours";
            this.lRootPositionHours.Size = new System.Drawing.Size(74, 16);
            this.lRootPositionHours.TabIndex = 0;
            this.lRootPositionHours.Text = "lRootPositionHours";
            this.lRootPositionHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootPositionMLCalc
            // 
            this.lRootPositionMLCalc.AutoSize = false;
            this.lRootPositionMLCalc.Location = new System.Drawing.Point(82, 18);
            this.lRootPositionMLCalc.Name = "lRootPositionMLCalc";
            this.lRootPositionMLCalc.Size = new System.Drawing.Size(52, 16);
            this.lRootPositionMLCalc.TabIndex = 1;
            this.lRootPositionMLCalc.Text = "lRootPositionMLCalc";
            this.lRootPositionMLCalc.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootPositionMLCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootPositionML
            // 
            this.lRootPositionML.AutoSize = false;
            this.lRootPositionML.Location = new System.Drawing.Point(6, 36);
            this.lRootPositionML.Name = "lRootPositionML";
            this.lRootPositionML.Size = new System.Drawing.Size(74, 16);
            this.lRootPositionML.TabIndex = 2;
            this.lRootPositionML.Text = "lRootPositionML";
            this.lRootPositionML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootPositionMLValue
            // 
            this.lRootPositionMLValue.AutoSize = false;
            this.lRootPositionMLValue.Location = new System.Drawing.Point(82, 36);
            this.lRootPositionMLValue.Name = "lRootPositionMLValue";
            this.lRootPositionMLValue.Size = new System.Drawing.Size(52, 16);
            this.lRootPositionMLValue.TabIndex = 3;
            this.lRootPositionMLValue.Text = "lRootPositionMLValue";
            this.lRootPositionMLValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootPositionMLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootPositionWages
            // 
            this.lRootPositionWages.AutoSize = false;
            this.lRootPositionWages.Location = new System.Drawing.Point(6, 54);
            this.lRootPositionWages.Name = "lRootPositionWages";
            this.lRootPositionWages.Size = new System.Drawing.Size(74, 16);
            this.lRootPositionWages.TabIndex = 4;
            this.lRootPositionWages.Text = "lRootPositionWages";
            this.lRootPositionWages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootPositionWagesValue
            // 
            this.lRootPositionWagesValue.AutoSize = false;
            this.lRootPositionWagesValue.Location = new System.Drawing.Point(82, 54);
            this.lRootPositionWagesValue.Name = "lRootPositionWagesValue";
            this.lRootPositionWagesValue.Size = new System.Drawing.Size(52, 16);
            this.lRootPositionWagesValue.TabIndex = 5;
            this.lRootPositionWagesValue.Text = "lRootPositionWagesValue";
            this.lRootPositionWagesValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootPositionWagesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootPositionOther
            // 
            this.lRootPositionOther.AutoSize = false;
            this.lRootPositionOther.Location = new System.Drawing.Point(6, 72);
            this.lRootPositionOther.Name = "lRootPositionOther";
            this.lRootPositionOther.Size = new System.Drawing.Size(74, 16);
            this.lRootPositionOther.TabIndex = 6;
            this.lRootPositionOther.Text = "lRootPositionOther";
            this.lRootPositionOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootPositionOtherValue
            // 
            this.lRootPositionOtherValue.AutoSize = false;
            this.lRootPositionOtherValue.Location = new System.Drawing.Point(82, 72);
            this.lRootPositionOtherValue.Name = "lRootPositionOtherValue";
            this.lRootPositionOtherValue.Size = new System.Drawing.Size(52, 16);
            this.lRootPositionOtherValue.TabIndex = 7;
            this.lRootPositionOtherValue.Text = "lRootPositionOtherValue";
            this.lRootPositionOtherValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootPositionOtherValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootPositionPriceTotal
            // 
            this.lRootPositionPriceTotal.AutoSize = false;
            this.lRootPositionPriceTotal.Location = new System.Drawing.Point(6, 90);
            this.lRootPositionPriceTotal.Name = "lRootPositionPriceTotal";
            this.lRootPositionPriceTotal.Size = new System.Drawing.Size(74, 16);
            this.lRootPositionPriceTotal.TabIndex = 8;
            this.lRootPositionPriceTotal.Text = "lRootPositionPriceTotal";
            this.lRootPositionPriceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootPositionPriceTotalValue
            // 
            this.lRootPositionPriceTotalValue.AutoSize = false;
            this.lRootPositionPriceTotalValue.Location = new System.Drawing.Point(82, 90);
            this.lRootPositionPriceTotalValue.Name = "lRootPositionPriceTotalValue";
            this.lRootPositionPriceTotalValue.Size = new System.Drawing.Size(52, 16);
            this.lRootPositionPriceTotalValue.TabIndex = 9;
            this.lRootPositionPriceTotalValue.Text = "lRootPositionPriceTotalValue";
            this.lRootPositionPriceTotalValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootPositionPriceTotalValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btCataloguePositionAttributes
            // 
            this.btCataloguePositionAttributes.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootPositionAttributes,
            this.miRootPositionNew,
            this.miRootPositionDuplicate,
            this.miRootPositionDelete,
            this.miRootPositionsDeleteUnused,
            this.miRootPositionPrint});
            this.btCataloguePositionAttributes.Location = new System.Drawing.Point(4, 4);
            this.btCataloguePositionAttributes.Name = "btCataloguePositionAttributes";
            this.btCataloguePositionAttributes.Size = new System.Drawing.Size(112, 22);
            this.btCataloguePositionAttributes.TabIndex = 0;
            this.btCataloguePositionAttributes.Text = "btCataloguePositionAttributes";
            this.btCataloguePositionAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootPositionAttributes
            // 
            this.miRootPositionAttributes.Name = "miRootPositionAttributes";
            this.miRootPositionAttributes.Text = "miRootPositionAttributes";
            this.miRootPositionAttributes.Click += new System.EventHandler(this.miRootPositionAttributes_Click);
            // 
            // miRootPositionNew
            // 
            this.miRootPositionNew.Name = "miRootPositionNew";
            this.miRootPositionNew.Text = "miRootPositionNew";
            this.miRootPositionNew.Click += new System.EventHandler(this.miRootPositionNew_Click);
            // 
            // miRootPositionDuplicate
            // 
            this.miRootPositionDuplicate.Name = "miRootPositionDuplicate";
            this.miRootPositionDuplicate.Text = "miRootPositionDuplicate";
            this.miRootPositionDuplicate.Click += new System.EventHandler(this.miRootPositionDuplicate_Click);
            // 
            // miRootPositionDelete
            // 
            this.miRootPositionDelete.Name = "miRootPositionDelete";
            this.miRootPositionDelete.Text = "miRootPositionDelete";
            this.miRootPositionDelete.Click += new System.EventHandler(this.miRootPositionDelete_Click);
            // 
            // miRootPositionsDeleteUnused
            // 
            this.miRootPositionsDeleteUnused.Name = "miRootPositionsDeleteUnused";
            this.miRootPositionsDeleteUnused.Text = "miRootPositionsDeleteUnused";
            this.miRootPositionsDeleteUnused.Click += new System.EventHandler(this.miRootPositionsDeleteUnused_Click);
            // 
            // miRootPositionPrint
            // 
            this.miRootPositionPrint.Name = "miRootPositionPrint";
            this.miRootPositionPrint.Text = "miRootPositionPrint";
            this.miRootPositionPrint.Click += new System.EventHandler(this.miRootPositionPrint_Click);
            // 
            // btRootPositionChangePosNr
            // 
            this.btRootPositionChangePosNr.Location = new System.Drawing.Point(4, 28);
            this.btRootPositionChangePosNr.Name = "btRootPositionChangePosNr";
            this.btRootPositionChangePosNr.Size = new System.Drawing.Size(112, 22);
            this.btRootPositionChangePosNr.TabIndex = 1;
            this.btRootPositionChangePosNr.Text = "btRootPositionChangePosNr";
            this.btRootPositionChangePosNr.Click += new System.EventHandler(this.btRootPositionChangePosNr_Click);
            this.btRootPositionChangePosNr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btRootPositionGrouping
            // 
            this.btRootPositionGrouping.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootPositionGroupToggle,
            this.miRootPositionGroupingCollapseAll,
            this.miRootPositionGroupingExpandAll});
            this.btRootPositionGrouping.Location = new System.Drawing.Point(4, 52);
            this.btRootPositionGrouping.Name = "btRootPositionGrouping";
            this.btRootPositionGrouping.Size = new System.Drawing.Size(112, 22);
            this.btRootPositionGrouping.TabIndex = 2;
            this.btRootPositionGrouping.Text = "btRootPositionGrouping";
            this.btRootPositionGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootPositionGroupToggle
            // 
            this.miRootPositionGroupToggle.Name = "miRootPositionGroupToggle";
            this.miRootPositionGroupToggle.Text = "miRootPositionGroupToggle";
            this.miRootPositionGroupToggle.Click += new System.EventHandler(this.miRootPositionGroupToggle_Click);
            // 
            // miRootPositionGroupingCollapseAll
            // 
            this.miRootPositionGroupingCollapseAll.Name = "miRootPositionGroupingCollapseAll";
            this.miRootPositionGroupingCollapseAll.Text = "miRootPositionGroupingCollapseAll";
            this.miRootPositionGroupingCollapseAll.Click += new System.EventHandler(this.miRootPositionGroupingCollapseAll_Click);
            // 
            // miRootPositionGroupingExpandAll
            // 
            this.miRootPositionGroupingExpandAll.Name = "miRootPositionGroupingExpandAll";
            this.miRootPositionGroupingExpandAll.Text = "miRootPositionGroupingExpandAll";
            this.miRootPositionGroupingExpandAll.Click += new System.EventHandler(this.miRootPositionGroupingExpandAll_Click);
            // 
            // btRootPositionFilter
            // 
            this.btRootPositionFilter.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRootPositionFilterInRoot,
            this.miRootPositionFilterInProject,
            this.miPositionsShowUsedOnly});
            this.btRootPositionFilter.Location = new System.Drawing.Point(4, 76);
            this.btRootPositionFilter.Name = "btRootPositionFilter";
            this.btRootPositionFilter.Size = new System.Drawing.Size(112, 22);
            this.btRootPositionFilter.TabIndex = 3;
            this.btRootPositionFilter.Text = "btRootPositionFilter";
            this.btRootPositionFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miRootPositionFilterInRoot
            // 
            this.miRootPositionFilterInRoot.Name = "miRootPositionFilterInRoot";
            this.miRootPositionFilterInRoot.Text = "miRootPositionFilterInRoot";
            this.miRootPositionFilterInRoot.Click += new System.EventHandler(this.miRootPositionFilterInRoot_Click);
            // 
            // miRootPositionFilterInProject
            // 
            this.miRootPositionFilterInProject.Name = "miRootPositionFilterInProject";
            this.miRootPositionFilterInProject.Text = "miRootPositionFilterInProject";
            this.miRootPositionFilterInProject.Click += new System.EventHandler(this.miRootPositionFilterInProject_Click);
            // 
            // miPositionsShowUsedOnly
            // 
            this.miPositionsShowUsedOnly.Name = "miPositionsShowUsedOnly";
            this.miPositionsShowUsedOnly.Text = "miPositionsShowUsedOnly";
            this.miPositionsShowUsedOnly.Click += new System.EventHandler(this.miPositionsShowUsedOnly_Click);
            // 
            // btCataloguePositionDescription
            // 
            this.btCataloguePositionDescription.Location = new System.Drawing.Point(4, 100);
            this.btCataloguePositionDescription.Name = "btCataloguePositionDescription";
            this.btCataloguePositionDescription.Size = new System.Drawing.Size(112, 22);
            this.btCataloguePositionDescription.TabIndex = 4;
            this.btCataloguePositionDescription.Text = "btCataloguePositionDescription";
            this.btCataloguePositionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btCataloguePositionDescription.Click += new System.EventHandler(this.btCataloguePositionDescription_Click);
            // 
            // gbPositionsSource
            // 
            this.gbPositionsSource.Controls.Add(this.rbShowCataloguePositions);
            this.gbPositionsSource.Controls.Add(this.rbShowProjectPositions);
            this.gbPositionsSource.Location = new System.Drawing.Point(4, 126);
            this.gbPositionsSource.Name = "gbPositionsSource";
            this.gbPositionsSource.Size = new System.Drawing.Size(112, 64);
            this.gbPositionsSource.TabIndex = 5;
            this.gbPositionsSource.Text = "gbPositionsSource";
            this.gbPositionsSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // rbShowCataloguePositions
            // 
            this.rbShowCataloguePositions.AutoSize = false;
            this.rbShowCataloguePositions.Location = new System.Drawing.Point(6, 18);
            this.rbShowCataloguePositions.Name = "rbShowCataloguePositions";
            this.rbShowCataloguePositions.Size = new System.Drawing.Size(100, 18);
            this.rbShowCataloguePositions.TabIndex = 0;
            this.rbShowCataloguePositions.Text = "rbShowCataloguePositions";
            this.rbShowCataloguePositions.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbShowCataloguePositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.rbShowCataloguePositions.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbShowCataloguePositions_ToggleStateChanged);
            // 
            // rbShowProjectPositions
            // 
            this.rbShowProjectPositions.AutoSize = false;
            this.rbShowProjectPositions.Location = new System.Drawing.Point(6, 40);
            this.rbShowProjectPositions.Name = "rbShowProjectPositions";
            this.rbShowProjectPositions.Size = new System.Drawing.Size(100, 18);
            this.rbShowProjectPositions.TabIndex = 1;
            this.rbShowProjectPositions.Text = "rbShowProjectPositions";
            this.rbShowProjectPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cbCataloguePositionsSynchronize
            // 
            this.cbCataloguePositionsSynchronize.AutoSize = false;
            this.cbCataloguePositionsSynchronize.Location = new System.Drawing.Point(4, 196);
            this.cbCataloguePositionsSynchronize.Name = "cbCataloguePositionsSynchronize";
            this.cbCataloguePositionsSynchronize.Size = new System.Drawing.Size(112, 18);
            this.cbCataloguePositionsSynchronize.TabIndex = 6;
            this.cbCataloguePositionsSynchronize.Text = "cbCataloguePositionsSynchronize";
            this.cbCataloguePositionsSynchronize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCataloguePositionsSynchronize.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbCataloguePositionsSynchronize_ToggleStateChanged);
            // 
            // winRootElementPositions
            // 
            this.winRootElementPositions.Controls.Add(this.splitContainerRootElementPositionsMain);
            this.winRootElementPositions.Controls.Add(this.ssRootElementPositionsColorStrip);
            this.winRootElementPositions.Caption = "winRootElementPositions";
            this.winRootElementPositions.Name = "winRootElementPositions";
            this.winRootElementPositions.Size = new System.Drawing.Size(450, 322);
            this.winRootElementPositions.TabIndex = 0;
            this.winRootElementPositions.Text = "winRootElementPositions";
            // 
            // splitContainerRootElementPositionsMain
            // 
            this.splitContainerRootElementPositionsMain.Controls.Add(this.splitPanel15);
            this.splitContainerRootElementPositionsMain.Controls.Add(this.splitPanel16);
            this.splitContainerRootElementPositionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootElementPositionsMain.Name = "splitContainerRootElementPositionsMain";
            this.splitContainerRootElementPositionsMain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerRootElementPositionsMain.Size = new System.Drawing.Size(450, 312);
            this.splitContainerRootElementPositionsMain.TabIndex = 0;
            // 
            // ssRootElementPositionsColorStrip
            // 
            this.ssRootElementPositionsColorStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssRootElementPositionsColorStrip.Name = "ssRootElementPositionsColorStrip";
            this.ssRootElementPositionsColorStrip.Size = new System.Drawing.Size(450, 10);
            this.ssRootElementPositionsColorStrip.TabIndex = 1;
            // 
            // splitPanel15
            // 
            this.splitPanel15.Controls.Add(this.splitContainerRootElementPositionsTop);
            this.splitPanel15.Name = "splitPanel15";
            this.splitPanel15.Size = new System.Drawing.Size(326, 312);
            this.splitPanel15.TabIndex = 0;
            // 
            // splitPanel16
            // 
            this.splitPanel16.Controls.Add(this.btRootElementPositionInsertFromRootPositions);
            this.splitPanel16.Controls.Add(this.btRootElementPositionReplace);
            this.splitPanel16.Controls.Add(this.btRootElementPositionDelete);
            this.splitPanel16.Controls.Add(this.btRootElementPositionMoveUp);
            this.splitPanel16.Controls.Add(this.btRootElementPositionMoveDown);
            this.splitPanel16.Controls.Add(this.btElePosCatShowHidden);
            this.splitPanel16.Name = "splitPanel16";
            this.splitPanel16.Size = new System.Drawing.Size(120, 312);
            this.splitPanel16.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 0);
            this.splitPanel16.SizeInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.splitPanel16.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel16.TabIndex = 1;
            // 
            // splitContainerRootElementPositionsTop
            // 
            this.splitContainerRootElementPositionsTop.Controls.Add(this.splitPanel12);
            this.splitContainerRootElementPositionsTop.Controls.Add(this.panelRootElementPosGrid);
            this.splitContainerRootElementPositionsTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootElementPositionsTop.Name = "splitContainerRootElementPositionsTop";
            this.splitContainerRootElementPositionsTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRootElementPositionsTop.Size = new System.Drawing.Size(326, 312);
            this.splitContainerRootElementPositionsTop.TabIndex = 0;
            // 
            // splitPanel12
            // 
            this.splitPanel12.Controls.Add(this.lRootElementName);
            this.splitPanel12.Name = "splitPanel12";
            this.splitPanel12.Size = new System.Drawing.Size(326, 26);
            this.splitPanel12.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 26);
            this.splitPanel12.SizeInfo.MinimumSize = new System.Drawing.Size(0, 26);
            this.splitPanel12.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel12.TabIndex = 0;
            // 
            // panelRootElementPosGrid
            // 
            this.panelRootElementPosGrid.Controls.Add(this.splitContainerRootElementPositions);
            this.panelRootElementPosGrid.Name = "panelRootElementPosGrid";
            this.panelRootElementPosGrid.Size = new System.Drawing.Size(326, 282);
            this.panelRootElementPosGrid.TabIndex = 1;
            // 
            // lRootElementName
            // 
            this.lRootElementName.AutoSize = false;
            this.lRootElementName.Location = new System.Drawing.Point(4, 4);
            this.lRootElementName.Name = "lRootElementName";
            this.lRootElementName.Size = new System.Drawing.Size(318, 18);
            this.lRootElementName.TabIndex = 0;
            this.lRootElementName.Text = "lRootElementName";
            this.lRootElementName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // splitContainerRootElementPositions
            // 
            this.splitContainerRootElementPositions.Controls.Add(this.splitPanel3);
            this.splitContainerRootElementPositions.Controls.Add(this.spCatalogueElementPositionsInfo);
            this.splitContainerRootElementPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRootElementPositions.Name = "splitContainerRootElementPositions";
            this.splitContainerRootElementPositions.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRootElementPositions.Size = new System.Drawing.Size(326, 282);
            this.splitContainerRootElementPositions.TabIndex = 0;
            // 
            // splitPanel3
            // 
            this.splitPanel3.Controls.Add(this.gvCatalogueElementPositions);
            this.splitPanel3.Name = "splitPanel3";
            this.splitPanel3.Size = new System.Drawing.Size(326, 128);
            this.splitPanel3.TabIndex = 0;
            // 
            // spCatalogueElementPositionsInfo
            // 
            this.spCatalogueElementPositionsInfo.Controls.Add(this.lRootElementPositionFactor);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.tbRootElementPositionFactor);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.btRootElementPositionFactor);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.cbCatalogueElementPositionActive);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.lRootElementPositionBuildingStep);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.lCataloguePositionClassification);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.lRootElementPositionPriceGroup);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.tbRootElementPositionLongText);
            this.spCatalogueElementPositionsInfo.Controls.Add(this.gbRootElementPositionCosts);
            this.spCatalogueElementPositionsInfo.Name = "spCatalogueElementPositionsInfo";
            this.spCatalogueElementPositionsInfo.Size = new System.Drawing.Size(326, 150);
            this.spCatalogueElementPositionsInfo.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 150);
            this.spCatalogueElementPositionsInfo.SizeInfo.MinimumSize = new System.Drawing.Size(0, 150);
            this.spCatalogueElementPositionsInfo.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.spCatalogueElementPositionsInfo.TabIndex = 1;
            // 
            // gvCatalogueElementPositions
            // 
            this.gvCatalogueElementPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvCatalogueElementPositions.MasterTemplate.AllowAddNewRow = false;
            this.gvCatalogueElementPositions.MasterTemplate.AllowDeleteRow = false;
            this.gvCatalogueElementPositions.MasterTemplate.AllowEditRow = false;
            this.gvCatalogueElementPositions.MasterTemplate.AutoGenerateColumns = false;
            this.gvCatalogueElementPositions.MasterTemplate.MultiSelect = true;
            this.gvCatalogueElementPositions.MasterTemplate.ShowFilteringRow = false;
            this.gvCatalogueElementPositions.Name = "gvCatalogueElementPositions";
            this.gvCatalogueElementPositions.ReadOnly = true;
            this.gvCatalogueElementPositions.ShowGroupPanel = false;
            this.gvCatalogueElementPositions.Size = new System.Drawing.Size(326, 128);
            this.gvCatalogueElementPositions.TabIndex = 0;
            this.gvCatalogueElementPositions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvRootElementPositions_KeyUp);
            this.gvCatalogueElementPositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            this.gvCatalogueElementPositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GvCatalogueElementPositions_ContextMenuOpening);
            // 
            // lRootElementPositionFactor
            // 
            this.lRootElementPositionFactor.AutoSize = false;
            this.lRootElementPositionFactor.Location = new System.Drawing.Point(4, 6);
            this.lRootElementPositionFactor.Name = "lRootElementPositionFactor";
            this.lRootElementPositionFactor.Size = new System.Drawing.Size(56, 18);
            this.lRootElementPositionFactor.TabIndex = 0;
            this.lRootElementPositionFactor.Text = "lRootElementPositionFactor";
            this.lRootElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // tbRootElementPositionFactor
            // 
            this.tbRootElementPositionFactor.Location = new System.Drawing.Point(62, 2);
            this.tbRootElementPositionFactor.Name = "tbRootElementPositionFactor";
            this.tbRootElementPositionFactor.Size = new System.Drawing.Size(172, 24);
            this.tbRootElementPositionFactor.TabIndex = 1;
            this.tbRootElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRootElementPositionFactor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbRootElementPositionFactor_PropertyChanged);
            this.tbRootElementPositionFactor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbRootElementPositionFactor_KeyUp);
            // 
            // btRootElementPositionFactor
            // 
            this.btRootElementPositionFactor.Location = new System.Drawing.Point(238, 2);
            this.btRootElementPositionFactor.Name = "btRootElementPositionFactor";
            this.btRootElementPositionFactor.Size = new System.Drawing.Size(24, 22);
            this.btRootElementPositionFactor.TabIndex = 2;
            this.btRootElementPositionFactor.Text = "btRootElementPositionFactor";
            this.btRootElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementPositionFactor.Click += new System.EventHandler(this.btRootElementPositionFactor_Click);
            // 
            // cbCatalogueElementPositionActive
            // 
            this.cbCatalogueElementPositionActive.AutoSize = false;
            this.cbCatalogueElementPositionActive.Location = new System.Drawing.Point(266, 4);
            this.cbCatalogueElementPositionActive.Name = "cbCatalogueElementPositionActive";
            this.cbCatalogueElementPositionActive.Size = new System.Drawing.Size(56, 18);
            this.cbCatalogueElementPositionActive.TabIndex = 3;
            this.cbCatalogueElementPositionActive.Text = "cbCatalogueElementPositionActive";
            this.cbCatalogueElementPositionActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCatalogueElementPositionActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbCatalogueElementPositionActive_ToggleStateChanged);
            // 
            // lRootElementPositionBuildingStep
            // 
            this.lRootElementPositionBuildingStep.AutoSize = false;
            this.lRootElementPositionBuildingStep.Location = new System.Drawing.Point(4, 30);
            this.lRootElementPositionBuildingStep.Name = "lRootElementPositionBuildingStep";
            this.lRootElementPositionBuildingStep.Size = new System.Drawing.Size(174, 18);
            this.lRootElementPositionBuildingStep.TabIndex = 4;
            this.lRootElementPositionBuildingStep.Text = "lRootElementPositionBuildingStep";
            this.lRootElementPositionBuildingStep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lCataloguePositionClassification
            // 
            this.lCataloguePositionClassification.AutoSize = false;
            this.lCataloguePositionClassification.Location = new System.Drawing.Point(4, 50);
            this.lCataloguePositionClassification.Name = "lCataloguePositionClassification";
            this.lCataloguePositionClassification.Size = new System.Drawing.Size(174, 18);
            this.lCataloguePositionClassification.TabIndex = 5;
            this.lCataloguePositionClassification.Text = "lCataloguePositionClassification";
            this.lCataloguePositionClassification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionPriceGroup
            // 
            this.lRootElementPositionPriceGroup.AutoSize = false;
            this.lRootElementPositionPriceGroup.Location = new System.Drawing.Point(4, 70);
            this.lRootElementPositionPriceGroup.Name = "lRootElementPositionPriceGroup";
            this.lRootElementPositionPriceGroup.Size = new System.Drawing.Size(174, 18);
            this.lRootElementPositionPriceGroup.TabIndex = 6;
            this.lRootElementPositionPriceGroup.Text = "lRootElementPositionPriceGroup";
            this.lRootElementPositionPriceGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // tbRootElementPositionLongText
            // 
            this.tbRootElementPositionLongText.Location = new System.Drawing.Point(4, 92);
            this.tbRootElementPositionLongText.Multiline = true;
            this.tbRootElementPositionLongText.Name = "tbRootElementPositionLongText";
            this.tbRootElementPositionLongText.Size = new System.Drawing.Size(174, 54);
            this.tbRootElementPositionLongText.TabIndex = 7;
            this.tbRootElementPositionLongText.Text = "";
            this.tbRootElementPositionLongText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRootElementPositionLongText.Leave += new System.EventHandler(this.tbRootElementPositionLongText_Leave);
            // 
            // gbRootElementPositionCosts
            // 
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionHours);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionMLCalc);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionML);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionMLValue);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionWages);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionWagesValue);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionOther);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionOtherValue);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionPriceTotal);
            this.gbRootElementPositionCosts.Controls.Add(this.lRootElementPositionPriceTotalValue);
            this.gbRootElementPositionCosts.Location = new System.Drawing.Point(182, 28);
            this.gbRootElementPositionCosts.Name = "gbRootElementPositionCosts";
            this.gbRootElementPositionCosts.Size = new System.Drawing.Size(140, 118);
            this.gbRootElementPositionCosts.TabIndex = 8;
            this.gbRootElementPositionCosts.Text = "gbRootElementPositionCosts";
            this.gbRootElementPositionCosts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionHours
            // 
            this.lRootElementPositionHours.AutoSize = false;
            this.lRootElementPositionHours.Location = new System.Drawing.Point(6, 18);
            this.lRootElementPositionHours.Name = "lRootElementPositionHours";
            this.lRootElementPositionHours.Size = new System.Drawing.Size(74, 16);
            this.lRootElementPositionHours.TabIndex = 0;
            this.lRootElementPositionHours.Text = "lRootElementPositionHours";
            this.lRootElementPositionHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPositionMLCalc
            // 
            this.lRootElementPositionMLCalc.AutoSize = false;
            this.lRootElementPositionMLCalc.Location = new System.Drawing.Point(82, 18);
            this.lRootElementPositionMLCalc.Name = "lRootElementPositionMLCalc";
            this.lRootElementPositionMLCalc.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPositionMLCalc.TabIndex = 1;
            this.lRootElementPositionMLCalc.Text = "lRootElementPositionMLCalc";
            this.lRootElementPositionMLCalc.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPositionMLCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionML
            // 
            this.lRootElementPositionML.AutoSize = false;
            this.lRootElementPositionML.Location = new System.Drawing.Point(6, 36);
            this.lRootElementPositionML.Name = "lRootElementPositionML";
            this.lRootElementPositionML.Size = new System.Drawing.Size(74, 16);
            this.lRootElementPositionML.TabIndex = 2;
            this.lRootElementPositionML.Text = "lRootElementPositionML";
            this.lRootElementPositionML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPositionMLValue
            // 
            this.lRootElementPositionMLValue.AutoSize = false;
            this.lRootElementPositionMLValue.Location = new System.Drawing.Point(82, 36);
            this.lRootElementPositionMLValue.Name = "lRootElementPositionMLValue";
            this.lRootElementPositionMLValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPositionMLValue.TabIndex = 3;
            this.lRootElementPositionMLValue.Text = "lRootElementPositionMLValue";
            this.lRootElementPositionMLValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPositionMLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionWages
            // 
            this.lRootElementPositionWages.AutoSize = false;
            this.lRootElementPositionWages.Location = new System.Drawing.Point(6, 54);
            this.lRootElementPositionWages.Name = "lRootElementPositionWages";
            this.lRootElementPositionWages.Size = new System.Drawing.Size(74, 16);
            this.lRootElementPositionWages.TabIndex = 4;
            this.lRootElementPositionWages.Text = "lRootElementPositionWages";
            this.lRootElementPositionWages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPositionWagesValue
            // 
            this.lRootElementPositionWagesValue.AutoSize = false;
            this.lRootElementPositionWagesValue.Location = new System.Drawing.Point(82, 54);
            this.lRootElementPositionWagesValue.Name = "lRootElementPositionWagesValue";
            this.lRootElementPositionWagesValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPositionWagesValue.TabIndex = 5;
            this.lRootElementPositionWagesValue.Text = "lRootElementPositionWagesValue";
            this.lRootElementPositionWagesValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPositionWagesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionOther
            // 
            this.lRootElementPositionOther.AutoSize = false;
            this.lRootElementPositionOther.Location = new System.Drawing.Point(6, 72);
            this.lRootElementPositionOther.Name = "lRootElementPositionOther";
            this.lRootElementPositionOther.Size = new System.Drawing.Size(74, 16);
            this.lRootElementPositionOther.TabIndex = 6;
            this.lRootElementPositionOther.Text = "lRootElementPositionOther";
            this.lRootElementPositionOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPositionOtherValue
            // 
            this.lRootElementPositionOtherValue.AutoSize = false;
            this.lRootElementPositionOtherValue.Location = new System.Drawing.Point(82, 72);
            this.lRootElementPositionOtherValue.Name = "lRootElementPositionOtherValue";
            this.lRootElementPositionOtherValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPositionOtherValue.TabIndex = 7;
            this.lRootElementPositionOtherValue.Text = "lRootElementPositionOtherValue";
            this.lRootElementPositionOtherValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPositionOtherValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lRootElementPositionPriceTotal
            // 
            this.lRootElementPositionPriceTotal.AutoSize = false;
            this.lRootElementPositionPriceTotal.Location = new System.Drawing.Point(6, 90);
            this.lRootElementPositionPriceTotal.Name = "lRootElementPositionPriceTotal";
            this.lRootElementPositionPriceTotal.Size = new System.Drawing.Size(74, 16);
            this.lRootElementPositionPriceTotal.TabIndex = 8;
            this.lRootElementPositionPriceTotal.Text = "lRootElementPositionPriceTotal";
            this.lRootElementPositionPriceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lRootElementPositionPriceTotalValue
            // 
            this.lRootElementPositionPriceTotalValue.AutoSize = false;
            this.lRootElementPositionPriceTotalValue.Location = new System.Drawing.Point(82, 90);
            this.lRootElementPositionPriceTotalValue.Name = "lRootElementPositionPriceTotalValue";
            this.lRootElementPositionPriceTotalValue.Size = new System.Drawing.Size(52, 16);
            this.lRootElementPositionPriceTotalValue.TabIndex = 9;
            this.lRootElementPositionPriceTotalValue.Text = "lRootElementPositionPriceTotalValue";
            this.lRootElementPositionPriceTotalValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lRootElementPositionPriceTotalValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btRootElementPositionInsertFromRootPositions
            // 
            this.btRootElementPositionInsertFromRootPositions.Location = new System.Drawing.Point(4, 4);
            this.btRootElementPositionInsertFromRootPositions.Name = "btRootElementPositionInsertFromRootPositions";
            this.btRootElementPositionInsertFromRootPositions.Size = new System.Drawing.Size(112, 22);
            this.btRootElementPositionInsertFromRootPositions.TabIndex = 0;
            this.btRootElementPositionInsertFromRootPositions.Text = "btRootElementPositionInsertFromRootPositions";
            this.btRootElementPositionInsertFromRootPositions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementPositionInsertFromRootPositions.Click += new System.EventHandler(this.btRootElementPositionInsertFromRootPositions_Click);
            // 
            // btRootElementPositionReplace
            // 
            this.btRootElementPositionReplace.Location = new System.Drawing.Point(4, 28);
            this.btRootElementPositionReplace.Name = "btRootElementPositionReplace";
            this.btRootElementPositionReplace.Size = new System.Drawing.Size(112, 22);
            this.btRootElementPositionReplace.TabIndex = 1;
            this.btRootElementPositionReplace.Text = "btRootElementPositionReplace";
            this.btRootElementPositionReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementPositionReplace.Click += new System.EventHandler(this.btRootElementPositionReplace_Click);
            // 
            // btRootElementPositionDelete
            // 
            this.btRootElementPositionDelete.Location = new System.Drawing.Point(4, 52);
            this.btRootElementPositionDelete.Name = "btRootElementPositionDelete";
            this.btRootElementPositionDelete.Size = new System.Drawing.Size(112, 22);
            this.btRootElementPositionDelete.TabIndex = 2;
            this.btRootElementPositionDelete.Text = "btRootElementPositionDelete";
            this.btRootElementPositionDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btRootElementPositionDelete.Click += new System.EventHandler(this.btRootElementPositionDelete_Click);
            // 
            // btRootElementPositionMoveUp
            // 
            this.btRootElementPositionMoveUp.Location = new System.Drawing.Point(4, 76);
            this.btRootElementPositionMoveUp.Name = "btRootElementPositionMoveUp";
            this.btRootElementPositionMoveUp.Size = new System.Drawing.Size(54, 22);
            this.btRootElementPositionMoveUp.TabIndex = 3;
            this.btRootElementPositionMoveUp.Text = "btRootElementPositionMoveUp";
            this.btRootElementPositionMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btRootElementPositionMoveUp.Click += new System.EventHandler(this.btRootElementPositionMoveUp_Click);
            // 
            // btRootElementPositionMoveDown
            // 
            this.btRootElementPositionMoveDown.Location = new System.Drawing.Point(62, 76);
            this.btRootElementPositionMoveDown.Name = "btRootElementPositionMoveDown";
            this.btRootElementPositionMoveDown.Size = new System.Drawing.Size(54, 22);
            this.btRootElementPositionMoveDown.TabIndex = 4;
            this.btRootElementPositionMoveDown.Text = "btRootElementPositionMoveDown";
            this.btRootElementPositionMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btRootElementPositionMoveDown.Click += new System.EventHandler(this.btRootElementPositionMoveDown_Click);
            // 
            // btElePosCatShowHidden
            // 
            this.btElePosCatShowHidden.Location = new System.Drawing.Point(4, 100);
            this.btElePosCatShowHidden.Name = "btElePosCatShowHidden";
            this.btElePosCatShowHidden.Size = new System.Drawing.Size(112, 22);
            this.btElePosCatShowHidden.TabIndex = 5;
            this.btElePosCatShowHidden.Text = "btElePosCatShowHidden";
            this.btElePosCatShowHidden.Visible = false;
            this.btElePosCatShowHidden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btElePosCatShowHidden.Click += new System.EventHandler(this.btElePosCatShowHidden_Click);
            // 
            // winProjectElements
            // 
            this.winProjectElements.Controls.Add(this.splitContainerProjectElementsMain);
            this.winProjectElements.Controls.Add(this.ssProjectElementsColorStrip);
            this.winProjectElements.Caption = "winProjectElements";
            this.winProjectElements.Name = "winProjectElements";
            this.winProjectElements.Size = new System.Drawing.Size(630, 322);
            this.winProjectElements.TabIndex = 0;
            this.winProjectElements.Text = "winProjectElements";
            // 
            // splitContainerProjectElementsMain
            // 
            this.splitContainerProjectElementsMain.Controls.Add(this.splitPanel27);
            this.splitContainerProjectElementsMain.Controls.Add(this.splitPanel28);
            this.splitContainerProjectElementsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProjectElementsMain.Name = "splitContainerProjectElementsMain";
            this.splitContainerProjectElementsMain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerProjectElementsMain.Size = new System.Drawing.Size(630, 312);
            this.splitContainerProjectElementsMain.TabIndex = 0;
            // 
            // ssProjectElementsColorStrip
            // 
            this.ssProjectElementsColorStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssProjectElementsColorStrip.Name = "ssProjectElementsColorStrip";
            this.ssProjectElementsColorStrip.Size = new System.Drawing.Size(630, 10);
            this.ssProjectElementsColorStrip.TabIndex = 1;
            // 
            // splitPanel27
            // 
            this.splitPanel27.Controls.Add(this.splitContainerProjectElements);
            this.splitPanel27.Name = "splitPanel27";
            this.splitPanel27.Size = new System.Drawing.Size(506, 312);
            this.splitPanel27.TabIndex = 0;
            // 
            // splitPanel28
            // 
            this.splitPanel28.Controls.Add(this.btProjectElementAttributes);
            this.splitPanel28.Controls.Add(this.btProjectElementEdit);
            this.splitPanel28.Controls.Add(this.btProjectElementSync);
            this.splitPanel28.Controls.Add(this.btProjectElementEditPositions);
            this.splitPanel28.Controls.Add(this.btProjectElementGrouping);
            this.splitPanel28.Controls.Add(this.btProjectElementPhoto);
            this.splitPanel28.Controls.Add(this.btProjectElementDescriptions);
            this.splitPanel28.Controls.Add(this.btProjectElementDescriptionUpdated);
            this.splitPanel28.Controls.Add(this.btProjectElementMoveUp);
            this.splitPanel28.Controls.Add(this.btProjectElementMoveDown);
            this.splitPanel28.Controls.Add(this.btProjectElementMoveFirst);
            this.splitPanel28.Controls.Add(this.btProjectElementMoveLast);
            this.splitPanel28.Controls.Add(this.btProjectElementMoveToPosition);
            this.splitPanel28.Controls.Add(this.btProjectElementsMoveToFavorite);
            this.splitPanel28.Controls.Add(this.btProjectElementsSetFavourite);
            this.splitPanel28.Controls.Add(this.btProjectElementsGotoFavourite);
            this.splitPanel28.Name = "splitPanel28";
            this.splitPanel28.Size = new System.Drawing.Size(120, 312);
            this.splitPanel28.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 0);
            this.splitPanel28.SizeInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.splitPanel28.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel28.TabIndex = 1;
            // 
            // splitContainerProjectElements
            // 
            this.splitContainerProjectElements.Controls.Add(this.splitPanel7);
            this.splitContainerProjectElements.Controls.Add(this.splitPanel8);
            this.splitContainerProjectElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProjectElements.Name = "splitContainerProjectElements";
            this.splitContainerProjectElements.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerProjectElements.Size = new System.Drawing.Size(506, 312);
            this.splitContainerProjectElements.TabIndex = 0;
            // 
            // splitPanel7
            // 
            this.splitPanel7.Controls.Add(this.tbProjectElementSearch);
            this.splitPanel7.Controls.Add(this.btProjectElementsClearSearchBox);
            this.splitPanel7.Name = "splitPanel7";
            this.splitPanel7.Size = new System.Drawing.Size(506, 30);
            this.splitPanel7.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 30);
            this.splitPanel7.SizeInfo.MinimumSize = new System.Drawing.Size(0, 30);
            this.splitPanel7.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel7.TabIndex = 0;
            // 
            // splitPanel8
            // 
            this.splitPanel8.Controls.Add(this.splitContainerProjectElementsLeft);
            this.splitPanel8.Name = "splitPanel8";
            this.splitPanel8.Size = new System.Drawing.Size(506, 278);
            this.splitPanel8.TabIndex = 1;
            // 
            // tbProjectElementSearch
            // 
            this.tbProjectElementSearch.Location = new System.Drawing.Point(4, 4);
            this.tbProjectElementSearch.Name = "tbProjectElementSearch";
            this.tbProjectElementSearch.Size = new System.Drawing.Size(470, 22);
            this.tbProjectElementSearch.TabIndex = 0;
            this.tbProjectElementSearch.Text = "";
            this.tbProjectElementSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectElementSearch.TextChanged += new System.EventHandler(this.tbProjectElementSearch_TextChanged);
            this.tbProjectElementSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbProjectElementSearch_KeyUp);
            // 
            // btProjectElementsClearSearchBox
            // 
            this.btProjectElementsClearSearchBox.Location = new System.Drawing.Point(478, 4);
            this.btProjectElementsClearSearchBox.Name = "btProjectElementsClearSearchBox";
            this.btProjectElementsClearSearchBox.Size = new System.Drawing.Size(24, 22);
            this.btProjectElementsClearSearchBox.TabIndex = 1;
            this.btProjectElementsClearSearchBox.Text = "";
            this.btProjectElementsClearSearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementsClearSearchBox.Click += new System.EventHandler(this.btProjectElementsClearSearchBox_Click);
            // 
            // splitContainerProjectElementsLeft
            // 
            this.splitContainerProjectElementsLeft.Controls.Add(this.panelPrjElementsGrid);
            this.splitContainerProjectElementsLeft.Controls.Add(this.panelPrjElementsInfo);
            this.splitContainerProjectElementsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProjectElementsLeft.Name = "splitContainerProjectElementsLeft";
            this.splitContainerProjectElementsLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerProjectElementsLeft.Size = new System.Drawing.Size(506, 278);
            this.splitContainerProjectElementsLeft.TabIndex = 0;
            // 
            // panelPrjElementsGrid
            // 
            this.panelPrjElementsGrid.Controls.Add(this.gvProjectElements);
            this.panelPrjElementsGrid.Name = "panelPrjElementsGrid";
            this.panelPrjElementsGrid.Size = new System.Drawing.Size(506, 134);
            this.panelPrjElementsGrid.TabIndex = 0;
            // 
            // panelPrjElementsInfo
            // 
            this.panelPrjElementsInfo.Controls.Add(this.rbProjectElementTextShown);
            this.panelPrjElementsInfo.Controls.Add(this.rbProjectElementCalcShown);
            this.panelPrjElementsInfo.Controls.Add(this.cbProjectElementIsOptional);
            this.panelPrjElementsInfo.Controls.Add(this.lProjectElementsSelectedRows);
            this.panelPrjElementsInfo.Controls.Add(this.lProjectElementSelectedAmount);
            this.panelPrjElementsInfo.Controls.Add(this.lProjectElementSelectedAmountUnit);
            this.panelPrjElementsInfo.Controls.Add(this.tbProjectElementText);
            this.panelPrjElementsInfo.Controls.Add(this.gbProjectElementPrice);
            this.panelPrjElementsInfo.Name = "panelPrjElementsInfo";
            this.panelPrjElementsInfo.Size = new System.Drawing.Size(506, 140);
            this.panelPrjElementsInfo.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 140);
            this.panelPrjElementsInfo.SizeInfo.MinimumSize = new System.Drawing.Size(0, 140);
            this.panelPrjElementsInfo.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.panelPrjElementsInfo.TabIndex = 1;
            // 
            // gvProjectElements
            // 
            this.gvProjectElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjectElements.MasterTemplate.AllowAddNewRow = false;
            this.gvProjectElements.MasterTemplate.AllowDeleteRow = false;
            this.gvProjectElements.MasterTemplate.AllowEditRow = false;
            this.gvProjectElements.MasterTemplate.AutoGenerateColumns = false;
            this.gvProjectElements.MasterTemplate.MultiSelect = true;
            this.gvProjectElements.MasterTemplate.ShowFilteringRow = false;
            this.gvProjectElements.Name = "gvProjectElements";
            this.gvProjectElements.ReadOnly = true;
            this.gvProjectElements.ShowGroupPanel = false;
            this.gvProjectElements.Size = new System.Drawing.Size(506, 134);
            this.gvProjectElements.TabIndex = 0;
            this.gvProjectElements.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvProjectElements_ViewCellFormatting);
            this.gvProjectElements.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvProjectElements_CellFormatting);
            this.gvProjectElements.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvProjectElements_RowFormatting);
            this.gvProjectElements.FilterChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvProjectElements_FilterChanged);
            this.gvProjectElements.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvProjectElements_RowsChanged);
            this.gvProjectElements.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.gvProjectElements_DataBindingComplete);
            this.gvProjectElements.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvProjectElements_CellDoubleClick);
            this.gvProjectElements.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvProjectElements_CellClick);
            this.gvProjectElements.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gvProjectElements_KeyPress);
            this.gvProjectElements.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvProjectElements_KeyUp);
            this.gvProjectElements.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.gvProjectElements_GroupSummaryEvaluate);
            this.gvProjectElements.DragEnter += new System.Windows.Forms.DragEventHandler(this.DgvProjectElements_DragEnter);
            this.gvProjectElements.DragDrop += new System.Windows.Forms.DragEventHandler(this.DgvProjectElements_DragDrop);
            this.gvProjectElements.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            this.gvProjectElements.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GvProjectElements_ContextMenuOpening);
            // 
            // rbProjectElementTextShown
            // 
            this.rbProjectElementTextShown.AutoSize = false;
            this.rbProjectElementTextShown.Location = new System.Drawing.Point(4, 4);
            this.rbProjectElementTextShown.Name = "rbProjectElementTextShown";
            this.rbProjectElementTextShown.Size = new System.Drawing.Size(110, 18);
            this.rbProjectElementTextShown.TabIndex = 0;
            this.rbProjectElementTextShown.Text = "rbProjectElementTextShown";
            this.rbProjectElementTextShown.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbProjectElementTextShown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.rbProjectElementTextShown.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbProjectElementText_ToggleStateChanged);
            // 
            // rbProjectElementCalcShown
            // 
            this.rbProjectElementCalcShown.AutoSize = false;
            this.rbProjectElementCalcShown.Location = new System.Drawing.Point(118, 4);
            this.rbProjectElementCalcShown.Name = "rbProjectElementCalcShown";
            this.rbProjectElementCalcShown.Size = new System.Drawing.Size(110, 18);
            this.rbProjectElementCalcShown.TabIndex = 1;
            this.rbProjectElementCalcShown.Text = "rbProjectElementCalcShown";
            this.rbProjectElementCalcShown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cbProjectElementIsOptional
            // 
            this.cbProjectElementIsOptional.AutoSize = false;
            this.cbProjectElementIsOptional.Location = new System.Drawing.Point(232, 4);
            this.cbProjectElementIsOptional.Name = "cbProjectElementIsOptional";
            this.cbProjectElementIsOptional.Size = new System.Drawing.Size(110, 18);
            this.cbProjectElementIsOptional.TabIndex = 2;
            this.cbProjectElementIsOptional.Text = "cbProjectElementIsOptional";
            this.cbProjectElementIsOptional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cbProjectElementIsOptional.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbProjectElementIsOptional_ToggleStateChanged);
            // 
            // lProjectElementsSelectedRows
            // 
            this.lProjectElementsSelectedRows.AutoSize = false;
            this.lProjectElementsSelectedRows.Location = new System.Drawing.Point(4, 24);
            this.lProjectElementsSelectedRows.Name = "lProjectElementsSelectedRows";
            this.lProjectElementsSelectedRows.Size = new System.Drawing.Size(60, 18);
            this.lProjectElementsSelectedRows.TabIndex = 3;
            this.lProjectElementsSelectedRows.Text = "lProjectElementsSelectedRows";
            this.lProjectElementsSelectedRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementSelectedAmount
            // 
            this.lProjectElementSelectedAmount.AutoSize = false;
            this.lProjectElementSelectedAmount.Location = new System.Drawing.Point(66, 24);
            this.lProjectElementSelectedAmount.Name = "lProjectElementSelectedAmount";
            this.lProjectElementSelectedAmount.Size = new System.Drawing.Size(100, 18);
            this.lProjectElementSelectedAmount.TabIndex = 4;
            this.lProjectElementSelectedAmount.Text = "lProjectElementSelectedAmount";
            this.lProjectElementSelectedAmount.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementSelectedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementSelectedAmountUnit
            // 
            this.lProjectElementSelectedAmountUnit.AutoSize = false;
            this.lProjectElementSelectedAmountUnit.Location = new System.Drawing.Point(170, 24);
            this.lProjectElementSelectedAmountUnit.Name = "lProjectElementSelectedAmountUnit";
            this.lProjectElementSelectedAmountUnit.Size = new System.Drawing.Size(60, 18);
            this.lProjectElementSelectedAmountUnit.TabIndex = 5;
            this.lProjectElementSelectedAmountUnit.Text = "lProjectElementSelectedAmountUnit";
            this.lProjectElementSelectedAmountUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // tbProjectElementText
            // 
            this.tbProjectElementText.Location = new System.Drawing.Point(4, 46);
            this.tbProjectElementText.Multiline = true;
            this.tbProjectElementText.Name = "tbProjectElementText";
            this.tbProjectElementText.Size = new System.Drawing.Size(316, 90);
            this.tbProjectElementText.TabIndex = 6;
            this.tbProjectElementText.Text = "";
            this.tbProjectElementText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectElementText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbProjectElementText_KeyUp);
            this.tbProjectElementText.Leave += new System.EventHandler(this.tbProjectElementText_Leave);
            // 
            // gbProjectElementPrice
            // 
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementHours);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementMLCalc);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementML);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementMLValue);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementWages);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementWagesValue);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementOther);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementOtherValue);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementPriceTotal);
            this.gbProjectElementPrice.Controls.Add(this.lProjectElementPriceTotalValue);
            this.gbProjectElementPrice.Location = new System.Drawing.Point(324, 4);
            this.gbProjectElementPrice.Name = "gbProjectElementPrice";
            this.gbProjectElementPrice.Size = new System.Drawing.Size(178, 132);
            this.gbProjectElementPrice.TabIndex = 7;
            this.gbProjectElementPrice.Text = "gbProjectElementPrice";
            this.gbProjectElementPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementHours
            // 
            this.lProjectElementHours.AutoSize = false;
            this.lProjectElementHours.Location = new System.Drawing.Point(6, 18);
            this.lProjectElementHours.Name = "lProjectElementHours";
            this.lProjectElementHours.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementHours.TabIndex = 0;
            this.lProjectElementHours.Text = "lProjectElementHours";
            this.lProjectElementHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementMLCalc
            // 
            this.lProjectElementMLCalc.AutoSize = false;
            this.lProjectElementMLCalc.Location = new System.Drawing.Point(82, 18);
            this.lProjectElementMLCalc.Name = "lProjectElementMLCalc";
            this.lProjectElementMLCalc.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementMLCalc.TabIndex = 1;
            this.lProjectElementMLCalc.Text = "lProjectElementMLCalc";
            this.lProjectElementMLCalc.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementMLCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementML
            // 
            this.lProjectElementML.AutoSize = false;
            this.lProjectElementML.Location = new System.Drawing.Point(6, 36);
            this.lProjectElementML.Name = "lProjectElementML";
            this.lProjectElementML.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementML.TabIndex = 2;
            this.lProjectElementML.Text = "lProjectElementML";
            this.lProjectElementML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementMLValue
            // 
            this.lProjectElementMLValue.AutoSize = false;
            this.lProjectElementMLValue.Location = new System.Drawing.Point(82, 36);
            this.lProjectElementMLValue.Name = "lProjectElementMLValue";
            this.lProjectElementMLValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementMLValue.TabIndex = 3;
            this.lProjectElementMLValue.Text = "lProjectElementMLValue";
            this.lProjectElementMLValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementMLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementWages
            // 
            this.lProjectElementWages.AutoSize = false;
            this.lProjectElementWages.Location = new System.Drawing.Point(6, 54);
            this.lProjectElementWages.Name = "lProjectElementWages";
            this.lProjectElementWages.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementWages.TabIndex = 4;
            this.lProjectElementWages.Text = "lProjectElementWages";
            this.lProjectElementWages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementWagesValue
            // 
            this.lProjectElementWagesValue.AutoSize = false;
            this.lProjectElementWagesValue.Location = new System.Drawing.Point(82, 54);
            this.lProjectElementWagesValue.Name = "lProjectElementWagesValue";
            this.lProjectElementWagesValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementWagesValue.TabIndex = 5;
            this.lProjectElementWagesValue.Text = "lProjectElementWagesValue";
            this.lProjectElementWagesValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementWagesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementOther
            // 
            this.lProjectElementOther.AutoSize = false;
            this.lProjectElementOther.Location = new System.Drawing.Point(6, 72);
            this.lProjectElementOther.Name = "lProjectElementOther";
            this.lProjectElementOther.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementOther.TabIndex = 6;
            this.lProjectElementOther.Text = "lProjectElementOther";
            this.lProjectElementOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementOtherValue
            // 
            this.lProjectElementOtherValue.AutoSize = false;
            this.lProjectElementOtherValue.Location = new System.Drawing.Point(82, 72);
            this.lProjectElementOtherValue.Name = "lProjectElementOtherValue";
            this.lProjectElementOtherValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementOtherValue.TabIndex = 7;
            this.lProjectElementOtherValue.Text = "lProjectElementOtherValue";
            this.lProjectElementOtherValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementOtherValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPriceTotal
            // 
            this.lProjectElementPriceTotal.AutoSize = false;
            this.lProjectElementPriceTotal.Location = new System.Drawing.Point(6, 90);
            this.lProjectElementPriceTotal.Name = "lProjectElementPriceTotal";
            this.lProjectElementPriceTotal.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPriceTotal.TabIndex = 8;
            this.lProjectElementPriceTotal.Text = "lProjectElementPriceTotal";
            this.lProjectElementPriceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPriceTotalValue
            // 
            this.lProjectElementPriceTotalValue.AutoSize = false;
            this.lProjectElementPriceTotalValue.Location = new System.Drawing.Point(82, 90);
            this.lProjectElementPriceTotalValue.Name = "lProjectElementPriceTotalValue";
            this.lProjectElementPriceTotalValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPriceTotalValue.TabIndex = 9;
            this.lProjectElementPriceTotalValue.Text = "lProjectElementPriceTotalValue";
            this.lProjectElementPriceTotalValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPriceTotalValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btProjectElementAttributes
            // 
            this.btProjectElementAttributes.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementDuplicate,
            this.miProjectElementReplace,
            this.miProjectElementDelete});
            this.btProjectElementAttributes.Location = new System.Drawing.Point(4, 4);
            this.btProjectElementAttributes.Name = "btProjectElementAttributes";
            this.btProjectElementAttributes.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementAttributes.TabIndex = 0;
            this.btProjectElementAttributes.Text = "btProjectElementAttributes";
            this.btProjectElementAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miProjectElementDuplicate
            // 
            this.miProjectElementDuplicate.Name = "miProjectElementDuplicate";
            this.miProjectElementDuplicate.Text = "miProjectElementDuplicate";
            this.miProjectElementDuplicate.Click += new System.EventHandler(this.btProjectElementDuplicate_Click);
            // 
            // miProjectElementReplace
            // 
            this.miProjectElementReplace.Name = "miProjectElementReplace";
            this.miProjectElementReplace.Text = "miProjectElementReplace";
            this.miProjectElementReplace.Click += new System.EventHandler(this.btProjectElementReplace_Click);
            // 
            // miProjectElementDelete
            // 
            this.miProjectElementDelete.Name = "miProjectElementDelete";
            this.miProjectElementDelete.Text = "miProjectElementDelete";
            this.miProjectElementDelete.Click += new System.EventHandler(this.btProjectElementDelete_Click);
            // 
            // btProjectElementEdit
            // 
            this.btProjectElementEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementAttributes,
            this.miProjectElementChangeGroup,
            this.miProjectElementValue,
            this.miProjectElementValueSetToZero,
            this.miProjectElementValueMultiplicator,
            this.miProjectElementReplaceVariableWithValue,
            this.miProjectElementExport});
            this.btProjectElementEdit.Location = new System.Drawing.Point(4, 28);
            this.btProjectElementEdit.Name = "btProjectElementEdit";
            this.btProjectElementEdit.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementEdit.TabIndex = 1;
            this.btProjectElementEdit.Text = "btProjectElementEdit";
            this.btProjectElementEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miProjectElementAttributes
            // 
            this.miProjectElementAttributes.Name = "miProjectElementAttributes";
            this.miProjectElementAttributes.Text = "miProjectElementAttributes";
            this.miProjectElementAttributes.Click += new System.EventHandler(this.btProjectElementAttributes_Click);
            // 
            // miProjectElementChangeGroup
            // 
            this.miProjectElementChangeGroup.Name = "miProjectElementChangeGroup";
            this.miProjectElementChangeGroup.Text = "miProjectElementChangeGroup";
            this.miProjectElementChangeGroup.Click += new System.EventHandler(this.btProjectElementChangeElementGroup_Click);
            // 
            // miProjectElementValue
            // 
            this.miProjectElementValue.Name = "miProjectElementValue";
            this.miProjectElementValue.Text = "miProjectElementValue";
            this.miProjectElementValue.Click += new System.EventHandler(this.btProjectElementEditValue_Click);
            // 
            // miProjectElementValueSetToZero
            // 
            this.miProjectElementValueSetToZero.Name = "miProjectElementValueSetToZero";
            this.miProjectElementValueSetToZero.Text = "miProjectElementValueSetToZero";
            this.miProjectElementValueSetToZero.Click += new System.EventHandler(this.miProjectElementValueSetToZero_Click);
            // 
            // miProjectElementValueMultiplicator
            // 
            this.miProjectElementValueMultiplicator.Name = "miProjectElementValueMultiplicator";
            this.miProjectElementValueMultiplicator.Text = "miProjectElementValueMultiplicator";
            this.miProjectElementValueMultiplicator.Click += new System.EventHandler(this.miProjectElementValueMultiplicator_Click);
            // 
            // miProjectElementReplaceVariableWithValue
            // 
            this.miProjectElementReplaceVariableWithValue.Name = "miProjectElementReplaceVariableWithValue";
            this.miProjectElementReplaceVariableWithValue.Text = "miProjectElementReplaceVariableWithValue";
            this.miProjectElementReplaceVariableWithValue.Click += new System.EventHandler(this.miProjectElementReplaceVariableWithValue_Click);
            // 
            // miProjectElementExport
            // 
            this.miProjectElementExport.Name = "miProjectElementExport";
            this.miProjectElementExport.Text = "miProjectElementExport";
            this.miProjectElementExport.Click += new System.EventHandler(this.miProjectElementExport_Click);
            // 
            // btProjectElementSync
            // 
            this.btProjectElementSync.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementSync,
            this.miProjectElementSyncWOVariables});
            this.btProjectElementSync.Location = new System.Drawing.Point(4, 52);
            this.btProjectElementSync.Name = "btProjectElementSync";
            this.btProjectElementSync.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementSync.TabIndex = 2;
            this.btProjectElementSync.Text = "btProjectElementSync";
            this.btProjectElementSync.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miProjectElementSync
            // 
            this.miProjectElementSync.Name = "miProjectElementSync";
            this.miProjectElementSync.Text = "miProjectElementSync";
            this.miProjectElementSync.Click += new System.EventHandler(this.miProjectElementSync_Click);
            // 
            // miProjectElementSyncWOVariables
            // 
            this.miProjectElementSyncWOVariables.Name = "miProjectElementSyncWOVariables";
            this.miProjectElementSyncWOVariables.Text = "miProjectElementSyncWOVariables";
            this.miProjectElementSyncWOVariables.Click += new System.EventHandler(this.miProjectElementSyncWOVariables_Click);
            // 
            // btProjectElementEditPositions
            // 
            this.btProjectElementEditPositions.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementEditPositions_Add,
            this.miProjectElementEditPositions_Delete,
            this.miProjectElementEditPositions_Replace});
            this.btProjectElementEditPositions.Location = new System.Drawing.Point(4, 268);
            this.btProjectElementEditPositions.Name = "btProjectElementEditPositions";
            this.btProjectElementEditPositions.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementEditPositions.TabIndex = 3;
            this.btProjectElementEditPositions.Text = "btProjectElementEditPositions";
            this.btProjectElementEditPositions.Visible = false;
            this.btProjectElementEditPositions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miProjectElementEditPositions_Add
            // 
            this.miProjectElementEditPositions_Add.Name = "miProjectElementEditPositions_Add";
            this.miProjectElementEditPositions_Add.Text = "miProjectElementEditPositions_Add";
            this.miProjectElementEditPositions_Add.Click += new System.EventHandler(this.miProjectElementEditPositions_Add_Click);
            // 
            // miProjectElementEditPositions_Delete
            // 
            this.miProjectElementEditPositions_Delete.Name = "miProjectElementEditPositions_Delete";
            this.miProjectElementEditPositions_Delete.Text = "miProjectElementEditPositions_Delete";
            this.miProjectElementEditPositions_Delete.Click += new System.EventHandler(this.miProjectElementEditPositions_Delete_Click);
            // 
            // miProjectElementEditPositions_Replace
            // 
            this.miProjectElementEditPositions_Replace.Name = "miProjectElementEditPositions_Replace";
            this.miProjectElementEditPositions_Replace.Text = "miProjectElementEditPositions_Replace";
            this.miProjectElementEditPositions_Replace.Click += new System.EventHandler(this.miProjectElementEditPositions_Replace_Click);
            // 
            // btProjectElementGrouping
            // 
            this.btProjectElementGrouping.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementGroupToggleGrouping,
            this.miProjectElementGroupToggleGroup,
            this.miProjectElementGroupToggleCategory,
            this.miProjectElementGroupCollapseAll,
            this.miProjectElementGroupExpandAll,
            this.miProjectElementDefaultSorting});
            this.btProjectElementGrouping.Location = new System.Drawing.Point(4, 76);
            this.btProjectElementGrouping.Name = "btProjectElementGrouping";
            this.btProjectElementGrouping.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementGrouping.TabIndex = 4;
            this.btProjectElementGrouping.Text = "btProjectElementGrouping";
            this.btProjectElementGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementGrouping.DropDownOpening += new System.EventHandler(this.btProjectElementGrouping_DropDownOpening);
            // 
            // miProjectElementGroupToggleGrouping
            // 
            this.miProjectElementGroupToggleGrouping.Name = "miProjectElementGroupToggleGrouping";
            this.miProjectElementGroupToggleGrouping.Text = "miProjectElementGroupToggleGrouping";
            this.miProjectElementGroupToggleGrouping.Click += new System.EventHandler(this.miProjectElementGroupToggleGrouping_Click);
            // 
            // miProjectElementGroupToggleGroup
            // 
            this.miProjectElementGroupToggleGroup.Name = "miProjectElementGroupToggleGroup";
            this.miProjectElementGroupToggleGroup.Text = "miProjectElementGroupToggleGroup";
            this.miProjectElementGroupToggleGroup.Click += new System.EventHandler(this.miProjectElementGroupToggleGroup_Click);
            // 
            // miProjectElementGroupToggleCategory
            // 
            this.miProjectElementGroupToggleCategory.Name = "miProjectElementGroupToggleCategory";
            this.miProjectElementGroupToggleCategory.Text = "miProjectElementGroupToggleCategory";
            this.miProjectElementGroupToggleCategory.Click += new System.EventHandler(this.miProjectElementGroupToggleCategory_Click);
            // 
            // miProjectElementGroupCollapseAll
            // 
            this.miProjectElementGroupCollapseAll.Name = "miProjectElementGroupCollapseAll";
            this.miProjectElementGroupCollapseAll.Text = "miProjectElementGroupCollapseAll";
            this.miProjectElementGroupCollapseAll.Click += new System.EventHandler(this.miProjectElementGroupCollapseAll_Click);
            // 
            // miProjectElementGroupExpandAll
            // 
            this.miProjectElementGroupExpandAll.Name = "miProjectElementGroupExpandAll";
            this.miProjectElementGroupExpandAll.Text = "miProjectElementGroupExpandAll";
            this.miProjectElementGroupExpandAll.Click += new System.EventHandler(this.miProjectElementGroupExpandAll_Click);
            // 
            // miProjectElementDefaultSorting
            // 
            this.miProjectElementDefaultSorting.Name = "miProjectElementDefaultSorting";
            this.miProjectElementDefaultSorting.Text = "miProjectElementDefaultSorting";
            this.miProjectElementDefaultSorting.Click += new System.EventHandler(this.miProjectElementDefaultSorting_Click);
            // 
            // btProjectElementPhoto
            // 
            this.btProjectElementPhoto.Location = new System.Drawing.Point(4, 100);
            this.btProjectElementPhoto.Name = "btProjectElementPhoto";
            this.btProjectElementPhoto.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementPhoto.TabIndex = 5;
            this.btProjectElementPhoto.Text = "btProjectElementPhoto";
            this.btProjectElementPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementPhoto.Click += new System.EventHandler(this.btProjectElementPhoto_Click);
            // 
            // btProjectElementDescriptions
            // 
            this.btProjectElementDescriptions.Location = new System.Drawing.Point(4, 124);
            this.btProjectElementDescriptions.Name = "btProjectElementDescriptions";
            this.btProjectElementDescriptions.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementDescriptions.TabIndex = 6;
            this.btProjectElementDescriptions.Text = "btProjectElementDescriptions";
            this.btProjectElementDescriptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementDescriptions.Click += new System.EventHandler(this.btProjectElementDescriptions_Click);
            // 
            // btProjectElementDescriptionUpdated
            // 
            this.btProjectElementDescriptionUpdated.Location = new System.Drawing.Point(4, 148);
            this.btProjectElementDescriptionUpdated.Name = "btProjectElementDescriptionUpdated";
            this.btProjectElementDescriptionUpdated.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementDescriptionUpdated.TabIndex = 7;
            this.btProjectElementDescriptionUpdated.Text = "btProjectElementDescriptionUpdated";
            this.btProjectElementDescriptionUpdated.Visible = false;
            this.btProjectElementDescriptionUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementDescriptionUpdated.Click += new System.EventHandler(this.btProjectElementDescriptionUpdated_Click);
            // 
            // btProjectElementMoveUp
            // 
            this.btProjectElementMoveUp.Location = new System.Drawing.Point(4, 172);
            this.btProjectElementMoveUp.Name = "btProjectElementMoveUp";
            this.btProjectElementMoveUp.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementMoveUp.TabIndex = 8;
            this.btProjectElementMoveUp.Text = "btProjectElementMoveUp";
            this.btProjectElementMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementMoveUp.Click += new System.EventHandler(this.btProjectElementMoveUp_Click);
            // 
            // btProjectElementMoveDown
            // 
            this.btProjectElementMoveDown.Location = new System.Drawing.Point(62, 172);
            this.btProjectElementMoveDown.Name = "btProjectElementMoveDown";
            this.btProjectElementMoveDown.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementMoveDown.TabIndex = 9;
            this.btProjectElementMoveDown.Text = "btProjectElementMoveDown";
            this.btProjectElementMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementMoveDown.Click += new System.EventHandler(this.btProjectElementMoveDown_Click);
            // 
            // btProjectElementMoveFirst
            // 
            this.btProjectElementMoveFirst.Location = new System.Drawing.Point(4, 196);
            this.btProjectElementMoveFirst.Name = "btProjectElementMoveFirst";
            this.btProjectElementMoveFirst.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementMoveFirst.TabIndex = 10;
            this.btProjectElementMoveFirst.Text = "btProjectElementMoveFirst";
            this.btProjectElementMoveFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementMoveFirst.Click += new System.EventHandler(this.btProjectElementMoveFirst_Click);
            // 
            // btProjectElementMoveLast
            // 
            this.btProjectElementMoveLast.Location = new System.Drawing.Point(62, 196);
            this.btProjectElementMoveLast.Name = "btProjectElementMoveLast";
            this.btProjectElementMoveLast.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementMoveLast.TabIndex = 11;
            this.btProjectElementMoveLast.Text = "btProjectElementMoveLast";
            this.btProjectElementMoveLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementMoveLast.Click += new System.EventHandler(this.btProjectElementMoveLast_Click);
            // 
            // btProjectElementMoveToPosition
            // 
            this.btProjectElementMoveToPosition.Location = new System.Drawing.Point(4, 220);
            this.btProjectElementMoveToPosition.Name = "btProjectElementMoveToPosition";
            this.btProjectElementMoveToPosition.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementMoveToPosition.TabIndex = 12;
            this.btProjectElementMoveToPosition.Text = "btProjectElementMoveToPosition";
            this.btProjectElementMoveToPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementMoveToPosition.Click += new System.EventHandler(this.btProjectElementMoveToPosition_Click);
            // 
            // btProjectElementsMoveToFavorite
            // 
            this.btProjectElementsMoveToFavorite.Location = new System.Drawing.Point(62, 220);
            this.btProjectElementsMoveToFavorite.Name = "btProjectElementsMoveToFavorite";
            this.btProjectElementsMoveToFavorite.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementsMoveToFavorite.TabIndex = 13;
            this.btProjectElementsMoveToFavorite.Text = "btProjectElementsMoveToFavorite";
            this.btProjectElementsMoveToFavorite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementsMoveToFavorite.Click += new System.EventHandler(this.btProjectElementMoveToFavorite_Click);
            // 
            // btProjectElementsSetFavourite
            // 
            this.btProjectElementsSetFavourite.Location = new System.Drawing.Point(4, 244);
            this.btProjectElementsSetFavourite.Name = "btProjectElementsSetFavourite";
            this.btProjectElementsSetFavourite.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementsSetFavourite.TabIndex = 14;
            this.btProjectElementsSetFavourite.Text = "btProjectElementsSetFavourite";
            this.btProjectElementsSetFavourite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementsSetFavourite.Click += new System.EventHandler(this.btProjectElementsSetFavourite_Click);
            // 
            // btProjectElementsGotoFavourite
            // 
            this.btProjectElementsGotoFavourite.Location = new System.Drawing.Point(62, 244);
            this.btProjectElementsGotoFavourite.Name = "btProjectElementsGotoFavourite";
            this.btProjectElementsGotoFavourite.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementsGotoFavourite.TabIndex = 15;
            this.btProjectElementsGotoFavourite.Text = "btProjectElementsGotoFavourite";
            this.btProjectElementsGotoFavourite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementsGotoFavourite.Click += new System.EventHandler(this.btProjectElementsGotoFavourite_Click);
            // 
            // winProjectElementPositions
            // 
            this.winProjectElementPositions.Controls.Add(this.splitContainerProjectElementPositions);
            this.winProjectElementPositions.Controls.Add(this.ssProjectElementPositionsColorStrip);
            this.winProjectElementPositions.Caption = "winProjectElementPositions";
            this.winProjectElementPositions.Name = "winProjectElementPositions";
            this.winProjectElementPositions.Size = new System.Drawing.Size(630, 322);
            this.winProjectElementPositions.TabIndex = 0;
            this.winProjectElementPositions.Text = "winProjectElementPositions";
            // 
            // splitContainerProjectElementPositions
            // 
            this.splitContainerProjectElementPositions.Controls.Add(this.spProjectElementPositionsLeft);
            this.splitContainerProjectElementPositions.Controls.Add(this.splitPanel24);
            this.splitContainerProjectElementPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProjectElementPositions.Name = "splitContainerProjectElementPositions";
            this.splitContainerProjectElementPositions.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerProjectElementPositions.Size = new System.Drawing.Size(630, 312);
            this.splitContainerProjectElementPositions.TabIndex = 0;
            // 
            // ssProjectElementPositionsColorStrip
            // 
            this.ssProjectElementPositionsColorStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssProjectElementPositionsColorStrip.Name = "ssProjectElementPositionsColorStrip";
            this.ssProjectElementPositionsColorStrip.Size = new System.Drawing.Size(630, 10);
            this.ssProjectElementPositionsColorStrip.TabIndex = 1;
            // 
            // spProjectElementPositionsLeft
            // 
            this.spProjectElementPositionsLeft.Controls.Add(this.splitContainerProjectElementPositionsLeft);
            this.spProjectElementPositionsLeft.Name = "spProjectElementPositionsLeft";
            this.spProjectElementPositionsLeft.Size = new System.Drawing.Size(506, 312);
            this.spProjectElementPositionsLeft.TabIndex = 0;
            // 
            // splitPanel24
            // 
            this.splitPanel24.Controls.Add(this.btProjectElementPositionAttributes);
            this.splitPanel24.Controls.Add(this.btProjectElementPositionInsertRootPosition);
            this.splitPanel24.Controls.Add(this.btProjectElementPositionMoveUp);
            this.splitPanel24.Controls.Add(this.btProjectElementPositionMoveDown);
            this.splitPanel24.Controls.Add(this.btProjectElementPositionDescriptions);
            this.splitPanel24.Controls.Add(this.btElePosPrjShowHidden);
            this.splitPanel24.Name = "splitPanel24";
            this.splitPanel24.Size = new System.Drawing.Size(120, 312);
            this.splitPanel24.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 0);
            this.splitPanel24.SizeInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.splitPanel24.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel24.TabIndex = 1;
            // 
            // splitContainerProjectElementPositionsLeft
            // 
            this.splitContainerProjectElementPositionsLeft.Controls.Add(this.splitPanel25);
            this.splitContainerProjectElementPositionsLeft.Controls.Add(this.panelPrjElementPositionsGrid);
            this.splitContainerProjectElementPositionsLeft.Controls.Add(this.spProjectElementPositionsInfo);
            this.splitContainerProjectElementPositionsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProjectElementPositionsLeft.Name = "splitContainerProjectElementPositionsLeft";
            this.splitContainerProjectElementPositionsLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerProjectElementPositionsLeft.Size = new System.Drawing.Size(506, 312);
            this.splitContainerProjectElementPositionsLeft.TabIndex = 0;
            // 
            // splitPanel25
            // 
            this.splitPanel25.Controls.Add(this.radPanel1);
            this.splitPanel25.Name = "splitPanel25";
            this.splitPanel25.Size = new System.Drawing.Size(506, 26);
            this.splitPanel25.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 26);
            this.splitPanel25.SizeInfo.MinimumSize = new System.Drawing.Size(0, 26);
            this.splitPanel25.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.splitPanel25.TabIndex = 0;
            // 
            // panelPrjElementPositionsGrid
            // 
            this.panelPrjElementPositionsGrid.Controls.Add(this.gvProjectElementPositions);
            this.panelPrjElementPositionsGrid.Name = "panelPrjElementPositionsGrid";
            this.panelPrjElementPositionsGrid.Size = new System.Drawing.Size(506, 138);
            this.panelPrjElementPositionsGrid.TabIndex = 1;
            // 
            // spProjectElementPositionsInfo
            // 
            this.spProjectElementPositionsInfo.Controls.Add(this.lProjectElementPositionFactor);
            this.spProjectElementPositionsInfo.Controls.Add(this.tbProjectElementPositionFactor);
            this.spProjectElementPositionsInfo.Controls.Add(this.btProjectElementPositionFactor);
            this.spProjectElementPositionsInfo.Controls.Add(this.cbProjectElementPositionActive);
            this.spProjectElementPositionsInfo.Controls.Add(this.lProjectElementPositionBuildingStep);
            this.spProjectElementPositionsInfo.Controls.Add(this.lProjectElementPositionClassification);
            this.spProjectElementPositionsInfo.Controls.Add(this.lProjectElementPositionPriceGroup);
            this.spProjectElementPositionsInfo.Controls.Add(this.tbProjectElementPositionLongText);
            this.spProjectElementPositionsInfo.Controls.Add(this.gbProjectElementPositionPrice);
            this.spProjectElementPositionsInfo.Name = "spProjectElementPositionsInfo";
            this.spProjectElementPositionsInfo.Size = new System.Drawing.Size(506, 140);
            this.spProjectElementPositionsInfo.SizeInfo.AbsoluteSize = new System.Drawing.Size(0, 140);
            this.spProjectElementPositionsInfo.SizeInfo.MinimumSize = new System.Drawing.Size(0, 140);
            this.spProjectElementPositionsInfo.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
            this.spProjectElementPositionsInfo.TabIndex = 2;
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.lProjectElementName);
            this.radPanel1.Controls.Add(this.lProjectElementFactorInPositionView);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(506, 26);
            this.radPanel1.TabIndex = 0;
            // 
            // lProjectElementName
            // 
            this.lProjectElementName.AutoSize = false;
            this.lProjectElementName.Location = new System.Drawing.Point(4, 4);
            this.lProjectElementName.Name = "lProjectElementName";
            this.lProjectElementName.Size = new System.Drawing.Size(314, 18);
            this.lProjectElementName.TabIndex = 0;
            this.lProjectElementName.Text = "lProjectElementName";
            this.lProjectElementName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementFactorInPositionView
            // 
            this.lProjectElementFactorInPositionView.AutoSize = false;
            this.lProjectElementFactorInPositionView.Location = new System.Drawing.Point(322, 4);
            this.lProjectElementFactorInPositionView.Name = "lProjectElementFactorInPositionView";
            this.lProjectElementFactorInPositionView.Size = new System.Drawing.Size(180, 18);
            this.lProjectElementFactorInPositionView.TabIndex = 1;
            this.lProjectElementFactorInPositionView.Text = "lProjectElementFactorInPositionView";
            this.lProjectElementFactorInPositionView.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementFactorInPositionView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gvProjectElementPositions
            // 
            this.gvProjectElementPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjectElementPositions.MasterTemplate.AllowAddNewRow = false;
            this.gvProjectElementPositions.MasterTemplate.AllowDeleteRow = false;
            this.gvProjectElementPositions.MasterTemplate.AllowEditRow = false;
            this.gvProjectElementPositions.MasterTemplate.AutoGenerateColumns = false;
            this.gvProjectElementPositions.MasterTemplate.MultiSelect = true;
            this.gvProjectElementPositions.MasterTemplate.ShowFilteringRow = false;
            this.gvProjectElementPositions.Name = "gvProjectElementPositions";
            this.gvProjectElementPositions.ReadOnly = true;
            this.gvProjectElementPositions.ShowGroupPanel = false;
            this.gvProjectElementPositions.Size = new System.Drawing.Size(506, 138);
            this.gvProjectElementPositions.TabIndex = 0;
            this.gvProjectElementPositions.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvProjectElementPositions_CellFormatting);
            this.gvProjectElementPositions.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvProjectElementPositions_RowFormatting);
            this.gvProjectElementPositions.FilterChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvProjectElementPositions_FilterChanged);
            this.gvProjectElementPositions.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.gvProjectElementPositions_RowsChanged);
            this.gvProjectElementPositions.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.gvProjectElementPositions_DataBindingComplete);
            this.gvProjectElementPositions.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvProjectElementPositions_CellDoubleClick);
            this.gvProjectElementPositions.CreateCell += new Telerik.WinControls.UI.GridViewCreateCellEventHandler(this.gvProjectElementPositions_CreateCell);
            this.gvProjectElementPositions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvProjectElementPositions_KeyUp);
            this.gvProjectElementPositions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gvProjectElementPositions_KeyPress);
            this.gvProjectElementPositions.DragEnter += new System.Windows.Forms.DragEventHandler(this.gvProjectElementPositions_DragEnter);
            this.gvProjectElementPositions.DragDrop += new System.Windows.Forms.DragEventHandler(this.gvProjectElementPositions_DragDrop);
            this.gvProjectElementPositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            this.gvProjectElementPositions.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GvProjectElementPositions_ContextMenuOpening);
            // 
            // lProjectElementPositionFactor
            // 
            this.lProjectElementPositionFactor.AutoSize = false;
            this.lProjectElementPositionFactor.Location = new System.Drawing.Point(4, 6);
            this.lProjectElementPositionFactor.Name = "lProjectElementPositionFactor";
            this.lProjectElementPositionFactor.Size = new System.Drawing.Size(56, 18);
            this.lProjectElementPositionFactor.TabIndex = 0;
            this.lProjectElementPositionFactor.Text = "lProjectElementPositionFactor";
            this.lProjectElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // tbProjectElementPositionFactor
            // 
            this.tbProjectElementPositionFactor.Location = new System.Drawing.Point(62, 2);
            this.tbProjectElementPositionFactor.Name = "tbProjectElementPositionFactor";
            this.tbProjectElementPositionFactor.Size = new System.Drawing.Size(150, 24);
            this.tbProjectElementPositionFactor.TabIndex = 1;
            this.tbProjectElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectElementPositionFactor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbProjectElementPositionFactor_PropertyChanged);
            this.tbProjectElementPositionFactor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbProjectElementPositionFactor_KeyUp);
            // 
            // btProjectElementPositionFactor
            // 
            this.btProjectElementPositionFactor.Location = new System.Drawing.Point(216, 2);
            this.btProjectElementPositionFactor.Name = "btProjectElementPositionFactor";
            this.btProjectElementPositionFactor.Size = new System.Drawing.Size(24, 22);
            this.btProjectElementPositionFactor.TabIndex = 2;
            this.btProjectElementPositionFactor.Text = "btProjectElementPositionFactor";
            this.btProjectElementPositionFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementPositionFactor.Click += new System.EventHandler(this.btProjectElementPositionFactor_Click);
            // 
            // cbProjectElementPositionActive
            // 
            this.cbProjectElementPositionActive.AutoSize = false;
            this.cbProjectElementPositionActive.Location = new System.Drawing.Point(244, 4);
            this.cbProjectElementPositionActive.Name = "cbProjectElementPositionActive";
            this.cbProjectElementPositionActive.Size = new System.Drawing.Size(76, 18);
            this.cbProjectElementPositionActive.TabIndex = 3;
            this.cbProjectElementPositionActive.Text = "cbProjectElementPositionActive";
            this.cbProjectElementPositionActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbProjectElementPositionActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbProjectElementPositionActive_ToggleStateChanged);
            // 
            // lProjectElementPositionBuildingStep
            // 
            this.lProjectElementPositionBuildingStep.AutoSize = false;
            this.lProjectElementPositionBuildingStep.Location = new System.Drawing.Point(4, 30);
            this.lProjectElementPositionBuildingStep.Name = "lProjectElementPositionBuildingStep";
            this.lProjectElementPositionBuildingStep.Size = new System.Drawing.Size(160, 18);
            this.lProjectElementPositionBuildingStep.TabIndex = 4;
            this.lProjectElementPositionBuildingStep.Text = "lProjectElementPositionBuildingStep";
            this.lProjectElementPositionBuildingStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionClassification
            // 
            this.lProjectElementPositionClassification.AutoSize = false;
            this.lProjectElementPositionClassification.Location = new System.Drawing.Point(168, 30);
            this.lProjectElementPositionClassification.Name = "lProjectElementPositionClassification";
            this.lProjectElementPositionClassification.Size = new System.Drawing.Size(152, 18);
            this.lProjectElementPositionClassification.TabIndex = 5;
            this.lProjectElementPositionClassification.Text = "lProjectElementPositionClassification";
            this.lProjectElementPositionClassification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionPriceGroup
            // 
            this.lProjectElementPositionPriceGroup.AutoSize = false;
            this.lProjectElementPositionPriceGroup.Location = new System.Drawing.Point(4, 50);
            this.lProjectElementPositionPriceGroup.Name = "lProjectElementPositionPriceGroup";
            this.lProjectElementPositionPriceGroup.Size = new System.Drawing.Size(316, 18);
            this.lProjectElementPositionPriceGroup.TabIndex = 6;
            this.lProjectElementPositionPriceGroup.Text = "lProjectElementPositionPriceGroup";
            this.lProjectElementPositionPriceGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // tbProjectElementPositionLongText
            // 
            this.tbProjectElementPositionLongText.Location = new System.Drawing.Point(4, 72);
            this.tbProjectElementPositionLongText.Multiline = true;
            this.tbProjectElementPositionLongText.Name = "tbProjectElementPositionLongText";
            this.tbProjectElementPositionLongText.Size = new System.Drawing.Size(316, 64);
            this.tbProjectElementPositionLongText.TabIndex = 7;
            this.tbProjectElementPositionLongText.Text = "";
            this.tbProjectElementPositionLongText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectElementPositionLongText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbProjectElementPositionLongText_KeyUp);
            this.tbProjectElementPositionLongText.Leave += new System.EventHandler(this.tbProjectElementPositionLongText_Leave);
            // 
            // gbProjectElementPositionPrice
            // 
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionHours);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionMLCalc);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionML);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionMLValue);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionWages);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionWagesValue);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionOther);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionOtherValue);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionPriceTotal);
            this.gbProjectElementPositionPrice.Controls.Add(this.lProjectElementPositionPriceTotalValue);
            this.gbProjectElementPositionPrice.Location = new System.Drawing.Point(324, 4);
            this.gbProjectElementPositionPrice.Name = "gbProjectElementPositionPrice";
            this.gbProjectElementPositionPrice.Size = new System.Drawing.Size(178, 132);
            this.gbProjectElementPositionPrice.TabIndex = 8;
            this.gbProjectElementPositionPrice.Text = "gbProjectElementPositionPrice";
            this.gbProjectElementPositionPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionHours
            // 
            this.lProjectElementPositionHours.AutoSize = false;
            this.lProjectElementPositionHours.Location = new System.Drawing.Point(6, 18);
            this.lProjectElementPositionHours.Name = "lProjectElementPositionHours";
            this.lProjectElementPositionHours.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPositionHours.TabIndex = 0;
            this.lProjectElementPositionHours.Text = "lProjectElementPositionHours";
            this.lProjectElementPositionHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionMLCalc
            // 
            this.lProjectElementPositionMLCalc.AutoSize = false;
            this.lProjectElementPositionMLCalc.Location = new System.Drawing.Point(82, 18);
            this.lProjectElementPositionMLCalc.Name = "lProjectElementPositionMLCalc";
            this.lProjectElementPositionMLCalc.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPositionMLCalc.TabIndex = 1;
            this.lProjectElementPositionMLCalc.Text = "lProjectElementPositionMLCalc";
            this.lProjectElementPositionMLCalc.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPositionMLCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionML
            // 
            this.lProjectElementPositionML.AutoSize = false;
            this.lProjectElementPositionML.Location = new System.Drawing.Point(6, 36);
            this.lProjectElementPositionML.Name = "lProjectElementPositionML";
            this.lProjectElementPositionML.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPositionML.TabIndex = 2;
            this.lProjectElementPositionML.Text = "lProjectElementPositionML";
            this.lProjectElementPositionML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionMLValue
            // 
            this.lProjectElementPositionMLValue.AutoSize = false;
            this.lProjectElementPositionMLValue.Location = new System.Drawing.Point(82, 36);
            this.lProjectElementPositionMLValue.Name = "lProjectElementPositionMLValue";
            this.lProjectElementPositionMLValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPositionMLValue.TabIndex = 3;
            this.lProjectElementPositionMLValue.Text = "lProjectElementPositionMLValue";
            this.lProjectElementPositionMLValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPositionMLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionWages
            // 
            this.lProjectElementPositionWages.AutoSize = false;
            this.lProjectElementPositionWages.Location = new System.Drawing.Point(6, 54);
            this.lProjectElementPositionWages.Name = "lProjectElementPositionWages";
            this.lProjectElementPositionWages.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPositionWages.TabIndex = 4;
            this.lProjectElementPositionWages.Text = "lProjectElementPositionWages";
            this.lProjectElementPositionWages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionWagesValue
            // 
            this.lProjectElementPositionWagesValue.AutoSize = false;
            this.lProjectElementPositionWagesValue.Location = new System.Drawing.Point(82, 54);
            this.lProjectElementPositionWagesValue.Name = "lProjectElementPositionWagesValue";
            this.lProjectElementPositionWagesValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPositionWagesValue.TabIndex = 5;
            this.lProjectElementPositionWagesValue.Text = "lProjectElementPositionWagesValue";
            this.lProjectElementPositionWagesValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPositionWagesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionOther
            // 
            this.lProjectElementPositionOther.AutoSize = false;
            this.lProjectElementPositionOther.Location = new System.Drawing.Point(6, 72);
            this.lProjectElementPositionOther.Name = "lProjectElementPositionOther";
            this.lProjectElementPositionOther.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPositionOther.TabIndex = 6;
            this.lProjectElementPositionOther.Text = "lProjectElementPositionOther";
            this.lProjectElementPositionOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionOtherValue
            // 
            this.lProjectElementPositionOtherValue.AutoSize = false;
            this.lProjectElementPositionOtherValue.Location = new System.Drawing.Point(82, 72);
            this.lProjectElementPositionOtherValue.Name = "lProjectElementPositionOtherValue";
            this.lProjectElementPositionOtherValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPositionOtherValue.TabIndex = 7;
            this.lProjectElementPositionOtherValue.Text = "lProjectElementPositionOtherValue";
            this.lProjectElementPositionOtherValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPositionOtherValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lProjectElementPositionPriceTotal
            // 
            this.lProjectElementPositionPriceTotal.AutoSize = false;
            this.lProjectElementPositionPriceTotal.Location = new System.Drawing.Point(6, 90);
            this.lProjectElementPositionPriceTotal.Name = "lProjectElementPositionPriceTotal";
            this.lProjectElementPositionPriceTotal.Size = new System.Drawing.Size(74, 16);
            this.lProjectElementPositionPriceTotal.TabIndex = 8;
            this.lProjectElementPositionPriceTotal.Text = "lProjectElementPositionPriceTotal";
            this.lProjectElementPositionPriceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lProjectElementPositionPriceTotalValue
            // 
            this.lProjectElementPositionPriceTotalValue.AutoSize = false;
            this.lProjectElementPositionPriceTotalValue.Location = new System.Drawing.Point(82, 90);
            this.lProjectElementPositionPriceTotalValue.Name = "lProjectElementPositionPriceTotalValue";
            this.lProjectElementPositionPriceTotalValue.Size = new System.Drawing.Size(90, 16);
            this.lProjectElementPositionPriceTotalValue.TabIndex = 9;
            this.lProjectElementPositionPriceTotalValue.Text = "lProjectElementPositionPriceTotalValue";
            this.lProjectElementPositionPriceTotalValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lProjectElementPositionPriceTotalValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btProjectElementPositionAttributes
            // 
            this.btProjectElementPositionAttributes.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miProjectElementPositionAttributes,
            this.miProjectElementPositionReplace,
            this.miProjectElementPositionDelete});
            this.btProjectElementPositionAttributes.Location = new System.Drawing.Point(4, 4);
            this.btProjectElementPositionAttributes.Name = "btProjectElementPositionAttributes";
            this.btProjectElementPositionAttributes.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementPositionAttributes.TabIndex = 0;
            this.btProjectElementPositionAttributes.Text = "btProjectElementPositionAttributes";
            this.btProjectElementPositionAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // miProjectElementPositionAttributes
            // 
            this.miProjectElementPositionAttributes.Name = "miProjectElementPositionAttributes";
            this.miProjectElementPositionAttributes.Text = "miProjectElementPositionAttributes";
            this.miProjectElementPositionAttributes.Click += new System.EventHandler(this.btProjectElementPositionAttributes_Click);
            // 
            // miProjectElementPositionReplace
            // 
            this.miProjectElementPositionReplace.Name = "miProjectElementPositionReplace";
            this.miProjectElementPositionReplace.Text = "miProjectElementPositionReplace";
            this.miProjectElementPositionReplace.Click += new System.EventHandler(this.btProjectElementPositionReplace_Click);
            // 
            // miProjectElementPositionDelete
            // 
            this.miProjectElementPositionDelete.Name = "miProjectElementPositionDelete";
            this.miProjectElementPositionDelete.Text = "miProjectElementPositionDelete";
            this.miProjectElementPositionDelete.Click += new System.EventHandler(this.btProjectElementPositionDelete_Click);
            // 
            // btProjectElementPositionInsertRootPosition
            // 
            this.btProjectElementPositionInsertRootPosition.Location = new System.Drawing.Point(4, 28);
            this.btProjectElementPositionInsertRootPosition.Name = "btProjectElementPositionInsertRootPosition";
            this.btProjectElementPositionInsertRootPosition.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementPositionInsertRootPosition.TabIndex = 1;
            this.btProjectElementPositionInsertRootPosition.Text = "btProjectElementPositionInsertRootPosition";
            this.btProjectElementPositionInsertRootPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementPositionInsertRootPosition.Click += new System.EventHandler(this.btProjectElementPositionInsertRootPosition_Click);
            // 
            // btProjectElementPositionMoveUp
            // 
            this.btProjectElementPositionMoveUp.Location = new System.Drawing.Point(4, 52);
            this.btProjectElementPositionMoveUp.Name = "btProjectElementPositionMoveUp";
            this.btProjectElementPositionMoveUp.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementPositionMoveUp.TabIndex = 2;
            this.btProjectElementPositionMoveUp.Text = "btProjectElementPositionMoveUp";
            this.btProjectElementPositionMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementPositionMoveUp.Click += new System.EventHandler(this.btProjectElementPositionMoveUp_Click);
            // 
            // btProjectElementPositionMoveDown
            // 
            this.btProjectElementPositionMoveDown.Location = new System.Drawing.Point(62, 52);
            this.btProjectElementPositionMoveDown.Name = "btProjectElementPositionMoveDown";
            this.btProjectElementPositionMoveDown.Size = new System.Drawing.Size(54, 22);
            this.btProjectElementPositionMoveDown.TabIndex = 3;
            this.btProjectElementPositionMoveDown.Text = "btProjectElementPositionMoveDown";
            this.btProjectElementPositionMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btProjectElementPositionMoveDown.Click += new System.EventHandler(this.btProjectElementPositionMoveDown_Click);
            // 
            // btProjectElementPositionDescriptions
            // 
            this.btProjectElementPositionDescriptions.Location = new System.Drawing.Point(4, 76);
            this.btProjectElementPositionDescriptions.Name = "btProjectElementPositionDescriptions";
            this.btProjectElementPositionDescriptions.Size = new System.Drawing.Size(112, 22);
            this.btProjectElementPositionDescriptions.TabIndex = 4;
            this.btProjectElementPositionDescriptions.Text = "btProjectElementPositionDescriptions";
            this.btProjectElementPositionDescriptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btProjectElementPositionDescriptions.Click += new System.EventHandler(this.btProjectElementPositionDescriptions_Click);
            // 
            // btElePosPrjShowHidden
            // 
            this.btElePosPrjShowHidden.Location = new System.Drawing.Point(4, 100);
            this.btElePosPrjShowHidden.Name = "btElePosPrjShowHidden";
            this.btElePosPrjShowHidden.Size = new System.Drawing.Size(112, 22);
            this.btElePosPrjShowHidden.TabIndex = 5;
            this.btElePosPrjShowHidden.Text = "btElePosPrjShowHidden";
            this.btElePosPrjShowHidden.Visible = false;
            this.btElePosPrjShowHidden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btElePosPrjShowHidden.Click += new System.EventHandler(this.btElePosPrjShowHidden_Click);
            // 
            // winProperties
            // 
            this.winProperties.Controls.Add(this.radSplitContainer2);
            this.winProperties.Caption = "winProperties";
            this.winProperties.Name = "winProperties";
            this.winProperties.Size = new System.Drawing.Size(316, 322);
            this.winProperties.TabIndex = 0;
            this.winProperties.Text = "winProperties";
            // 
            // radSplitContainer2
            // 
            this.radSplitContainer2.Controls.Add(this.elePropCtrl);
            this.radSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radSplitContainer2.Name = "radSplitContainer2";
            this.radSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer2.Size = new System.Drawing.Size(316, 322);
            this.radSplitContainer2.TabIndex = 0;
            // 
            // elePropCtrl
            // 
            this.elePropCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elePropCtrl.Name = "elePropCtrl";
            this.elePropCtrl.Size = new System.Drawing.Size(316, 322);
            this.elePropCtrl.TabIndex = 0;
            this.elePropCtrl.OnItemsChanged += new QuickCalc.ElementCtrl.ItemsChanged(this.OnExternalItemsChanged);
            this.elePropCtrl.OnSelectionRequest += new QuickCalc.ElementCtrl.SelectionRequest(this.OnExternalSelectionRequest);
            // 
            // winDescriptionOverview
            // 
            this.winDescriptionOverview.Controls.Add(this.splitContainerDescriptionOverviewMain);
            this.winDescriptionOverview.Controls.Add(this.btDescriptionsAttributes);
            this.winDescriptionOverview.Controls.Add(this.ssDescriptionOverview);
            this.winDescriptionOverview.Caption = "winDescriptionOverview";
            this.winDescriptionOverview.Name = "winDescriptionOverview";
            this.winDescriptionOverview.Size = new System.Drawing.Size(316, 322);
            this.winDescriptionOverview.TabIndex = 0;
            this.winDescriptionOverview.Text = "winDescriptionOverview";
            this.winDescriptionOverview.Enter += new System.EventHandler(this.winDescriptionOverview_Enter);
            // 
            // splitContainerDescriptionOverviewMain
            // 
            this.splitContainerDescriptionOverviewMain.Controls.Add(this.splitPanel29);
            this.splitContainerDescriptionOverviewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDescriptionOverviewMain.Name = "splitContainerDescriptionOverviewMain";
            this.splitContainerDescriptionOverviewMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerDescriptionOverviewMain.Size = new System.Drawing.Size(316, 286);
            this.splitContainerDescriptionOverviewMain.TabIndex = 0;
            // 
            // btDescriptionsAttributes
            // 
            this.btDescriptionsAttributes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btDescriptionsAttributes.Location = new System.Drawing.Point(0, 0);
            this.btDescriptionsAttributes.Name = "btDescriptionsAttributes";
            this.btDescriptionsAttributes.Size = new System.Drawing.Size(316, 26);
            this.btDescriptionsAttributes.TabIndex = 1;
            this.btDescriptionsAttributes.Text = "btDescriptionsAttributes";
            this.btDescriptionsAttributes.Click += new System.EventHandler(this.btDescriptionsAttributes_Click);
            // 
            // ssDescriptionOverview
            // 
            this.ssDescriptionOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssDescriptionOverview.Name = "ssDescriptionOverview";
            this.ssDescriptionOverview.Size = new System.Drawing.Size(316, 10);
            this.ssDescriptionOverview.TabIndex = 2;
            // 
            // splitPanel29
            // 
            this.splitPanel29.Controls.Add(this.lvDescriptionImages);
            this.splitPanel29.Controls.Add(this.tbDescriptionTexts);
            this.splitPanel29.Name = "splitPanel29";
            this.splitPanel29.Size = new System.Drawing.Size(316, 286);
            this.splitPanel29.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.splitPanel29.TabIndex = 0;
            // 
            // lvDescriptionImages
            // 
            this.lvDescriptionImages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvDescriptionImages.ItemSize = new System.Drawing.Size(72, 72);
            this.lvDescriptionImages.Name = "lvDescriptionImages";
            this.lvDescriptionImages.Size = new System.Drawing.Size(316, 80);
            this.lvDescriptionImages.TabIndex = 0;
            this.lvDescriptionImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvDescriptionImages.ItemDataBound += new Telerik.WinControls.UI.ListViewItemEventHandler(this.lvDescriptionImages_ItemDataBound);
            this.lvDescriptionImages.VisualItemFormatting += new Telerik.WinControls.UI.ListViewVisualItemEventHandler(this.lvDescriptionImages_VisualItemFormatting);
            // 
            // tbDescriptionTexts
            // 
            this.tbDescriptionTexts.IsReadOnly = true;
            this.tbDescriptionTexts.Location = new System.Drawing.Point(4, 4);
            this.tbDescriptionTexts.Multiline = true;
            this.tbDescriptionTexts.Name = "tbDescriptionTexts";
            this.tbDescriptionTexts.Size = new System.Drawing.Size(308, 191);
            this.tbDescriptionTexts.TabIndex = 1;
            this.tbDescriptionTexts.Text = "";
            this.tbDescriptionTexts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // lStatusVersionInfo
            // 
            this.lStatusVersionInfo.Name = "lStatusVersionInfo";
            this.lStatusVersionInfo.Text = "lStatusVersionInfo";
            // 
            // commandBarSeparator2
            // 
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            // 
            // lCatalogueCaption
            // 
            this.lCatalogueCaption.Name = "lCatalogueCaption";
            this.lCatalogueCaption.Text = "lCatalogueCaption";
            // 
            // lStatusCurrentCatalogue
            // 
            this.lStatusCurrentCatalogue.Name = "lStatusCurrentCatalogue";
            this.lStatusCurrentCatalogue.Text = "lStatusCurrentCatalogue";
            // 
            // commandBarSeparator4
            // 
            this.commandBarSeparator4.Name = "commandBarSeparator4";
            // 
            // lProjectCaption
            // 
            this.lProjectCaption.Name = "lProjectCaption";
            this.lProjectCaption.Text = "lProjectCaption";
            // 
            // lStatusCurrentProject
            // 
            this.lStatusCurrentProject.Name = "lStatusCurrentProject";
            this.lStatusCurrentProject.Text = "lStatusCurrentProject";
            // 
            // commandBarSeparator3
            // 
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            // 
            // lStatusProjectTotal
            // 
            this.lStatusProjectTotal.Name = "lStatusProjectTotal";
            this.lStatusProjectTotal.Text = "lStatusProjectTotal";
            // 
            // lConstraintsActive
            // 
            this.lConstraintsActive.Name = "lConstraintsActive";
            this.lConstraintsActive.Text = "lConstraintsActive";
            this.lConstraintsActive.Click += new System.EventHandler(this.lConstraintsActive_Click);
            // 
            // commandBarSeparator5
            // 
            this.commandBarSeparator5.Name = "commandBarSeparator5";
            // 
            // lPositionEditMode
            // 
            this.lPositionEditMode.Name = "lPositionEditMode";
            this.lPositionEditMode.Text = "lPositionEditMode";
            this.lPositionEditMode.Click += new System.EventHandler(this.lPositionEditMode_Click);
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            // 
            // lStatusSaving
            // 
            this.lStatusSaving.Name = "lStatusSaving";
            this.lStatusSaving.Text = "lStatusSaving";
            // 
            // radButtonElement1
            // 
            this.radButtonElement1.Name = "radButtonElement1";
            // 
            // commandBarButton1
            // 
            this.commandBarButton1.Name = "commandBarButton1";
            this.commandBarButton1.Text = "commandBarButton1";
            // 
            // commandBarButton2
            // 
            this.commandBarButton2.Name = "commandBarButton2";
            this.commandBarButton2.Text = "commandBarButton2";
            // 
            // tabOffer
            // 
            this.tabOffer.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbGroupOffer_General,
            this.rbGroupOffer_Project,
            this.rbGroupOffer_Catalogue,
            this.rbGroupOffer_Sum});
            this.tabOffer.Name = "tabOffer";
            this.tabOffer.Text = "tabOffer";
            // 
            // rbGroupOffer_General
            // 
            this.rbGroupOffer_General.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbGroupProjectSelection,
            this.radRibbonBarButtonGroup7});
            this.rbGroupOffer_General.Name = "rbGroupOffer_General";
            this.rbGroupOffer_General.Text = "rbGroupOffer_General";
            // 
            // rbGroupProjectSelection
            // 
            this.rbGroupProjectSelection.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btManagePrjCat,
            this.btManageProjects});
            this.rbGroupProjectSelection.Name = "rbGroupProjectSelection";
            // 
            // btManagePrjCat
            // 
            this.btManagePrjCat.Image = QuickCalc.Properties.Resources.open;
            this.btManagePrjCat.Name = "btManagePrjCat";
            this.btManagePrjCat.Text = "btManagePrjCat";
            this.btManagePrjCat.Click += new System.EventHandler(this.btManagePrjCat_Click);
            // 
            // btManageProjects
            // 
            this.btManageProjects.Name = "btManageProjects";
            this.btManageProjects.Text = "btManageProjects";
            this.btManageProjects.Click += new System.EventHandler(this.btManagePrjCat_Click);
            // 
            // radRibbonBarButtonGroup7
            // 
            this.radRibbonBarButtonGroup7.Name = "radRibbonBarButtonGroup7";
            // 
            // radButtonElement7
            // 
            this.radButtonElement7.Name = "radButtonElement7";
            // 
            // rbGroupOffer_Project
            // 
            this.rbGroupOffer_Project.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbBGProject,
            this.radRibbonBarButtonGroup9,
            this.radRibbonBarButtonGroup12});
            this.rbGroupOffer_Project.Name = "rbGroupOffer_Project";
            this.rbGroupOffer_Project.Text = "rbGroupOffer_Project";
            // 
            // rbBGProject
            // 
            this.rbBGProject.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btProjectProperties,
            this.btEditVariables,
            this.btEditGroupsProject});
            this.rbBGProject.Name = "rbBGProject";
            // 
            // btProjectProperties
            // 
            this.btProjectProperties.Name = "btProjectProperties";
            this.btProjectProperties.Text = "btProjectProperties";
            this.btProjectProperties.Click += new System.EventHandler(this.BtProjectProperties_Click);
            // 
            // btEditVariables
            // 
            this.btEditVariables.Name = "btEditVariables";
            this.btEditVariables.Text = "btEditVariables";
            this.btEditVariables.Click += new System.EventHandler(this.btEditVariables_Click);
            // 
            // btEditGroupsProject
            // 
            this.btEditGroupsProject.Name = "btEditGroupsProject";
            this.btEditGroupsProject.Text = "btEditGroupsProject";
            this.btEditGroupsProject.Click += new System.EventHandler(this.btEditGroupsProject_Click);
            // 
            // radRibbonBarButtonGroup9
            // 
            this.radRibbonBarButtonGroup9.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btEditAdditionsProject,
            this.btEditBuildingstepsProject,
            this.btEditLBGroupsProject});
            this.radRibbonBarButtonGroup9.Name = "radRibbonBarButtonGroup9";
            // 
            // btEditAdditionsProject
            // 
            this.btEditAdditionsProject.Name = "btEditAdditionsProject";
            this.btEditAdditionsProject.Text = "btEditAdditionsProject";
            this.btEditAdditionsProject.Click += new System.EventHandler(this.btEditAdditionsProject_Click);
            // 
            // btEditBuildingstepsProject
            // 
            this.btEditBuildingstepsProject.Name = "btEditBuildingstepsProject";
            this.btEditBuildingstepsProject.Text = "btEditBuildingstepsProject";
            this.btEditBuildingstepsProject.Click += new System.EventHandler(this.btEditBuildingstepsProject_Click);
            // 
            // btEditLBGroupsProject
            // 
            this.btEditLBGroupsProject.Name = "btEditLBGroupsProject";
            this.btEditLBGroupsProject.Text = "btEditLBGroupsProject";
            this.btEditLBGroupsProject.Click += new System.EventHandler(this.btEditLBGroupsProject_Click);
            // 
            // radRibbonBarButtonGroup12
            // 
            this.radRibbonBarButtonGroup12.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btEditUnitsProject,
            this.btEditClassificationsProject,
            this.btEditPriceGroupsProject,
            this.btEditProductGroupsProject});
            this.radRibbonBarButtonGroup12.Name = "radRibbonBarButtonGroup12";
            // 
            // btEditUnitsProject
            // 
            this.btEditUnitsProject.Name = "btEditUnitsProject";
            this.btEditUnitsProject.Text = "btEditUnitsProject";
            this.btEditUnitsProject.Click += new System.EventHandler(this.btEditUnitsProject_Click);
            // 
            // btEditClassificationsProject
            // 
            this.btEditClassificationsProject.Name = "btEditClassificationsProject";
            this.btEditClassificationsProject.Text = "btEditClassificationsProject";
            this.btEditClassificationsProject.Click += new System.EventHandler(this.rbEditClassificationsProject_Click);
            // 
            // btEditPriceGroupsProject
            // 
            this.btEditPriceGroupsProject.Name = "btEditPriceGroupsProject";
            this.btEditPriceGroupsProject.Text = "btEditPriceGroupsProject";
            this.btEditPriceGroupsProject.Click += new System.EventHandler(this.btEditPriceGroupsProject_Click);
            // 
            // btEditProductGroupsProject
            // 
            this.btEditProductGroupsProject.Name = "btEditProductGroupsProject";
            this.btEditProductGroupsProject.Text = "btEditProductGroupsProject";
            this.btEditProductGroupsProject.Click += new System.EventHandler(this.btEditProductGroupsProject_Click);
            // 
            // rbGroupOffer_Catalogue
            // 
            this.rbGroupOffer_Catalogue.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbBGCatalogue,
            this.radRibbonBarButtonGroup10,
            this.radRibbonBarButtonGroup13});
            this.rbGroupOffer_Catalogue.Name = "rbGroupOffer_Catalogue";
            this.rbGroupOffer_Catalogue.Text = "rbGroupOffer_Catalogue";
            // 
            // rbBGCatalogue
            // 
            this.rbBGCatalogue.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btCatalogueProperties,
            this.btEditAdditionsRoot,
            this.btEditBuildingstepsRoot});
            this.rbBGCatalogue.Name = "rbBGCatalogue";
            // 
            // btCatalogueProperties
            // 
            this.btCatalogueProperties.Name = "btCatalogueProperties";
            this.btCatalogueProperties.Text = "btCatalogueProperties";
            this.btCatalogueProperties.Click += new System.EventHandler(this.btRootCatalogueProperties_Click);
            // 
            // btEditAdditionsRoot
            // 
            this.btEditAdditionsRoot.Name = "btEditAdditionsRoot";
            this.btEditAdditionsRoot.Text = "btEditAdditionsRoot";
            this.btEditAdditionsRoot.Click += new System.EventHandler(this.btEditAdditionsRoot_Click);
            // 
            // btEditBuildingstepsRoot
            // 
            this.btEditBuildingstepsRoot.Name = "btEditBuildingstepsRoot";
            this.btEditBuildingstepsRoot.Text = "btEditBuildingstepsRoot";
            this.btEditBuildingstepsRoot.Click += new System.EventHandler(this.btEditBuildingstepsRoot_Click);
            // 
            // radRibbonBarButtonGroup10
            // 
            this.radRibbonBarButtonGroup10.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btEditLBGroupsRoot,
            this.btEditUnitsCatalogue,
            this.btEditClassificationsCatalogue});
            this.radRibbonBarButtonGroup10.Name = "radRibbonBarButtonGroup10";
            // 
            // btEditLBGroupsRoot
            // 
            this.btEditLBGroupsRoot.Name = "btEditLBGroupsRoot";
            this.btEditLBGroupsRoot.Text = "btEditLBGroupsRoot";
            this.btEditLBGroupsRoot.Click += new System.EventHandler(this.btEditLBGroupsRoot_Click);
            // 
            // btEditUnitsCatalogue
            // 
            this.btEditUnitsCatalogue.Name = "btEditUnitsCatalogue";
            this.btEditUnitsCatalogue.Text = "btEditUnitsCatalogue";
            this.btEditUnitsCatalogue.Click += new System.EventHandler(this.btEditUnitsCatalogue_Click);
            // 
            // btEditClassificationsCatalogue
            // 
            this.btEditClassificationsCatalogue.Name = "btEditClassificationsCatalogue";
            this.btEditClassificationsCatalogue.Text = "btEditClassificationsCatalogue";
            this.btEditClassificationsCatalogue.Click += new System.EventHandler(this.btEditClassificationsCatalogue_Click);
            // 
            // radRibbonBarButtonGroup13
            // 
            this.radRibbonBarButtonGroup13.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btEditFlagsCatalogue,
            this.btEditPriceGroupsCatalogue,
            this.btEditProductGroupsCatalogue});
            this.radRibbonBarButtonGroup13.Name = "radRibbonBarButtonGroup13";
            // 
            // btEditFlagsCatalogue
            // 
            this.btEditFlagsCatalogue.Name = "btEditFlagsCatalogue";
            this.btEditFlagsCatalogue.Text = "btEditFlagsCatalogue";
            this.btEditFlagsCatalogue.Click += new System.EventHandler(this.btEditFlagsCatalogue_Click);
            // 
            // btEditPriceGroupsCatalogue
            // 
            this.btEditPriceGroupsCatalogue.Name = "btEditPriceGroupsCatalogue";
            this.btEditPriceGroupsCatalogue.Text = "btEditPriceGroupsCatalogue";
            this.btEditPriceGroupsCatalogue.Click += new System.EventHandler(this.btEditPriceGroupsCatalogue_Click);
            // 
            // btEditProductGroupsCatalogue
            // 
            this.btEditProductGroupsCatalogue.Name = "btEditProductGroupsCatalogue";
            this.btEditProductGroupsCatalogue.Text = "btEditProductGroupsCatalogue";
            this.btEditProductGroupsCatalogue.Click += new System.EventHandler(this.btEditProductGroupsCatalogue_Click);
            // 
            // rbGroupOffer_Sum
            // 
            this.rbGroupOffer_Sum.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup11,
            this.rbbgPrjSumOptions,
            this.rbbgProjectConstraints});
            this.rbGroupOffer_Sum.Name = "rbGroupOffer_Sum";
            this.rbGroupOffer_Sum.Text = "rbGroupOffer_Sum";
            // 
            // radRibbonBarButtonGroup11
            // 
            this.radRibbonBarButtonGroup11.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tbSumPriceTotal});
            this.radRibbonBarButtonGroup11.Name = "radRibbonBarButtonGroup11";
            // 
            // tbSumPriceTotal
            // 
            this.tbSumPriceTotal.MinSize = new System.Drawing.Size(120, 0);
            this.tbSumPriceTotal.Name = "tbSumPriceTotal";
            this.tbSumPriceTotal.Text = "tbSumPriceTotal";
            this.tbSumPriceTotal.Click += new System.EventHandler(this.tbSumPriceTotal_Click);
            // 
            // rbbgPrjSumOptions
            // 
            this.rbbgPrjSumOptions.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.cbShowPriceTotalWithDiscount,
            this.rbbgDiscounts});
            this.rbbgPrjSumOptions.Name = "rbbgPrjSumOptions";
            // 
            // cbShowPriceTotalWithDiscount
            // 
            this.cbShowPriceTotalWithDiscount.Name = "cbShowPriceTotalWithDiscount";
            this.cbShowPriceTotalWithDiscount.Text = "cbShowPriceTotalWithDiscount";
            this.cbShowPriceTotalWithDiscount.CheckStateChanged += new System.EventHandler(this.cbShowPriceTotalWithDiscount_CheckStateChanged);
            // 
            // rbbgDiscounts
            // 
            this.rbbgDiscounts.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tbProjectDiscountValue,
            this.radLabelElement1});
            this.rbbgDiscounts.Name = "rbbgDiscounts";
            // 
            // tbProjectDiscountValue
            // 
            this.tbProjectDiscountValue.MinSize = new System.Drawing.Size(60, 0);
            this.tbProjectDiscountValue.Name = "tbProjectDiscountValue";
            this.tbProjectDiscountValue.Text = "tbProjectDiscountValue";
            this.tbProjectDiscountValue.TextChanged += new System.EventHandler(this.tbProjectDiscountValue_TextChanged);
            // 
            // radLabelElement1
            // 
            this.radLabelElement1.Name = "radLabelElement1";
            this.radLabelElement1.Text = "radLabelElement1";
            // 
            // rbbgProjectConstraints
            // 
            this.rbbgProjectConstraints.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.cbProjectContraintsActive,
            this.btPrjConstraintsRibbonBar});
            this.rbbgProjectConstraints.Name = "rbbgProjectConstraints";
            // 
            // cbProjectContraintsActive
            // 
            this.cbProjectContraintsActive.Name = "cbProjectContraintsActive";
            this.cbProjectContraintsActive.Text = "cbProjectContraintsActive";
            this.cbProjectContraintsActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbProjectContraintsActive_ToggleStateChanged);
            // 
            // btPrjConstraintsRibbonBar
            // 
            this.btPrjConstraintsRibbonBar.Name = "btPrjConstraintsRibbonBar";
            this.btPrjConstraintsRibbonBar.Text = "btPrjConstraintsRibbonBar";
            this.btPrjConstraintsRibbonBar.Click += new System.EventHandler(this.btPrjConstraintsRibbonBar_Click);
            // 
            // tabIO
            // 
            this.tabIO.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbGroupIOCatalogue,
            this.rbGroupIOEstimate,
            this.rbbgOperations});
            this.tabIO.Name = "tabIO";
            this.tabIO.Text = "tabIO";
            // 
            // rbGroupIOCatalogue
            // 
            this.rbGroupIOCatalogue.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbBGIOCatalogue});
            this.rbGroupIOCatalogue.Name = "rbGroupIOCatalogue";
            this.rbGroupIOCatalogue.Text = "rbGroupIOCatalogue";
            // 
            // rbBGIOCatalogue
            // 
            this.rbBGIOCatalogue.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btSyncPositions,
            this.btCatalogueImportElements,
            this.btImportMDB});
            this.rbBGIOCatalogue.Name = "rbBGIOCatalogue";
            // 
            // btSyncPositions
            // 
            this.btSyncPositions.Name = "btSyncPositions";
            this.btSyncPositions.Text = "btSyncPositions";
            this.btSyncPositions.Click += new System.EventHandler(this.btSyncPositions_Click);
            // 
            // btCatalogueImportElements
            // 
            this.btCatalogueImportElements.Name = "btCatalogueImportElements";
            this.btCatalogueImportElements.Text = "btCatalogueImportElements";
            this.btCatalogueImportElements.Click += new System.EventHandler(this.btCatalogueImportElements_Click);
            // 
            // btImportMDB
            // 
            this.btImportMDB.Name = "btImportMDB";
            this.btImportMDB.Text = "btImportMDB";
            this.btImportMDB.Click += new System.EventHandler(this.btImportMDB_Click);
            // 
            // rbGroupIOEstimate
            // 
            this.rbGroupIOEstimate.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbBGEstimate});
            this.rbGroupIOEstimate.Name = "rbGroupIOEstimate";
            this.rbGroupIOEstimate.Text = "rbGroupIOEstimate";
            // 
            // rbBGEstimate
            // 
            this.rbBGEstimate.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btOpenEstimate,
            this.btConstrainEstimate,
            this.btOpenReports});
            this.rbBGEstimate.Name = "rbBGEstimate";
            // 
            // btOpenEstimate
            // 
            this.btOpenEstimate.Name = "btOpenEstimate";
            this.btOpenEstimate.Text = "btOpenEstimate";
            this.btOpenEstimate.Click += new System.EventHandler(this.btOpenEstimate_Click);
            // 
            // btConstrainEstimate
            // 
            this.btConstrainEstimate.Name = "btConstrainEstimate";
            this.btConstrainEstimate.Text = "btConstrainEstimate";
            this.btConstrainEstimate.Click += new System.EventHandler(this.btConstrainEstimate_Click);
            // 
            // btOpenReports
            // 
            this.btOpenReports.Name = "btOpenReports";
            this.btOpenReports.Text = "btOpenReports";
            this.btOpenReports.Click += new System.EventHandler(this.btOpenReports_Click);
            // 
            // rbbgOperations
            // 
            this.rbbgOperations.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbbgOperation});
            this.rbbgOperations.Name = "rbbgOperations";
            this.rbbgOperations.Text = "rbbgOperations";
            // 
            // rbbgOperation
            // 
            this.rbbgOperation.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btChangeValueCalcStringRelationShip});
            this.rbbgOperation.Name = "rbbgOperation";
            // 
            // btChangeValueCalcStringRelationShip
            // 
            this.btChangeValueCalcStringRelationShip.Name = "btChangeValueCalcStringRelationShip";
            this.btChangeValueCalcStringRelationShip.Text = "btChangeValueCalcStringRelationShip";
            this.btChangeValueCalcStringRelationShip.Click += new System.EventHandler(this.btChangeValueCalcStringRelationShip_Click);
            // 
            // ribbonTab1
            // 
            this.ribbonTab1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarGroup10});
            this.ribbonTab1.Name = "ribbonTab1";
            this.ribbonTab1.Text = "ribbonTab1";
            // 
            // radRibbonBarGroup10
            // 
            this.radRibbonBarGroup10.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbBGTools});
            this.radRibbonBarGroup10.Name = "radRibbonBarGroup10";
            this.radRibbonBarGroup10.Text = "radRibbonBarGroup10";
            // 
            // rbBGTools
            // 
            this.rbBGTools.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btOpenNotes,
            this.btOpenCheckList,
            this.btStartOnlineSupport});
            this.rbBGTools.Name = "rbBGTools";
            // 
            // btOpenNotes
            // 
            this.btOpenNotes.Name = "btOpenNotes";
            this.btOpenNotes.Text = "btOpenNotes";
            this.btOpenNotes.Click += new System.EventHandler(this.btOpenNotes_Click);
            // 
            // btOpenCheckList
            // 
            this.btOpenCheckList.Name = "btOpenCheckList";
            this.btOpenCheckList.Text = "btOpenCheckList";
            this.btOpenCheckList.Click += new System.EventHandler(this.btOpenCheckList_Click);
            // 
            // btStartOnlineSupport
            // 
            this.btStartOnlineSupport.Name = "btStartOnlineSupport";
            this.btStartOnlineSupport.Text = "btStartOnlineSupport";
            this.btStartOnlineSupport.Click += new System.EventHandler(this.btStartOnlineSupport_Click);
            // 
            // tabOther
            // 
            this.tabOther.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbGroupTheme,
            this.rbGroupLanguage,
            this.rbGroupInterfaceLayout,
            this.rbgManagement});
            this.tabOther.Name = "tabOther";
            this.tabOther.Text = "tabOther";
            // 
            // rbGroupTheme
            // 
            this.rbGroupTheme.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup1});
            this.rbGroupTheme.Name = "rbGroupTheme";
            this.rbGroupTheme.Text = "rbGroupTheme";
            // 
            // radRibbonBarButtonGroup1
            // 
            this.radRibbonBarButtonGroup1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btThemeQC,
            this.btThemeBlue});
            this.radRibbonBarButtonGroup1.Name = "radRibbonBarButtonGroup1";
            // 
            // btThemeQC
            // 
            this.btThemeQC.Name = "btThemeQC";
            this.btThemeQC.Text = "btThemeQC";
            this.btThemeQC.Click += new System.EventHandler(this.btThemeQC_Click);
            // 
            // btThemeBlue
            // 
            this.btThemeBlue.Name = "btThemeBlue";
            this.btThemeBlue.Text = "btThemeBlue";
            this.btThemeBlue.Click += new System.EventHandler(this.btThemeBlue_Click);
            // 
            // rbGroupLanguage
            // 
            this.rbGroupLanguage.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbButtonGroupLanguage});
            this.rbGroupLanguage.Name = "rbGroupLanguage";
            this.rbGroupLanguage.Text = "rbGroupLanguage";
            // 
            // rbButtonGroupLanguage
            // 
            this.rbButtonGroupLanguage.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btLanguageEnglish,
            this.btLangaugeGerman,
            this.btLanguageGreek});
            this.rbButtonGroupLanguage.Name = "rbButtonGroupLanguage";
            // 
            // btLanguageEnglish
            // 
            this.btLanguageEnglish.Name = "btLanguageEnglish";
            this.btLanguageEnglish.Text = "btLanguageEnglish";
            this.btLanguageEnglish.Click += new System.EventHandler(this.btLanguageEnglish_Click);
            // 
            // btLangaugeGerman
            // 
            this.btLangaugeGerman.Name = "btLangaugeGerman";
            this.btLangaugeGerman.Text = "btLangaugeGerman";
            this.btLangaugeGerman.Click += new System.EventHandler(this.btLangaugeGerman_Click);
            // 
            // btLanguageGreek
            // 
            this.btLanguageGreek.Name = "btLanguageGreek";
            this.btLanguageGreek.Text = "btLanguageGreek";
            this.btLanguageGreek.Click += new System.EventHandler(this.btLanguageGreek_Click);
            // 
            // rbGroupInterfaceLayout
            // 
            this.rbGroupInterfaceLayout.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbButtonGroupInterfaceLayout});
            this.rbGroupInterfaceLayout.Name = "rbGroupInterfaceLayout";
            this.rbGroupInterfaceLayout.Text = "rbGroupInterfaceLayout";
            // 
            // rbButtonGroupInterfaceLayout
            // 
            this.rbButtonGroupInterfaceLayout.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btResetUILayout,
            this.btChooseVisibleWindows});
            this.rbButtonGroupInterfaceLayout.Name = "rbButtonGroupInterfaceLayout";
            // 
            // btResetUILayout
            // 
            this.btResetUILayout.Name = "btResetUILayout";
            this.btResetUILayout.Text = "btResetUILayout";
            this.btResetUILayout.Click += new System.EventHandler(this.btResetUILayout_Click);
            // 
            // btChooseVisibleWindows
            // 
            this.btChooseVisibleWindows.Name = "btChooseVisibleWindows";
            this.btChooseVisibleWindows.Text = "btChooseVisibleWindows";
            // 
            // rbgManagement
            // 
            this.rbgManagement.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rbbgManagement});
            this.rbgManagement.Name = "rbgManagement";
            this.rbgManagement.Text = "rbgManagement";
            // 
            // rbbgManagement
            // 
            this.rbbgManagement.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btEditUsers,
            this.btEditSessions});
            this.rbbgManagement.Name = "rbbgManagement";
            // 
            // btEditUsers
            // 
            this.btEditUsers.Name = "btEditUsers";
            this.btEditUsers.Text = "btEditUsers";
            this.btEditUsers.Click += new System.EventHandler(this.btEditUsers_Click);
            // 
            // btEditSessions
            // 
            this.btEditSessions.Name = "btEditSessions";
            this.btEditSessions.Text = "btEditSessions";
            this.btEditSessions.Click += new System.EventHandler(this.btEditSessions_Click);
            // 
            // tabDebug
            // 
            this.tabDebug.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarGroup4,
            this.radRibbonBarGroup1,
            this.radRibbonBarGroup5,
            this.radRibbonBarGroup8});
            this.tabDebug.Name = "tabDebug";
            this.tabDebug.Text = "tabDebug";
            // 
            // radRibbonBarGroup4
            // 
            this.radRibbonBarGroup4.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup4});
            this.radRibbonBarGroup4.Name = "radRibbonBarGroup4";
            this.radRibbonBarGroup4.Text = "radRibbonBarGroup4";
            // 
            // radRibbonBarButtonGroup4
            // 
            this.radRibbonBarButtonGroup4.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement2,
            this.radButtonElement3,
            this.radButtonElement10});
            this.radRibbonBarButtonGroup4.Name = "radRibbonBarButtonGroup4";
            // 
            // radButtonElement2
            // 
            this.radButtonElement2.Name = "radButtonElement2";
            this.radButtonElement2.Text = "radButtonElement2";
            this.radButtonElement2.Click += new System.EventHandler(this.radButtonElement2_Click);
            // 
            // radButtonElement3
            // 
            this.radButtonElement3.Name = "radButtonElement3";
            this.radButtonElement3.Text = "radButtonElement3";
            this.radButtonElement3.Click += new System.EventHandler(this.radButtonElement3_Click);
            // 
            // radButtonElement10
            // 
            this.radButtonElement10.Name = "radButtonElement10";
            this.radButtonElement10.Text = "radButtonElement10";
            this.radButtonElement10.Click += new System.EventHandler(this.radButtonElement10_Click);
            // 
            // radRibbonBarGroup1
            // 
            this.radRibbonBarGroup1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup2,
            this.radRibbonBarButtonGroup3});
            this.radRibbonBarGroup1.Name = "radRibbonBarGroup1";
            this.radRibbonBarGroup1.Text = "radRibbonBarGroup1";
            // 
            // radRibbonBarButtonGroup2
            // 
            this.radRibbonBarButtonGroup2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement4,
            this.radButtonElement5,
            this.radButtonElement6});
            this.radRibbonBarButtonGroup2.Name = "radRibbonBarButtonGroup2";
            // 
            // radButtonElement4
            // 
            this.radButtonElement4.Name = "radButtonElement4";
            this.radButtonElement4.Text = "radButtonElement4";
            // 
            // radButtonElement5
            // 
            this.radButtonElement5.Name = "radButtonElement5";
            this.radButtonElement5.Text = "radButtonElement5";
            // 
            // radButtonElement6
            // 
            this.radButtonElement6.Name = "radButtonElement6";
            this.radButtonElement6.Text = "radButtonElement6";
            // 
            // radRibbonBarButtonGroup3
            // 
            this.radRibbonBarButtonGroup3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement8,
            this.radButtonElement9});
            this.radRibbonBarButtonGroup3.Name = "radRibbonBarButtonGroup3";
            // 
            // radButtonElement8
            // 
            this.radButtonElement8.Name = "radButtonElement8";
            this.radButtonElement8.Text = "radButtonElement8";
            // 
            // radButtonElement9
            // 
            this.radButtonElement9.Name = "radButtonElement9";
            this.radButtonElement9.Text = "radButtonElement9";
            // 
            // radRibbonBarGroup5
            // 
            this.radRibbonBarGroup5.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup8,
            this.radRibbonBarButtonGroup6});
            this.radRibbonBarGroup5.Name = "radRibbonBarGroup5";
            this.radRibbonBarGroup5.Text = "radRibbonBarGroup5";
            // 
            // radRibbonBarButtonGroup8
            // 
            this.radRibbonBarButtonGroup8.Name = "radRibbonBarButtonGroup8";
            // 
            // radRibbonBarButtonGroup6
            // 
            this.radRibbonBarButtonGroup6.Name = "radRibbonBarButtonGroup6";
            // 
            // radRibbonBarGroup8
            // 
            this.radRibbonBarGroup8.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup5,
            this.radRibbonBarButtonGroup14});
            this.radRibbonBarGroup8.Name = "radRibbonBarGroup8";
            this.radRibbonBarGroup8.Text = "radRibbonBarGroup8";
            // 
            // radRibbonBarButtonGroup5
            // 
            this.radRibbonBarButtonGroup5.Name = "radRibbonBarButtonGroup5";
            // 
            // radRibbonBarButtonGroup14
            // 
            this.radRibbonBarButtonGroup14.Name = "radRibbonBarButtonGroup14";
            // 
            // backstageViewPage2
            // 
            this.backstageViewPage2.Controls.Add(this.QCSettings);
            this.backstageViewPage2.Name = "backstageViewPage2";
            this.backstageViewPage2.Size = new System.Drawing.Size(1000, 600);
            this.backstageViewPage2.TabIndex = 0;
            // 
            // QCSettings
            // 
            this.QCSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QCSettings.Name = "QCSettings";
            this.QCSettings.Size = new System.Drawing.Size(1000, 600);
            this.QCSettings.TabIndex = 0;
            // 
            // tabBackStageSettings
            // 
            this.tabBackStageSettings.Name = "tabBackStageSettings";
            this.tabBackStageSettings.Page = this.backstageViewPage2;
            this.tabBackStageSettings.Text = "tabBackStageSettings";
            // 
            // backstageViewPage3
            // 
            this.backstageViewPage3.Controls.Add(this.activationCtrl1);
            this.backstageViewPage3.Name = "backstageViewPage3";
            this.backstageViewPage3.Size = new System.Drawing.Size(1000, 600);
            this.backstageViewPage3.TabIndex = 1;
            // 
            // activationCtrl1
            // 
            this.activationCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activationCtrl1.Name = "activationCtrl1";
            this.activationCtrl1.Size = new System.Drawing.Size(1000, 600);
            this.activationCtrl1.TabIndex = 0;
            // 
            // tabBackStageActivation
            // 
            this.tabBackStageActivation.Name = "tabBackStageActivation";
            this.tabBackStageActivation.Page = this.backstageViewPage3;
            this.tabBackStageActivation.Text = "tabBackStageActivation";
            // 
            // backstageViewPage1
            // 
            this.backstageViewPage1.Controls.Add(this.infoCtrl1);
            this.backstageViewPage1.Name = "backstageViewPage1";
            this.backstageViewPage1.Size = new System.Drawing.Size(1000, 600);
            this.backstageViewPage1.TabIndex = 2;
            // 
            // infoCtrl1
            // 
            this.infoCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoCtrl1.Name = "infoCtrl1";
            this.infoCtrl1.Size = new System.Drawing.Size(1000, 600);
            this.infoCtrl1.TabIndex = 0;
            // 
            // tabBackStageInfo
            // 
            this.tabBackStageInfo.Name = "tabBackStageInfo";
            this.tabBackStageInfo.Page = this.backstageViewPage1;
            this.tabBackStageInfo.Text = "tabBackStageInfo";
            // 
            // QuickCalcMainForm
            // 
            this.ClientSize = new System.Drawing.Size(1400, 860);
            this.Controls.Add(this.dockMain);
            this.Controls.Add(this.ssMainForm);
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.Name = "QuickCalcMainForm";
            this.RibbonBar = this.rbMainMenu;
            this.Text = "QuickCalcMainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickCalcMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuickCalcMainForm_FormClosed);
            this.Load += new System.EventHandler(this.QuickCalcMainForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.QuickCalcMainForm_KeyUp);
            this.Move += new System.EventHandler(this.QuickCalcMainForm_Move);
            this.Resize += new System.EventHandler(this.QuickCalcMainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btElePosCatShowHidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btElePosPrjShowHidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowCataloguePositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceTotalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionMLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionMLCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPriceTotalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementMLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementMLCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceTotalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionMLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionMLCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceTotalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionMLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionMLCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPriceTotalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementMLCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementMLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementWagesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementOtherValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementSelectedAmountUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementSelectedAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementsSelectedRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCatalogueElementFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCatalogueElementClearFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFlagCatalogueElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCataloguePositionProductGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionClearProductGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFlagCataloguePositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProductGroupCataloguePositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionClearFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCataloguePositionFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementEditPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCataloguePositionClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCatalogueElementPositionActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementPositionActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCataloguePositionsSynchronize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementDescriptionUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddRootElementUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddRootElementCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementFactorInPositionView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementDescriptionsEdited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCataloguePositionAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootPositionPriceTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootPositionCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPriceTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectElementPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionPriceTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectElementPositionPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionPriceTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootElementPositionCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRootElementCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementWages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementEditPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementPositionLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsMoveToFavorite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementPositionLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveToPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbProjectElementTextShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbProjectElementCalcShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProjectElementIsOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementPositionFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProjectElementPositionsInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lProjectElementName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsGotoFavourite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsSetFavourite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootPositionsText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvDescriptionImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescriptionTexts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDescriptionsAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDescriptionOverviewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProjectElementSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementsClearSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionInsertRootPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btProjectElementPositionMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementPositionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementPositionsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProjectElementPositionsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionChangePosNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootPosInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootPosGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootPosLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootPositionSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootPositionClearSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootPositionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementsSearchByCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementClearSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositionsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootElementPositionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssRootElementsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssProjectElementPositionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssProjectElementsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementPosGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositionsTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementsInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjElementsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElementsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProjectElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRootElementSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionReplace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRootElementPositionInsertFromRootPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lRootElementPositionFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCatalogueElementPositionsInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementsInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRootElementsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRootElementsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCataloguePositions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCataloguePositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElements.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qcBackStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElementPositions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElementPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElementPositions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCatalogueElementPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElements.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjectElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.backstageViewPage1.ResumeLayout(false);
            this.backstageViewPage3.ResumeLayout(false);
            this.backstageViewPage2.ResumeLayout(false);
            this.splitPanel29.ResumeLayout(false);
            this.splitContainerDescriptionOverviewMain.ResumeLayout(false);
            this.winDescriptionOverview.ResumeLayout(false);
            this.radSplitContainer2.ResumeLayout(false);
            this.winProperties.ResumeLayout(false);
            this.gbProjectElementPositionPrice.ResumeLayout(false);
            this.radPanel1.ResumeLayout(false);
            this.spProjectElementPositionsInfo.ResumeLayout(false);
            this.panelPrjElementPositionsGrid.ResumeLayout(false);
            this.splitPanel25.ResumeLayout(false);
            this.splitContainerProjectElementPositionsLeft.ResumeLayout(false);
            this.splitPanel24.ResumeLayout(false);
            this.spProjectElementPositionsLeft.ResumeLayout(false);
            this.splitContainerProjectElementPositions.ResumeLayout(false);
            this.winProjectElementPositions.ResumeLayout(false);
            this.gbProjectElementPrice.ResumeLayout(false);
            this.panelPrjElementsInfo.ResumeLayout(false);
            this.panelPrjElementsGrid.ResumeLayout(false);
            this.splitContainerProjectElementsLeft.ResumeLayout(false);
            this.splitPanel8.ResumeLayout(false);
            this.splitPanel7.ResumeLayout(false);
            this.splitContainerProjectElements.ResumeLayout(false);
            this.splitPanel28.ResumeLayout(false);
            this.splitPanel27.ResumeLayout(false);
            this.splitContainerProjectElementsMain.ResumeLayout(false);
            this.winProjectElements.ResumeLayout(false);
            this.gbRootElementPositionCosts.ResumeLayout(false);
            this.spCatalogueElementPositionsInfo.ResumeLayout(false);
            this.splitPanel3.ResumeLayout(false);
            this.splitContainerRootElementPositions.ResumeLayout(false);
            this.panelRootElementPosGrid.ResumeLayout(false);
            this.splitPanel12.ResumeLayout(false);
            this.splitContainerRootElementPositionsTop.ResumeLayout(false);
            this.splitPanel16.ResumeLayout(false);
            this.splitPanel15.ResumeLayout(false);
            this.splitContainerRootElementPositionsMain.ResumeLayout(false);
            this.winRootElementPositions.ResumeLayout(false);
            this.gbPositionsSource.ResumeLayout(false);
            this.gbRootPositionCosts.ResumeLayout(false);
            this.panelRootPosInfo.ResumeLayout(false);
            this.panelRootPosGrid.ResumeLayout(false);
            this.splitContainerRootPosLeft.ResumeLayout(false);
            this.splitPanel22.ResumeLayout(false);
            this.splitPanel21.ResumeLayout(false);
            this.radSplitContainer5.ResumeLayout(false);
            this.splitPanel14.ResumeLayout(false);
            this.splitPanel11.ResumeLayout(false);
            this.splitContainerRootPositions.ResumeLayout(false);
            this.winRootPositions.ResumeLayout(false);
            this.gbRootElementCosts.ResumeLayout(false);
            this.splitPanel18.ResumeLayout(false);
            this.splitPanel17.ResumeLayout(false);
            this.radSplitContainer1.ResumeLayout(false);
            this.panelRootElementsInfo.ResumeLayout(false);
            this.panelRootElementsGrid.ResumeLayout(false);
            this.splitContainerRootElementsLeft.ResumeLayout(false);
            this.splitPanel6.ResumeLayout(false);
            this.splitPanel5.ResumeLayout(false);
            this.splitContainerRootElementsData.ResumeLayout(false);
            this.winRootElements.ResumeLayout(false);
            this.toolTabStrip6.ResumeLayout(false);
            this.toolTabStrip3.ResumeLayout(false);
            this.toolTabStrip5.ResumeLayout(false);
            this.documentTabStrip1.ResumeLayout(false);
            this.documentContainer1.ResumeLayout(false);
            this.toolTabStrip4.ResumeLayout(false);
            this.containerBottom.ResumeLayout(false);
            this.toolTabStrip2.ResumeLayout(false);
            this.toolTabStrip1.ResumeLayout(false);
            this.containerTop.ResumeLayout(false);
            this.qcBackStage.ResumeLayout(false);
            this.dockMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
