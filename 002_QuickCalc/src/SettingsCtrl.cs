/*
 * Keeps a settings panel and the stored application preferences in step in both directions.
 * SettingsCtrl_Load fills every control from Properties.QuickCalcSettings.Default, except the
 * autosave group, which reads the shared Globals.TheInstance.QCAutoSaveSettings object. After
 * that, each control's change handler writes its new value straight back, so there is no separate
 * apply step. The autosave handlers change the shared object and then serialize all of it as JSON
 * into a single settings string. Print styles, print attributes and connection changes are raised
 * as events for the hosting code, and Save() is called only by the two database-connection
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Microsoft.Data.ConnectionUI;
using Newtonsoft.Json;

namespace QuickCalc {
    public partial class SettingsCtrl : UserControl {
        /// <summary>
        /// Only builds the controls and wires their handlers; no control shows a stored value until
        /// SettingsCtrl_Load runs.
        /// </summary>
        public SettingsCtrl() {
            InitializeComponent();
        }

        #region Form and Control Events

        /// <summary>
        /// The change handlers are already wired by InitializeComponent, so any assignment here
        /// that changes a control's value also runs that control's handler. The handler then writes
        /// the same value back into the settings, or for the autosave group re-serializes the
        /// shared object.
        /// </summary>
        private void SettingsCtrl_Load(object sender, EventArgs e) {
            //some colors
            this.cbComments.Value = Properties.QuickCalcSettings.Default.CalcDialogColorComment;
            // Colour boxes take and return Color values directly, with no conversion in either
            // direction.
            this.cbVariables.Value = Properties.QuickCalcSettings.Default.CalcDialogColorVariable;

            //debug mode
            this.cbDebugMode.Checked = Properties.QuickCalcSettings.Default.DebugMode;

            //log sql queries
            this.cbLogSQLqueries.Checked = Properties.QuickCalcSettings.Default.SQLDebugMode;

            //main form priec columns 
            this.cbShowUnitPriceInColumns.Checked = Properties.QuickCalcSettings.Default.MainFormPriceColumnsShowUnitPrice;

            //main form show prices
            this.cbShowPriceBoxes.Checked = Properties.QuickCalcSettings.Default.MainFormShowPriceColums;

            //search in element factor
            this.cbSearchInFactorString.Checked = Properties.QuickCalcSettings.Default.SearchInFactorString;

            //search in longtext element
            this.cbSearchInLongtext.Checked = Properties.QuickCalcSettings.Default.SearchInLongtext;

            //main form colors
            this.cbPriceNull.Value = Properties.QuickCalcSettings.Default.MainFormColorPrizeNull;
            // The settings names spell "Prize" while the controls spell "Price"; both refer to the
            // same values.
            this.cbPriceNegative.Value = Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative;
            this.cbProjectElementColorAlternative.Value = Properties.QuickCalcSettings.Default.MainFormColorProjectElementAlternative;
            this.cbActiveWindow.Value = Properties.QuickCalcSettings.Default.MainFormColorActiveWindow;
            this.cbSystemVariables.Value = Properties.QuickCalcSettings.Default.MainFormColorSysVariables;
            this.cbContainsVariableColor.Value = Properties.QuickCalcSettings.Default.VariablesUsedColor;
            this.cbDocNeedsUpateColor.Value = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
            // The "documentation needs update" highlight has two settings, a colour and an on/off
            // flag, each bound to its own control and handler.
            this.cbDocNeedsUpate.Checked = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled;
            this.cbColorLocked.Value = Properties.QuickCalcSettings.Default.MainFormColorLockedElements;
            this.cbColorInactiveElementPosition.Value = Properties.QuickCalcSettings.Default.MainFormColorInactiveElementPosition;
            // A checked box stores true into an OnlyShowActive setting, separately for projects
            // and for catalogues.
            this.cbHideInactiveElePos_Prj.Checked = Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Project;
            this.cbHideInactiveElePos_Cat.Checked = Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Catalogue;
            // Nothing is converted here; each line copies a stored colour into its colour box.
            this.cbColorFactorFromReference.Value = Properties.QuickCalcSettings.Default.ElementFactorIsReferencedColor;

            //application
            this.cbCheckForUpdatesOnStart.Checked = Properties.QuickCalcSettings.Default.ApplicationCheckForUpdatesAtStartup;
            // Checked directly means the setting is true; the only inverted checkbox is the
            // tooltip one, whose handler negates the value.
            this.cbOpenNotesOnStart.Checked = Properties.QuickCalcSettings.Default.ApplicationOpenNotesOnStart;
            this.cbOpenCheckListOnStart.Checked = Properties.QuickCalcSettings.Default.ApplicationOpenCheckListOnStart;
            this.cbAskForCopyProjectElementChangesToRoot.Checked = Properties.QuickCalcSettings.Default.AppAskForCopyProjectElementChangeToRootElement;

            //set lvdialog values
            this.cbLVDialogUseIncrementalNumbering.Checked = Properties.QuickCalcSettings.Default.LVDialogIncrementalNumbering;
            // Both list-dialog options are plain booleans mirrored one-to-one.
            this.cbLVDialogOpenModal.Checked = Properties.QuickCalcSettings.Default.LVDialogOpenModal;

            //add position description
            this.cbAddPositionDescriptionAsElementDescription.Checked = Properties.QuickCalcSettings.Default.MainFormAddPositionAsElementAddDescription;

            //report
            this.cbCommentsReport.Value = Properties.QuickCalcSettings.Default.ReportColorComment;

            //PriceGroups
            this.cbUsePriceGroups.Checked = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            // The wrong-price-group highlight has a flag and a colour that are stored
            // independently, so the colour is kept even while highlighting is off.
            this.cbHighlightWrongPriceGroup.Checked = Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup;
            this.cpHighlightWrongPriceGroupColor.Value = Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup_Color;

            //Favourites
            this.cbFavourites.Value = Properties.QuickCalcSettings.Default.ProjectElementFavouriteColor;

            //Disable Tool Tips
            this.cbEnableToolTips.Checked = !Properties.QuickCalcSettings.Default.App_DisableToolTips;

            //Position name warn length
            this.sePosNameLengthWarn.Value = Properties.QuickCalcSettings.Default.PositionNameLenghtWarn;

            //Grid View font size
            this.seGridViewFontSize.Value = (decimal)Properties.QuickCalcSettings.Default.GridView_FontSize;
            //Textbox font size
            this.seFontSize_Textbox.Value = (decimal)Properties.QuickCalcSettings.Default.TextBox_FontSize;

            //Show zero count in project element tables
            this.cbShowZeroCountsInTables.Checked = Properties.QuickCalcSettings.Default.App_GridView_ShowZeroCounts;

            //Copy of Position
            this.rbCopyPositionActivationAsk.IsChecked = Properties.QuickCalcSettings.Default.ActivateAllPositions == 0;
            // The stored number maps Ask to 0, Always to 1 and Never to 2, matching the shared
            // radio handler. A stored value outside 0 to 2 leaves all three buttons unchecked
            // after these lines.
            this.rbCopyPositionActivationAlways.IsChecked = Properties.QuickCalcSettings.Default.ActivateAllPositions == 1;
            this.rbCopyPositionActivationNever.IsChecked = Properties.QuickCalcSettings.Default.ActivateAllPositions == 2;

            //Autosave
            cbAutoSaveDirectoryPerProject.Checked = true;
            // The per-project checkbox is forced on just above and then hidden, so the user cannot
            // clear it. If forcing it changed its state, its handler has already set
            // SubDirectoryPerProject and re-serialized the autosave object.
            cbAutoSaveDirectoryPerProject.Visible = false;
            // From here the values come from the shared autosave object instead of
            // QuickCalcSettings.
            cbSaveOnExit.Checked = Globals.TheInstance.QCAutoSaveSettings.SaveAtAppClose;
            // Both interval editors have a designer maximum of 2000.
            seSaveProjectIntervall.Value = Globals.TheInstance.QCAutoSaveSettings.Intervall_Project;
            seSaveCatalogueIntervall.Value = Globals.TheInstance.QCAutoSaveSettings.Intervall_Catalogue;
            seAutosaveDeleteTreshhold.Value = Globals.TheInstance.QCAutoSaveSettings.KeepForWeeks;
            // The textbox is read-only, so this assignment and the browse button are the only ways
            // its text changes; each change fires TextChanged, which writes the path back.
            tbAutoSaveDirectory.Text = Globals.TheInstance.QCAutoSaveSettings.SaveDirectory;
        }

        #region GBDebugging
        /// <summary>
        /// Assigns to the in-memory setting only; nothing here calls Save().
        /// </summary>
        private void cbDebugMode_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            //DebugMode
            Properties.QuickCalcSettings.Default.DebugMode = this.cbDebugMode.Checked;

        }

        #endregion

        #region cbCalcMassDialog
        /// <summary>
        /// Calculation-dialog colour for comments; the report comment colour is a separate setting
        /// with its own handler.
        /// </summary>
        private void cbComments_ValueChanged(object sender, EventArgs e) {
            //Comment-Color
            Properties.QuickCalcSettings.Default.CalcDialogColorComment = this.cbComments.Value;
        }

        private void cbVariables_ValueChanged(object sender, EventArgs e) {
            //Variable-Color
            Properties.QuickCalcSettings.Default.CalcDialogColorVariable = this.cbVariables.Value;
        }

        /// <summary>
        /// Stores a rectangle with zero position and size as CalcDialogPosition; no other dialog
        /// setting is touched.
        /// </summary>
        private void btResetCalcMassDlg_Click(object sender, EventArgs e) {
            //Reset Window Size
            Properties.QuickCalcSettings.Default.CalcDialogPosition = new Rectangle(0, 0, 0, 0);
        }
        #endregion

        #region cbMainForm

        /// <summary>
        /// Colour for a null price on the main form.
        /// </summary>
        private void cbPriceNull_ValueChanged(object sender, EventArgs e) {
            //PriceNull-Color
            Properties.QuickCalcSettings.Default.MainFormColorPrizeNull = this.cbPriceNull.Value;
        }

        private void cbPriceNegative_ValueChanged(object sender, EventArgs e) {
            //PriceNegative-Color
            Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative = this.cbPriceNegative.Value;
        }

        private void cbProjectElementColorAlternative_ValueChanged(object sender, EventArgs e) {
            //ProjectElementColorAlternative-Color
            Properties.QuickCalcSettings.Default.MainFormColorProjectElementAlternative = this.cbProjectElementColorAlternative.Value;
        }

        private void cbActiveWindow_ValueChanged(object sender, EventArgs e) {
            //ActiveWindow-Color
            Properties.QuickCalcSettings.Default.MainFormColorActiveWindow = this.cbActiveWindow.Value;
        }

        private void cbSystemVariables_ValueChanged(object sender, EventArgs e) {
            //MainFormColorSysVariables-Color
            Properties.QuickCalcSettings.Default.MainFormColorSysVariables = this.cbSystemVariables.Value;
        }

        private void cbColorLocked_ValueChanged(object sender, EventArgs e) {
            //LockedElement-Color
            Properties.QuickCalcSettings.Default.MainFormColorLockedElements = this.cbColorLocked.Value;
        }

        /// <summary>
        /// Despite its name, this handler is wired to the colour box cbDocNeedsUpateColor; the
        /// checkbox cbDocNeedsUpate uses the toggle handler below.
        /// </summary>
        private void cbDocNeedsUpate_ValueChanged(object sender, EventArgs e) {
            //DocNeedsUpdate-Color
            Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor = this.cbDocNeedsUpateColor.Value;
        }

        /// <summary>
        /// Stores only the on/off flag; the colour is kept by the handler above.
        /// </summary>
        private void cbDocNeedsUpate_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled = this.cbDocNeedsUpate.Checked;
        }

        #endregion

        #region cbApplication
        /// <summary>
        /// Stores only the preference flag; the update check itself is not run from this control.
        /// </summary>
        private void cbCheckForUpdatesOnStart_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            //CheckForUpdatesOnStart
            Properties.QuickCalcSettings.Default.ApplicationCheckForUpdatesAtStartup = this.cbCheckForUpdatesOnStart.Checked;

        }

        /// <summary>
        /// Stores whether unit prices are shown in the price columns.
        /// </summary>
        private void cbShowUnitPriceInColumns_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            //MainFormPriceColumnsShowUnitPrice
            Properties.QuickCalcSettings.Default.MainFormPriceColumnsShowUnitPrice = this.cbShowUnitPriceInColumns.Checked;
        }
        #endregion

        #region cbReport
        /// <summary>
        /// Report comment colour, kept apart from the calculation-dialog comment colour.
        /// </summary>
        private void cbCommentsReport_ValueChanged(object sender, EventArgs e) {
            //Comment-Color
            Properties.QuickCalcSettings.Default.ReportColorComment = this.cbCommentsReport.Value;
        }

        //Favourites
        private void cbFavourites_ValueChanged(object sender, EventArgs e) {
            // Favourite project-element colour, stored with no conversion.
            Properties.QuickCalcSettings.Default.ProjectElementFavouriteColor = this.cbFavourites.Value;
        }

        #endregion

        #region cbApplication2
        /// <summary>
        /// Each of the two start-up checkboxes maps to its own boolean setting.
        /// </summary>
        private void cbOpenNotesOnStart_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.ApplicationOpenNotesOnStart = this.cbOpenNotesOnStart.Checked;

        }
        private void cbOpenCheckListOnStart_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.ApplicationOpenCheckListOnStart = this.cbOpenCheckListOnStart.Checked;
        }
        #endregion

        #region cbInputOutputControl
        /// <summary>
        /// Stored as soon as the box toggles.
        /// </summary>
        private void cbLVDialogUseIncrementalNumbering_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.LVDialogIncrementalNumbering = this.cbLVDialogUseIncrementalNumbering.Checked;
        }

        /// <summary>
        /// Only stores whether to ask; no copy to the root element happens here.
        /// </summary>
        private void cbAskForCopyProjectElementChangesToRoot_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.AppAskForCopyProjectElementChangeToRootElement = this.cbAskForCopyProjectElementChangesToRoot.Checked;
        }
        /// <summary>
        /// The event is invoked without a null check, unlike OnConnectionInfoChanged, so a
        /// subscriber must be attached before this button can be clicked.
        /// </summary>
        private void btOpenPrintStyles_Click(object sender, EventArgs e) {
            // A new EventArgs is sent and this control is the source, not the clicked button.
            OnOpenPrintStyles(this, new EventArgs());
        }
        /// <summary>
        /// Same rule as the print-styles button: the host must subscribe to OnOpenPrintAttributes
        /// before it is clicked.
        /// </summary>
        private void btOpenPrintAttributes_Click(object sender, EventArgs e) {
            OnOpenPrintAttributes(this, new EventArgs());
        }

        /// <summary>
        /// Handler shape for OnOpenPrintAttributes; source is always this control.
        /// </summary>
        public delegate void OpenPrintAttributesEvent(object source, EventArgs e);
        public event OpenPrintAttributesEvent OnOpenPrintAttributes;

        /// <summary>
        /// Handler shape for OnOpenPrintStyles; source is always this control.
        /// </summary>
        public delegate void OpenPrintStylesEvent(object source, EventArgs e);
        public event OpenPrintStylesEvent OnOpenPrintStyles;
        #endregion

        #region PositionName
        private void sePosNameLengthWarn_ValueChanged(object sender, EventArgs e) {
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with halves going to
            // the even neighbour: 12.5 gives 12 and 13.5 gives 14. The editor's designer maximum
            // is 1000.
            Properties.QuickCalcSettings.Default.PositionNameLenghtWarn = Convert.ToInt32(this.sePosNameLengthWarn.Value);
        }
        #endregion

        /// <summary>
        /// Colour for inactive element positions, separate from the flags that hide them.
        /// </summary>
        private void cbColorInactiveElementPosition_ValueChanged(object sender, EventArgs e) {
            //InactiveElementPosition-Color
            Properties.QuickCalcSettings.Default.MainFormColorInactiveElementPosition = this.cbColorInactiveElementPosition.Value;
        }

        /// <summary>
        /// Colour for element factors that come from a reference.
        /// </summary>
        private void cbColorFactorFromReference_ValueChanged(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.ElementFactorIsReferencedColor = this.cbColorFactorFromReference.Value;
        }

        /// <summary>
        /// Offers SQL Server and SQL Server database files as data sources. On OK it stores the
        /// chosen connection string and offers a restart.
        /// </summary>
        private void btSetupSQL_Click(object sender, EventArgs e) {

            //Permit the choice of a local db or a network db file
            using (DataConnectionDialog dcd = new DataConnectionDialog()) {
                // DataSource.SqlDataSource enables SQL Server.
                dcd.DataSources.Add(DataSource.SqlDataSource);
                // DataSource.SqlFileDataSource enables SQL Server database files.
                dcd.DataSources.Add(DataSource.SqlFileDataSource);

                // DataConnectionDialog.Show(dcd) opens the dialog
                if (DataConnectionDialog.Show(dcd) == DialogResult.OK) {
                    // The connection string is written before the question, so it stays in the
                    // in-memory settings even when the user answers No, but only Yes calls Save().
                    Properties.QuickCalcSettings.Default.DbConnectionString = dcd.ConnectionString;
                    // Yes saves, flags the restart, closes the backstage popup, then closes the
                    // main form.
                    if (RadMessageBox.Show(Properties.Resources.Text_RestartQuestion, Properties.Resources.Title_Info, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes) {
                        Properties.QuickCalcSettings.Default.Save();
                        // Sets the shared flag before the main form closes.
                        Globals.RestartRequest = true;
                        ((this.Parent as BackstageViewPage).Parent as RadRibbonBarBackstageView).HidePopup();
                        // Closing the main form is the last step.
                        Globals.TheInstance.QCMainForm.Close();
                    }
                }
            }
        }

        #region Optionsregisterkarte
        /// <summary>
        /// Lets the user pick a folder, which on OK is stored as DBFilePath.
        /// </summary>
        private void btChooseDBPath_Click(object sender, EventArgs e) {
            FolderBrowserDialog FBD = new FolderBrowserDialog();

            // The dialog is preselected with the stored path only when that path is not null,
            // empty or whitespace.
            if (!string.IsNullOrWhiteSpace(Properties.QuickCalcSettings.Default.DBFilePath)) {
                FBD.SelectedPath = Properties.QuickCalcSettings.Default.DBFilePath;
            }

            // The dialog allows new folders.
            FBD.ShowNewFolderButton = true;
            // Cancel leaves DBFilePath unchanged.
            if (FBD.ShowDialog() == DialogResult.OK) {
                Properties.QuickCalcSettings.Default.DBFilePath = FBD.SelectedPath;
            }

        }

        /// <summary>
        /// Shows the selection dialog modally with this control as owner; only OK leads to any
        /// action.
        /// </summary>
        private void btDbSelection_Click(object sender, EventArgs e) {
            DBSelectionDlg dlg = new DBSelectionDlg();
            if(dlg.ShowDialog(this) == DialogResult.OK) {
                // Save() runs before NewDBChosen is checked, so both branches persist whatever the
                // dialog changed.
                Properties.QuickCalcSettings.Default.Save();
                // The event argument tells subscribers which of the two cases occurred.
                if (dlg.NewDBChosen) {
                    // Shows the restart text with only an OK button; no restart is started here,
                    // unlike btSetupSQL_Click.
                    RadMessageBox.Show(Properties.Resources.Text_RestartQuestion, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    // The null-conditional call makes raising the event harmless when nobody is
                    // subscribed.
                    OnConnectionInfoChanged?.Invoke(this, new QCGeneralEventArgs(true));
                }else {
                    // Raised with default arguments when the dialog closed with OK but no new
                    // database was chosen.
                    OnConnectionInfoChanged?.Invoke(this, new QCGeneralEventArgs());
                }
            }
        }

        /// <summary>
        /// Handler shape for OnConnectionInfoChanged; the source is always this control.
        /// </summary>
        public delegate void ConnectionInfoChanged(object source, QCGeneralEventArgs e);
        public event ConnectionInfoChanged OnConnectionInfoChanged;

        #endregion

        /// <summary>
        /// All three radio buttons share this handler. Each toggle recomputes the value from the
        /// current state of the buttons, so once the last event fires, the stored number matches
        /// the button that is checked.
        /// </summary>
        private void rbCopyPositionActivationAlways_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            // Ask is checked first, then Never, and anything else falls through to 1. If no button
            // is checked at that moment, 1 is stored.
            if (this.rbCopyPositionActivationAsk.IsChecked) { Properties.QuickCalcSettings.Default.ActivateAllPositions = 0; }
            else if (this.rbCopyPositionActivationNever.IsChecked) { Properties.QuickCalcSettings.Default.ActivateAllPositions = 2; }
            else { Properties.QuickCalcSettings.Default.ActivateAllPositions = 1; }
        }

        /// <summary>
        /// Stores the flag as soon as the box toggles.
        /// </summary>
        private void cbAddPositionDescriptionAsElementDescription_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.MainFormAddPositionAsElementAddDescription = this.cbAddPositionDescriptionAsElementDescription.Checked;
        }

        #region PriceGroup
        /// <summary>
        /// Toggling price groups leaves the highlight flag and colour unchanged.
        /// </summary>
        private void cbUsePriceGroups_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.App_UsePriceGroups = this.cbUsePriceGroups.Checked;
        }

        /// <summary>
        /// Stores the highlight flag; the highlight colour has its own handler.
        /// </summary>
        private void cbHighlightWrongPriceGroup_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup = this.cbHighlightWrongPriceGroup.Checked;
        }

        /// <summary>
        /// Colour used for the wrong-price-group highlight.
        /// </summary>
        private void cpHighlightWrongPriceGroupColor_ValueChanged(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup_Color = this.cpHighlightWrongPriceGroupColor.Value;
        }
        #endregion

        #region VariableColor
        /// <summary>
        /// Colour for items that contain variables.
        /// </summary>
        private void cbContainsVariableColor_ValueChanged(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.VariablesUsedColor = this.cbContainsVariableColor.Value;
        }
        #endregion

        #region ShowPriceColumns
        /// <summary>
        /// Stores whether the price columns are shown on the main form.
        /// </summary>
        private void cbShowPriceBoxes_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.MainFormShowPriceColums = this.cbShowPriceBoxes.Checked;
        }
        #endregion
        #region Disable ToolTips
        /// <summary>
        /// The checkbox shows the opposite of the stored flag.
        /// </summary>
        private void cbEnableToolTips_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            // Checking "enable" stores App_DisableToolTips = false; clearing it stores true.
            Properties.QuickCalcSettings.Default.App_DisableToolTips = !this.cbEnableToolTips.Checked;
        }
        #endregion

        #region LogSQLCommands
        /// <summary>
        /// Stores only the logging flag.
        /// </summary>
        private void cbLogSQLqueries_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.SQLDebugMode = this.cbLogSQLqueries.Checked;
        }

        #endregion
        #region Search
        /// <summary>
        /// The two search scopes are independent, so either, both or neither can be on.
        /// </summary>
        private void cbSearchInLongtext_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.SearchInLongtext = this.cbSearchInLongtext.Checked;
        }

        /// <summary>
        /// Stores whether searches look in the factor string.
        /// </summary>
        private void cbSearchInFactorString_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.SearchInFactorString = this.cbSearchInFactorString.Checked;
        }
        #endregion
        #region Font Size
        /// <summary>
        /// The designer limits both font-size editors to 5 through 20. The decimal is cast to float
        /// for storage, and Load casts it back.
        /// </summary>
        private void seGridViewFontSize_ValueChanged(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.GridView_FontSize = (float)seGridViewFontSize.Value;
        }
        /// <summary>
        /// Same conversion as the grid font size, stored in TextBox_FontSize.
        /// </summary>
        private void seFontSize_Textbox_ValueChanged(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.TextBox_FontSize = (float)seFontSize_Textbox.Value;
        }
#endregion
#region Autosave
        /// <summary>
        /// Each autosave handler first changes the shared QCAutoSaveSettings object, then writes a
        /// JSON copy of the whole object into one settings string. Because of that order, the
        /// string holds the latest value of every field, not just the one changed.
        /// </summary>
        private void cbAutoSaveDirectoryPerProject_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Globals.TheInstance.QCAutoSaveSettings.SubDirectoryPerProject = cbAutoSaveDirectoryPerProject.Checked;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        private void tbAutoSaveDirectory_TextChanged(object sender, EventArgs e) {
            // Fires for both the browse button and the assignment in Load, because the box is
            // read-only.
            Globals.TheInstance.QCAutoSaveSettings.SaveDirectory = tbAutoSaveDirectory.Text;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        private void cbSaveOnExit_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Globals.TheInstance.QCAutoSaveSettings.SaveAtAppClose = cbSaveOnExit.Checked;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        private void seSaveProjectIntervall_ValueChanged(object sender, EventArgs e) {
            // The (int) cast drops any fraction of the decimal, so 15.9 becomes 15.
            Globals.TheInstance.QCAutoSaveSettings.Intervall_Project = (int)seSaveProjectIntervall.Value;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        private void seSaveCatalogueIntervall_ValueChanged(object sender, EventArgs e) {
            // Same truncating cast as the project interval.
            Globals.TheInstance.QCAutoSaveSettings.Intervall_Catalogue = (int)seSaveCatalogueIntervall.Value;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        private void seAutosaveDeleteTreshhold_ValueChanged(object sender, EventArgs e) {
            // Stored as KeepForWeeks, with the same truncating cast.
            Globals.TheInstance.QCAutoSaveSettings.KeepForWeeks = (int)seAutosaveDeleteTreshhold.Value;
            Properties.QuickCalcSettings.Default.AutoSaveSettings = JsonConvert.SerializeObject(Globals.TheInstance.QCAutoSaveSettings);
        }

        /// <summary>
        /// The dialog opens with My Computer as its root and the current path preselected.
        /// </summary>
        private void btChooseAutosaveDirectory_Click(object sender, EventArgs e) {
            FolderBrowserDialog FBD = new FolderBrowserDialog() {
                RootFolder = Environment.SpecialFolder.MyComputer,
                SelectedPath = tbAutoSaveDirectory.Text
            };
            // Only OK changes the textbox; its TextChanged handler then updates and re-serializes
            // the autosave object.
            if (FBD.ShowDialog() == DialogResult.OK) {
                tbAutoSaveDirectory.Text = FBD.SelectedPath;
            }
        }

#endregion

        /// <summary>
        /// Stores whether the list dialog opens modally.
        /// </summary>
        private void cbLVDialogOpenModal_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.LVDialogOpenModal = this.cbLVDialogOpenModal.Checked;
        }

        /// <summary>
        /// Checked stores true, meaning only active element positions are shown in projects.
        /// </summary>
        private void cbHideInactiveElePos_Prj_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Project = this.cbHideInactiveElePos_Prj.Checked;
        }
        /// <summary>
        /// Same as the project flag, for catalogues.
        /// </summary>
        private void cbHideInactiveElePos_Cat_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Catalogue = this.cbHideInactiveElePos_Cat.Checked;
        }

        /// <summary>
        /// Stores whether tables show zero counts.
        /// </summary>
        private void cbShowZeroCountsInTables_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.App_GridView_ShowZeroCounts = this.cbShowZeroCountsInTables.Checked;
        }
        #endregion
    }
}
