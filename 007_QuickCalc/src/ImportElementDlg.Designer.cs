namespace QuickCalc
{
    partial class ImportElementDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportElementDlg));
            this.btChooseFile = new Telerik.WinControls.UI.RadButton();
            this.gbImportInto = new Telerik.WinControls.UI.RadGroupBox();
            this.rbImportIntoProject = new Telerik.WinControls.UI.RadRadioButton();
            this.rbImportIntoCatalogue = new Telerik.WinControls.UI.RadRadioButton();
            this.tbFileName = new Telerik.WinControls.UI.RadTextBox();
            this.lFileName = new Telerik.WinControls.UI.RadLabel();
            this.gbElementsToImport = new Telerik.WinControls.UI.RadGroupBox();
            this.lElementGroup = new Telerik.WinControls.UI.RadLabel();
            this.ddElementGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.lElementDuplicateInfo = new Telerik.WinControls.UI.RadLabel();
            this.ddFlagElements = new Telerik.WinControls.UI.RadDropDownList();
            this.cbAddNewFlag = new Telerik.WinControls.UI.RadCheckBox();
            this.cbImportDuplicates = new Telerik.WinControls.UI.RadCheckBox();
            this.lSelectedElementCount = new Telerik.WinControls.UI.RadLabel();
            this.btChooseElementsToImport = new Telerik.WinControls.UI.RadButton();
            this.rbSelectElements = new Telerik.WinControls.UI.RadRadioButton();
            this.rbImportAllElements = new Telerik.WinControls.UI.RadRadioButton();
            this.gbPositionOptions = new Telerik.WinControls.UI.RadGroupBox();
            this.ddFlagPositions = new Telerik.WinControls.UI.RadDropDownList();
            this.cbChangeFlagForPositions = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPositionCheckUnit = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPositionCheckName = new Telerik.WinControls.UI.RadCheckBox();
            this.tbLog = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btStartImport = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.btExportLog = new Telerik.WinControls.UI.RadButton();
            this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbImportInto)).BeginInit();
            this.gbImportInto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportIntoProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportIntoCatalogue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbElementsToImport)).BeginInit();
            this.gbElementsToImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lElementDuplicateInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAddNewFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImportDuplicates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSelectedElementCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseElementsToImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSelectElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportAllElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionOptions)).BeginInit();
            this.gbPositionOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeFlagForPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionCheckUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionCheckName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btStartImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btExportLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btChooseFile
            // 
            resources.ApplyResources(this.btChooseFile, "btChooseFile");
            this.btChooseFile.Name = "btChooseFile";
            this.btChooseFile.Click += new System.EventHandler(this.btChooseFile_Click);
            // 
            // gbImportInto
            // 
            resources.ApplyResources(this.gbImportInto, "gbImportInto");
            this.gbImportInto.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbImportInto.Controls.Add(this.rbImportIntoProject);
            this.gbImportInto.Controls.Add(this.rbImportIntoCatalogue);
            this.gbImportInto.Name = "gbImportInto";
            // 
            // rbImportIntoProject
            // 
            resources.ApplyResources(this.rbImportIntoProject, "rbImportIntoProject");
            this.rbImportIntoProject.Name = "rbImportIntoProject";
            this.rbImportIntoProject.TabStop = false;
            this.rbImportIntoProject.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbImportIntoProject_ToggleStateChanged);
            // 
            // rbImportIntoCatalogue
            // 
            resources.ApplyResources(this.rbImportIntoCatalogue, "rbImportIntoCatalogue");
            this.rbImportIntoCatalogue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbImportIntoCatalogue.Name = "rbImportIntoCatalogue";
            this.rbImportIntoCatalogue.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbImportIntoCatalogue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbImportIntoCatalogue_ToggleStateChanged);
            // 
            // tbFileName
            // 
            resources.ApplyResources(this.tbFileName, "tbFileName");
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ReadOnly = true;
            // 
            // lFileName
            // 
            resources.ApplyResources(this.lFileName, "lFileName");
            this.lFileName.Name = "lFileName";
            // 
            // gbElementsToImport
            // 
            resources.ApplyResources(this.gbElementsToImport, "gbElementsToImport");
            this.gbElementsToImport.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbElementsToImport.Controls.Add(this.lElementGroup);
            this.gbElementsToImport.Controls.Add(this.ddElementGroup);
            this.gbElementsToImport.Controls.Add(this.lElementDuplicateInfo);
            this.gbElementsToImport.Controls.Add(this.ddFlagElements);
            this.gbElementsToImport.Controls.Add(this.cbAddNewFlag);
            this.gbElementsToImport.Controls.Add(this.cbImportDuplicates);
            this.gbElementsToImport.Controls.Add(this.lSelectedElementCount);
            this.gbElementsToImport.Controls.Add(this.btChooseElementsToImport);
            this.gbElementsToImport.Controls.Add(this.rbSelectElements);
            this.gbElementsToImport.Controls.Add(this.rbImportAllElements);
            this.gbElementsToImport.Name = "gbElementsToImport";
            // 
            // lElementGroup
            // 
            resources.ApplyResources(this.lElementGroup, "lElementGroup");
            this.lElementGroup.Name = "lElementGroup";
            // 
            // ddElementGroup
            // 
            resources.ApplyResources(this.ddElementGroup, "ddElementGroup");
            this.ddElementGroup.Name = "ddElementGroup";
            // 
            // lElementDuplicateInfo
            // 
            resources.ApplyResources(this.lElementDuplicateInfo, "lElementDuplicateInfo");
            this.lElementDuplicateInfo.Name = "lElementDuplicateInfo";
            // 
            // ddFlagElements
            // 
            resources.ApplyResources(this.ddFlagElements, "ddFlagElements");
            this.ddFlagElements.Name = "ddFlagElements";
            // 
            // cbAddNewFlag
            // 
            resources.ApplyResources(this.cbAddNewFlag, "cbAddNewFlag");
            this.cbAddNewFlag.Name = "cbAddNewFlag";
            this.cbAddNewFlag.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbAddNewFlag_ToggleStateChanged);
            // 
            // cbImportDuplicates
            // 
            resources.ApplyResources(this.cbImportDuplicates, "cbImportDuplicates");
            this.cbImportDuplicates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportDuplicates.Name = "cbImportDuplicates";
            this.cbImportDuplicates.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // lSelectedElementCount
            // 
            resources.ApplyResources(this.lSelectedElementCount, "lSelectedElementCount");
            this.lSelectedElementCount.Name = "lSelectedElementCount";
            // 
            // btChooseElementsToImport
            // 
            resources.ApplyResources(this.btChooseElementsToImport, "btChooseElementsToImport");
            this.btChooseElementsToImport.Name = "btChooseElementsToImport";
            this.btChooseElementsToImport.Click += new System.EventHandler(this.btChooseElementsToImport_Click);
            // 
            // rbSelectElements
            // 
            resources.ApplyResources(this.rbSelectElements, "rbSelectElements");
            this.rbSelectElements.Name = "rbSelectElements";
            this.rbSelectElements.TabStop = false;
            this.rbSelectElements.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbSelectElements_ToggleStateChanged);
            // 
            // rbImportAllElements
            // 
            resources.ApplyResources(this.rbImportAllElements, "rbImportAllElements");
            this.rbImportAllElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbImportAllElements.Name = "rbImportAllElements";
            this.rbImportAllElements.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbImportAllElements.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbImportAllElements_ToggleStateChanged);
            // 
            // gbPositionOptions
            // 
            resources.ApplyResources(this.gbPositionOptions, "gbPositionOptions");
            this.gbPositionOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbPositionOptions.Controls.Add(this.ddFlagPositions);
            this.gbPositionOptions.Controls.Add(this.cbChangeFlagForPositions);
            this.gbPositionOptions.Controls.Add(this.cbPositionCheckUnit);
            this.gbPositionOptions.Controls.Add(this.cbPositionCheckName);
            this.gbPositionOptions.Name = "gbPositionOptions";
            // 
            // ddFlagPositions
            // 
            resources.ApplyResources(this.ddFlagPositions, "ddFlagPositions");
            this.ddFlagPositions.Name = "ddFlagPositions";
            // 
            // cbChangeFlagForPositions
            // 
            resources.ApplyResources(this.cbChangeFlagForPositions, "cbChangeFlagForPositions");
            this.cbChangeFlagForPositions.Name = "cbChangeFlagForPositions";
            this.cbChangeFlagForPositions.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbChangeFlagForPositions_ToggleStateChanged);
            // 
            // cbPositionCheckUnit
            // 
            resources.ApplyResources(this.cbPositionCheckUnit, "cbPositionCheckUnit");
            this.cbPositionCheckUnit.Name = "cbPositionCheckUnit";
            // 
            // cbPositionCheckName
            // 
            resources.ApplyResources(this.cbPositionCheckName, "cbPositionCheckName");
            this.cbPositionCheckName.Name = "cbPositionCheckName";
            // 
            // tbLog
            // 
            resources.ApplyResources(this.tbLog, "tbLog");
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            // 
            // btStartImport
            // 
            resources.ApplyResources(this.btStartImport, "btStartImport");
            this.btStartImport.Name = "btStartImport";
            this.btStartImport.Click += new System.EventHandler(this.btStartImport_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btExportLog
            // 
            resources.ApplyResources(this.btExportLog, "btExportLog");
            this.btExportLog.Name = "btExportLog";
            this.btExportLog.Click += new System.EventHandler(this.btExportLog_Click);
            // 
            // ssColorStrip
            // 
            resources.ApplyResources(this.ssColorStrip, "ssColorStrip");
            this.ssColorStrip.EnableTheming = false;
            this.ssColorStrip.Name = "ssColorStrip";
            // 
            // ImportElementDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ssColorStrip);
            this.Controls.Add(this.btExportLog);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btStartImport);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.gbPositionOptions);
            this.Controls.Add(this.gbElementsToImport);
            this.Controls.Add(this.lFileName);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.gbImportInto);
            this.Controls.Add(this.btChooseFile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportElementDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportElementDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.btChooseFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbImportInto)).EndInit();
            this.gbImportInto.ResumeLayout(false);
            this.gbImportInto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportIntoProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportIntoCatalogue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbElementsToImport)).EndInit();
            this.gbElementsToImport.ResumeLayout(false);
            this.gbElementsToImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lElementDuplicateInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAddNewFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImportDuplicates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSelectedElementCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btChooseElementsToImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSelectElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbImportAllElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPositionOptions)).EndInit();
            this.gbPositionOptions.ResumeLayout(false);
            this.gbPositionOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeFlagForPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionCheckUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPositionCheckName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btStartImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btExportLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btChooseFile;
        private Telerik.WinControls.UI.RadGroupBox gbImportInto;
        private Telerik.WinControls.UI.RadRadioButton rbImportIntoProject;
        private Telerik.WinControls.UI.RadRadioButton rbImportIntoCatalogue;
        private Telerik.WinControls.UI.RadTextBox tbFileName;
        private Telerik.WinControls.UI.RadLabel lFileName;
        private Telerik.WinControls.UI.RadGroupBox gbElementsToImport;
        private Telerik.WinControls.UI.RadButton btChooseElementsToImport;
        private Telerik.WinControls.UI.RadRadioButton rbSelectElements;
        private Telerik.WinControls.UI.RadRadioButton rbImportAllElements;
        private Telerik.WinControls.UI.RadDropDownList ddFlagElements;
        private Telerik.WinControls.UI.RadCheckBox cbAddNewFlag;
        private Telerik.WinControls.UI.RadCheckBox cbImportDuplicates;
        private Telerik.WinControls.UI.RadLabel lSelectedElementCount;
        private Telerik.WinControls.UI.RadGroupBox gbPositionOptions;
        private Telerik.WinControls.UI.RadCheckBox cbPositionCheckUnit;
        private Telerik.WinControls.UI.RadCheckBox cbPositionCheckName;
        private Telerik.WinControls.UI.RadDropDownList ddFlagPositions;
        private Telerik.WinControls.UI.RadCheckBox cbChangeFlagForPositions;
        private Telerik.WinControls.UI.RadTextBoxControl tbLog;
        private Telerik.WinControls.UI.RadButton btStartImport;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadButton btExportLog;
        private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
        private Telerik.WinControls.UI.RadLabel lElementDuplicateInfo;
        private Telerik.WinControls.UI.RadLabel lElementGroup;
        private Telerik.WinControls.UI.RadDropDownList ddElementGroup;
    }
}
