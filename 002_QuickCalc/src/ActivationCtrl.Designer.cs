namespace QuickCalc {
    partial class ActivationCtrl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.gbActivation = new Telerik.WinControls.UI.RadGroupBox();
            this.lSerialNumber = new Telerik.WinControls.UI.RadLabel();
            this.tbSerialNumber = new Telerik.WinControls.UI.RadTextBox();
            this.btActivate = new Telerik.WinControls.UI.RadButton();
            this.cbKeepOnThisComputer = new Telerik.WinControls.UI.RadCheckBox();
            this.lActivationResult = new Telerik.WinControls.UI.RadLabel();
            this.gbActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbActivation
            // 
            this.gbActivation.Controls.Add(this.lSerialNumber);
            this.gbActivation.Controls.Add(this.tbSerialNumber);
            this.gbActivation.Controls.Add(this.btActivate);
            this.gbActivation.Controls.Add(this.cbKeepOnThisComputer);
            this.gbActivation.Controls.Add(this.lActivationResult);
            this.gbActivation.HeaderText = "gbActivation";
            this.gbActivation.Location = new System.Drawing.Point(10, 10);
            this.gbActivation.Name = "gbActivation";
            this.gbActivation.Size = new System.Drawing.Size(500, 140);
            // 
            // lSerialNumber
            // 
            this.lSerialNumber.Location = new System.Drawing.Point(10, 28);
            this.lSerialNumber.Name = "lSerialNumber";
            this.lSerialNumber.Size = new System.Drawing.Size(120, 18);
            this.lSerialNumber.Text = "lSerialNumber";
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Location = new System.Drawing.Point(140, 26);
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.Size = new System.Drawing.Size(230, 20);
            // 
            // btActivate
            // 
            this.btActivate.Location = new System.Drawing.Point(380, 24);
            this.btActivate.Name = "btActivate";
            this.btActivate.Size = new System.Drawing.Size(110, 24);
            this.btActivate.Text = "btActivate";
            this.btActivate.Click += new System.EventHandler(this.btActivate_Click);
            // 
            // cbKeepOnThisComputer
            // 
            this.cbKeepOnThisComputer.Location = new System.Drawing.Point(140, 56);
            this.cbKeepOnThisComputer.Name = "cbKeepOnThisComputer";
            this.cbKeepOnThisComputer.Size = new System.Drawing.Size(230, 18);
            this.cbKeepOnThisComputer.Text = "cbKeepOnThisComputer";
            this.cbKeepOnThisComputer.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbKeepOnThisComputer_ToggleStateChanged);
            // 
            // lActivationResult
            // 
            this.lActivationResult.Location = new System.Drawing.Point(10, 90);
            this.lActivationResult.Name = "lActivationResult";
            this.lActivationResult.Size = new System.Drawing.Size(480, 18);
            // 
            // ActivationCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbActivation);
            this.Name = "ActivationCtrl";
            this.Size = new System.Drawing.Size(520, 160);
            this.Load += new System.EventHandler(this.ActivationCtrl_Load);
            this.gbActivation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbActivation;
        private Telerik.WinControls.UI.RadLabel lSerialNumber;
        private Telerik.WinControls.UI.RadTextBox tbSerialNumber;
        private Telerik.WinControls.UI.RadButton btActivate;
        private Telerik.WinControls.UI.RadCheckBox cbKeepOnThisComputer;
        private Telerik.WinControls.UI.RadLabel lActivationResult;
    }
}
