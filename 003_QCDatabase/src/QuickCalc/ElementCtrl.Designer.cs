namespace QuickCalc
{
    partial class ElementCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementCtrl));
            this.ElePropContainer = new Telerik.WinControls.UI.RadSplitContainer();
            this.panelValues = new Telerik.WinControls.UI.SplitPanel();
            this.panelPriceGroupSelector = new Telerik.WinControls.UI.RadPanel();
            this.ddlPriceGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.btBack = new Telerik.WinControls.UI.RadButton();
            this.cbEditPositionPriceGroups = new Telerik.WinControls.UI.RadCheckBox();
            this.btSelectPriceGroup = new Telerik.WinControls.UI.RadButton();
            this.btRemovePriceGroup = new Telerik.WinControls.UI.RadButton();
            this.pgElement = new QCPropertyGrid();
            this.lItemName = new Telerik.WinControls.UI.RadLabel();
            this.ssPropertiesColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            ((System.ComponentModel.ISupportInitialize)(this.ElePropContainer)).BeginInit();
            this.ElePropContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelValues)).BeginInit();
            this.panelValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPriceGroupSelector)).BeginInit();
            this.panelPriceGroupSelector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditPositionPriceGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSelectPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemovePriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgElement)).BeginInit();
            this.pgElement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssPropertiesColorStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // ElePropContainer
            // 
            this.ElePropContainer.Controls.Add(this.panelValues);
            resources.ApplyResources(this.ElePropContainer, "ElePropContainer");
            this.ElePropContainer.Name = "ElePropContainer";
            this.ElePropContainer.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.ElePropContainer.TabStop = false;
            // 
            // panelValues
            // 
            this.panelValues.Controls.Add(this.panelPriceGroupSelector);
            this.panelValues.Controls.Add(this.pgElement);
            this.panelValues.Controls.Add(this.ssPropertiesColorStrip);
            resources.ApplyResources(this.panelValues, "panelValues");
            this.panelValues.Name = "panelValues";
            this.panelValues.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.panelValues.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.3234324F);
            this.panelValues.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 193);
            this.panelValues.TabStop = false;
            // 
            // panelPriceGroupSelector
            // 
            resources.ApplyResources(this.panelPriceGroupSelector, "panelPriceGroupSelector");
            this.panelPriceGroupSelector.Controls.Add(this.ddlPriceGroup);
            this.panelPriceGroupSelector.Controls.Add(this.btBack);
            this.panelPriceGroupSelector.Controls.Add(this.cbEditPositionPriceGroups);
            this.panelPriceGroupSelector.Controls.Add(this.btSelectPriceGroup);
            this.panelPriceGroupSelector.Controls.Add(this.btRemovePriceGroup);
            this.panelPriceGroupSelector.Name = "panelPriceGroupSelector";
            // 
            // ddlPriceGroup
            // 
            resources.ApplyResources(this.ddlPriceGroup, "ddlPriceGroup");
            this.ddlPriceGroup.Name = "ddlPriceGroup";
            this.ddlPriceGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.DdlPriceGroup_SelectedItemChanged);
            // 
            // btBack
            // 
            resources.ApplyResources(this.btBack, "btBack");
            this.btBack.Name = "btBack";
            this.btBack.UseCompatibleTextRendering = false;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // cbEditPositionPriceGroups
            // 
            resources.ApplyResources(this.cbEditPositionPriceGroups, "cbEditPositionPriceGroups");
            this.cbEditPositionPriceGroups.Name = "cbEditPositionPriceGroups";
            this.cbEditPositionPriceGroups.UseCompatibleTextRendering = false;
            // 
            // btSelectPriceGroup
            // 
            resources.ApplyResources(this.btSelectPriceGroup, "btSelectPriceGroup");
            this.btSelectPriceGroup.Name = "btSelectPriceGroup";
            this.btSelectPriceGroup.UseCompatibleTextRendering = false;
            // 
            // btRemovePriceGroup
            // 
            resources.ApplyResources(this.btRemovePriceGroup, "btRemovePriceGroup");
            this.btRemovePriceGroup.Name = "btRemovePriceGroup";
            this.btRemovePriceGroup.UseCompatibleTextRendering = false;
            // 
            // pgElement
            // 
            resources.ApplyResources(this.pgElement, "pgElement");
            this.pgElement.Controls.Add(this.lItemName);
            this.pgElement.EnableCustomGrouping = true;
            this.pgElement.Name = "pgElement";
            this.pgElement.ItemFormatting += new Telerik.WinControls.UI.PropertyGridItemFormattingEventHandler(this.pgElement_ItemFormatting);
            this.pgElement.CreateItemElement += new Telerik.WinControls.UI.CreatePropertyGridItemElementEventHandler(this.pgElement_CreateItemElement);
            this.pgElement.EditorRequired += new Telerik.WinControls.UI.PropertyGridEditorRequiredEventHandler(this.pgElement_EditorRequired);
            this.pgElement.EditorInitialized += new Telerik.WinControls.UI.PropertyGridItemEditorInitializedEventHandler(this.pgElement_EditorInitialized);
            this.pgElement.Edited += new Telerik.WinControls.UI.PropertyGridItemEditedEventHandler(this.pgElement_Edited);
            this.pgElement.PropertyValueChanging += new Telerik.WinControls.UI.PropertyGridItemValueChangingEventHandler(this.pgElement_PropertyValueChanging);
            this.pgElement.PropertyValueChanged += new Telerik.WinControls.UI.PropertyGridItemValueChangedEventHandler(this.pgElement_PropertyValueChanged);
            // 
            // lItemName
            // 
            resources.ApplyResources(this.lItemName, "lItemName");
            this.lItemName.Name = "lItemName";
            // 
            // ssPropertiesColorStrip
            // 
            resources.ApplyResources(this.ssPropertiesColorStrip, "ssPropertiesColorStrip");
            this.ssPropertiesColorStrip.EnableTheming = false;
            this.ssPropertiesColorStrip.Name = "ssPropertiesColorStrip";
            // 
            // ElementCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElePropContainer);
            this.Name = "ElementCtrl";
            this.Load += new System.EventHandler(this.ElementCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ElePropContainer)).EndInit();
            this.ElePropContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelValues)).EndInit();
            this.panelValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPriceGroupSelector)).EndInit();
            this.panelPriceGroupSelector.ResumeLayout(false);
            this.panelPriceGroupSelector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditPositionPriceGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSelectPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemovePriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgElement)).EndInit();
            this.pgElement.ResumeLayout(false);
            this.pgElement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssPropertiesColorStrip)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadSplitContainer ElePropContainer;
        private Telerik.WinControls.UI.SplitPanel panelValues;
        private QCPropertyGrid pgElement;
        private Telerik.WinControls.UI.RadStatusStrip ssPropertiesColorStrip;
        private Telerik.WinControls.UI.RadLabel lItemName;
        private Telerik.WinControls.UI.RadButton btSelectPriceGroup;
        private Telerik.WinControls.UI.RadButton btRemovePriceGroup;
        private Telerik.WinControls.UI.RadCheckBox cbEditPositionPriceGroups;
        private Telerik.WinControls.UI.RadButton btBack;
        private Telerik.WinControls.UI.RadPanel panelPriceGroupSelector;
        private Telerik.WinControls.UI.RadDropDownList ddlPriceGroup;
    }
}
