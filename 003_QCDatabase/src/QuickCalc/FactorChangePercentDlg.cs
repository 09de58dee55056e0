/*
 * Builds a replacement factor expression from an original factor string, a chosen change mode
 * (percent, absolute or multiplier) and a keep-original mode, and shows it live in lExample. The
 * constructor reads the original, decodes a packed "!value|mode|keep!" string if one is given, and
 * then builds the result once. Every control change calls UpdateFactorString, which rebuilds both
 * the display/result text and WorkString, the packed form that the constructor can read back.
 * ResultString returns WorkString when several items are being edited, and the built expression
 * otherwise.
 */
using QCDatabase.Entities;
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace QuickCalc
{
    public partial class FactorChangePercentDlg : RadForm
    {
        private string _orgFactor;
        private string _ResultString;
        private bool _isRoot = false;
        private Project _prjRow = null;
        private bool _editMultiple = false;
        /// <summary>
        /// Stays true until the constructor has finished, so that the SelectedIndex and Value
        /// changes made there do not each rebuild the string, some of them with the packed text
        /// still in _orgFactor.
        /// </summary>
        private bool _InitActive = true;

        public FactorChangePercentDlg(string orgString, QCDatabase.Entities.Project prjRow = null, bool isRoot = false)
        {
            InitializeComponent();
            FormExtenstions.LoadToolTips(this, false);

            _orgFactor = orgString;
            if (string.IsNullOrWhiteSpace(_orgFactor)) _orgFactor = "0";
            _isRoot = isRoot;
            _prjRow = prjRow;

            // Text wrapped in % on both ends, such as the placeholder set below, also counts as
            // multi-item editing.
            _editMultiple = _orgFactor.StartsWith("%") && _orgFactor.EndsWith("%");

            ddKeepOldFactor.SelectedIndex = 0;
            ddPercentage.SelectedIndex = 0;

            if (_orgFactor.StartsWith("!") && _orgFactor.EndsWith("!"))
            {
                _editMultiple = true;
                // A packed string splits into multiplier or value, mode sign and keep index,
                // mirroring the format written by UpdateFactorString.
                string[] e = _orgFactor.Replace("!", "").Split('|');
                if (e.Length == 3)
                {
                    if (e[1] == "%")
                    {
                        ddPercentage.SelectedIndex = 0;
                        // Percent mode stores the multiplier, so it is turned back into a
                        // percentage: a stored 1.1 gives 100 * 0.1 = 10.
                        seValue.Value = 100 * (decimal.Parse(e[0]) - decimal.One);
                    }
                    else if (e[1] == "*")
                    {
                        ddPercentage.SelectedIndex = 2;
                        seValue.Value = decimal.Parse(e[0]);
                    }
                    else
                    {
                        ddPercentage.SelectedIndex = 1;
                        seValue.Value = decimal.Parse(e[0]);
                        // Absolute mode stores the magnitude and the sign separately, so a '-'
                        // restores the negative value.
                        if (e[1] == "-") seValue.Value = seValue.Value * decimal.MinusOne;
                    }
                    ddKeepOldFactor.SelectedIndex = int.Parse(e[2]);
                }
                _orgFactor = "%OriginalFactor%";
            }

            _InitActive = false;
            UpdateFactorString();
        }

        /// <summary>
        /// Each assignment fires its change handler, so the result is rebuilt after every step.
        /// </summary>
        public void SetValues(int what = 0, int how = 2, double val = 0.0)
        {
            ddPercentage.SelectedIndex = what;
            ddKeepOldFactor.SelectedIndex = how;
            seValue.Value = Convert.ToDecimal(val);
        }

        /// <summary>
        /// For multi-item edits, callers get the packed settings rather than an expression tied to
        /// one factor.
        /// </summary>
        public string ResultString { get { return (_editMultiple ? this.WorkString : _ResultString); } }
        public string WorkString { get; private set; }
        public bool ReplaceOldValue { get; private set; }

        private void ddPercentage_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            UpdateFactorString();
        }

        private void ddKeepOldFactor_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            UpdateFactorString();
        }

        private void UpdateFactorString()
        {
            if (_InitActive) return;
            double valMul = 0.0;
            char valPam = ' ';
            int kof = ddKeepOldFactor.SelectedIndex;

            _ResultString = "";
            ReplaceOldValue = false;
            string newFac = "(" + _orgFactor + ") ";
            switch (ddPercentage.SelectedIndex)
            {
                case 0:
                    // A value of 10 gives "(orig) * 1.1": the percentage becomes a factor of 1 +
                    // 10/100.
                    newFac += "* " + ((decimal.One + (seValue.Value / 100M)).ToString());
                    valPam = '%';
                    valMul = 1.0 + Convert.ToDouble(seValue.Value) / 100.0;
                    break;
                case 1:
                    // Negative values already carry their own minus sign, so only positive values
                    // and zero get "+ ".
                    newFac += (seValue.Value >= decimal.Zero ? "+ " : "") + seValue.Value.ToString();
                    valPam = (seValue.Value >= decimal.Zero ? '+' : '-');
                    valMul = Math.Abs(Convert.ToDouble(seValue.Value));
                    break;
                case 2:
                    newFac += "* " + seValue.Value.ToString();
                    valPam = '*';
                    valMul = Convert.ToDouble(seValue.Value);
                    break;
            }
            switch (ddKeepOldFactor.SelectedIndex)
            {
                case 0:
                    // Without a project, or when editing several items, there are no variables to
                    // evaluate against, so the unevaluated expression is used.
                    if (_editMultiple || (_prjRow == null))
                        _ResultString = newFac + " [" + _orgFactor + "] ";
                    else
                        _ResultString = RpnCalc.Evaluate(newFac, _prjRow.VariableList) + " [" + _orgFactor + "] ";
                    break;
                case 1:
                    ReplaceOldValue = true;
                    if (_editMultiple || (_prjRow == null))
                        _ResultString = newFac;
                    else
                        _ResultString = RpnCalc.Evaluate(newFac, _prjRow.VariableList) + "";
                    break;
                case 2:
                    _ResultString = newFac;
                    break;
            }
            lExample.Text = _ResultString;
            // Absolute mode writes the sign in the middle field and the magnitude first, e.g. -5
            // with keep index 1 gives "!5|-|1!".
            WorkString = string.Format("!{0}|{1}|{2}!", valMul, valPam, kof);
        }

        private void seValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateFactorString();
        }
    }
}
