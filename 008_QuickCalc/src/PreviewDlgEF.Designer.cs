namespace QuickCalc
{
  partial class PreviewDlg : Telerik.WinControls.UI.RadForm
  {

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Die verwendeten Ressourcen bereinigen.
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

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewDlg));
            Telerik.Reporting.InstanceReportSource instanceReportSource1 = new Telerik.Reporting.InstanceReportSource();
            this.qcReportViewer = new Telerik.ReportViewer.WinForms.ReportViewer();
            this.btLoadReport = new Telerik.WinControls.UI.RadButton();
            this.ddReports = new Telerik.WinControls.UI.RadDropDownList();
            this.ddCatReports = new Telerik.WinControls.UI.RadDropDownList();
            this.rbRootPositions = new Telerik.WinControls.UI.RadRadioButton();
            this.rbUsedPositions = new Telerik.WinControls.UI.RadRadioButton();
            this.cbUseConstraints = new Telerik.WinControls.UI.RadCheckBox();
            this.btPrintStyles = new Telerik.WinControls.UI.RadButton();
            this.btPrintSettings = new Telerik.WinControls.UI.RadButton();
            this.btEditWatermark = new Telerik.WinControls.UI.RadButton();
            this.cbWatermark = new Telerik.WinControls.UI.RadCheckBox();
            this.ddFromPos = new Telerik.WinControls.UI.RadDropDownList();
            this.ddToPos = new Telerik.WinControls.UI.RadDropDownList();
            this.cbFromPos = new Telerik.WinControls.UI.RadCheckBox();
            this.cbToPos = new Telerik.WinControls.UI.RadCheckBox();
            this.btRefreshReport = new Telerik.WinControls.UI.RadButton();
            this.rbReportProject = new Telerik.WinControls.UI.RadRadioButton();
            this.rbReportCatalogue = new Telerik.WinControls.UI.RadRadioButton();
            this.rgbPositionSelection = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.btLoadReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCatReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbRootPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUsedPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseConstraints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrintStyles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrintSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditWatermark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWatermark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFromPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddToPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRefreshReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbReportProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbReportCatalogue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbPositionSelection)).BeginInit();
            this.rgbPositionSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // qcReportViewer
            // 
            resources.ApplyResources(this.qcReportViewer, "qcReportViewer");
            this.qcReportViewer.Name = "qcReportViewer";
            instanceReportSource1.ReportDocument = null;
            this.qcReportViewer.ReportSource = instanceReportSource1;
            this.qcReportViewer.Load += new System.EventHandler(this.qcReportViewer_Load);
            // 
            // btLoadReport
            // 
            resources.ApplyResources(this.btLoadReport, "btLoadReport");
            this.btLoadReport.Name = "btLoadReport";
            this.btLoadReport.Click += new System.EventHandler(this.btLoadReport_Click);
            // 
            // ddReports
            // 
            this.ddReports.AutoCompleteDisplayMember = null;
            this.ddReports.AutoCompleteValueMember = null;
            this.ddReports.DropDownHeight = 200;
            this.ddReports.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddReports, "ddReports");
            this.ddReports.Name = "ddReports";
            this.ddReports.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddReports_SelectedIndexChanged);
            // 
            // ddCatReports
            // 
            this.ddCatReports.AutoCompleteDisplayMember = null;
            this.ddCatReports.AutoCompleteValueMember = null;
            this.ddCatReports.DropDownHeight = 200;
            this.ddCatReports.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.ddCatReports, "ddCatReports");
            this.ddCatReports.Name = "ddCatReports";
            this.ddCatReports.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCatReports_SelectedIndexChanged);
            // 
            // rbRootPositions
            // 
            this.rbRootPositions.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbRootPositions, "rbRootPositions");
            this.rbRootPositions.Name = "rbRootPositions";
            this.rbRootPositions.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbRootPositions.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbRootPositions_ToggleStateChanged);
            // 
            // rbUsedPositions
            // 
            resources.ApplyResources(this.rbUsedPositions, "rbUsedPositions");
            this.rbUsedPositions.Name = "rbUsedPositions";
            this.rbUsedPositions.TabStop = false;
            this.rbUsedPositions.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbUsedPositions_ToggleStateChanged);
            // 
            // cbUseConstraints
            // 
            this.cbUseConstraints.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbUseConstraints, "cbUseConstraints");
            this.cbUseConstraints.Name = "cbUseConstraints";
            this.cbUseConstraints.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.cbUseConstraints.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbUseConstraints_ToggleStateChanged);
            // 
            // btPrintStyles
            // 
            resources.ApplyResources(this.btPrintStyles, "btPrintStyles");
            this.btPrintStyles.Name = "btPrintStyles";
            this.btPrintStyles.Click += new System.EventHandler(this.btPrintStyles_Click);
            // 
            // btPrintSettings
            // 
            resources.ApplyResources(this.btPrintSettings, "btPrintSettings");
            this.btPrintSettings.Name = "btPrintSettings";
            this.btPrintSettings.Click += new System.EventHandler(this.btPrintSettings_Click);
            // 
            // btEditWatermark
            // 
            resources.ApplyResources(this.btEditWatermark, "btEditWatermark");
            this.btEditWatermark.Name = "btEditWatermark";
            this.btEditWatermark.Click += new System.EventHandler(this.btEditWatermark_Click);
            // 
            // cbWatermark
            // 
            resources.ApplyResources(this.cbWatermark, "cbWatermark");
            this.cbWatermark.Name = "cbWatermark";
            this.cbWatermark.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbWatermark_ToggleStateChanged);
            // 
            // ddFromPos
            // 
            resources.ApplyResources(this.ddFromPos, "ddFromPos");
            this.ddFromPos.Name = "ddFromPos";
            this.ddFromPos.SelectedValueChanged += new System.EventHandler(this.ddFromPos_SelectedValueChanged);
            // 
            // ddToPos
            // 
            resources.ApplyResources(this.ddToPos, "ddToPos");
            this.ddToPos.Name = "ddToPos";
            this.ddToPos.SelectedValueChanged += new System.EventHandler(this.ddToPos_SelectedValueChanged);
            // 
            // cbFromPos
            // 
            resources.ApplyResources(this.cbFromPos, "cbFromPos");
            this.cbFromPos.Name = "cbFromPos";
            this.cbFromPos.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbFromPos_ToggleStateChanged);
            // 
            // cbToPos
            // 
            resources.ApplyResources(this.cbToPos, "cbToPos");
            this.cbToPos.Name = "cbToPos";
            this.cbToPos.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbToPos_ToggleStateChanged);
            // 
            // btRefreshReport
            // 
            resources.ApplyResources(this.btRefreshReport, "btRefreshReport");
            this.btRefreshReport.Name = "btRefreshReport";
            this.btRefreshReport.Click += new System.EventHandler(this.btRefreshReport_Click);
            // 
            // rbReportProject
            // 
            this.rbReportProject.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbReportProject, "rbReportProject");
            this.rbReportProject.Name = "rbReportProject";
            this.rbReportProject.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbReportProject.Click += new System.EventHandler(this.rbReportSource_Click);
            // 
            // rbReportCatalogue
            // 
            resources.ApplyResources(this.rbReportCatalogue, "rbReportCatalogue");
            this.rbReportCatalogue.Name = "rbReportCatalogue";
            this.rbReportCatalogue.TabStop = false;
            this.rbReportCatalogue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbReportCatalogue_ToggleStateChanged);
            this.rbReportCatalogue.Click += new System.EventHandler(this.rbReportSource_Click);
            // 
            // rgbPositionSelection
            // 
            this.rgbPositionSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.rgbPositionSelection.Controls.Add(this.rbRootPositions);
            this.rgbPositionSelection.Controls.Add(this.rbUsedPositions);
            resources.ApplyResources(this.rgbPositionSelection, "rgbPositionSelection");
            this.rgbPositionSelection.Name = "rgbPositionSelection";
            // 
            // PreviewDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rgbPositionSelection);
            this.Controls.Add(this.rbReportCatalogue);
            this.Controls.Add(this.rbReportProject);
            this.Controls.Add(this.btRefreshReport);
            this.Controls.Add(this.cbToPos);
            this.Controls.Add(this.cbFromPos);
            this.Controls.Add(this.ddToPos);
            this.Controls.Add(this.ddFromPos);
            this.Controls.Add(this.cbWatermark);
            this.Controls.Add(this.btEditWatermark);
            this.Controls.Add(this.btPrintSettings);
            this.Controls.Add(this.btPrintStyles);
            this.Controls.Add(this.cbUseConstraints);
            this.Controls.Add(this.ddCatReports);
            this.Controls.Add(this.ddReports);
            this.Controls.Add(this.btLoadReport);
            this.Controls.Add(this.qcReportViewer);
            this.Name = "PreviewDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreviewDlg_FormClosing);
            this.Load += new System.EventHandler(this.PreviewDlg_Load);
            this.Move += new System.EventHandler(this.PreviewDlg_Move);
            this.Resize += new System.EventHandler(this.PreviewDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btLoadReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCatReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbRootPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUsedPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseConstraints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrintStyles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPrintSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditWatermark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWatermark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddFromPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddToPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFromPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbToPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRefreshReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbReportProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbReportCatalogue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbPositionSelection)).EndInit();
            this.rgbPositionSelection.ResumeLayout(false);
            this.rgbPositionSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
    public Telerik.ReportViewer.WinForms.ReportViewer qcReportViewer;
    private Telerik.WinControls.UI.RadButton btLoadReport;
    private Telerik.WinControls.UI.RadDropDownList ddReports;
    private readonly WindowRestorer ReportDlgRestorer;
    private Telerik.WinControls.UI.RadDropDownList ddCatReports;
    private Telerik.WinControls.UI.RadRadioButton rbRootPositions;
    private Telerik.WinControls.UI.RadRadioButton rbUsedPositions;
    private Telerik.WinControls.UI.RadCheckBox cbUseConstraints;
    private Telerik.WinControls.UI.RadButton btPrintStyles;
    private Telerik.WinControls.UI.RadButton btPrintSettings;
    private Telerik.WinControls.UI.RadButton btEditWatermark;
    private Telerik.WinControls.UI.RadCheckBox cbWatermark;
    private Telerik.WinControls.UI.RadDropDownList ddFromPos;
    private Telerik.WinControls.UI.RadDropDownList ddToPos;
    private Telerik.WinControls.UI.RadCheckBox cbFromPos;
    private Telerik.WinControls.UI.RadCheckBox cbToPos;
    private Telerik.WinControls.UI.RadButton btRefreshReport;
    private Telerik.WinControls.UI.RadRadioButton rbReportProject;
    private Telerik.WinControls.UI.RadRadioButton rbReportCatalogue;
    private Telerik.WinControls.UI.RadGroupBox rgbPositionSelection;
    private Telerik.WinControls.UI.RadTreeView prjReportTree;
    private Telerik.WinControls.UI.RadTreeView catReportTree;
  }
}
