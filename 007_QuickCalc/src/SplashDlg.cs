using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace QuickCalc
{
    public partial class SplashDlg : ShapedForm
    {

        public SplashDlg()
        {
            InitializeComponent();
        }

        private void SplashDlg_Load(object sender, EventArgs e)
        {
            TopMost = true;
            BackgroundImage = Properties.Resources.Splash;
            // The form takes the image's dimensions.
            Size = BackgroundImage.Size;
            pbLoadAnim.Image = Properties.Resources.loadanim;
            
            ShowInTaskbar = true;
            lCopyRight.Text = Properties.Resources.Text_Copyright  + "-" + Globals.TheInstance.ProgramVersion.Major.ToString() + "." + Globals.TheInstance.ProgramVersion.Minor.ToString();

            TopMost = false;

        }

        public void UpdateStatus(string statusText)
        {
            if (this.lStatus.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting for it.
                this.BeginInvoke(new MethodInvoker(() => this.UpdateStatus(statusText)));
                return;
            }
            this.lStatus.Text = statusText;
            // Refresh repaints at once instead of waiting for a later paint.
            this.Refresh();
        }

        public void CloseSplash()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.Close()));
                return;
            }
            this.Close();
        }
    }
}
