/*
 * Hosts a Telerik dialog that edits one Position of a Project, including its price set, and keeps
 * unsaved edits from being lost when the shown position changes. Setting Sender decides whether
 * the keep-on-top checkbox is offered. SwitchPosition loads a position: it first runs
 * AskForDirtySave, which may commit or revert the current edits after asking the user, and only
 * then replaces the working position and refreshes the controls through UpdateData.
 * BeginSkipUpdate and EndSkipUpdate mark periods in which SwitchPosition does nothing. The working
 * position, its project and the catalogue flag are shared state that the save check reads before a
 * switch overwrites them.
 */
using QCRadUI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;

using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System.Drawing;

namespace QuickCalc
{
    public partial class PositionRowDlg : RadForm
    {
        /// <summary>
        /// The position being edited. SwitchPosition replaces it, and AskForDirtySave reads it,
        /// treating null as nothing to save.
        /// </summary>
        private Position _workPos;
        /// <summary>
        /// Project of the working position, or null when SwitchPosition received a null position.
        /// </summary>
        private Project _prjRow;
        /// <summary>
        /// True only when the working position's project is a catalogue. In that mode, checked root
        /// toggles alone do not trigger the save prompt.
        /// </summary>
        private bool _catMode;
        /// <summary>
        /// Current data context handed in through the constructor.
        /// </summary>
        private QCCurrentData _CurData;

        private bool _initDone;

        public object Sender
        {
            get { return _Sender; }
            // Only LVDlg and QuickCalcMainForm senders change the checkbox. Any other object,
            // including null, is stored and leaves the checkbox as it was.
            set
            {
                _Sender = value;

                // When opened from LVDlg the dialog cannot be kept on top, so the option is
                // cleared and locked.
                if (_Sender is LVDlg)
                {
                    cbKeepTopMost.Checked = false;
                    cbKeepTopMost.Enabled = false;
                } else if (_Sender is QuickCalcMainForm)
                {
                    // When opened from the main form, the saved user setting is restored and the
                    // user may toggle it.
                    cbKeepTopMost.Checked = Properties.QuickCalcSettings.Default.PositionDialogKeepTopMost;
                    cbKeepTopMost.Enabled = true;
                }
            }
        }

        readonly string DeleteTag = "DELETEME";
        string lastClassificationSearch = "";

        /// <summary>
        /// InitializeComponent must run first, because the tooltips, the restorer and the checkbox
        /// all work on the created controls. With enableKeepOpen false the keep-on-top option is
        /// forced off and disabled regardless of the saved setting. With true only the saved value
        /// is restored, and the enabled state stays as the designer set it.
        /// </summary>
        public PositionRowDlg(QCCurrentData curData, bool enableKeepOpen = true)
        {
            InitializeComponent();
            this.LoadToolTips(false);
            this.FixToolTips();
            // The restorer receives the saved dialog position setting and a Normal window state.
            PosDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.PositionAttributesDialogPosition, FormWindowState.Normal);
            _CurData = curData;

            if (enableKeepOpen)
            {
                cbKeepTopMost.Checked = Properties.QuickCalcSettings.Default.PositionDialogKeepTopMost;
            }
            else
            {
                cbKeepTopMost.Checked = false;
                cbKeepTopMost.Enabled = false;
            }
        }


        #region Definitions
        #region Variables
        private WindowRestorer PosDlgRestorer;
        private object _Sender;
        public bool UserClickedOK;
        /// <summary>
        /// Source position and price set held for copying price attributes. Both start null.
        /// </summary>
        private Position sourcePositionForCopyPriceAttributes;
        private PriceSet sourcePriceSetForCopyPriceAttributes;
        #endregion


