namespace QuickCalc
{
    partial class ImportPositionsDlg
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPositionsDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition4 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvTarget = new QCRadUI.QCRadGridView();
            this.lvSource = new QCRadUI.QCRadGridView();
            this.btAssignToTarget = new Telerik.WinControls.UI.RadButton();
            this.btRemoveFromTarget = new Telerik.WinControls.UI.RadButton();
            this.pbImport = new Telerik.WinControls.UI.RadProgressBar();
            this.btStartImport = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.cbAlwaysAskForOverwrite = new Telerik.WinControls.UI.RadCheckBox();
            this.ddSheets = new Telerik.WinControls.UI.RadDropDownList();
            this.gbTarget = new Telerik.WinControls.UI.RadGroupBox();
            this.gbSource = new Telerik.WinControls.UI.RadGroupBox();
            this.cbCheckShortText = new Telerik.WinControls.UI.RadCheckBox();
            this.cbImportNewPos = new Telerik.WinControls.UI.RadCheckBox();
            this.btViewLog = new Telerik.WinControls.UI.RadButton();
            this.gbFlags = new Telerik.WinControls.UI.RadGroupBox();
            this.ddFlagsChanged = new Telerik.WinControls.UI.RadDropDownList();
            this.ddFlagsNew = new Telerik.WinControls.UI.RadDropDownList();
            this.cbFlagChanged = new Telerik.WinControls.UI.RadCheckBox();
            this.cbFlagNew = new Telerik.WinControls.UI.RadCheckBox();
            this.gbPriceGroup = new Telerik.WinControls.UI.RadGroupBox();
            this.ddPriceGroup = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.lvTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTarget.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSource.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAssignToTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemoveFromTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btStartImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlwaysAskForOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTarget)).BeginInit();
            this.gbTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSource)).BeginInit();
            this.gbSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckShortText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImportNewPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btViewLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFlags)).BeginInit();
            this.gbFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagsChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagsNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPriceGroup)).BeginInit();
            this.gbPriceGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddPriceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTarget
            // 
            resources.ApplyResources(this.lvTarget, "lvTarget");
            // 
            // 
            // 
            this.lvTarget.MasterTemplate.AllowAddNewRow = false;
            this.lvTarget.MasterTemplate.AllowCellContextMenu = false;
            this.lvTarget.MasterTemplate.AllowColumnChooser = false;
            this.lvTarget.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lvTarget.MasterTemplate.AllowColumnReorder = false;
            this.lvTarget.MasterTemplate.AllowColumnResize = false;
            this.lvTarget.MasterTemplate.AllowDeleteRow = false;
            this.lvTarget.MasterTemplate.AllowDragToGroup = false;
            this.lvTarget.MasterTemplate.AllowEditRow = false;
            this.lvTarget.MasterTemplate.AutoGenerateColumns = false;
            this.lvTarget.MasterTemplate.EnableGrouping = false;
            this.lvTarget.MasterTemplate.EnableSorting = false;
            this.lvTarget.MasterTemplate.ShowColumnHeaders = false;
            this.lvTarget.MasterTemplate.ShowFilteringRow = false;
            this.lvTarget.MasterTemplate.ShowRowHeaderColumn = false;
            this.lvTarget.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.lvTarget.Name = "lvTarget";
            this.lvTarget.ReadOnly = true;
            this.lvTarget.ShowGroupPanel = false;
            this.lvTarget.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.lvTarget_CellFormatting);
            // 
            // lvSource
            // 
            resources.ApplyResources(this.lvSource, "lvSource");
            // 
            // 
            // 
            this.lvSource.MasterTemplate.AllowAddNewRow = false;
            this.lvSource.MasterTemplate.AllowCellContextMenu = false;
            this.lvSource.MasterTemplate.AllowColumnChooser = false;
            this.lvSource.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lvSource.MasterTemplate.AllowColumnReorder = false;
            this.lvSource.MasterTemplate.AllowColumnResize = false;
            this.lvSource.MasterTemplate.AllowDeleteRow = false;
            this.lvSource.MasterTemplate.AllowDragToGroup = false;
            this.lvSource.MasterTemplate.AllowEditRow = false;
            this.lvSource.MasterTemplate.AutoGenerateColumns = false;
            this.lvSource.MasterTemplate.EnableGrouping = false;
            this.lvSource.MasterTemplate.EnableSorting = false;
            this.lvSource.MasterTemplate.ShowColumnHeaders = false;
            this.lvSource.MasterTemplate.ShowFilteringRow = false;
            this.lvSource.MasterTemplate.ShowRowHeaderColumn = false;
            this.lvSource.MasterTemplate.ViewDefinition = tableViewDefinition4;
            this.lvSource.Name = "lvSource";
            this.lvSource.ReadOnly = true;
            this.lvSource.ShowGroupPanel = false;
            // 
            // btAssignToTarget
            // 
            resources.ApplyResources(this.btAssignToTarget, "btAssignToTarget");
            this.btAssignToTarget.Name = "btAssignToTarget";
            this.btAssignToTarget.Click += new System.EventHandler(this.btAssignToTarget_Click);
            // 
            // btRemoveFromTarget
            // 
            resources.ApplyResources(this.btRemoveFromTarget, "btRemoveFromTarget");
            this.btRemoveFromTarget.Name = "btRemoveFromTarget";
            this.btRemoveFromTarget.Click += new System.EventHandler(this.btRemoveFromTarget_Click);
            // 
            // pbImport
            // 
            resources.ApplyResources(this.pbImport, "pbImport");
            this.pbImport.Name = "pbImport";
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
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // cbAlwaysAskForOverwrite
            // 
            resources.ApplyResources(this.cbAlwaysAskForOverwrite, "cbAlwaysAskForOverwrite");
            this.cbAlwaysAskForOverwrite.Name = "cbAlwaysAskForOverwrite";
            // 
            // ddSheets
            // 
            resources.ApplyResources(this.ddSheets, "ddSheets");
            this.ddSheets.Name = "ddSheets";
            this.ddSheets.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddSheets_SelectedIndexChanged);
            // 
            // gbTarget
            // 
            this.gbTarget.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbTarget, "gbTarget");
            this.gbTarget.Controls.Add(this.lvTarget);
            this.gbTarget.Name = "gbTarget";
            // 
            // gbSource
            // 
            this.gbSource.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbSource, "gbSource");
            this.gbSource.Controls.Add(this.ddSheets);
            this.gbSource.Controls.Add(this.lvSource);
            this.gbSource.Name = "gbSource";
            // 
            // cbCheckShortText
            // 
            resources.ApplyResources(this.cbCheckShortText, "cbCheckShortText");
            this.cbCheckShortText.Name = "cbCheckShortText";
            // 
            // cbImportNewPos
            // 
            resources.ApplyResources(this.cbImportNewPos, "cbImportNewPos");
            this.cbImportNewPos.Name = "cbImportNewPos";
            // 
            // btViewLog
            // 
            resources.ApplyResources(this.btViewLog, "btViewLog");
            this.btViewLog.Name = "btViewLog";
            this.btViewLog.Click += new System.EventHandler(this.btViewLog_Click);
            // 
            // gbFlags
            // 
            this.gbFlags.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbFlags, "gbFlags");
            this.gbFlags.Controls.Add(this.ddFlagsChanged);
            this.gbFlags.Controls.Add(this.ddFlagsNew);
            this.gbFlags.Controls.Add(this.cbFlagChanged);
            this.gbFlags.Controls.Add(this.cbFlagNew);
            this.gbFlags.Name = "gbFlags";
            // 
            // ddFlagsChanged
            // 
            this.ddFlagsChanged.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddFlagsChanged, "ddFlagsChanged");
            this.ddFlagsChanged.Name = "ddFlagsChanged";
            // 
            // ddFlagsNew
            // 
            this.ddFlagsNew.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddFlagsNew, "ddFlagsNew");
            this.ddFlagsNew.Name = "ddFlagsNew";
            // 
            // cbFlagChanged
            // 
            resources.ApplyResources(this.cbFlagChanged, "cbFlagChanged");
            this.cbFlagChanged.Name = "cbFlagChanged";
            this.cbFlagChanged.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbFlagChanged_ToggleStateChanged);
            // 
            // cbFlagNew
            // 
            resources.ApplyResources(this.cbFlagNew, "cbFlagNew");
            this.cbFlagNew.Name = "cbFlagNew";
            this.cbFlagNew.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbFlagNew_ToggleStateChanged);
            // 
            // gbPriceGroup
            // 
            this.gbPriceGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbPriceGroup, "gbPriceGroup");
            this.gbPriceGroup.Controls.Add(this.ddPriceGroup);
            this.gbPriceGroup.Name = "gbPriceGroup";
            // 
            // ddPriceGroup
            // 
            this.ddPriceGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddPriceGroup, "ddPriceGroup");
            this.ddPriceGroup.Name = "ddPriceGroup";
            // 
            // ImportPositionsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.Controls.Add(this.gbPriceGroup);
            this.Controls.Add(this.gbFlags);
            this.Controls.Add(this.btViewLog);
            this.Controls.Add(this.cbImportNewPos);
            this.Controls.Add(this.cbCheckShortText);
            this.Controls.Add(this.gbSource);
            this.Controls.Add(this.gbTarget);
            this.Controls.Add(this.cbAlwaysAskForOverwrite);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btStartImport);
            this.Controls.Add(this.pbImport);
            this.Controls.Add(this.btRemoveFromTarget);
            this.Controls.Add(this.btAssignToTarget);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportPositionsDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.lvTarget.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSource.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAssignToTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemoveFromTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btStartImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlwaysAskForOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTarget)).EndInit();
            this.gbTarget.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSource)).EndInit();
            this.gbSource.ResumeLayout(false);
            this.gbSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckShortText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImportNewPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btViewLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFlags)).EndInit();
            this.gbFlags.ResumeLayout(false);
            this.gbFlags.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagsChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFlagsNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPriceGroup)).EndInit();
            this.gbPriceGroup.ResumeLayout(false);
            this.gbPriceGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddPriceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btAssignToTarget;
        private Telerik.WinControls.UI.RadButton btRemoveFromTarget;
        private Telerik.WinControls.UI.RadProgressBar pbImport;
        private Telerik.WinControls.UI.RadButton btStartImport;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadCheckBox cbAlwaysAskForOverwrite;
        private Telerik.WinControls.UI.RadDropDownList ddSheets;
        private QCRadUI.QCRadGridView lvTarget;
        private QCRadUI.QCRadGridView lvSource;
        private Telerik.WinControls.UI.RadGroupBox gbTarget;
        private Telerik.WinControls.UI.RadGroupBox gbSource;
        private Telerik.WinControls.UI.RadCheckBox cbCheckShortText;
        private Telerik.WinControls.UI.RadCheckBox cbImportNewPos;
        private Telerik.WinControls.UI.RadButton btViewLog;
        private Telerik.WinControls.UI.RadGroupBox gbFlags;
        private Telerik.WinControls.UI.RadDropDownList ddFlagsChanged;
        private Telerik.WinControls.UI.RadDropDownList ddFlagsNew;
        private Telerik.WinControls.UI.RadCheckBox cbFlagChanged;
        private Telerik.WinControls.UI.RadCheckBox cbFlagNew;
        private Telerik.WinControls.UI.RadGroupBox gbPriceGroup;
        private Telerik.WinControls.UI.RadDropDownList ddPriceGroup;
    }

}
