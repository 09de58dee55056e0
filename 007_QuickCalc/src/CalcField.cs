/*
 * Composite control with a caption label on the left and, anchored right, a bold value label and a
 * button. Its public properties hold no state of their own: they read and write the child controls
 * directly, and their Category and Description attributes place them in the designer's property
 * grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCalc
{
    public partial class CalcField : UserControl
    {
        /// <summary>
        /// Backing field for ValueLabelTextFromDetail. It defaults to false.
        /// </summary>
        bool _ValueLabelTextFromDetail;

        /// <summary>
        /// Reads and writes the button's Text directly. The default is "...".
        /// </summary>
        [Category("Behavior"), Description("Specify the Text to be shown on the button")]
        public string ButtonText { get { return this.btOpenCalcMassDlg.Text; } set { this.btOpenCalcMassDlg.Text = value; } }
        [Category("Behavior"), Description("Specify the Text for the ValueLabel")]
        public string ValueLabelText { get { return this.lValueLabel.Text; } set { this.lValueLabel.Text = value; } }
        [Category("Behavior"), Description("Use ProjectDetail Description for ValueLabelText")]
        public bool ValueLabelTextFromDetail { get { return this._ValueLabelTextFromDetail; } set { this._ValueLabelTextFromDetail = value; } }

        [Category("Appearance"), Description("Specify the Value Text Font")]
        public Font ValueFont { get { return this.lValue.Font; } set { this.lValue.Font = value; } }
        [Category("Appearance"), Description("Specify the ValueLabel Text Font")]
        public Font ValueLabelFont { get { return this.lValueLabel.Font; } set { this.lValueLabel.Font = value; } }

        public CalcField()
        {
            // Must run before any property accessor is used, because every accessor dereferences
            // child controls created here.
            InitializeComponent();
        }

        #region Button methods
        private void btOpenCalcMassDlg_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
