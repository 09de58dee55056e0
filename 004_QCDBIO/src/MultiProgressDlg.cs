/*
 * Shows two labelled progress bars for work that runs on the UI thread. The total bar gets its
 * maximum once in the constructor, while ResetSingle gives the single bar a new message and
 * maximum before each step's items. Every update repaints at once. The window stays on top, is
 * centred on the screen and has no taskbar entry.
 */
namespace QuickCalc
{
    /// <summary>
    /// Progress of an import in two bars: the total steps (e.g. one per project) and the single
    /// items of the current step, each with its message. Steps past a bar's maximum keep it full.
    /// </summary>
    public class MultiProgressDlg : Telerik.WinControls.UI.RadForm
    {
        private Telerik.WinControls.UI.RadLabel lTotal;
        private Telerik.WinControls.UI.RadProgressBar pbTotal;
        private Telerik.WinControls.UI.RadLabel lSingle;
        private Telerik.WinControls.UI.RadProgressBar pbSingle;

        public MultiProgressDlg(string caption, string totalMessage, int singleMax, int totalMax)
        {
            InitializeComponent();
            this.Text = caption;
            this.lTotal.Text = totalMessage;
            this.pbTotal.Maximum = totalMax;
            this.pbSingle.Maximum = singleMax;
        }

        public void SetTotalMessage(string message)
        {
            this.lTotal.Text = message;
            this.lTotal.Refresh();
        }

        public void StepTotal()
        {
            Step(this.pbTotal);
        }

        public void ResetSingle(string message, int max)
        {
            this.lSingle.Text = message;
            // Value1 is zeroed before Maximum changes, so the bar never holds a value above a
            // smaller new maximum.
            this.pbSingle.Value1 = 0;
            this.pbSingle.Maximum = max;
            this.lSingle.Refresh();
            this.pbSingle.Refresh();
        }

        public void StepSingle()
        {
            Step(this.pbSingle);
        }

        private static void Step(Telerik.WinControls.UI.RadProgressBar bar)
        {
            // Example: with Maximum 3, a fourth call leaves Value1 at 3 and only repaints.
            if (bar.Value1 < bar.Maximum)
                bar.Value1++;
            // The import keeps the UI thread busy, so the bar is painted at once.
            bar.Refresh();
        }

        private void InitializeComponent()
        {
            this.lTotal = new Telerik.WinControls.UI.RadLabel();
            this.pbTotal = new Telerik.WinControls.UI.RadProgressBar();
            this.lSingle = new Telerik.WinControls.UI.RadLabel();
            this.pbSingle = new Telerik.WinControls.UI.RadProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lTotal
            // 
            this.lTotal.AutoSize = false;
            this.lTotal.Location = new System.Drawing.Point(12, 12);
            this.lTotal.Name = "lTotal";
            this.lTotal.Size = new System.Drawing.Size(376, 18);
            this.lTotal.TabIndex = 0;
            // 
            // pbTotal
            // 
            this.pbTotal.Location = new System.Drawing.Point(12, 36);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(376, 24);
            this.pbTotal.TabIndex = 1;
            // 
            // lSingle
            // 
            this.lSingle.AutoSize = false;
            this.lSingle.Location = new System.Drawing.Point(12, 72);
            this.lSingle.Name = "lSingle";
            this.lSingle.Size = new System.Drawing.Size(376, 18);
            this.lSingle.TabIndex = 2;
            // 
            // pbSingle
            // 
            this.pbSingle.Location = new System.Drawing.Point(12, 96);
            this.pbSingle.Name = "pbSingle";
            this.pbSingle.Size = new System.Drawing.Size(376, 24);
            this.pbSingle.TabIndex = 3;
            // 
            // MultiProgressDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 132);
            this.Controls.Add(this.lTotal);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.lSingle);
            this.Controls.Add(this.pbSingle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiProgressDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
