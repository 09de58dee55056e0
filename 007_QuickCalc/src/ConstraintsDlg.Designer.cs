namespace QuickCalc
{
    partial class ConstraintsDlg
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstraintsDlg));
            this.tvConstraints = new Telerik.WinControls.UI.RadTreeView();
            this.cbConstraintsActive = new Telerik.WinControls.UI.RadCheckBox();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.ddGroupCopyState = new Telerik.WinControls.UI.RadDropDownButton();
            this.miEnable = new Telerik.WinControls.UI.RadMenuItem();
            this.miDisable = new Telerik.WinControls.UI.RadMenuItem();
            this.rbBuildingStep = new Telerik.WinControls.UI.RadRadioButton();
            this.rbLBGroup = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tvConstraints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConstraintsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroupCopyState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLBGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tvConstraints
            // 
            resources.ApplyResources(this.tvConstraints, "tvConstraints");
            this.tvConstraints.CheckBoxes = true;
            this.tvConstraints.Name = "tvConstraints";
            this.tvConstraints.RootElement.AccessibleDescription = resources.GetString("tvConstraints.RootElement.AccessibleDescription");
            this.tvConstraints.RootElement.AccessibleName = resources.GetString("tvConstraints.RootElement.AccessibleName");
            this.tvConstraints.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tvConstraints.RootElement.Alignment")));
            this.tvConstraints.RootElement.AngleTransform = ((float)(resources.GetObject("tvConstraints.RootElement.AngleTransform")));
            this.tvConstraints.RootElement.FlipText = ((bool)(resources.GetObject("tvConstraints.RootElement.FlipText")));
            this.tvConstraints.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tvConstraints.RootElement.Margin")));
            this.tvConstraints.RootElement.Text = resources.GetString("tvConstraints.RootElement.Text");
            this.tvConstraints.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tvConstraints.RootElement.TextOrientation")));
            this.tvConstraints.SpacingBetweenNodes = -1;
            this.tvConstraints.NodeMouseUp += new Telerik.WinControls.UI.RadTreeView.TreeViewMouseEventHandler(this.tvConstraints_NodeMouseUp);
            this.tvConstraints.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.tvConstraints_NodeCheckedChanged);
            // 
            // cbConstraintsActive
            // 
            resources.ApplyResources(this.cbConstraintsActive, "cbConstraintsActive");
            this.cbConstraintsActive.Name = "cbConstraintsActive";
            this.cbConstraintsActive.RootElement.AccessibleDescription = resources.GetString("cbConstraintsActive.RootElement.AccessibleDescription");
            this.cbConstraintsActive.RootElement.AccessibleName = resources.GetString("cbConstraintsActive.RootElement.AccessibleName");
            this.cbConstraintsActive.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cbConstraintsActive.RootElement.Alignment")));
            this.cbConstraintsActive.RootElement.AngleTransform = ((float)(resources.GetObject("cbConstraintsActive.RootElement.AngleTransform")));
            this.cbConstraintsActive.RootElement.FlipText = ((bool)(resources.GetObject("cbConstraintsActive.RootElement.FlipText")));
            this.cbConstraintsActive.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cbConstraintsActive.RootElement.Margin")));
            this.cbConstraintsActive.RootElement.Text = resources.GetString("cbConstraintsActive.RootElement.Text");
            this.cbConstraintsActive.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cbConstraintsActive.RootElement.TextOrientation")));
            this.cbConstraintsActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbConstraintsActive_ToggleStateChanged);
            // 
            // btOK
            // 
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
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ddGroupCopyState
            // 
            resources.ApplyResources(this.ddGroupCopyState, "ddGroupCopyState");
            this.ddGroupCopyState.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miEnable,
            this.miDisable});
            this.ddGroupCopyState.Name = "ddGroupCopyState";
            this.ddGroupCopyState.RootElement.AccessibleDescription = resources.GetString("ddGroupCopyState.RootElement.AccessibleDescription");
            this.ddGroupCopyState.RootElement.AccessibleName = resources.GetString("ddGroupCopyState.RootElement.AccessibleName");
            this.ddGroupCopyState.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ddGroupCopyState.RootElement.Alignment")));
            this.ddGroupCopyState.RootElement.AngleTransform = ((float)(resources.GetObject("ddGroupCopyState.RootElement.AngleTransform")));
            this.ddGroupCopyState.RootElement.FlipText = ((bool)(resources.GetObject("ddGroupCopyState.RootElement.FlipText")));
            this.ddGroupCopyState.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ddGroupCopyState.RootElement.Margin")));
            this.ddGroupCopyState.RootElement.Text = resources.GetString("ddGroupCopyState.RootElement.Text");
            this.ddGroupCopyState.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ddGroupCopyState.RootElement.TextOrientation")));
            // 
            // miEnable
            // 
            resources.ApplyResources(this.miEnable, "miEnable");
            this.miEnable.Name = "miEnable";
            this.miEnable.Click += new System.EventHandler(this.miEnable_Click);
            // 
            // miDisable
            // 
            resources.ApplyResources(this.miDisable, "miDisable");
            this.miDisable.Name = "miDisable";
            this.miDisable.Click += new System.EventHandler(this.miDisable_Click);
            // 
            // rbBuildingStep
            // 
            this.rbBuildingStep.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbBuildingStep, "rbBuildingStep");
            this.rbBuildingStep.Name = "rbBuildingStep";
            this.rbBuildingStep.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbBuildingStep.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbBuildingStep_ToggleStateChanged);
            // 
            // rbLBGroup
            // 
            resources.ApplyResources(this.rbLBGroup, "rbLBGroup");
            this.rbLBGroup.Name = "rbLBGroup";
            this.rbLBGroup.RootElement.AccessibleDescription = resources.GetString("rbLBGroup.RootElement.AccessibleDescription");
            this.rbLBGroup.RootElement.AccessibleName = resources.GetString("rbLBGroup.RootElement.AccessibleName");
            this.rbLBGroup.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbLBGroup.RootElement.Alignment")));
            this.rbLBGroup.RootElement.AngleTransform = ((float)(resources.GetObject("rbLBGroup.RootElement.AngleTransform")));
            this.rbLBGroup.RootElement.FlipText = ((bool)(resources.GetObject("rbLBGroup.RootElement.FlipText")));
            this.rbLBGroup.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbLBGroup.RootElement.Margin")));
            this.rbLBGroup.RootElement.Text = resources.GetString("rbLBGroup.RootElement.Text");
            this.rbLBGroup.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbLBGroup.RootElement.TextOrientation")));
            this.rbLBGroup.TabStop = false;
            this.rbLBGroup.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbLBGroup_ToggleStateChanged);
            // 
            // ConstraintsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbLBGroup);
            this.Controls.Add(this.rbBuildingStep);
            this.Controls.Add(this.ddGroupCopyState);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbConstraintsActive);
            this.Controls.Add(this.tvConstraints);
            this.Name = "ConstraintsDlg";
            this.RootElement.AccessibleDescription = resources.GetString("ConstraintsDlg.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("ConstraintsDlg.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ConstraintsDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("ConstraintsDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("ConstraintsDlg.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ConstraintsDlg.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("ConstraintsDlg.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ConstraintsDlg.RootElement.TextOrientation")));
            this.Load += new System.EventHandler(this.ConstraintsDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tvConstraints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConstraintsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroupCopyState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLBGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadTreeView tvConstraints;
        private Telerik.WinControls.UI.RadCheckBox cbConstraintsActive;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadDropDownButton ddGroupCopyState;
        private Telerik.WinControls.UI.RadMenuItem miEnable;
        private Telerik.WinControls.UI.RadMenuItem miDisable;
        private Telerik.WinControls.UI.RadRadioButton rbBuildingStep;
        private Telerik.WinControls.UI.RadRadioButton rbLBGroup;
    }
}
