namespace QuickCalc
{
    partial class DBSelectionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton btSetupSQL;
        private Telerik.WinControls.UI.RadTextBox tbConnString;
        private Telerik.WinControls.UI.RadRadioButton rbDBinServer;
        private Telerik.WinControls.UI.RadRadioButton rbDBinFile;
        private Telerik.WinControls.UI.RadButton btChooseDBFile;
        private Telerik.WinControls.UI.RadTextBox tbDBPath;
        private Telerik.WinControls.UI.RadDropDownList ddPrevDBs;
        private Telerik.WinControls.UI.RadLabel lPrevSelDBs;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btNewDBFile;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBSelectionDlg));
            this.btSetupSQL = new Telerik.WinControls.UI.RadButton();
            this.tbConnString = new Telerik.WinControls.UI.RadTextBox();
            this.rbDBinServer = new Telerik.WinControls.UI.RadRadioButton();
            this.rbDBinFile = new Telerik.WinControls.UI.RadRadioButton();
            this.btChooseDBFile = new Telerik.WinControls.UI.RadButton();
            this.tbDBPath = new Telerik.WinControls.UI.RadTextBox();
            this.ddPrevDBs = new Telerik.WinControls.UI.RadDropDownList();
            this.lPrevSelDBs = new Telerik.WinControls.UI.RadLabel();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btNewDBFile = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btSetupSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDBinServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDBinFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseDBFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDBPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddPrevDBs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrevSelDBs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewDBFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btSetupSQL
            // 
            resources.ApplyResources(this.btSetupSQL, "btSetupSQL");
            this.btSetupSQL.Name = "btSetupSQL";
            this.btSetupSQL.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btSetupSQL.RootElement.Alignment")));
            this.btSetupSQL.RootElement.AngleTransform = ((float)(resources.GetObject("btSetupSQL.RootElement.AngleTransform")));
            this.btSetupSQL.RootElement.FlipText = ((bool)(resources.GetObject("btSetupSQL.RootElement.FlipText")));
            this.btSetupSQL.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btSetupSQL.RootElement.Margin")));
            this.btSetupSQL.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btSetupSQL.RootElement.TextOrientation")));
            this.btSetupSQL.Click += new System.EventHandler(this.btSetupSQL_Click);
            // 
            // tbConnString
            // 
            resources.ApplyResources(this.tbConnString, "tbConnString");
            this.tbConnString.Name = "tbConnString";
            this.tbConnString.ReadOnly = true;
            this.tbConnString.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tbConnString.RootElement.Alignment")));
            this.tbConnString.RootElement.AngleTransform = ((float)(resources.GetObject("tbConnString.RootElement.AngleTransform")));
            this.tbConnString.RootElement.FlipText = ((bool)(resources.GetObject("tbConnString.RootElement.FlipText")));
            this.tbConnString.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tbConnString.RootElement.Margin")));
            this.tbConnString.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbConnString.RootElement.TextOrientation")));
            // 
            // rbDBinServer
            // 
            resources.ApplyResources(this.rbDBinServer, "rbDBinServer");
            this.rbDBinServer.Name = "rbDBinServer";
            this.rbDBinServer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDBinServer.RootElement.Alignment")));
            this.rbDBinServer.RootElement.AngleTransform = ((float)(resources.GetObject("rbDBinServer.RootElement.AngleTransform")));
            this.rbDBinServer.RootElement.FlipText = ((bool)(resources.GetObject("rbDBinServer.RootElement.FlipText")));
            this.rbDBinServer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbDBinServer.RootElement.Margin")));
            this.rbDBinServer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbDBinServer.RootElement.TextOrientation")));
            this.rbDBinServer.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbDBinServer_ToggleStateChanged);
            // 
            // rbDBinFile
            // 
            resources.ApplyResources(this.rbDBinFile, "rbDBinFile");
            this.rbDBinFile.Name = "rbDBinFile";
            this.rbDBinFile.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDBinFile.RootElement.Alignment")));
            this.rbDBinFile.RootElement.AngleTransform = ((float)(resources.GetObject("rbDBinFile.RootElement.AngleTransform")));
            this.rbDBinFile.RootElement.FlipText = ((bool)(resources.GetObject("rbDBinFile.RootElement.FlipText")));
            this.rbDBinFile.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbDBinFile.RootElement.Margin")));
            this.rbDBinFile.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbDBinFile.RootElement.TextOrientation")));
            this.rbDBinFile.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbDBinFile_ToggleStateChanged);
            // 
            // btChooseDBFile
            // 
            resources.ApplyResources(this.btChooseDBFile, "btChooseDBFile");
            this.btChooseDBFile.Name = "btChooseDBFile";
            this.btChooseDBFile.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btChooseDBFile.RootElement.Alignment")));
            this.btChooseDBFile.RootElement.AngleTransform = ((float)(resources.GetObject("btChooseDBFile.RootElement.AngleTransform")));
            this.btChooseDBFile.RootElement.FlipText = ((bool)(resources.GetObject("btChooseDBFile.RootElement.FlipText")));
            this.btChooseDBFile.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btChooseDBFile.RootElement.Margin")));
            this.btChooseDBFile.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btChooseDBFile.RootElement.TextOrientation")));
            this.btChooseDBFile.Click += new System.EventHandler(this.btChooseDBFile_Click);
            // 
            // tbDBPath
            // 
            resources.ApplyResources(this.tbDBPath, "tbDBPath");
            this.tbDBPath.Name = "tbDBPath";
            this.tbDBPath.ReadOnly = true;
            this.tbDBPath.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tbDBPath.RootElement.Alignment")));
            this.tbDBPath.RootElement.AngleTransform = ((float)(resources.GetObject("tbDBPath.RootElement.AngleTransform")));
            this.tbDBPath.RootElement.FlipText = ((bool)(resources.GetObject("tbDBPath.RootElement.FlipText")));
            this.tbDBPath.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tbDBPath.RootElement.Margin")));
            this.tbDBPath.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbDBPath.RootElement.TextOrientation")));
            // 
            // ddPrevDBs
            // 
            resources.ApplyResources(this.ddPrevDBs, "ddPrevDBs");
            this.ddPrevDBs.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.ddPrevDBs.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddPrevDBs.Name = "ddPrevDBs";
            this.ddPrevDBs.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ddPrevDBs.RootElement.Alignment")));
            this.ddPrevDBs.RootElement.AngleTransform = ((float)(resources.GetObject("ddPrevDBs.RootElement.AngleTransform")));
            this.ddPrevDBs.RootElement.FlipText = ((bool)(resources.GetObject("ddPrevDBs.RootElement.FlipText")));
            this.ddPrevDBs.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ddPrevDBs.RootElement.Margin")));
            this.ddPrevDBs.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ddPrevDBs.RootElement.TextOrientation")));
            this.ddPrevDBs.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddPrevDBs_SelectedIndexChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.ddPrevDBs.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // lPrevSelDBs
            // 
            resources.ApplyResources(this.lPrevSelDBs, "lPrevSelDBs");
            this.lPrevSelDBs.Name = "lPrevSelDBs";
            this.lPrevSelDBs.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lPrevSelDBs.RootElement.Alignment")));
            this.lPrevSelDBs.RootElement.AngleTransform = ((float)(resources.GetObject("lPrevSelDBs.RootElement.AngleTransform")));
            this.lPrevSelDBs.RootElement.FlipText = ((bool)(resources.GetObject("lPrevSelDBs.RootElement.FlipText")));
            this.lPrevSelDBs.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lPrevSelDBs.RootElement.Margin")));
            this.lPrevSelDBs.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lPrevSelDBs.RootElement.TextOrientation")));
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.RootElement.Alignment")));
            this.btCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btCancel.RootElement.AngleTransform")));
            this.btCancel.RootElement.FlipText = ((bool)(resources.GetObject("btCancel.RootElement.FlipText")));
            this.btCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btCancel.RootElement.Margin")));
            this.btCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btCancel.RootElement.TextOrientation")));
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
            // btNewDBFile
            // 
            resources.ApplyResources(this.btNewDBFile, "btNewDBFile");
            this.btNewDBFile.Name = "btNewDBFile";
            this.btNewDBFile.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btNewDBFile.RootElement.Alignment")));
            this.btNewDBFile.RootElement.AngleTransform = ((float)(resources.GetObject("btNewDBFile.RootElement.AngleTransform")));
            this.btNewDBFile.RootElement.FlipText = ((bool)(resources.GetObject("btNewDBFile.RootElement.FlipText")));
            this.btNewDBFile.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btNewDBFile.RootElement.Margin")));
            this.btNewDBFile.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btNewDBFile.RootElement.TextOrientation")));
            this.btNewDBFile.Click += new System.EventHandler(this.btNewDBFile_Click);
            // 
            // DBSelectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btNewDBFile);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lPrevSelDBs);
            this.Controls.Add(this.ddPrevDBs);
            this.Controls.Add(this.btSetupSQL);
            this.Controls.Add(this.tbConnString);
            this.Controls.Add(this.rbDBinServer);
            this.Controls.Add(this.rbDBinFile);
            this.Controls.Add(this.btChooseDBFile);
            this.Controls.Add(this.tbDBPath);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBSelectionDlg";
            // 
            // 
            // 
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("DBSelectionDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("DBSelectionDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("DBSelectionDlg.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("DBSelectionDlg.RootElement.Margin")));
            this.RootElement.MaxSize = new System.Drawing.Size(402, 260);
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("DBSelectionDlg.RootElement.TextOrientation")));
            ((System.ComponentModel.ISupportInitialize)(this.btSetupSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDBinServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDBinFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseDBFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDBPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddPrevDBs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPrevSelDBs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewDBFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
