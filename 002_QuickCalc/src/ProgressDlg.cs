/*
 * A fixed-size, top-most dialog centred on screen; the caller gives the caption, the maximum and
 * the start value, then calls Step once per unit of work.
 */
namespace QuickCalc
{
    /// <summary>
    /// Shows how far a long operation has come: Step moves the bar by one up to its maximum.
    /// </summary>
    public class ProgressDlg : Telerik.WinControls.UI.RadForm
    {
        private Telerik.WinControls.UI.RadProgressBar pbProgress;

        public ProgressDlg(string caption, int max, int start)
        {
            InitializeComponent();
            this.Text = caption;
            this.pbProgress.Maximum = max;
            this.pbProgress.Value1 = start;
        }

        public void Step()
        {
            // Extra Step calls leave the bar at Maximum: with max 3 and start 1, two steps fill it
            // and any later call only repaints.
            if (this.pbProgress.Value1 < this.pbProgress.Maximum)
                this.pbProgress.Value1++;
            // The caller keeps the UI thread busy, so the bar is painted at once.
            this.pbProgress.Refresh();
        }

        private void InitializeComponent()
        {
            this.pbProgress = new Telerik.WinControls.UI.RadProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 12);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(376, 24);
            this.pbProgress.TabIndex = 0;
            // 
            // ProgressDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 48);
            this.Controls.Add(this.pbProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
