using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QCDatabase.Entities;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    /// <summary>
    /// One line holding a value and the formula it comes from: the box takes a number or a
    /// formula and shows the value, the unit and (ShowCalcStringLabel) the formula follow, and the
    /// button opens the calculator. A formula is taken on Enter or when the box is left; one that
    /// can't be calculated turns the box red and changes nothing. PropertyChanged tells of a value
    /// the user entered, not of one set by code.
    /// </summary>
    public class CalcTextBox : UserControl, INotifyPropertyChanged
    {
        private RadTextBox tbInput;
        private RadButton btCalc;
        private RadLabel lUnit;
        private RadLabel lCalcString;
        private double _value;
        private string _calcString;
        private Element _variablesElement;

        public event PropertyChangedEventHandler PropertyChanged;

        public CalcTextBox()
        {
            InitializeComponent();
            ShowCalcStringLabel = true;
            tbInput.Text = _value.ToString();
            tbInput.KeyDown += TbInput_KeyDown;
            tbInput.KeyUp += (s, e) => OnKeyUp(e);
            tbInput.Leave += (s, e) => TakeInput();
            btCalc.Click += (s, e) => OpenCalculation();
        }

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                tbInput.Text = value.ToString();
                tbInput.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// The formula of the value; without one, the value itself, so a formula built on it
        /// (PositionRowDlg appends "* factor") still gives the value.
        /// </summary>
        public string CalcString
        {
            get { return string.IsNullOrEmpty(_calcString) ? _value.ToString() : _calcString; }
            set
            {
                _calcString = value;
                lCalcString.Text = value;
            }
        }

        public string CalcUnit
        {
            get { return lUnit.Text; }
            set { lUnit.Text = value; }
        }

        /// <summary>
        /// Heading of the calculator, e.g. the name of what is calculated.
        /// </summary>
        public string InfoString { get; set; }

        public int CalcInputWidth
        {
            get { return tbInput.Width; }
            set { tbInput.Width = value; }
        }

        public bool ShowCalcStringLabel
        {
            get { return lCalcString.Visible; }
            set { lCalcString.Visible = value; }
        }

        /// <summary>
        /// Formulas may then use the element's variables, here and in the calculator.
        /// </summary>
        public void EnableVariables(Element element)
        {
            _variablesElement = element;
        }

        public void OpenCalculation()
        {
            var dlg = new CalcMassDlg(_variablesElement, CalcString)
            {
                InfoString = InfoString,
                CalcUnit = CalcUnit
            };
            if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                SetByUser(dlg.ResultValue, dlg.CalcString);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            tbInput.Focus();
        }

        private void TbInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                TakeInput();
            OnKeyDown(e);
        }

        private void TakeInput()
        {
            string text = tbInput.Text;
            if (text == CalcString || text == _value.ToString())
                return;
            try
            {
                SetByUser(RpnCalc.Evaluate(text, _variablesElement?.VariableList), text);
            }
            catch (Exception)
            {
                tbInput.BackColor = Color.Red;
            }
        }

        private void SetByUser(double value, string calcString)
        {
            Value = value;
            CalcString = calcString;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }

        private void InitializeComponent()
        {
            this.tbInput = new RadTextBox();
            this.btCalc = new RadButton();
            this.lUnit = new RadLabel();
            this.lCalcString = new RadLabel();
            this.SuspendLayout();
            // 
            // tbInput
            // 
            this.tbInput.Dock = DockStyle.Left;
            this.tbInput.Name = "tbInput";
            this.tbInput.Width = 100;
            this.tbInput.TabIndex = 0;
            // 
            // btCalc
            // 
            this.btCalc.Dock = DockStyle.Left;
            this.btCalc.Image = QuickCalc.Properties.Resources.calculator_4_16;
            this.btCalc.Name = "btCalc";
            this.btCalc.Width = 22;
            this.btCalc.TabIndex = 1;
            this.btCalc.TabStop = false;
            // 
            // lUnit
            // 
            this.lUnit.AutoSize = false;
            this.lUnit.Dock = DockStyle.Left;
            this.lUnit.Width = 40;
            this.lUnit.Name = "lUnit";
            this.lUnit.Padding = new Padding(3, 2, 3, 0);
            this.lUnit.Text = "";
            // 
            // lCalcString
            // 
            this.lCalcString.AutoSize = false;
            this.lCalcString.Dock = DockStyle.Fill;
            this.lCalcString.Name = "lCalcString";
            this.lCalcString.Padding = new Padding(3, 2, 0, 0);
            this.lCalcString.Text = "";
            // 
            // CalcTextBox
            // 
            this.Controls.Add(this.lCalcString);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.btCalc);
            this.Controls.Add(this.tbInput);
            this.Name = "CalcTextBox";
            this.Size = new Size(400, 20);
            this.ResumeLayout(false);
        }
    }
}