        #region Properties
        /// <summary>
        /// Plain accessor over _isChanged with no side effects. SwitchPosition resets it after
        /// loading, and AskForDirtySave reads it to decide on the prompt.
        /// </summary>
        private bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                _isChanged = value;
            }
        }
        #endregion

        private bool _isChanged;
        #endregion

        #region Functions
        /// <summary>
        /// While the flag is raised, every SwitchPosition call returns false without touching the
        /// current position. Calls do not nest: a single EndSkipUpdate clears the flag however many
        /// BeginSkipUpdate calls came before.
        /// </summary>
        public void BeginSkipUpdate()
        {
            skipUpdate = true;
        }

        public void EndSkipUpdate()
        {
            skipUpdate = false;
        }

        private bool skipUpdate;

        /// <summary>
        /// Returns true only when a non-null position was loaded. While skipping, or when the save
        /// prompt returns false, it returns false and leaves all state unchanged. A null pos also
        /// returns false, but by then _workPos and _prjRow are null and _catMode is false.
        /// </summary>
        public bool SwitchPosition(Position pos)
        {
            if (skipUpdate)
                return false;


            // The save check has to run before the fields below are overwritten, because it reads
            // the outgoing position, its project and the old catalogue flag.
            if (!AskForDirtySave())
                return false;

            _prjRow = pos?.Project;
            // Example: a project of type Catalogue gives true; a null project or any other type
            // gives false.
            _catMode = _prjRow != null && _prjRow.ProjectType == ProjectTypes.Catalogue;
            _workPos = pos;

            if (_workPos == null)
                return false;

            // Def-Preissatz in EditPriceSet lesen
            _workPos.EditPriceSet = _workPos.CurrentPriceSet;
            // The freshly loaded position starts as unmodified, and only then are the controls
            // refreshed.
            IsChanged = false;
            UpdateData(true);
            return true;
        }

        /// <summary>
        /// Prüft ob Änderungen Gespeichert werden müssen. 
        /// </summary>
        /// <returns>false - falls Benutzer den Positions-Dialog abgebrochen, true falls Daten korrekt oder unverändert</returns>
        private bool AskForDirtySave()
        {
            bool SaveWanted = false;
            // Without a position or project there is nothing to save, so the caller may go on.
            if (_workPos == null || _workPos.Project == null)
                return true;

            // Because && binds tighter than ||, the prompt appears when IsChanged is set, or when
            // not in catalogue mode and some root toggle is checked. Example: catalogue mode with
            // a root toggle checked and IsChanged false gives no prompt, and the method returns
            // true.
            if (IsChanged || (!_catMode) && (IsAnyFromRootChecked()))
                                                                   SaveWanted = true;

            if (SaveWanted)
            {
                // The owner is a new top-most form centred on screen, so the question appears
                // above other windows, including this dialog when it is kept on top.
                var dialogResult = RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen },
                    Properties.Resources.Text_SaveChanges, _workPos.Name, MessageBoxButtons.YesNo, RadMessageIcon.Question);
                // A Cancel result returns false, which makes SwitchPosition keep the current
                // position.
                if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                    return false;
                // assume it's the "No", i.e. Revert changes
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                    btCancel_Click(null, null);
                else
                    CommitPosition();

            }
            // Reaching here means the edits were saved, reverted or absent, so the caller may
            // replace the position.
            return true;
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// Fills the controls once the form loads, passing false to UpdateData, and centres the
        /// text of the wages-change button.
        /// </summary>
        private void PositionDlg_Load(object sender, EventArgs e)
        {
            UpdateData(false);
            btPriceWagesChange.ButtonElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        }
        #endregion

        #region Controls
        /// <summary>
        /// Control fields are created by InitializeComponent, which the constructor calls first, so
        /// they are null before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadTextBox tbName;
        private RadLabel lName;
        private RadLabel lLongText;
        private RadTextBox tbLongText;
        private RadLabel lUnit;
        private RadDropDownList ddUnit;
        private RadLabel lFromCompany;
        private RadTextBox tbFromCompany;
        private RadLabel lDate;
        private RadDateTimePicker dtDate;
        private RadButton btCancel;
        private RadButton btOK;
        private RadLabel lFromBuilding;
        private RadTextBox tbFromBuilding;
        private RadDropDownList ddBuildingStep;
        private RadLabel lBuildingStep;
        private RadLabel lHours;
        private RadGroupBox gbCalculation;
        private RadLabel tbML;
        private RadLabel lTimesAvgWage;
        private CalcTextBox tbCalcHours;
        private RadLabel lSumTotal;
        private RadLabel tbSumTotal;
        private RadLabel tbSumProject;
        private RadLabel tbSumOther;
        private RadDropDownList ddAddOther;
        private CalcTextBox tbOther;
        private RadLabel lOther;
        private RadLabel tbSumWages;
        private RadDropDownList ddAddWages;
        private RadLabel tbSumHours;
        private RadDropDownList ddAddHours;
        private CalcTextBox tbWages;
        private RadLabel lWages;
        private RadLabel lResultAgvWage;
        private RadLabel tbAddOtherValue;
        private RadLabel tbAddWagesValue;
        private RadLabel tbAddHoursValue;
        private RadLabel radLabel6;
        private RadLabel radLabel5;
        private RadLabel radLabel4;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadLabel radLabel1;
        private RadLabel tbAdd3;
        private RadLabel radLabel22;
        private RadLabel tbSum3;
        private RadLabel tbAdd2;
        private RadLabel radLabel19;
        private RadLabel tbSum4;
        private RadLabel radLabel7;
        private RadLabel tbSum2;
        private RadLabel tbAdd4;
        private RadLabel tbSum5;
        private RadLabel radLabel10;
        private RadLabel tbAdd5;
        private RadLabel tbAdd1;
        private RadLabel tbSum6;
        private RadLabel radLabel16;
        private RadLabel radLabel13;
        private RadLabel tbAdd6;
        private RadLabel tbSum1;
        private RadLabel radLabel23;
        private RadDropDownList ddAdd3;
        private CalcTextBox tbPrice3;
        private RadLabel lPrice3;
        private RadLabel radLabel20;
        private RadDropDownList ddAdd2;
        private CalcTextBox tbPrice2;
        private RadLabel lPrice2;
        private RadLabel radLabel17;
        private RadDropDownList ddAdd1;
        private CalcTextBox tbPrice1;
        private RadLabel lPrice1;
        private RadLabel radLabel14;
        private RadDropDownList ddAdd6;
        private CalcTextBox tbPrice6;
        private RadLabel lPrice6;
        private RadLabel radLabel11;
        private RadDropDownList ddAdd5;
        private CalcTextBox tbPrice5;
        private RadLabel lPrice5;
        private RadLabel radLabel8;
        private RadDropDownList ddAdd4;
        private CalcTextBox tbPrice4;
        private RadLabel lPrice4;
        private RadLabel radLabel25;
        private RadButton btEditAdditions;
        private RadStatusStrip ssPositionColorStrip;
        private RadLabel lHeaderAdditions;
        private RadTextBox tbPrice6Text;
        private RadTextBox tbPrice5Text;
        private RadTextBox tbPrice4Text;
        private RadTextBox tbPrice3Text;
        private RadTextBox tbPrice2Text;
        private RadTextBox tbPrice1Text;
        private RadLabel lHeaderCosts;
        private System.Windows.Forms.Label lSeperator1;
        private System.Windows.Forms.Label label2;
        private RadLabel lSumOtherPrice;
        private RadLabel lSumOtherCosts;
        private RadLabel lSumOther;
        private System.Windows.Forms.Label label1;
        private RadLabel lSumWagesPrice;
        private RadLabel lSumWagesCosts;
        private RadLabel lSumWages;
        private RadLabel lHeaderPrice;
        private RadTextBox tbWagesText;
        private RadTextBox tbOtherText;
        private RadButton btPriceWagesChange;
        private RadButton btHoursPercentage;
        private RadButton btPrice6Percentage;
        private RadButton btPrice5Percentage;
        private RadButton btPrice4Percentage;
        private RadButton btPrice3Percentage;
        private RadButton btPriceOtherPercentage;
        private RadButton btPrice2Percentage;
        private RadButton btPrice1Percentage;
        private RadCheckBox cbKeepTopMost;
        private RadToggleButton btAddHoursRoot;
        private RadToggleButton btAdd6Root;
        private RadToggleButton btAdd5Root;
        private RadToggleButton btAdd4Root;
        private RadToggleButton btAdd3Root;
        private RadToggleButton btAddOtherRoot;
        private RadToggleButton btAdd2Root;
        private RadToggleButton btAdd1Root;
        private RadToggleButton btAddWagesRoot;
        private RadToggleButton btHoursRoot;
        private RadToggleButton btPrice6Root;
        private RadToggleButton btPrice5Root;
        private RadToggleButton btPrice4Root;
        private RadToggleButton btPrice3Root;
        private RadToggleButton btPriceOtherRoot;
        private RadToggleButton btPrice2Root;
        private RadToggleButton btPrice1Root;
        private RadToggleButton btPriceWagesRoot;
        private RadButton btCopyPriceAttributes;
        private RadButton btPastePriceAttributes;
        private RadButton btEditUnits;
        private RadButton btEditBuildingSteps;
        private RadLabel lNameLength;
        private RadTextBox tbAdditionalText;
        private RadLabel lAdditionalText;
        private RadButton btEditClassification;
        private RadDropDownList ddClassification;
        private RadLabel lClassification;
        private CalcTextBox tbCalcUnitPrice;
        private RadDropDownList ddProductGroup;
        private RadLabel lProdutGroup;
        private RadButton btEditProductGroups;
        private RadDropDownList ddActivePriceSet;
        private RadLabel lPricesetBoundTo;
        private RadLabel lPricesetBoundToValue;
        private RadLabel lPriceGroupBoundWanted;
        private RadButton btAddPriceSet;
        private RadButton btDeletePriceSet;
        private RadCheckBox cbPositionEditMode;
        private RadButton btClearProductGroup;
        private RadButton btClearClassification;
        private RadButton btClearBuildingStep;
        #endregion
    }
}
