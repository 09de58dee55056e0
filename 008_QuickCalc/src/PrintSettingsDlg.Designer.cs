namespace QuickCalc
{
    partial class PrintSettingsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsDlg));
            this.lStyleName = new Telerik.WinControls.UI.RadLabel();
            this.btEditFont = new Telerik.WinControls.UI.RadButton();
            this.cbColor = new Telerik.WinControls.UI.RadColorBox();
            this.cbBGColor = new Telerik.WinControls.UI.RadColorBox();
            this.lColor = new Telerik.WinControls.UI.RadLabel();
            this.lBGColor = new Telerik.WinControls.UI.RadLabel();
            this.tbPreview = new Telerik.WinControls.UI.RadTextBox();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.lStyleInfo = new Telerik.WinControls.UI.RadLabel();
            this.btEditAdvanced = new Telerik.WinControls.UI.RadButton();
            this.ddStyles = new Telerik.WinControls.UI.RadListControl();
            this.btReset = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lStyleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBGColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lBGColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStyleInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddStyles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lStyleName
            // 
            resources.ApplyResources(this.lStyleName, "lStyleName");
            this.lStyleName.Name = "lStyleName";
            this.lStyleName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lStyleName.RootElement.Alignment")));
            this.lStyleName.RootElement.AngleTransform = ((float)(resources.GetObject("lStyleName.RootElement.AngleTransform")));
            this.lStyleName.RootElement.FlipText = ((bool)(resources.GetObject("lStyleName.RootElement.FlipText")));
            this.lStyleName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lStyleName.RootElement.Margin")));
            this.lStyleName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lStyleName.RootElement.TextOrientation")));
            // 
            // btEditFont
            // 
            resources.ApplyResources(this.btEditFont, "btEditFont");
            this.btEditFont.Name = "btEditFont";
            this.btEditFont.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btEditFont.RootElement.Alignment")));
            this.btEditFont.RootElement.AngleTransform = ((float)(resources.GetObject("btEditFont.RootElement.AngleTransform")));
            this.btEditFont.RootElement.FlipText = ((bool)(resources.GetObject("btEditFont.RootElement.FlipText")));
            this.btEditFont.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btEditFont.RootElement.Margin")));
            this.btEditFont.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btEditFont.RootElement.TextOrientation")));
            this.btEditFont.Click += new System.EventHandler(this.btEditFont_Click);
            // 
            // cbColor
            // 
            resources.ApplyResources(this.cbColor, "cbColor");
            this.cbColor.Name = "cbColor";
            this.cbColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cbColor.RootElement.Alignment")));
            this.cbColor.RootElement.AngleTransform = ((float)(resources.GetObject("cbColor.RootElement.AngleTransform")));
            this.cbColor.RootElement.FlipText = ((bool)(resources.GetObject("cbColor.RootElement.FlipText")));
            this.cbColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cbColor.RootElement.Margin")));
            this.cbColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cbColor.RootElement.TextOrientation")));
            this.cbColor.ValueChanged += new System.EventHandler(this.cbColor_ValueChanged);
            // 
            // cbBGColor
            // 
            resources.ApplyResources(this.cbBGColor, "cbBGColor");
            this.cbBGColor.Name = "cbBGColor";
            this.cbBGColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cbBGColor.RootElement.Alignment")));
            this.cbBGColor.RootElement.AngleTransform = ((float)(resources.GetObject("cbBGColor.RootElement.AngleTransform")));
            this.cbBGColor.RootElement.FlipText = ((bool)(resources.GetObject("cbBGColor.RootElement.FlipText")));
            this.cbBGColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cbBGColor.RootElement.Margin")));
            this.cbBGColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cbBGColor.RootElement.TextOrientation")));
            this.cbBGColor.ValueChanged += new System.EventHandler(this.cbBGColor_ValueChanged);
            // 
            // lColor
            // 
            resources.ApplyResources(this.lColor, "lColor");
            this.lColor.Name = "lColor";
            this.lColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lColor.RootElement.Alignment")));
            this.lColor.RootElement.AngleTransform = ((float)(resources.GetObject("lColor.RootElement.AngleTransform")));
            this.lColor.RootElement.FlipText = ((bool)(resources.GetObject("lColor.RootElement.FlipText")));
            this.lColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lColor.RootElement.Margin")));
            this.lColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lColor.RootElement.TextOrientation")));
            // 
            // lBGColor
            // 
            resources.ApplyResources(this.lBGColor, "lBGColor");
            this.lBGColor.Name = "lBGColor";
            this.lBGColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lBGColor.RootElement.Alignment")));
            this.lBGColor.RootElement.AngleTransform = ((float)(resources.GetObject("lBGColor.RootElement.AngleTransform")));
            this.lBGColor.RootElement.FlipText = ((bool)(resources.GetObject("lBGColor.RootElement.FlipText")));
            this.lBGColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lBGColor.RootElement.Margin")));
            this.lBGColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lBGColor.RootElement.TextOrientation")));
            // 
            // tbPreview
            // 
            resources.ApplyResources(this.tbPreview, "tbPreview");
            this.tbPreview.Multiline = true;
            this.tbPreview.Name = "tbPreview";
            this.tbPreview.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tbPreview.RootElement.Alignment")));
            this.tbPreview.RootElement.AngleTransform = ((float)(resources.GetObject("tbPreview.RootElement.AngleTransform")));
            this.tbPreview.RootElement.FlipText = ((bool)(resources.GetObject("tbPreview.RootElement.FlipText")));
            this.tbPreview.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tbPreview.RootElement.Margin")));
            this.tbPreview.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbPreview.RootElement.TextOrientation")));
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.RootElement.Alignment")));
            this.btOK.RootElement.AngleTransform = ((float)(resources.GetObject("btOK.RootElement.AngleTransform")));
            this.btOK.RootElement.FlipText = ((bool)(resources.GetObject("btOK.RootElement.FlipText")));
            this.btOK.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btOK.RootElement.Margin")));
            this.btOK.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btOK.RootElement.TextOrientation")));
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lStyleInfo
            // 
            resources.ApplyResources(this.lStyleInfo, "lStyleInfo");
            this.lStyleInfo.Name = "lStyleInfo";
            this.lStyleInfo.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lStyleInfo.RootElement.Alignment")));
            this.lStyleInfo.RootElement.AngleTransform = ((float)(resources.GetObject("lStyleInfo.RootElement.AngleTransform")));
            this.lStyleInfo.RootElement.FlipText = ((bool)(resources.GetObject("lStyleInfo.RootElement.FlipText")));
            this.lStyleInfo.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lStyleInfo.RootElement.Margin")));
            this.lStyleInfo.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lStyleInfo.RootElement.TextOrientation")));
            // 
            // btEditAdvanced
            // 
            resources.ApplyResources(this.btEditAdvanced, "btEditAdvanced");
            this.btEditAdvanced.Name = "btEditAdvanced";
            this.btEditAdvanced.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btEditAdvanced.RootElement.Alignment")));
            this.btEditAdvanced.RootElement.AngleTransform = ((float)(resources.GetObject("btEditAdvanced.RootElement.AngleTransform")));
            this.btEditAdvanced.RootElement.FlipText = ((bool)(resources.GetObject("btEditAdvanced.RootElement.FlipText")));
            this.btEditAdvanced.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btEditAdvanced.RootElement.Margin")));
            this.btEditAdvanced.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btEditAdvanced.RootElement.TextOrientation")));
            this.btEditAdvanced.Click += new System.EventHandler(this.btEditAdvanced_Click);
            // 
            // ddStyles
            // 
            resources.ApplyResources(this.ddStyles, "ddStyles");
            this.ddStyles.Name = "ddStyles";
            this.ddStyles.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ddStyles.RootElement.Alignment")));
            this.ddStyles.RootElement.AngleTransform = ((float)(resources.GetObject("ddStyles.RootElement.AngleTransform")));
            this.ddStyles.RootElement.FlipText = ((bool)(resources.GetObject("ddStyles.RootElement.FlipText")));
            this.ddStyles.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ddStyles.RootElement.Margin")));
            this.ddStyles.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ddStyles.RootElement.TextOrientation")));
            this.ddStyles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddStyles_SelectedIndexChanged);
            // 
            // btReset
            // 
            resources.ApplyResources(this.btReset, "btReset");
            this.btReset.Name = "btReset";
            this.btReset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btReset.RootElement.Alignment")));
            this.btReset.RootElement.AngleTransform = ((float)(resources.GetObject("btReset.RootElement.AngleTransform")));
            this.btReset.RootElement.FlipText = ((bool)(resources.GetObject("btReset.RootElement.FlipText")));
            this.btReset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btReset.RootElement.Margin")));
            this.btReset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btReset.RootElement.TextOrientation")));
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // PrintSettingsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.ddStyles);
            this.Controls.Add(this.btEditAdvanced);
            this.Controls.Add(this.lStyleInfo);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbPreview);
            this.Controls.Add(this.lBGColor);
            this.Controls.Add(this.lColor);
            this.Controls.Add(this.cbBGColor);
            this.Controls.Add(this.cbColor);
            this.Controls.Add(this.btEditFont);
            this.Controls.Add(this.lStyleName);
            this.MinimizeBox = false;
            this.Name = "PrintSettingsDlg";
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintSettingsDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("PrintSettingsDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("PrintSettingsDlg.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("PrintSettingsDlg.RootElement.Margin")));
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("PrintSettingsDlg.RootElement.TextOrientation")));
            ((System.ComponentModel.ISupportInitialize)(this.lStyleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBGColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lBGColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStyleInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddStyles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadLabel lStyleName;
        private Telerik.WinControls.UI.RadButton btEditFont;
        private Telerik.WinControls.UI.RadColorBox cbColor;
        private Telerik.WinControls.UI.RadColorBox cbBGColor;
        private Telerik.WinControls.UI.RadLabel lColor;
        private Telerik.WinControls.UI.RadLabel lBGColor;
        private Telerik.WinControls.UI.RadTextBox tbPreview;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadLabel lStyleInfo;
        private Telerik.WinControls.UI.RadButton btEditAdvanced;
        private Telerik.WinControls.UI.RadListControl ddStyles;
        private Telerik.WinControls.UI.RadButton btReset;
    }
}
