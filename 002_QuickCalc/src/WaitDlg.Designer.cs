using System.Windows.Forms;

namespace QuickCalc
{
    public class WaitDlg : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picWait;
        private Telerik.WinControls.UI.RadLabel lWaitText;

        public WaitDlg(string caption, string text)
        {
            InitializeComponent();
            this.picWait.Image = QuickCalc.Properties.Resources.waitanim;
            this.Text = caption;
            this.lWaitText.Text = text;
            this.TopMost = true;
        }

        public void UpdateWaitText(string waitText)
        {
            if (this.lWaitText.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateWaitText(waitText)));
                return;
            }
            
            this.lWaitText.Text = waitText;
            Refresh();
        }
        
        // Show the dialog in a separate thread to prevent UI freezing
        public void ShowWaitDialog()
        {
            var waitThread = new System.Threading.Thread(() => 
            {
                this.ShowForm();
            }) { IsBackground = true };
            
            waitThread.SetApartmentState(System.Threading.ApartmentState.STA);
            waitThread.Start();
        }
        
        // Show the form from another thread
        private void ShowForm()
        {
            Application.Run(this);
        }
        
        // Close the form from another thread
        public void CloseWaitDialog()
        {
            while (!this.IsHandleCreated)
            {
                // Wait until the form handle is created
                System.Threading.Thread.Sleep(10);
            }

            // The form is closed on its own thread only.
            this.Invoke(new CloseDelegate(CloseFormInternal));
        }
        
        private delegate void CloseDelegate();
        
        private void CloseFormInternal()
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitDlg));
            this.picWait = new System.Windows.Forms.PictureBox();
            this.lWaitText = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWaitText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // picWait
            // 
            this.picWait.Location = new System.Drawing.Point(12, 12);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(66, 66);
            this.picWait.TabIndex = 0;
            this.picWait.TabStop = false;
            // 
            // lWaitText
            // 
            this.lWaitText.AutoSize = false;
            this.lWaitText.Location = new System.Drawing.Point(95, 13);
            this.lWaitText.Name = "lWaitText";
            this.lWaitText.Size = new System.Drawing.Size(300, 65);
            this.lWaitText.TabIndex = 1;
            this.lWaitText.Text = "radLabel1";
            // 
            // WaitDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 89);
            this.Controls.Add(this.lWaitText);
            this.Controls.Add(this.picWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WaitDlg";
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lWaitText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
