namespace QuickCalc
{
    partial class FactorChangePercentDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactorChangePercentDlg));
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            this.seValue = new Telerik.WinControls.UI.RadSpinEditor();
            this.ddPercentage = new Telerik.WinControls.UI.RadDropDownList();
            this.ddKeepOldFactor = new Telerik.WinControls.UI.RadDropDownList();
            this.lExample = new Telerik.WinControls.UI.RadLabel();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.lValue = new Telerik.WinControls.UI.RadLabel();
            this.lKeepOldFactor = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.seValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddKeepOldFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lExample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lKeepOldFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // seValue
            // 
            resources.ApplyResources(this.seValue, "seValue");
            this.seValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seValue.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.seValue.Minimum = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            this.seValue.Name = "seValue";
            this.seValue.RootElement.AccessibleDescription = null;
            this.seValue.RootElement.AccessibleName = null;
            this.seValue.TabStop = false;
            this.seValue.ValueChanged += new System.EventHandler(this.seValue_ValueChanged);
            // 
            // ddPercentage
            // 
            resources.ApplyResources(this.ddPercentage, "ddPercentage");
            this.ddPercentage.AutoCompleteDisplayMember = null;
            this.ddPercentage.AutoCompleteValueMember = null;
            this.ddPercentage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Prozentuell (- für Abzug)";
            radListDataItem2.Text = "Absolut";
            radListDataItem3.Text = "Multiplikator";
            this.ddPercentage.Items.Add(radListDataItem1);
            this.ddPercentage.Items.Add(radListDataItem2);
            this.ddPercentage.Items.Add(radListDataItem3);
            this.ddPercentage.Name = "ddPercentage";
            this.ddPercentage.RootElement.AccessibleDescription = null;
            this.ddPercentage.RootElement.AccessibleName = null;
            this.ddPercentage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddPercentage_SelectedIndexChanged);
            // 
            // ddKeepOldFactor
            // 
            resources.ApplyResources(this.ddKeepOldFactor, "ddKeepOldFactor");
            this.ddKeepOldFactor.AutoCompleteDisplayMember = null;
            this.ddKeepOldFactor.AutoCompleteValueMember = null;
            this.ddKeepOldFactor.DropDownMinSize = new System.Drawing.Size(250, 0);
            this.ddKeepOldFactor.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem4.Text = "Ersetzen und Original als Kommentar behalten";
            radListDataItem5.Text = "Ersetzen und Original entfernen";
            radListDataItem6.Text = "Original neuberechnen";
            this.ddKeepOldFactor.Items.Add(radListDataItem4);
            this.ddKeepOldFactor.Items.Add(radListDataItem5);
            this.ddKeepOldFactor.Items.Add(radListDataItem6);
            this.ddKeepOldFactor.Name = "ddKeepOldFactor";
            this.ddKeepOldFactor.RootElement.AccessibleDescription = null;
            this.ddKeepOldFactor.RootElement.AccessibleName = null;
            this.ddKeepOldFactor.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddKeepOldFactor_SelectedIndexChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddKeepOldFactor.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // lExample
            // 
            resources.ApplyResources(this.lExample, "lExample");
            this.lExample.Name = "lExample";
            this.lExample.RootElement.AccessibleDescription = null;
            this.lExample.RootElement.AccessibleName = null;
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.RootElement.AccessibleDescription = null;
            this.btOK.RootElement.AccessibleName = null;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.RootElement.AccessibleDescription = null;
            this.btCancel.RootElement.AccessibleName = null;
            // 
            // lValue
            // 
            resources.ApplyResources(this.lValue, "lValue");
            this.lValue.Name = "lValue";
            this.lValue.RootElement.AccessibleDescription = null;
            this.lValue.RootElement.AccessibleName = null;
            // 
            // lKeepOldFactor
            // 
            resources.ApplyResources(this.lKeepOldFactor, "lKeepOldFactor");
            this.lKeepOldFactor.Name = "lKeepOldFactor";
            this.lKeepOldFactor.RootElement.AccessibleDescription = null;
            this.lKeepOldFactor.RootElement.AccessibleName = null;
            // 
            // FactorChangePercentDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lKeepOldFactor);
            this.Controls.Add(this.lValue);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.lExample);
            this.Controls.Add(this.ddKeepOldFactor);
            this.Controls.Add(this.ddPercentage);
            this.Controls.Add(this.seValue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FactorChangePercentDlg";
            this.RootElement.AccessibleDescription = null;
            this.RootElement.AccessibleName = null;
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(405, 155);
            ((System.ComponentModel.ISupportInitialize)(this.seValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddKeepOldFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lExample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lKeepOldFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadSpinEditor seValue;
        private Telerik.WinControls.UI.RadDropDownList ddPercentage;
        private Telerik.WinControls.UI.RadDropDownList ddKeepOldFactor;
        private Telerik.WinControls.UI.RadLabel lExample;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLabel lValue;
        private Telerik.WinControls.UI.RadLabel lKeepOldFactor;
    }
}
