namespace QuickCalc
{
    partial class SplashDlg
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashDlg));
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.lCopyRight = new Telerik.WinControls.UI.RadLabel();
            this.lStatus = new Telerik.WinControls.UI.RadLabel();
            this.pbLoadAnim = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.lCopyRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadAnim)).BeginInit();
            this.SuspendLayout();
            // 
            // roundRectShapeForm
            // 
            this.roundRectShapeForm.Radius = 10;
            // 
            // lCopyRight
            // 
            this.lCopyRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lCopyRight.ForeColor = System.Drawing.Color.DarkGray;
            this.lCopyRight.Location = new System.Drawing.Point(34, 253);
            this.lCopyRight.Name = "lCopyRight";
            this.lCopyRight.Size = new System.Drawing.Size(181, 18);
            this.lCopyRight.TabIndex = 0;
            this.lCopyRight.Text = "©2018 Brightfield Labs";
            // 
            // lStatus
            // 
            this.lStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lStatus.AutoSize = false;
            this.lStatus.BackColor = System.Drawing.Color.Transparent;
            this.lStatus.ForeColor = System.Drawing.Color.DarkGray;
            this.lStatus.Location = new System.Drawing.Point(226, 253);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(177, 18);
            this.lStatus.TabIndex = 1;
            this.lStatus.Text = "...";
            this.lStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbLoadAnim
            // 
            this.pbLoadAnim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoadAnim.Location = new System.Drawing.Point(409, 253);
            this.pbLoadAnim.Name = "pbLoadAnim";
            this.pbLoadAnim.Size = new System.Drawing.Size(16, 16);
            this.pbLoadAnim.TabIndex = 2;
            this.pbLoadAnim.TabStop = false;
            // 
            // SplashDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderColor = System.Drawing.Color.Transparent;
            this.BorderWidth = 0;
            this.ClientSize = new System.Drawing.Size(464, 287);
            this.Controls.Add(this.pbLoadAnim);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.lCopyRight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashDlg";
            this.Shape = this.roundRectShapeForm;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuickCalc";
            this.Load += new System.EventHandler(this.SplashDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lCopyRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadAnim)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.UI.RadLabel lCopyRight;
        public Telerik.WinControls.UI.RadLabel lStatus;
        private System.Windows.Forms.PictureBox pbLoadAnim;
    }
}
