namespace QuickCalc
{
    partial class CategorySearchDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategorySearchDlg));
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.ddCategoryList = new Telerik.WinControls.UI.RadDropDownList();
            this.mapCategories = new DotNetOpenSource.Controls.ImageMap();
            this.lChooseGraphically = new Telerik.WinControls.UI.RadLabel();
            this.lChooseList = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategoryList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lChooseGraphically)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lChooseList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // btOK
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.RootElement.AccessibleDescription = resources.GetString("btOK.RootElement.AccessibleDescription");
            this.btOK.RootElement.AccessibleName = resources.GetString("btOK.RootElement.AccessibleName");
            this.btOK.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.RootElement.Alignment")));
            this.btOK.RootElement.AngleTransform = ((float)(resources.GetObject("btOK.RootElement.AngleTransform")));
            this.btOK.RootElement.FlipText = ((bool)(resources.GetObject("btOK.RootElement.FlipText")));
            this.btOK.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btOK.RootElement.Margin")));
            this.btOK.RootElement.Text = resources.GetString("btOK.RootElement.Text");
            this.btOK.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btOK.RootElement.TextOrientation")));
            // btCancel
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.RootElement.AccessibleDescription = resources.GetString("btCancel.RootElement.AccessibleDescription");
            this.btCancel.RootElement.AccessibleName = resources.GetString("btCancel.RootElement.AccessibleName");
            this.btCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.RootElement.Alignment")));
            this.btCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btCancel.RootElement.AngleTransform")));
            this.btCancel.RootElement.FlipText = ((bool)(resources.GetObject("btCancel.RootElement.FlipText")));
            this.btCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btCancel.RootElement.Margin")));
            this.btCancel.RootElement.Text = resources.GetString("btCancel.RootElement.Text");
            this.btCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btCancel.RootElement.TextOrientation")));
            // ddCategoryList
            this.ddCategoryList.AllowShowFocusCues = false;
            resources.ApplyResources(this.ddCategoryList, "ddCategoryList");
            this.ddCategoryList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddCategoryList.Name = "ddCategoryList";
            this.ddCategoryList.RootElement.AccessibleDescription = resources.GetString("ddCategoryList.RootElement.AccessibleDescription");
            this.ddCategoryList.RootElement.AccessibleName = resources.GetString("ddCategoryList.RootElement.AccessibleName");
            this.ddCategoryList.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ddCategoryList.RootElement.Alignment")));
            this.ddCategoryList.RootElement.AngleTransform = ((float)(resources.GetObject("ddCategoryList.RootElement.AngleTransform")));
            this.ddCategoryList.RootElement.FlipText = ((bool)(resources.GetObject("ddCategoryList.RootElement.FlipText")));
            this.ddCategoryList.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ddCategoryList.RootElement.Margin")));
            this.ddCategoryList.RootElement.Text = resources.GetString("ddCategoryList.RootElement.Text");
            this.ddCategoryList.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ddCategoryList.RootElement.TextOrientation")));
            this.ddCategoryList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCategoryList_SelectedIndexChanged);
            // mapCategories
            resources.ApplyResources(this.mapCategories, "mapCategories");
            this.mapCategories.Image = null;
            this.mapCategories.Name = "mapCategories";
            // lChooseGraphically
            resources.ApplyResources(this.lChooseGraphically, "lChooseGraphically");
            this.lChooseGraphically.Name = "lChooseGraphically";
            this.lChooseGraphically.RootElement.AccessibleDescription = resources.GetString("lChooseGraphically.RootElement.AccessibleDescription");
            this.lChooseGraphically.RootElement.AccessibleName = resources.GetString("lChooseGraphically.RootElement.AccessibleName");
            this.lChooseGraphically.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lChooseGraphically.RootElement.Alignment")));
            this.lChooseGraphically.RootElement.AngleTransform = ((float)(resources.GetObject("lChooseGraphically.RootElement.AngleTransform")));
            this.lChooseGraphically.RootElement.FlipText = ((bool)(resources.GetObject("lChooseGraphically.RootElement.FlipText")));
            this.lChooseGraphically.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lChooseGraphically.RootElement.Margin")));
            this.lChooseGraphically.RootElement.Text = resources.GetString("lChooseGraphically.RootElement.Text");
            this.lChooseGraphically.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lChooseGraphically.RootElement.TextOrientation")));
            // lChooseList
            resources.ApplyResources(this.lChooseList, "lChooseList");
            this.lChooseList.Name = "lChooseList";
            this.lChooseList.RootElement.AccessibleDescription = resources.GetString("lChooseList.RootElement.AccessibleDescription");
            this.lChooseList.RootElement.AccessibleName = resources.GetString("lChooseList.RootElement.AccessibleName");
            this.lChooseList.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lChooseList.RootElement.Alignment")));
            this.lChooseList.RootElement.AngleTransform = ((float)(resources.GetObject("lChooseList.RootElement.AngleTransform")));
            this.lChooseList.RootElement.FlipText = ((bool)(resources.GetObject("lChooseList.RootElement.FlipText")));
            this.lChooseList.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lChooseList.RootElement.Margin")));
            this.lChooseList.RootElement.Text = resources.GetString("lChooseList.RootElement.Text");
            this.lChooseList.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lChooseList.RootElement.TextOrientation")));
            // CategorySearchDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lChooseList);
            this.Controls.Add(this.lChooseGraphically);
            this.Controls.Add(this.ddCategoryList);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.mapCategories);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategorySearchDlg";
            this.RootElement.AccessibleDescription = resources.GetString("CategorySearchDlg.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("CategorySearchDlg.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("CategorySearchDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("CategorySearchDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("CategorySearchDlg.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("CategorySearchDlg.RootElement.Margin")));
            this.RootElement.MaxSize = new System.Drawing.Size(636, 723);
            this.RootElement.Text = resources.GetString("CategorySearchDlg.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("CategorySearchDlg.RootElement.TextOrientation")));
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.CategorySearchDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategoryList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lChooseGraphically)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lChooseList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DotNetOpenSource.Controls.ImageMap mapCategories;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadDropDownList ddCategoryList;
        private Telerik.WinControls.UI.RadLabel lChooseGraphically;
        private Telerik.WinControls.UI.RadLabel lChooseList;
    }
}
