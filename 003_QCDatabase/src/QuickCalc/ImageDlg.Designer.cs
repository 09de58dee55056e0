namespace QuickCalc
{
    partial class ImageDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageDlg));
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.btAddImageToAssigned = new Telerik.WinControls.UI.RadButton();
            this.btDeleteImageFromAssigned = new Telerik.WinControls.UI.RadButton();
            this.tbImageDescription = new Telerik.WinControls.UI.RadTextBox();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lvAssignedImages = new Telerik.WinControls.UI.RadListView();
            this.pdfImage = new Telerik.WinControls.UI.RadPdfViewer();
            this.btPDFZoomOut = new Telerik.WinControls.UI.RadButton();
            this.btPDFZoomIn = new Telerik.WinControls.UI.RadButton();
            this.btSaveImage = new Telerik.WinControls.UI.RadButton();
            this.gbAssignedList = new Telerik.WinControls.UI.RadGroupBox();
            this.btMoveDown = new Telerik.WinControls.UI.RadButton();
            this.btMoveUp = new Telerik.WinControls.UI.RadButton();
            this.btReplaceAssigned = new Telerik.WinControls.UI.RadButton();
            this.gbPreview = new Telerik.WinControls.UI.RadGroupBox();
            this.gbAvailableList = new Telerik.WinControls.UI.RadGroupBox();
            this.btDeleteUnusedAvailableImages = new Telerik.WinControls.UI.RadButton();
            this.btAddAvailableImageFromClipboard = new Telerik.WinControls.UI.RadButton();
            this.btClearFilter = new Telerik.WinControls.UI.RadButton();
            this.tbFilter = new Telerik.WinControls.UI.RadTextBox();
            this.lvAvailableImages = new Telerik.WinControls.UI.RadListView();
            this.btAddAvailableImage = new Telerik.WinControls.UI.RadButton();
            this.btDeleteAvailableImage = new Telerik.WinControls.UI.RadButton();
            this.splitImages = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitAvailableImages = new Telerik.WinControls.UI.SplitPanel();
            this.splitPreview = new Telerik.WinControls.UI.SplitPanel();
            this.cbSaveCurrentSearchString = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddImageToAssigned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteImageFromAssigned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAssignedImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfImage)).BeginInit();
            this.pdfImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btPDFZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPDFZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAssignedList)).BeginInit();
            this.gbAssignedList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReplaceAssigned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPreview)).BeginInit();
            this.gbPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableList)).BeginInit();
            this.gbAvailableList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteUnusedAvailableImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddAvailableImageFromClipboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailableImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddAvailableImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteAvailableImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitImages)).BeginInit();
            this.splitImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitAvailableImages)).BeginInit();
            this.splitAvailableImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
            this.splitPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaveCurrentSearchString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btAddImageToAssigned
            // 
            resources.ApplyResources(this.btAddImageToAssigned, "btAddImageToAssigned");
            this.btAddImageToAssigned.Name = "btAddImageToAssigned";
            this.btAddImageToAssigned.Click += new System.EventHandler(this.btAddImageToAssigned_Click);
            // 
            // btDeleteImageFromAssigned
            // 
            resources.ApplyResources(this.btDeleteImageFromAssigned, "btDeleteImageFromAssigned");
            this.btDeleteImageFromAssigned.Name = "btDeleteImageFromAssigned";
            this.btDeleteImageFromAssigned.Click += new System.EventHandler(this.btDeleteImageFromAssigned_Click);
            // 
            // tbImageDescription
            // 
            resources.ApplyResources(this.tbImageDescription, "tbImageDescription");
            this.tbImageDescription.MaxLength = 59;
            this.tbImageDescription.Multiline = true;
            this.tbImageDescription.Name = "tbImageDescription";
            this.tbImageDescription.TextChanged += new System.EventHandler(this.tbImageDescription_TextChanged);
            this.tbImageDescription.Leave += new System.EventHandler(this.tbImageDescription_Leave);
            // 
            // pbImage
            // 
            resources.ApplyResources(this.pbImage, "pbImage");
            this.pbImage.Name = "pbImage";
            this.pbImage.TabStop = false;
            // 
            // lvAssignedImages
            // 
            this.lvAssignedImages.AllowColumnReorder = false;
            this.lvAssignedImages.AllowColumnResize = false;
            this.lvAssignedImages.AllowEdit = false;
            this.lvAssignedImages.AllowRemove = false;
            resources.ApplyResources(this.lvAssignedImages, "lvAssignedImages");
            this.lvAssignedImages.EnableColumnSort = true;
            this.lvAssignedImages.EnableSorting = true;
            this.lvAssignedImages.GroupItemSize = new System.Drawing.Size(150, 100);
            this.lvAssignedImages.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.lvAssignedImages.ItemSize = new System.Drawing.Size(150, 100);
            this.lvAssignedImages.ItemSpacing = 5;
            this.lvAssignedImages.Name = "lvAssignedImages";
            sortDescriptor1.PropertyName = "SortIndex";
            this.lvAssignedImages.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.lvAssignedImages.SelectedItemChanged += new System.EventHandler(this.lcImages_SelectedItemChanged);
            this.lvAssignedImages.VisualItemFormatting += new Telerik.WinControls.UI.ListViewVisualItemEventHandler(this.lcImages_VisualItemFormatting);
            this.lvAssignedImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lcImages_VisualItemCreating);
            this.lvAssignedImages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvAssignedImages_MouseClick);
            // 
            // pdfImage
            // 
            resources.ApplyResources(this.pdfImage, "pdfImage");
            this.pdfImage.Controls.Add(this.btPDFZoomOut);
            this.pdfImage.Controls.Add(this.btPDFZoomIn);
            this.pdfImage.Name = "pdfImage";
            this.pdfImage.ThumbnailsScaleFactor = 0.15F;
            // 
            // btPDFZoomOut
            // 
            resources.ApplyResources(this.btPDFZoomOut, "btPDFZoomOut");
            this.btPDFZoomOut.Name = "btPDFZoomOut";
            this.btPDFZoomOut.Click += new System.EventHandler(this.btPDFZoomOut_Click);
            // 
            // btPDFZoomIn
            // 
            resources.ApplyResources(this.btPDFZoomIn, "btPDFZoomIn");
            this.btPDFZoomIn.Name = "btPDFZoomIn";
            this.btPDFZoomIn.Click += new System.EventHandler(this.btPDFZoomIn_Click);
            // 
            // btSaveImage
            // 
            resources.ApplyResources(this.btSaveImage, "btSaveImage");
            this.btSaveImage.Name = "btSaveImage";
            this.btSaveImage.Click += new System.EventHandler(this.btSaveImage_Click);
            // 
            // gbAssignedList
            // 
            this.gbAssignedList.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbAssignedList, "gbAssignedList");
            this.gbAssignedList.Controls.Add(this.btMoveDown);
            this.gbAssignedList.Controls.Add(this.btMoveUp);
            this.gbAssignedList.Controls.Add(this.btReplaceAssigned);
            this.gbAssignedList.Controls.Add(this.lvAssignedImages);
            this.gbAssignedList.Controls.Add(this.btAddImageToAssigned);
            this.gbAssignedList.Controls.Add(this.btDeleteImageFromAssigned);
            this.gbAssignedList.Name = "gbAssignedList";
            // 
            // btMoveDown
            // 
            resources.ApplyResources(this.btMoveDown, "btMoveDown");
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            resources.ApplyResources(this.btMoveUp, "btMoveUp");
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // btReplaceAssigned
            // 
            resources.ApplyResources(this.btReplaceAssigned, "btReplaceAssigned");
            this.btReplaceAssigned.Name = "btReplaceAssigned";
            this.btReplaceAssigned.Click += new System.EventHandler(this.btReplaceAssigned_Click);
            // 
            // gbPreview
            // 
            this.gbPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbPreview.Controls.Add(this.pdfImage);
            this.gbPreview.Controls.Add(this.pbImage);
            this.gbPreview.Controls.Add(this.tbImageDescription);
            this.gbPreview.Controls.Add(this.btSaveImage);
            resources.ApplyResources(this.gbPreview, "gbPreview");
            this.gbPreview.Name = "gbPreview";
            // 
            // gbAvailableList
            // 
            this.gbAvailableList.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbAvailableList.Controls.Add(this.btDeleteUnusedAvailableImages);
            this.gbAvailableList.Controls.Add(this.btAddAvailableImageFromClipboard);
            this.gbAvailableList.Controls.Add(this.btClearFilter);
            this.gbAvailableList.Controls.Add(this.tbFilter);
            this.gbAvailableList.Controls.Add(this.lvAvailableImages);
            this.gbAvailableList.Controls.Add(this.btAddAvailableImage);
            this.gbAvailableList.Controls.Add(this.btDeleteAvailableImage);
            resources.ApplyResources(this.gbAvailableList, "gbAvailableList");
            this.gbAvailableList.Name = "gbAvailableList";
            // 
            // btDeleteUnusedAvailableImages
            // 
            resources.ApplyResources(this.btDeleteUnusedAvailableImages, "btDeleteUnusedAvailableImages");
            this.btDeleteUnusedAvailableImages.Name = "btDeleteUnusedAvailableImages";
            this.btDeleteUnusedAvailableImages.Click += new System.EventHandler(this.btDeleteUnusedAvailableImages_Click);
            // 
            // btAddAvailableImageFromClipboard
            // 
            resources.ApplyResources(this.btAddAvailableImageFromClipboard, "btAddAvailableImageFromClipboard");
            this.btAddAvailableImageFromClipboard.Name = "btAddAvailableImageFromClipboard";
            this.btAddAvailableImageFromClipboard.Click += new System.EventHandler(this.btAddAvailableImageFromClipboard_Click);
            // 
            // btClearFilter
            // 
            resources.ApplyResources(this.btClearFilter, "btClearFilter");
            this.btClearFilter.Name = "btClearFilter";
            this.btClearFilter.Click += new System.EventHandler(this.btClearFilter_Click);
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // lvAvailableImages
            // 
            this.lvAvailableImages.AllowColumnReorder = false;
            this.lvAvailableImages.AllowColumnResize = false;
            this.lvAvailableImages.AllowEdit = false;
            this.lvAvailableImages.AllowRemove = false;
            resources.ApplyResources(this.lvAvailableImages, "lvAvailableImages");
            this.lvAvailableImages.FullRowSelect = false;
            this.lvAvailableImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lvAvailableImages.Name = "lvAvailableImages";
            this.lvAvailableImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvAvailableImages.SelectedItemChanged += new System.EventHandler(this.lvAvailableImages_SelectedItemChanged);
            this.lvAvailableImages.VisualItemFormatting += new Telerik.WinControls.UI.ListViewVisualItemEventHandler(this.lcImages_VisualItemFormatting);
            this.lvAvailableImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lcImages_VisualItemCreating);
            this.lvAvailableImages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvAvailableImages_MouseClick);
            // 
            // btAddAvailableImage
            // 
            resources.ApplyResources(this.btAddAvailableImage, "btAddAvailableImage");
            this.btAddAvailableImage.Name = "btAddAvailableImage";
            this.btAddAvailableImage.Click += new System.EventHandler(this.btAddAvailableImage_Click);
            // 
            // btDeleteAvailableImage
            // 
            resources.ApplyResources(this.btDeleteAvailableImage, "btDeleteAvailableImage");
            this.btDeleteAvailableImage.Name = "btDeleteAvailableImage";
            this.btDeleteAvailableImage.Click += new System.EventHandler(this.btDeleteAvailableImage_Click);
            // 
            // splitImages
            // 
            resources.ApplyResources(this.splitImages, "splitImages");
            this.splitImages.Controls.Add(this.splitAvailableImages);
            this.splitImages.Controls.Add(this.splitPreview);
            this.splitImages.Name = "splitImages";
            this.splitImages.RootElement.MinSize = new System.Drawing.Size(170, 0);
            this.splitImages.SizeInfo.MinimumSize = new System.Drawing.Size(170, 0);
            this.splitImages.TabStop = false;
            // 
            // splitAvailableImages
            // 
            this.splitAvailableImages.Controls.Add(this.gbAvailableList);
            resources.ApplyResources(this.splitAvailableImages, "splitAvailableImages");
            this.splitAvailableImages.Name = "splitAvailableImages";
            this.splitAvailableImages.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.splitAvailableImages.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.1450428F, 0F);
            this.splitAvailableImages.SizeInfo.SplitterCorrection = new System.Drawing.Size(-87, 0);
            this.splitAvailableImages.TabStop = false;
            // 
            // splitPreview
            // 
            this.splitPreview.Controls.Add(this.gbPreview);
            resources.ApplyResources(this.splitPreview, "splitPreview");
            this.splitPreview.Name = "splitPreview";
            this.splitPreview.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.splitPreview.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.1450428F, 0F);
            this.splitPreview.SizeInfo.SplitterCorrection = new System.Drawing.Size(87, 0);
            this.splitPreview.TabStop = false;
            // 
            // cbSaveCurrentSearchString
            // 
            resources.ApplyResources(this.cbSaveCurrentSearchString, "cbSaveCurrentSearchString");
            this.cbSaveCurrentSearchString.Name = "cbSaveCurrentSearchString";
            // 
            // ImageDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSaveCurrentSearchString);
            this.Controls.Add(this.splitImages);
            this.Controls.Add(this.gbAssignedList);
            this.Controls.Add(this.btClose);
            this.Name = "ImageDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageDlg_FormClosing);
            this.Load += new System.EventHandler(this.ImageDlg_Load);
            this.Move += new System.EventHandler(this.ImageDlg_Move);
            this.Resize += new System.EventHandler(this.ImageDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddImageToAssigned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteImageFromAssigned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAssignedImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfImage)).EndInit();
            this.pdfImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btPDFZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPDFZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAssignedList)).EndInit();
            this.gbAssignedList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReplaceAssigned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPreview)).EndInit();
            this.gbPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableList)).EndInit();
            this.gbAvailableList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteUnusedAvailableImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddAvailableImageFromClipboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailableImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddAvailableImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteAvailableImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitImages)).EndInit();
            this.splitImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitAvailableImages)).EndInit();
            this.splitAvailableImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
            this.splitPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSaveCurrentSearchString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadButton btAddImageToAssigned;
        private Telerik.WinControls.UI.RadButton btDeleteImageFromAssigned;
        private Telerik.WinControls.UI.RadTextBox tbImageDescription;
        private System.Windows.Forms.PictureBox pbImage;
        private Telerik.WinControls.UI.RadListView lvAssignedImages;
        private Telerik.WinControls.UI.RadPdfViewer pdfImage;
        private Telerik.WinControls.UI.RadButton btSaveImage;
        private Telerik.WinControls.UI.RadGroupBox gbAssignedList;
        private Telerik.WinControls.UI.RadGroupBox gbPreview;
        private Telerik.WinControls.UI.RadButton btPDFZoomOut;
        private Telerik.WinControls.UI.RadButton btPDFZoomIn;
        private Telerik.WinControls.UI.RadGroupBox gbAvailableList;
        private Telerik.WinControls.UI.RadListView lvAvailableImages;
        private Telerik.WinControls.UI.RadButton btAddAvailableImage;
        private Telerik.WinControls.UI.RadButton btReplaceAssigned;
        private Telerik.WinControls.UI.RadButton btClearFilter;
        private Telerik.WinControls.UI.RadTextBox tbFilter;
        private Telerik.WinControls.UI.RadSplitContainer splitImages;
        private Telerik.WinControls.UI.SplitPanel splitAvailableImages;
        private Telerik.WinControls.UI.SplitPanel splitPreview;
        private Telerik.WinControls.UI.RadButton btAddAvailableImageFromClipboard;
        private Telerik.WinControls.UI.RadButton btMoveDown;
        private Telerik.WinControls.UI.RadButton btMoveUp;
        private Telerik.WinControls.UI.RadButton btDeleteUnusedAvailableImages;
        private Telerik.WinControls.UI.RadButton btDeleteAvailableImage;
        private Telerik.WinControls.UI.RadCheckBox cbSaveCurrentSearchString;
    }
}
