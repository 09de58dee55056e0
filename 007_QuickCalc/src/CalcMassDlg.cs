using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;
using QCExternals;

using QuickCalc.Properties;

namespace QuickCalc
{
    /// <summary>
    /// The calculator for a quantity or price: it takes a formula, shows its value (or why it has
    /// none) and gives back both on OK. Variables ({Name}) are those of the item handed to the
    /// constructor, a project's or an element's; the element set with SetCalcItem adds its
    /// reference value, as Element.CalculateFactor does. Comments ([...]) and variables are shown
    /// in the colours of the settings.
    /// </summary>
    public partial class CalcMassDlg : RadForm
    {
        private QCDbItem _variablesItem;
        private QCDbItem _calcItem;
        private bool _allowVariables;

        /// <summary>
        /// Set while the formula is coloured, so the selection changes made for it do not
        /// calculate again.
        /// </summary>
        private bool _coloring;

        private WindowRestorer CalcDlgRestorer;

        /// <summary>
        /// The project and current data are those of the item; the formula is worked out from the
        /// item's variables alone.
        /// </summary>
        public CalcMassDlg(QCDbItem variablesItem, Project project, QCCurrentData curData, string calcString, bool allowVariables = true)
        {
            InitializeComponent();
            this.LoadToolTips(false);

            CalcDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.CalcDialogPosition, FormWindowState.Normal);

            _variablesItem = variablesItem;
            btPasteExternal.Visible = Globals.TheInstance.IsFeatureEnabled(QuickCalcFeatures.BlueBeam);
            AllowVariables = allowVariables;
            tbCalcString.Text = calcString;
            tbCalcString.SelectAll();
        }

        /// <summary>
        /// Without an item the formula may hold no variables.
        /// </summary>
        public CalcMassDlg(QCDbItem variablesItem, string calcString)
            : this(variablesItem, null, null, calcString, variablesItem != null)
        {
        }

        public string CalcString
        {
            get { return tbCalcString.Text; }
        }

        public double ResultValue { get; private set; }

        public string CalcUnit
        {
            get { return lCalcUnit.Text; }
            set { lCalcUnit.Text = value; }
        }

        public string InfoString
        {
            get { return lInfo.Text; }
            set { lInfo.Text = value; }
        }

