using System;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace QuickCalc {
    /// <summary>
    /// The backstage page where a serial number is entered and sent to the licence server. The
    /// page shows the server's answer as the Text_Activation_ text of the same name.
    /// </summary>
    public partial class ActivationCtrl : UserControl {
        public ActivationCtrl() {
            InitializeComponent();
        }

        private void ActivationCtrl_Load(object sender, EventArgs e) {
            this.tbSerialNumber.Text = Properties.QuickCalcSettings.Default.ActivationSerialNumber;
            this.cbKeepOnThisComputer.Checked = Properties.QuickCalcSettings.Default.ActivationKeepOnThisComputer;
        }

        private void btActivate_Click(object sender, EventArgs e) {
            Properties.QuickCalcSettings.Default.ActivationSerialNumber = this.tbSerialNumber.Text;
            var result = Globals.TheInstance.Activation.Activate(this.tbSerialNumber.Text);
            this.lActivationResult.Text = Properties.Resources.ResourceManager.GetString("Text_Activation_" + result);
        }

        private void cbKeepOnThisComputer_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            Properties.QuickCalcSettings.Default.ActivationKeepOnThisComputer = this.cbKeepOnThisComputer.Checked;
        }
    }
}
