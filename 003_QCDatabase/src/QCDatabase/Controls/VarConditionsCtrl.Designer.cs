namespace QCDatabase.Controls
{
    partial class VarConditionsCtrl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarConditionsCtrl));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvConditions = new QCRadUI.QCRadGridView();
            this.btAddCondition = new Telerik.WinControls.UI.RadButton();
            this.ddVariable = new Telerik.WinControls.UI.RadDropDownList();
            this.ddOperator = new Telerik.WinControls.UI.RadDropDownList();
            this.btDelete = new Telerik.WinControls.UI.RadButton();
            this.gbVarCond = new Telerik.WinControls.UI.RadGroupBox();
            this.rbBooleanFalse = new Telerik.WinControls.UI.RadRadioButton();
            this.rbBooleanTrue = new Telerik.WinControls.UI.RadRadioButton();
            this.cValue = new QuickCalc.CalcTextBox();
            this.lInfo = new Telerik.WinControls.UI.RadLabel();
            this.lPositionStatus = new Telerik.WinControls.UI.RadLabel();
            this.lActive = new Telerik.WinControls.UI.RadLabel();
            this.lInActive = new Telerik.WinControls.UI.RadLabel();
            this.cbUseConditions = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConditions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbVarCond)).BeginInit();
            this.gbVarCond.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanFalse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanTrue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPositionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseConditions)).BeginInit();
            this.SuspendLayout();
            // 
            // gvConditions
            // 
            resources.ApplyResources(this.gvConditions, "gvConditions");
            // 
            // gvConditions.MasterTemplate
            // 
            this.gvConditions.MasterTemplate.AllowAddNewRow = false;
            this.gvConditions.MasterTemplate.AllowCellContextMenu = false;
            this.gvConditions.MasterTemplate.AllowColumnChooser = false;
            this.gvConditions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvConditions.MasterTemplate.AllowColumnReorder = false;
            this.gvConditions.MasterTemplate.AllowDeleteRow = false;
            this.gvConditions.MasterTemplate.AllowDragToGroup = false;
            this.gvConditions.MasterTemplate.AllowEditRow = false;
            this.gvConditions.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.gvConditions.MasterTemplate.AllowRowResize = false;
            this.gvConditions.MasterTemplate.AutoGenerateColumns = false;
            this.gvConditions.MasterTemplate.ShowFilteringRow = false;
            this.gvConditions.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvConditions.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvConditions.Name = "gvConditions";
            this.gvConditions.ShowGroupPanel = false;
            // 
            // btAddCondition
            // 
            resources.ApplyResources(this.btAddCondition, "btAddCondition");
            this.btAddCondition.Name = "btAddCondition";
            this.btAddCondition.Click += new System.EventHandler(this.btAddCondition_Click);
            // 
            // ddVariable
            // 
            resources.ApplyResources(this.ddVariable, "ddVariable");
            this.ddVariable.DropDownAnimationEnabled = true;
            this.ddVariable.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddVariable.Name = "ddVariable";
            this.ddVariable.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddVariable_SelectedIndexChanged);
            // 
            // ddOperator
            // 
            resources.ApplyResources(this.ddOperator, "ddOperator");
            this.ddOperator.DropDownAnimationEnabled = true;
            this.ddOperator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddOperator.Name = "ddOperator";
            this.ddOperator.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddOperator_SelectedIndexChanged);
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // gbVarCond
            // 
            this.gbVarCond.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbVarCond, "gbVarCond");
            this.gbVarCond.Controls.Add(this.rbBooleanFalse);
            this.gbVarCond.Controls.Add(this.ddVariable);
            this.gbVarCond.Controls.Add(this.rbBooleanTrue);
            this.gbVarCond.Controls.Add(this.btDelete);
            this.gbVarCond.Controls.Add(this.cValue);
            this.gbVarCond.Controls.Add(this.ddOperator);
            this.gbVarCond.Name = "gbVarCond";
            // 
            // rbBooleanFalse
            // 
            resources.ApplyResources(this.rbBooleanFalse, "rbBooleanFalse");
            this.rbBooleanFalse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbBooleanFalse.Name = "rbBooleanFalse";
            this.rbBooleanFalse.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // rbBooleanTrue
            // 
            resources.ApplyResources(this.rbBooleanTrue, "rbBooleanTrue");
            this.rbBooleanTrue.Name = "rbBooleanTrue";
            this.rbBooleanTrue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbBooleanTrue_ToggleStateChanged);
            // 
            // cValue
            // 
            resources.ApplyResources(this.cValue, "cValue");
            this.cValue.BackColor = System.Drawing.Color.Transparent;
            this.cValue.CalcInputWidth = 100;
            this.cValue.CalcString = null;
            this.cValue.CalcUnit = null;
            this.cValue.InfoString = null;
            this.cValue.Name = "cValue";
            this.cValue.ShowCalcStringLabel = false;
            this.cValue.Value = 0D;
            this.cValue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.cValue_PropertyChanged);
            // 
            // lInfo
            // 
            resources.ApplyResources(this.lInfo, "lInfo");
            this.lInfo.Name = "lInfo";
            // 
            // lPositionStatus
            // 
            resources.ApplyResources(this.lPositionStatus, "lPositionStatus");
            this.lPositionStatus.Name = "lPositionStatus";
            // 
            // lActive
            // 
            this.lActive.ForeColor = System.Drawing.Color.LightGreen;
            resources.ApplyResources(this.lActive, "lActive");
            this.lActive.Name = "lActive";
            // 
            // lInActive
            // 
            this.lInActive.ForeColor = System.Drawing.Color.PaleVioletRed;
            resources.ApplyResources(this.lInActive, "lInActive");
            this.lInActive.Name = "lInActive";
            // 
            // cbUseConditions
            // 
            resources.ApplyResources(this.cbUseConditions, "cbUseConditions");
            this.cbUseConditions.Name = "cbUseConditions";
            this.cbUseConditions.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbUseConditions_ToggleStateChanged);
            // 
            // VarConditionsCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbUseConditions);
            this.Controls.Add(this.lInActive);
            this.Controls.Add(this.lActive);
            this.Controls.Add(this.btAddCondition);
            this.Controls.Add(this.lPositionStatus);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.gbVarCond);
            this.Controls.Add(this.gvConditions);
            this.Name = "VarConditionsCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.gvConditions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbVarCond)).EndInit();
            this.gbVarCond.ResumeLayout(false);
            this.gbVarCond.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanFalse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanTrue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPositionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseConditions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QCRadUI.QCRadGridView gvConditions;
        private Telerik.WinControls.UI.RadButton btAddCondition;
        private Telerik.WinControls.UI.RadDropDownList ddVariable;
        private Telerik.WinControls.UI.RadDropDownList ddOperator;
        private QuickCalc.CalcTextBox cValue;
        private Telerik.WinControls.UI.RadButton btDelete;
        private Telerik.WinControls.UI.RadGroupBox gbVarCond;
        private Telerik.WinControls.UI.RadLabel lInfo;
        private Telerik.WinControls.UI.RadLabel lPositionStatus;
        private Telerik.WinControls.UI.RadLabel lActive;
        private Telerik.WinControls.UI.RadLabel lInActive;
        private Telerik.WinControls.UI.RadCheckBox cbUseConditions;
        private Telerik.WinControls.UI.RadRadioButton rbBooleanFalse;
        private Telerik.WinControls.UI.RadRadioButton rbBooleanTrue;
    }
}
