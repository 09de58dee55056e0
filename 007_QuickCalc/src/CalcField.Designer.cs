namespace QuickCalc
{
    partial class CalcField
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lValue = new Telerik.WinControls.UI.RadLabel();
            this.btOpenCalcMassDlg = new Telerik.WinControls.UI.RadButton();
            this.lValueLabel = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenCalcMassDlg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValueLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // lValue
            // 
            this.lValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lValue.AutoSize = false;
            this.lValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lValue.Location = new System.Drawing.Point(132, 3);
            this.lValue.Name = "lValue";
            this.lValue.Size = new System.Drawing.Size(61, 18);
            this.lValue.TabIndex = 0;
            this.lValue.Text = "0.00";
            this.lValue.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btOpenCalcMassDlg
            // 
            this.btOpenCalcMassDlg.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btOpenCalcMassDlg.Location = new System.Drawing.Point(199, 0);
            this.btOpenCalcMassDlg.Name = "btOpenCalcMassDlg";
            this.btOpenCalcMassDlg.Size = new System.Drawing.Size(40, 24);
            this.btOpenCalcMassDlg.TabIndex = 1;
            this.btOpenCalcMassDlg.Text = "...";
            this.btOpenCalcMassDlg.Click += new System.EventHandler(this.btOpenCalcMassDlg_Click);
            // 
            // lValueLabel
            // 
            this.lValueLabel.Location = new System.Drawing.Point(3, 3);
            this.lValueLabel.Name = "lValueLabel";
            this.lValueLabel.Size = new System.Drawing.Size(60, 18);
            this.lValueLabel.TabIndex = 2;
            this.lValueLabel.Text = "ValueLabel";
            // 
            // CalcField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lValueLabel);
            this.Controls.Add(this.btOpenCalcMassDlg);
            this.Controls.Add(this.lValue);
            this.Name = "CalcField";
            this.Size = new System.Drawing.Size(239, 24);
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOpenCalcMassDlg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValueLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lValue;
        private Telerik.WinControls.UI.RadButton btOpenCalcMassDlg;
        private Telerik.WinControls.UI.RadLabel lValueLabel;
    }
}
