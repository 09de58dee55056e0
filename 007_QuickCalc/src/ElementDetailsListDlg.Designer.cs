namespace QuickCalc
{
    partial class ElementDetailsListDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementDetailsListDlg));
            this.gvElements = new QCRadUI.QCRadGridView();
            this.lHeader = new Telerik.WinControls.UI.RadLabel();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.tbFactorString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lFactorString = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFactorString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFactorString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvElements
            // 
            resources.ApplyResources(this.gvElements, "gvElements");
            this.gvElements.Name = "gvElements";
            this.gvElements.RootElement.AccessibleDescription = resources.GetString("gvElements.RootElement.AccessibleDescription");
            this.gvElements.RootElement.AccessibleName = resources.GetString("gvElements.RootElement.AccessibleName");
            this.gvElements.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gvElements.RootElement.Alignment")));
            this.gvElements.RootElement.AngleTransform = ((float)(resources.GetObject("gvElements.RootElement.AngleTransform")));
            this.gvElements.RootElement.FlipText = ((bool)(resources.GetObject("gvElements.RootElement.FlipText")));
            this.gvElements.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gvElements.RootElement.Margin")));
            this.gvElements.RootElement.Text = resources.GetString("gvElements.RootElement.Text");
            this.gvElements.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("gvElements.RootElement.TextOrientation")));
            this.gvElements.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvElements_RowFormatting);
            this.gvElements.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvElements_CellFormatting);
            this.gvElements.SelectionChanged += new System.EventHandler(this.gvElements_SelectionChanged);
            this.gvElements.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.gvElements_DataBindingComplete);
            // 
            // lHeader
            // 
            resources.ApplyResources(this.lHeader, "lHeader");
            this.lHeader.Name = "lHeader";
            // 
            // 
            // 
            this.lHeader.RootElement.AccessibleDescription = resources.GetString("lHeader.RootElement.AccessibleDescription");
            this.lHeader.RootElement.AccessibleName = resources.GetString("lHeader.RootElement.AccessibleName");
            this.lHeader.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lHeader.RootElement.Alignment")));
            this.lHeader.RootElement.AngleTransform = ((float)(resources.GetObject("lHeader.RootElement.AngleTransform")));
            this.lHeader.RootElement.FlipText = ((bool)(resources.GetObject("lHeader.RootElement.FlipText")));
            this.lHeader.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lHeader.RootElement.Margin")));
            this.lHeader.RootElement.Text = resources.GetString("lHeader.RootElement.Text");
            this.lHeader.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lHeader.RootElement.TextOrientation")));
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.RootElement.AccessibleDescription = resources.GetString("btClose.RootElement.AccessibleDescription");
            this.btClose.RootElement.AccessibleName = resources.GetString("btClose.RootElement.AccessibleName");
            this.btClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btClose.RootElement.Alignment")));
            this.btClose.RootElement.AngleTransform = ((float)(resources.GetObject("btClose.RootElement.AngleTransform")));
            this.btClose.RootElement.FlipText = ((bool)(resources.GetObject("btClose.RootElement.FlipText")));
            this.btClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btClose.RootElement.Margin")));
            this.btClose.RootElement.Text = resources.GetString("btClose.RootElement.Text");
            this.btClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btClose.RootElement.TextOrientation")));
            // 
            // tbFactorString
            // 
            resources.ApplyResources(this.tbFactorString, "tbFactorString");
            this.tbFactorString.IsReadOnly = true;
            this.tbFactorString.Multiline = true;
            this.tbFactorString.Name = "tbFactorString";
            // 
            // 
            // 
            this.tbFactorString.RootElement.AccessibleDescription = resources.GetString("tbFactorString.RootElement.AccessibleDescription");
            this.tbFactorString.RootElement.AccessibleName = resources.GetString("tbFactorString.RootElement.AccessibleName");
            this.tbFactorString.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tbFactorString.RootElement.Alignment")));
            this.tbFactorString.RootElement.AngleTransform = ((float)(resources.GetObject("tbFactorString.RootElement.AngleTransform")));
            this.tbFactorString.RootElement.FlipText = ((bool)(resources.GetObject("tbFactorString.RootElement.FlipText")));
            this.tbFactorString.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tbFactorString.RootElement.Margin")));
            this.tbFactorString.RootElement.Text = resources.GetString("tbFactorString.RootElement.Text");
            this.tbFactorString.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbFactorString.RootElement.TextOrientation")));
            // 
            // lFactorString
            // 
            resources.ApplyResources(this.lFactorString, "lFactorString");
            this.lFactorString.Name = "lFactorString";
            // 
            // 
            // 
            this.lFactorString.RootElement.AccessibleDescription = resources.GetString("lFactorString.RootElement.AccessibleDescription");
            this.lFactorString.RootElement.AccessibleName = resources.GetString("lFactorString.RootElement.AccessibleName");
            this.lFactorString.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lFactorString.RootElement.Alignment")));
            this.lFactorString.RootElement.AngleTransform = ((float)(resources.GetObject("lFactorString.RootElement.AngleTransform")));
            this.lFactorString.RootElement.FlipText = ((bool)(resources.GetObject("lFactorString.RootElement.FlipText")));
            this.lFactorString.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lFactorString.RootElement.Margin")));
            this.lFactorString.RootElement.Text = resources.GetString("lFactorString.RootElement.Text");
            this.lFactorString.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lFactorString.RootElement.TextOrientation")));
            // 
            // ElementDetailsListDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lFactorString);
            this.Controls.Add(this.tbFactorString);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.gvElements);
            this.Name = "ElementDetailsListDlg";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = resources.GetString("ElementDetailsListDlg.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("ElementDetailsListDlg.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ElementDetailsListDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("ElementDetailsListDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("ElementDetailsListDlg.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ElementDetailsListDlg.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("ElementDetailsListDlg.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ElementDetailsListDlg.RootElement.TextOrientation")));
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFactorString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFactorString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private QCRadUI.QCRadGridView gvElements;
        private Telerik.WinControls.UI.RadLabel lHeader;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadTextBoxControl tbFactorString;
        private Telerik.WinControls.UI.RadLabel lFactorString;
    }
}
