namespace QCExternals
{
    partial class RevuPasteDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RevuPasteDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvValues = new Telerik.WinControls.UI.RadGridView();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.lCalcUnit = new Telerik.WinControls.UI.RadLabel();
            this.ddMultiplicator = new Telerik.WinControls.UI.RadDropDownList();
            this.lCalcUnitValue = new Telerik.WinControls.UI.RadLabel();
            this.lMeasurementUnitValue = new Telerik.WinControls.UI.RadLabel();
            this.lMeasurementUnit = new Telerik.WinControls.UI.RadLabel();
            this.lMultiplicator = new Telerik.WinControls.UI.RadLabel();
            this.lComment = new Telerik.WinControls.UI.RadLabel();
            this.tbComment = new Telerik.WinControls.UI.RadTextBox();
            this.lResultValue = new Telerik.WinControls.UI.RadLabel();
            this.lResult = new Telerik.WinControls.UI.RadLabel();
            this.lResultUnit = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gvValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvValues.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddMultiplicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMeasurementUnitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMeasurementUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMultiplicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvValues
            // 
            resources.ApplyResources(this.gvValues, "gvValues");
            this.gvValues.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvValues.Name = "gvValues";
            this.gvValues.SelectionChanged += new System.EventHandler(this.gvValues_SelectionChanged);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // lCalcUnit
            // 
            resources.ApplyResources(this.lCalcUnit, "lCalcUnit");
            this.lCalcUnit.Name = "lCalcUnit";
            // 
            // ddMultiplicator
            // 
            resources.ApplyResources(this.ddMultiplicator, "ddMultiplicator");
            this.ddMultiplicator.Name = "ddMultiplicator";
            // 
            // lCalcUnitValue
            // 
            resources.ApplyResources(this.lCalcUnitValue, "lCalcUnitValue");
            this.lCalcUnitValue.Name = "lCalcUnitValue";
            // 
            // lMeasurementUnitValue
            // 
            resources.ApplyResources(this.lMeasurementUnitValue, "lMeasurementUnitValue");
            this.lMeasurementUnitValue.Name = "lMeasurementUnitValue";
            // 
            // lMeasurementUnit
            // 
            resources.ApplyResources(this.lMeasurementUnit, "lMeasurementUnit");
            this.lMeasurementUnit.Name = "lMeasurementUnit";
            // 
            // lMultiplicator
            // 
            resources.ApplyResources(this.lMultiplicator, "lMultiplicator");
            this.lMultiplicator.Name = "lMultiplicator";
            // 
            // lComment
            // 
            resources.ApplyResources(this.lComment, "lComment");
            this.lComment.Name = "lComment";
            // 
            // tbComment
            // 
            resources.ApplyResources(this.tbComment, "tbComment");
            this.tbComment.Name = "tbComment";
            // 
            // lResultValue
            // 
            resources.ApplyResources(this.lResultValue, "lResultValue");
            this.lResultValue.Name = "lResultValue";
            // 
            // lResult
            // 
            resources.ApplyResources(this.lResult, "lResult");
            this.lResult.Name = "lResult";
            // 
            // lResultUnit
            // 
            resources.ApplyResources(this.lResultUnit, "lResultUnit");
            this.lResultUnit.Name = "lResultUnit";
            // 
            // RevuPasteDlg
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.lResultUnit);
            this.Controls.Add(this.lResultValue);
            this.Controls.Add(this.lResult);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.lComment);
            this.Controls.Add(this.lMultiplicator);
            this.Controls.Add(this.lMeasurementUnitValue);
            this.Controls.Add(this.lMeasurementUnit);
            this.Controls.Add(this.lCalcUnitValue);
            this.Controls.Add(this.ddMultiplicator);
            this.Controls.Add(this.lCalcUnit);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gvValues);
            this.Name = "RevuPasteDlg";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.gvValues.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddMultiplicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMeasurementUnitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMeasurementUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lMultiplicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLabel lCalcUnit;
        private Telerik.WinControls.UI.RadLabel lMeasurementUnitValue;
        private Telerik.WinControls.UI.RadLabel lMeasurementUnit;
        private Telerik.WinControls.UI.RadLabel lMultiplicator;
        private Telerik.WinControls.UI.RadLabel lComment;
        internal Telerik.WinControls.UI.RadGridView gvValues;
        internal Telerik.WinControls.UI.RadDropDownList ddMultiplicator;
        internal Telerik.WinControls.UI.RadLabel lCalcUnitValue;
        internal Telerik.WinControls.UI.RadTextBox tbComment;
        private Telerik.WinControls.UI.RadLabel lResultValue;
        private Telerik.WinControls.UI.RadLabel lResult;
        internal Telerik.WinControls.UI.RadLabel lResultUnit;
    }
}
