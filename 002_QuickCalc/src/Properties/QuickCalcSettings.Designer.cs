namespace QuickCalc.Properties {
    
    
    public sealed partial class QuickCalcSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static QuickCalcSettings defaultInstance = ((QuickCalcSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new QuickCalcSettings())));
        
        public static QuickCalcSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ActivateAllPositions {
            get {
                return ((int)(this["ActivateAllPositions"]));
            }
            set {
                this["ActivateAllPositions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ActivationKeepOnThisComputer {
            get {
                return ((bool)(this["ActivationKeepOnThisComputer"]));
            }
            set {
                this["ActivationKeepOnThisComputer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActivationSerialNumber {
            get {
                return ((string)(this["ActivationSerialNumber"]));
            }
            set {
                this["ActivationSerialNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AppAskForCopyProjectElementChangeToRootElement {
            get {
                return ((bool)(this["AppAskForCopyProjectElementChangeToRootElement"]));
            }
            set {
                this["AppAskForCopyProjectElementChangeToRootElement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_DisableToolTips {
            get {
                return ((bool)(this["App_DisableToolTips"]));
            }
            set {
                this["App_DisableToolTips"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_GridView_ShowZeroCounts {
            get {
                return ((bool)(this["App_GridView_ShowZeroCounts"]));
            }
            set {
                this["App_GridView_ShowZeroCounts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_HighlightWrongPriceGroup {
            get {
                return ((bool)(this["App_HighlightWrongPriceGroup"]));
            }
            set {
                this["App_HighlightWrongPriceGroup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color App_HighlightWrongPriceGroup_Color {
            get {
                return ((global::System.Drawing.Color)(this["App_HighlightWrongPriceGroup_Color"]));
            }
            set {
                this["App_HighlightWrongPriceGroup_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string App_LU_External_Comment {
            get {
                return ((string)(this["App_LU_External_Comment"]));
            }
            set {
                this["App_LU_External_Comment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string App_LU_External_Multiplicator {
            get {
                return ((string)(this["App_LU_External_Multiplicator"]));
            }
            set {
                this["App_LU_External_Multiplicator"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_ReplaceElementCopySourceImages {
            get {
                return ((bool)(this["App_ReplaceElementCopySourceImages"]));
            }
            set {
                this["App_ReplaceElementCopySourceImages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_ReplaceElementKeepTargetImages {
            get {
                return ((bool)(this["App_ReplaceElementKeepTargetImages"]));
            }
            set {
                this["App_ReplaceElementKeepTargetImages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_UsePriceGroups {
            get {
                return ((bool)(this["App_UsePriceGroups"]));
            }
            set {
                this["App_UsePriceGroups"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ApplicationCheckForUpdatesAtStartup {
            get {
                return ((bool)(this["ApplicationCheckForUpdatesAtStartup"]));
            }
            set {
                this["ApplicationCheckForUpdatesAtStartup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string ApplicationLanguage {
            get {
                return ((string)(this["ApplicationLanguage"]));
            }
            set {
                this["ApplicationLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ApplicationOpenCheckListOnStart {
            get {
                return ((bool)(this["ApplicationOpenCheckListOnStart"]));
            }
            set {
                this["ApplicationOpenCheckListOnStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ApplicationOpenNotesOnStart {
            get {
                return ((bool)(this["ApplicationOpenNotesOnStart"]));
            }
            set {
                this["ApplicationOpenNotesOnStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplicationTheme {
            get {
                return ((string)(this["ApplicationTheme"]));
            }
            set {
                this["ApplicationTheme"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoSaveSettings {
            get {
                return ((string)(this["AutoSaveSettings"]));
            }
            set {
                this["AutoSaveSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BackupCatalogueOnOpening {
            get {
                return ((bool)(this["BackupCatalogueOnOpening"]));
            }
            set {
                this["BackupCatalogueOnOpening"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BackupProjectOnOpening {
            get {
                return ((bool)(this["BackupProjectOnOpening"]));
            }
            set {
                this["BackupProjectOnOpening"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color CalcDialogColorComment {
            get {
                return ((global::System.Drawing.Color)(this["CalcDialogColorComment"]));
            }
            set {
                this["CalcDialogColorComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color CalcDialogColorVariable {
            get {
                return ((global::System.Drawing.Color)(this["CalcDialogColorVariable"]));
            }
            set {
                this["CalcDialogColorVariable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle CalcDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["CalcDialogPosition"]));
            }
            set {
                this["CalcDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ConfigVersion {
            get {
                return ((int)(this["ConfigVersion"]));
            }
            set {
                this["ConfigVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid CurrentSessionID {
            get {
                return ((global::System.Guid)(this["CurrentSessionID"]));
            }
            set {
                this["CurrentSessionID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DBFilePath {
            get {
                return ((string)(this["DBFilePath"]));
            }
            set {
                this["DBFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DBUserDefinedDBLocation {
            get {
                return ((string)(this["DBUserDefinedDBLocation"]));
            }
            set {
                this["DBUserDefinedDBLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DBinFile {
            get {
                return ((bool)(this["DBinFile"]));
            }
            set {
                this["DBinFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,54320;Initial Catalog=QuickCalc;User ID=quickcalc;Password=quickcalc;MultipleActiveResultSets=True;Connect Timeout=30")]
        public string DbConnectionString {
            get {
                return ((string)(this["DbConnectionString"]));
            }
            set {
                this["DbConnectionString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SqlServerStandIn")]
        public string DbProviderName {
            get {
                return ((string)(this["DbProviderName"]));
            }
            set {
                this["DbProviderName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DebugMode {
            get {
                return ((bool)(this["DebugMode"]));
            }
            set {
                this["DebugMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DescriptionDialogKeepTopMost {
            get {
                return ((bool)(this["DescriptionDialogKeepTopMost"]));
            }
            set {
                this["DescriptionDialogKeepTopMost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle DescriptionDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["DescriptionDialogPosition"]));
            }
            set {
                this["DescriptionDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ElePos_OnlyShowActive_Catalogue {
            get {
                return ((bool)(this["ElePos_OnlyShowActive_Catalogue"]));
            }
            set {
                this["ElePos_OnlyShowActive_Catalogue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ElePos_OnlyShowActive_Project {
            get {
                return ((bool)(this["ElePos_OnlyShowActive_Project"]));
            }
            set {
                this["ElePos_OnlyShowActive_Project"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle ElementAttributesDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["ElementAttributesDialogPosition"]));
            }
            set {
                this["ElementAttributesDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color ElementFactorIsReferencedColor {
            get {
                return ((global::System.Drawing.Color)(this["ElementFactorIsReferencedColor"]));
            }
            set {
                this["ElementFactorIsReferencedColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ElementListDialog_LastSearchString {
            get {
                return ((string)(this["ElementListDialog_LastSearchString"]));
            }
            set {
                this["ElementListDialog_LastSearchString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GridViewProjectElementsGrouped {
            get {
                return ((int)(this["GridViewProjectElementsGrouped"]));
            }
            set {
                this["GridViewProjectElementsGrouped"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GridViewRootElementsGrouped {
            get {
                return ((bool)(this["GridViewRootElementsGrouped"]));
            }
            set {
                this["GridViewRootElementsGrouped"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float GridView_FontSize {
            get {
                return ((float)(this["GridView_FontSize"]));
            }
            set {
                this["GridView_FontSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle ImageDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["ImageDialogPosition"]));
            }
            set {
                this["ImageDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImageDialogPreviewWidth {
            get {
                return ((int)(this["ImageDialogPreviewWidth"]));
            }
            set {
                this["ImageDialogPreviewWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageDlgLastSearchString {
            get {
                return ((string)(this["ImageDlgLastSearchString"]));
            }
            set {
                this["ImageDlgLastSearchString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ImageDlgSaveSearchString {
            get {
                return ((bool)(this["ImageDlgSaveSearchString"]));
            }
            set {
                this["ImageDlgSaveSearchString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LVDialogGroupByTopGroup {
            get {
                return ((bool)(this["LVDialogGroupByTopGroup"]));
            }
            set {
                this["LVDialogGroupByTopGroup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LVDialogIncrementalNumbering {
            get {
                return ((bool)(this["LVDialogIncrementalNumbering"]));
            }
            set {
                this["LVDialogIncrementalNumbering"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LVDialogOpenModal {
            get {
                return ((bool)(this["LVDialogOpenModal"]));
            }
            set {
                this["LVDialogOpenModal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle LVDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["LVDialogPosition"]));
            }
            set {
                this["LVDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        public int LVDialogPropertyGridWidth {
            get {
                return ((int)(this["LVDialogPropertyGridWidth"]));
            }
            set {
                this["LVDialogPropertyGridWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LVDialogShowUnitPrice {
            get {
                return ((bool)(this["LVDialogShowUnitPrice"]));
            }
            set {
                this["LVDialogShowUnitPrice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState LVDialogWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["LVDialogWindowState"]));
            }
            set {
                this["LVDialogWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedProject {
            get {
                return ((string)(this["LastUsedProject"]));
            }
            set {
                this["LastUsedProject"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedRootCatalogue {
            get {
                return ((string)(this["LastUsedRootCatalogue"]));
            }
            set {
                this["LastUsedRootCatalogue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormAddPositionAsElementAddDescription {
            get {
                return ((bool)(this["MainFormAddPositionAsElementAddDescription"]));
            }
            set {
                this["MainFormAddPositionAsElementAddDescription"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public global::System.Drawing.Color MainFormColorActiveWindow {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorActiveWindow"]));
            }
            set {
                this["MainFormColorActiveWindow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color MainFormColorInactiveElementPosition {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorInactiveElementPosition"]));
            }
            set {
                this["MainFormColorInactiveElementPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkGray")]
        public global::System.Drawing.Color MainFormColorLockedElements {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorLockedElements"]));
            }
            set {
                this["MainFormColorLockedElements"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color MainFormColorPrizeNegative {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorPrizeNegative"]));
            }
            set {
                this["MainFormColorPrizeNegative"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        public global::System.Drawing.Color MainFormColorPrizeNull {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorPrizeNull"]));
            }
            set {
                this["MainFormColorPrizeNull"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Purple")]
        public global::System.Drawing.Color MainFormColorProjectElementAlternative {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorProjectElementAlternative"]));
            }
            set {
                this["MainFormColorProjectElementAlternative"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkBlue")]
        public global::System.Drawing.Color MainFormColorSysVariables {
            get {
                return ((global::System.Drawing.Color)(this["MainFormColorSysVariables"]));
            }
            set {
                this["MainFormColorSysVariables"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public global::System.Drawing.Color MainFormElementDocumentationNeedsUpdateColor {
            get {
                return ((global::System.Drawing.Color)(this["MainFormElementDocumentationNeedsUpdateColor"]));
            }
            set {
                this["MainFormElementDocumentationNeedsUpdateColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormElementDocumentationNeedsUpdateEnabled {
            get {
                return ((bool)(this["MainFormElementDocumentationNeedsUpdateEnabled"]));
            }
            set {
                this["MainFormElementDocumentationNeedsUpdateEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle MainFormPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["MainFormPosition"]));
            }
            set {
                this["MainFormPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormPriceColumnsShowUnitPrice {
            get {
                return ((bool)(this["MainFormPriceColumnsShowUnitPrice"]));
            }
            set {
                this["MainFormPriceColumnsShowUnitPrice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormProjectElementAttributesButtonCurrentCommand {
            get {
                return ((int)(this["MainFormProjectElementAttributesButtonCurrentCommand"]));
            }
            set {
                this["MainFormProjectElementAttributesButtonCurrentCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormProjectElementEditButtonCurrentCommand {
            get {
                return ((int)(this["MainFormProjectElementEditButtonCurrentCommand"]));
            }
            set {
                this["MainFormProjectElementEditButtonCurrentCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormProjectElementPositionAttributesButtonCurrentCommand {
            get {
                return ((int)(this["MainFormProjectElementPositionAttributesButtonCurrentCommand"]));
            }
            set {
                this["MainFormProjectElementPositionAttributesButtonCurrentCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormProjectElementsShowCalcString {
            get {
                return ((bool)(this["MainFormProjectElementsShowCalcString"]));
            }
            set {
                this["MainFormProjectElementsShowCalcString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainFormRibbonExpanded {
            get {
                return ((bool)(this["MainFormRibbonExpanded"]));
            }
            set {
                this["MainFormRibbonExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormRootElementAttributesButtonCurrentCommand {
            get {
                return ((int)(this["MainFormRootElementAttributesButtonCurrentCommand"]));
            }
            set {
                this["MainFormRootElementAttributesButtonCurrentCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormRootPositionAttributesButtonCurrentCommand {
            get {
                return ((int)(this["MainFormRootPositionAttributesButtonCurrentCommand"]));
            }
            set {
                this["MainFormRootPositionAttributesButtonCurrentCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainFormShowPriceColums {
            get {
                return ((bool)(this["MainFormShowPriceColums"]));
            }
            set {
                this["MainFormShowPriceColums"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState MainFormState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["MainFormState"]));
            }
            set {
                this["MainFormState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormSyncCatPositions {
            get {
                return ((bool)(this["MainFormSyncCatPositions"]));
            }
            set {
                this["MainFormSyncCatPositions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle NotesDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["NotesDialogPosition"]));
            }
            set {
                this["NotesDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle PositionAttributesDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["PositionAttributesDialogPosition"]));
            }
            set {
                this["PositionAttributesDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PositionDialogKeepTopMost {
            get {
                return ((bool)(this["PositionDialogKeepTopMost"]));
            }
            set {
                this["PositionDialogKeepTopMost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int PositionNameLenghtWarn {
            get {
                return ((int)(this["PositionNameLenghtWarn"]));
            }
            set {
                this["PositionNameLenghtWarn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection PrevConnStrings {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PrevConnStrings"]));
            }
            set {
                this["PrevConnStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle PrjMgmtDlgPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["PrjMgmtDlgPosition"]));
            }
            set {
                this["PrjMgmtDlgPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid ProjectElementFavourite {
            get {
                return ((global::System.Guid)(this["ProjectElementFavourite"]));
            }
            set {
                this["ProjectElementFavourite"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkGreen")]
        public global::System.Drawing.Color ProjectElementFavouriteColor {
            get {
                return ((global::System.Drawing.Color)(this["ProjectElementFavouriteColor"]));
            }
            set {
                this["ProjectElementFavouriteColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PropertyGridSettings {
            get {
                return ((string)(this["PropertyGridSettings"]));
            }
            set {
                this["PropertyGridSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QCGeneralSettingsStore {
            get {
                return ((string)(this["QCGeneralSettingsStore"]));
            }
            set {
                this["QCGeneralSettingsStore"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color ReportColorComment {
            get {
                return ((global::System.Drawing.Color)(this["ReportColorComment"]));
            }
            set {
                this["ReportColorComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle ReportDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["ReportDialogPosition"]));
            }
            set {
                this["ReportDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState ReportDialogState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["ReportDialogState"]));
            }
            set {
                this["ReportDialogState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportLastUsedCatalogueTemplate {
            get {
                return ((string)(this["ReportLastUsedCatalogueTemplate"]));
            }
            set {
                this["ReportLastUsedCatalogueTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ReportLastUsedFromPosition {
            get {
                return ((int)(this["ReportLastUsedFromPosition"]));
            }
            set {
                this["ReportLastUsedFromPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportLastUsedProjectTemplate {
            get {
                return ((string)(this["ReportLastUsedProjectTemplate"]));
            }
            set {
                this["ReportLastUsedProjectTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ReportLastUsedToPosition {
            get {
                return ((int)(this["ReportLastUsedToPosition"]));
            }
            set {
                this["ReportLastUsedToPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportRespectConstraints {
            get {
                return ((bool)(this["ReportRespectConstraints"]));
            }
            set {
                this["ReportRespectConstraints"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SQLDebugMode {
            get {
                return ((bool)(this["SQLDebugMode"]));
            }
            set {
                this["SQLDebugMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SearchInFactorString {
            get {
                return ((bool)(this["SearchInFactorString"]));
            }
            set {
                this["SearchInFactorString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SearchInLongtext {
            get {
                return ((bool)(this["SearchInLongtext"]));
            }
            set {
                this["SearchInLongtext"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SplitSizes {
            get {
                return ((string)(this["SplitSizes"]));
            }
            set {
                this["SplitSizes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float TextBox_FontSize {
            get {
                return ((float)(this["TextBox_FontSize"]));
            }
            set {
                this["TextBox_FontSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int TextVarLastUsedDecimalPlaces {
            get {
                return ((int)(this["TextVarLastUsedDecimalPlaces"]));
            }
            set {
                this["TextVarLastUsedDecimalPlaces"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://updates.example")]
        public string UpdateServer {
            get {
                return ((string)(this["UpdateServer"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle VAPRKWEditDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["VAPRKWEditDialogPosition"]));
            }
            set {
                this["VAPRKWEditDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle VarConditionsDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["VarConditionsDialogPosition"]));
            }
            set {
                this["VarConditionsDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int VarCtrlExpandStatus {
            get {
                return ((int)(this["VarCtrlExpandStatus"]));
            }
            set {
                this["VarCtrlExpandStatus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VarCtrlSearchString {
            get {
                return ((string)(this["VarCtrlSearchString"]));
            }
            set {
                this["VarCtrlSearchString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle VarDialogPosition {
            get {
                return ((global::System.Drawing.Rectangle)(this["VarDialogPosition"]));
            }
            set {
                this["VarDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color VariablesUsedColor {
            get {
                return ((global::System.Drawing.Color)(this["VariablesUsedColor"]));
            }
            set {
                this["VariablesUsedColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WatermarkDefinition {
            get {
                return ((string)(this["WatermarkDefinition"]));
            }
            set {
                this["WatermarkDefinition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowPositions {
            get {
                return ((string)(this["WindowPositions"]));
            }
            set {
                this["WindowPositions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool su {
            get {
                return ((bool)(this["su"]));
            }
            set {
                this["su"] = value;
            }
        }
    }
}
