namespace QuickCalc
{
    partial class ElementAttributesDlg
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementAttributesDlg));
            this.tbShortText = new Telerik.WinControls.UI.RadTextBox();
            this.lShortText = new Telerik.WinControls.UI.RadLabel();
            this.lLongText = new Telerik.WinControls.UI.RadLabel();
            this.tbLongText = new Telerik.WinControls.UI.RadTextBox();
            this.lUnit = new Telerik.WinControls.UI.RadLabel();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.lCategory = new Telerik.WinControls.UI.RadLabel();
            this.ddUnit = new Telerik.WinControls.UI.RadDropDownList();
            this.ddCategory = new Telerik.WinControls.UI.RadDropDownList();
            this.ssElementColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.lElementName = new RadCopyLabel();
            this.btEditName = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbShortText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lShortText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssElementColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lElementName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbShortText
            // 
            resources.ApplyResources(this.tbShortText, "tbShortText");
            this.tbShortText.Name = "tbShortText";
            this.tbShortText.TextChanged += new System.EventHandler(this.tbShortText_TextChanged);
            // 
            // lShortText
            // 
            resources.ApplyResources(this.lShortText, "lShortText");
            this.lShortText.Name = "lShortText";
            // 
            // lLongText
            // 
            resources.ApplyResources(this.lLongText, "lLongText");
            this.lLongText.Name = "lLongText";
            // 
            // tbLongText
            // 
            resources.ApplyResources(this.tbLongText, "tbLongText");
            this.tbLongText.Multiline = true;
            this.tbLongText.Name = "tbLongText";
            // 
            // lUnit
            // 
            resources.ApplyResources(this.lUnit, "lUnit");
            this.lUnit.Name = "lUnit";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lCategory
            // 
            resources.ApplyResources(this.lCategory, "lCategory");
            this.lCategory.Name = "lCategory";
            // 
            // ddUnit
            // 
            resources.ApplyResources(this.ddUnit, "ddUnit");
            this.ddUnit.DropDownMinSize = new System.Drawing.Size(100, 0);
            this.ddUnit.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddUnit.Name = "ddUnit";
            this.ddUnit.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddUnit_SelectedIndexChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddUnit.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // ddCategory
            // 
            this.ddCategory.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddCategory, "ddCategory");
            this.ddCategory.Name = "ddCategory";
            this.ddCategory.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCategory_SelectedIndexChanged);
            // 
            // ssElementColorStrip
            // 
            resources.ApplyResources(this.ssElementColorStrip, "ssElementColorStrip");
            this.ssElementColorStrip.EnableTheming = false;
            this.ssElementColorStrip.Name = "ssElementColorStrip";
            // 
            // lElementName
            // 
            resources.ApplyResources(this.lElementName, "lElementName");
            this.lElementName.Name = "lElementName";
            // 
            // btEditName
            // 
            resources.ApplyResources(this.btEditName, "btEditName");
            this.btEditName.Name = "btEditName";
            this.btEditName.Click += new System.EventHandler(this.btEditName_Click);
            // 
            // ElementAttributesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btEditName);
            this.Controls.Add(this.lElementName);
            this.Controls.Add(this.ssElementColorStrip);
            this.Controls.Add(this.ddCategory);
            this.Controls.Add(this.ddUnit);
            this.Controls.Add(this.lCategory);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.lLongText);
            this.Controls.Add(this.lShortText);
            this.Controls.Add(this.tbLongText);
            this.Controls.Add(this.tbShortText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElementAttributesDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RootElementDlg_FormClosing);
            this.Load += new System.EventHandler(this.ElementAttributesDlg_Load);
            this.Shown += new System.EventHandler(this.RootElementDlg_Shown);
            this.Move += new System.EventHandler(this.RootElementDlg_Move);
            this.Resize += new System.EventHandler(this.RootElementDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tbShortText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lShortText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssElementColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lElementName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadTextBox tbShortText;
        private Telerik.WinControls.UI.RadLabel lShortText;
        private Telerik.WinControls.UI.RadLabel lLongText;
        private Telerik.WinControls.UI.RadTextBox tbLongText;
        private Telerik.WinControls.UI.RadLabel lUnit;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLabel lCategory;
        private Telerik.WinControls.UI.RadDropDownList ddUnit;
        private Telerik.WinControls.UI.RadDropDownList ddCategory;
        private Telerik.WinControls.UI.RadStatusStrip ssElementColorStrip;
        private RadCopyLabel lElementName;
        private Telerik.WinControls.UI.RadButton btEditName;
    }
}