        public string InfoExtraString
        {
            get { return lInfoExtra.Text; }
            set { lInfoExtra.Text = value; }
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool AllowVariables
        {
            get { return _allowVariables; }
            set
            {
                _allowVariables = value;
                FillVariables();
                Calculate();
            }
        }

        /// <summary>
        /// The item whose value is calculated; an element gives the formula its reference value.
        /// </summary>
        public void SetCalcItem(QCDbItem item)
        {
            _calcItem = item;
            FillVariables();
            Calculate();
        }

        /// <summary>
        /// Keys are lower-cased variable names, as RpnCalc looks them up. Null when variables are
        /// not allowed, so any variable in the formula is an error.
        /// </summary>
        private Dictionary<string, double> GetVariables()
        {
            if (!_allowVariables)
                return null;

            Dictionary<string, double> vars;
            if (_variablesItem is Project prj)
                vars = new Dictionary<string, double>(prj.VariableList);
            else if (_variablesItem is Element ele)
                vars = new Dictionary<string, double>(ele.VariableList);
            else
                vars = new Dictionary<string, double>();

            if (_calcItem is Element calcElement)
                vars[Globals.ReferenceElementValueVarName.ToLower()] = calcElement.ReferenceFactor;
            return vars;
        }

        private void FillVariables()
        {
            var vars = GetVariables();
            ddVariables.Items.Clear();
            if (vars != null)
            {
                foreach (var v in vars)
                {
                    ddVariables.Items.Add(new RadListDataItem("{" + v.Key + "} = " + v.Value.ToString(), v.Key));
                }
            }
            ddVariables.Visible = btInsertVariable.Visible = ddVariables.Items.Count > 0;
            if (ddVariables.Items.Count > 0)
                ddVariables.SelectedIndex = 0;
        }

        private void Calculate()
        {
            string formula = tbCalcString.Text;

            // The reference value of an element without a reference element would silently be 0.
            if (_calcItem is Element element && element.ReferenceElementRow == null &&
                formula.IndexOf("{" + Globals.ReferenceElementValueVarName + "}", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                ShowError(Resources.Text_CalcIncludesReferenceButNoReferenceElementDefined);
                return;
            }

            try
            {
                ResultValue = RpnCalc.Evaluate(formula, GetVariables());
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                return;
            }
            lResultValue.ForeColor = SystemColors.ControlText;
            lResultValue.Text = "= " + ResultValue.ToString();
            btOK.Enabled = true;
        }

        private void ShowError(string message)
        {
            lResultValue.ForeColor = Color.Red;
            lResultValue.Text = message;
            btOK.Enabled = false;
        }

        /// <summary>
        /// Comments may nest; a variable inside a comment is part of the comment.
        /// </summary>
        private void ColorCalcString()
        {
            _coloring = true;
            int selStart = tbCalcString.SelectionStart;
            int selLength = tbCalcString.SelectionLength;

            string text = tbCalcString.Text;
            PaintRange(0, text.Length, tbCalcString.ForeColor);
            int depth = 0;
            int commentStart = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '[')
                {
                    if (depth++ == 0)
                        commentStart = i;
                }
                else if (text[i] == ']' && depth > 0)
                {
                    if (--depth == 0)
                        PaintRange(commentStart, i + 1 - commentStart, QuickCalcSettings.Default.CalcDialogColorComment);
                }
                else if (text[i] == '{' && depth == 0)
                {
                    int end = text.IndexOf('}', i);
                    if (end < 0)
                        break;
                    PaintRange(i, end + 1 - i, QuickCalcSettings.Default.CalcDialogColorVariable);
                    i = end;
                }
            }

            tbCalcString.Select(selStart, selLength);
            _coloring = false;
        }

        private void PaintRange(int start, int length, Color color)
        {
            tbCalcString.Select(start, length);
            tbCalcString.SelectionColor = color;
        }

        #region UI Events

        private void tbCalcString_TextChanged(object sender, EventArgs e)
        {
            if (_coloring)
                return;
            ColorCalcString();
            Calculate();
        }

        /// <summary>
        /// Enter takes the value; Shift+Enter starts a new line of the formula.
        /// </summary>
        private void tbCalcString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Shift)
            {
                e.SuppressKeyPress = true;
                if (btOK.Enabled)
                    btOK.PerformClick();
            }
        }

        private void btInsertVariable_Click(object sender, EventArgs e)
        {
            if (ddVariables.SelectedItem == null)
                return;
            tbCalcString.SelectedText = "{" + ddVariables.SelectedItem.Value + "}";
            tbCalcString.Focus();
        }

        /// <summary>
        /// Inserts a value measured in Revu (taken from the clipboard and chosen in the paste
        /// dialog) at the cursor.
        /// </summary>
        private void btPasteExternal_Click(object sender, EventArgs e)
        {
            string result;
            if (Revu.ParseClipboardTextForCalcMassDlg(Clipboard.GetText(), CalcUnit, out result))
                tbCalcString.SelectedText = result;
            tbCalcString.Focus();
        }

        /// <summary>
        /// The colours set before the text box has a window are lost, so they are set again here.
        /// </summary>
        private void CalcMassDlg_Load(object sender, EventArgs e)
        {
            ColorCalcString();
        }

        private void CalcMassDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuickCalcSettings.Default.CalcDialogPosition = CalcDlgRestorer.WindowPosition;
            QuickCalcSettings.Default.Save();
        }

        private void CalcMassDlg_Move(object sender, EventArgs e)
        {
            // Move and Resize can fire inside InitializeComponent, before the restorer is created.
            CalcDlgRestorer?.TrackWindow();
        }

        private void CalcMassDlg_Resize(object sender, EventArgs e)
        {
            CalcDlgRestorer?.TrackWindow();
        }

        #endregion
    }
}
