/*
 * Shows a print preview of a report template against the current project or catalogue. Two
 * drop-downs each host a tree of templates; picking a node sets ActiveReport and calls
 * LoadActiveReport. LoadActiveReport chooses the project or catalogue from _CurData, fills the
 * from/to group drop-downs, and reloads that data through a new database context in UpdateProject.
 * It then imports styles and parameters, applies the stored watermark and hands the report source
 * to the viewer. ActiveReport must be set before LoadActiveReport runs, and _CurProject before
 * FillFromToDropDowns and UpdateProject, which both read it.
 */
using Entities=QCDatabase.Entities;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using QuickCalc.Properties;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using QCDatabase.Entities;
using QCDatabase;
using System.Data.Entity;

namespace QuickCalc
{
  public partial class PreviewDlg : Telerik.WinControls.UI.RadForm
  {
    /// <summary>
    /// When enableReportSelection is false, both drop-downs are disabled, so the tree selection
    /// handlers ignore node changes because they check Enabled.
    /// </summary>
    public PreviewDlg(QCCurrentData curData, bool enableReportSelection = true)
    {
      InitializeComponent();
      this.LoadToolTips(false);
      _CurData = curData;

      // Move and Resize check this restorer for null because they can be raised before this
      // assignment, while InitializeComponent sets up the form.
      ReportDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.ReportDialogPosition, QuickCalcSettings.Default.ReportDialogState);

      QCReportHelper.ImportAllReportParameters(_CurData, false);

      btLoadReport.Visible = true;

      #region Report selection
      ddReports.Enabled = enableReportSelection;
      ddCatReports.Enabled = enableReportSelection;
      #endregion

      #region WatermarkSettings
      // If this changes the checkbox, cbWatermark_ToggleStateChanged runs and writes the same flag
      // back; ApplyWatermark then returns at once because no report is active yet.
      WaterMark wMark = new WaterMark(QuickCalcSettings.Default.WatermarkDefinition);
      cbWatermark.Checked = wMark.WaterMarkEnabled;
      #endregion

    }

    /// <summary>
    /// List of Existing Elements in the Project that are to be included in the Report
    /// </summary>
    public List<Guid> ElementList { get; set; }

    /// <summary>
    /// List of Existing Positions in the Project that are to be included in the Report
    /// </summary>
    public List<string> PositionList { get; set; }

    /// <summary>
    /// Builds each template tree once and hosts it inside the drop-down's list element through a
    /// RadHostItem, so the drop-down opens a tree instead of a flat list. The null checks keep the
    /// selection handlers from being attached twice. The last-used project template is loaded at
    /// once. The last-used catalogue template is only shown as text and Tag, because the project
    /// radio button starts checked.
    /// </summary>
    private void PreviewDlg_Load(object sender, EventArgs e)
    {
      ddReports.Items.Clear();
      if (prjReportTree == null)
      {
        prjReportTree = new Telerik.WinControls.UI.RadTreeView();
        prjReportTree.Dock = DockStyle.Fill;
        prjReportTree.SelectedNodeChanged += PrjReportTree_SelectedNodeChanged;
        ddReports.DropDownMinSize = new Size(ddReports.Width, 200);
      }
      var curPrjReport = FillTemplateTree(prjReportTree, QCReportHelper.ProjectTemplates);
      Telerik.WinControls.RadHostItem hlp = new Telerik.WinControls.RadHostItem(prjReportTree);

      ddReports.DataSource = null;
      ddReports.Items.Clear();
      ddReports.DropDownListElement.ListElement.Children.Insert(0, hlp);
      if (curPrjReport != null)
      {
        ddReports.Text = curPrjReport.Text;
        ddReports.Tag = curPrjReport.Value;
        // Calling the handler directly loads the preselected report at startup; it does nothing if
        // ddReports is disabled.
        PrjReportTree_SelectedNodeChanged(ddReports, new Telerik.WinControls.UI.RadTreeViewEventArgs(curPrjReport));
      }
      curPrjReport = null;

      ddCatReports.Items.Clear();
      if (catReportTree == null)
      {
        catReportTree = new Telerik.WinControls.UI.RadTreeView();
        catReportTree.Dock = DockStyle.Fill;
        catReportTree.SelectedNodeChanged += CatReportTree_SelectedNodeChanged;
        ddCatReports.DropDownMinSize = new Size(ddCatReports.Width, 200);
      }
      curPrjReport = FillTemplateTree(catReportTree, QCReportHelper.CatalogueTemplates);
      Telerik.WinControls.RadHostItem hlp2 = new Telerik.WinControls.RadHostItem(catReportTree);

      ddCatReports.DataSource = null;
      ddCatReports.Items.Clear();
      ddCatReports.DropDownListElement.ListElement.Children.Insert(0, hlp2);
      if (curPrjReport != null)
      {
        ddCatReports.Text = curPrjReport.Text;
        ddCatReports.Tag = curPrjReport.Value;
      }
      // Matches the initial rbReportProject selection; rbReportSource_Click enables it when the
      // catalogue source is clicked.
      ddCatReports.Enabled = false;

    }

    /// <summary>
    /// Ignores empty nodes and a disabled drop-down. Tag keeps the chosen report so that
    /// rbReportSource_Click can fall back to it. The root/used position radios are turned off
    /// because only catalogue reports use them. The file name is saved so that FillTemplateTree can
    /// preselect this template next time.
    /// </summary>
    private void PrjReportTree_SelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
    {
      if (e.Node == null || e.Node.Value == null) return;
      if (e.Node.Value != null && ddReports.Enabled)
      {
        ddReports.Text = e.Node.Text;
        ddReports.Tag = e.Node.Value;
        ddReports.CloseDropDown();

        rbRootPositions.Enabled = false;
        rbUsedPositions.Enabled = false;
        cbUseConstraints.Enabled = true;

        QuickCalcSettings.Default.ReportLastUsedProjectTemplate = (e.Node.Value as QCReport).FileName;
        QuickCalcSettings.Default.Save();
        ActiveReport = (e.Node.Value as QCReport);
        LoadActiveReport();
      }
    }

    /// <summary>
    /// Mirror of the project handler for catalogue templates: it enables the position radios,
    /// disables the constraints checkbox and saves its own last-used setting.
    /// </summary>
    private void CatReportTree_SelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
    {
      if (e.Node == null || e.Node.Value == null) return;
      if (e.Node.Value != null && ddCatReports.Enabled)
      {
        ddCatReports.Text = e.Node.Text;
        ddCatReports.Tag = e.Node.Value;
        ddCatReports.CloseDropDown();

        rbRootPositions.Enabled = true;
        rbUsedPositions.Enabled = true;
        cbUseConstraints.Enabled = false;

        QuickCalcSettings.Default.ReportLastUsedCatalogueTemplate = (e.Node.Value as QCReport).FileName;
        QuickCalcSettings.Default.Save();
        ActiveReport = (e.Node.Value as QCReport);
        LoadActiveReport();
      }
    }


    /// <summary>
    /// Groups templates under a top-level node named by the part of OriginalDocumentName before the
    /// first '-', and uses the rest as the child text. For "12 Offer-Summary", pos is 8 and the
    /// prefix "12 Offer" contains a space, so ":" is inserted at the first space, giving the key
    /// "12: Offer" and the child "Summary". Names with no '-', or with '-' at index 0, go under
    /// "Report". The method returns the node matching the last-used file, or null.
    /// </summary>
    private Telerik.WinControls.UI.RadTreeNode FillTemplateTree(Telerik.WinControls.UI.RadTreeView tv, List<QCReport> templates)
    {
      tv.Nodes.Clear();
      Telerik.WinControls.UI.RadTreeNode tn = null;
      var topLevelNodes = tv.Nodes;

      // The last-used setting is picked from the first template's IsProjectReport alone; an empty
      // list yields "" and nothing is preselected.
      string currentSelectedReport = templates.Count > 0 ? templates[0].IsProjectReport ?
            QuickCalcSettings.Default.ReportLastUsedProjectTemplate : 
            QuickCalcSettings.Default.ReportLastUsedCatalogueTemplate :
            "";

      foreach (QCReport tr in templates.OrderBy(entry => entry.OriginalDocumentName))
      {
        string s = tr.OriginalDocumentName;
        int pos = s.IndexOf('-');
        var key = "Report";
        if (pos > 0)
        {
          key = s.Substring(0, pos).IndexOf(' ') >= 0 ? s.Substring(0, pos).Insert(s.IndexOf(' '), ":") : s.Substring(0, pos);
          s = s.Substring(pos + 1, s.Length - pos - 1);
        }

        //Find TopLevel Node
        Telerik.WinControls.UI.RadTreeNode topLevelNode = null;
        // Looking top-level nodes up by key puts every template with the same prefix under one
        // node.
        if (!tv.Nodes.Contains(key))
        {
          topLevelNode = new Telerik.WinControls.UI.RadTreeNode(key);
          tv.Nodes.Add(topLevelNode);
        }
        else
        {
          topLevelNode = tv.Nodes[key];
        }

        Telerik.WinControls.UI.RadTreeNode lowerLevelNode = new Telerik.WinControls.UI.RadTreeNode()
        {
          Name = s.Replace(":", ": "),
          Text = s.Replace(":", ": "),
          Value = tr,
          Selected = false,

        };
        if (!string.IsNullOrWhiteSpace(currentSelectedReport))
        {
          // If several templates share the file name, the last one in sort order becomes the
          // returned node.
          if (tr.FileName == currentSelectedReport)
          {
            tn = lowerLevelNode;
            topLevelNode.Expand();
          }
        }
        topLevelNode.Nodes.Add(lowerLevelNode);
      }
      return tn;
    }

    /// <summary>
    /// Records the current bounds so they can be stored when the form closes.
    /// </summary>
    private void PreviewDlg_Move(object sender, EventArgs e)
    {
      if (ReportDlgRestorer != null) ReportDlgRestorer.TrackWindow();
    }

    private void PreviewDlg_Resize(object sender, EventArgs e)
    {
      if (ReportDlgRestorer != null) ReportDlgRestorer.TrackWindow();
    }

    /// <summary>
    /// Copies the tracked position and state into the settings; the viewer is disposed here along
    /// with its report.
    /// </summary>
    private void PreviewDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      QuickCalcSettings.Default.ReportDialogPosition = ReportDlgRestorer.WindowPosition;
      QuickCalcSettings.Default.ReportDialogState = ReportDlgRestorer.WindowState;

      qcReportViewer.Dispose();
    }

    private QCReport _activeReport;
    private readonly QCCurrentData _CurData;
    /// <summary>
    /// The project or catalogue the active report reads from; it is set in LoadActiveReport.
    /// </summary>
    private QCDatabase.Entities.Project _CurProject;

    /// <summary>
    /// Readable from outside, but set only by this form's selection and load methods.
    /// </summary>
    public QCReport ActiveReport
    {
      get { return _activeReport; }
      private set { _activeReport = value; }
    }

    /// <summary>
    /// Loads the specific report
    /// </summary>
    /// <param name="filename">path to the report (if not rooted, the path will be the Templates-Folder of the QuickCalc program)</param>
    public void LoadReport(string filename)
    {
      // A relative name is resolved under the Templates folder of CommonAppDataDirectory. A
      // missing file returns silently and leaves ActiveReport unchanged. Nothing is rendered here:
      // the refresh button is highlighted, and btRefreshReport_Click later sees a different source
      // and calls LoadActiveReport.
      Globals.TheInstance.SendDebugMsg("Loading Report: " + filename);
      if (!Path.IsPathRooted(filename))
        filename = Globals.TheInstance.CommonAppDataDirectory + @"\Templates\" + filename;

      if (!File.Exists(filename))
        return;


      ActiveReport = new QCReport(filename);
      Globals.TheInstance.SendDebugMsg("Finished loading Report");
      HighLightUpdateButton();
    }

    /// <summary>
    /// The order matters: UpdateProject reads the from/to selections that FillFromToDropDowns has
    /// just restored. Styles, parameters and watermark are also applied before the viewer receives
    /// the report source.
    /// </summary>
    private void LoadActiveReport()
    {
      if (ActiveReport == null) return;
      if (ActiveReport.IsProjectReport)
        _CurProject = _CurData.CurrentProject;
      else
      _CurProject = _CurData.CurrentCatalogue;

      this.Cursor = Globals.QCWaitCursor;
      FillFromToDropDowns();
      UpdateProject();

      ApplyStyles();
      ApplyAttributes();
      ApplyWatermark();

      qcReportViewer.ReportSource = ActiveReport.ReportSource;
      this.Cursor = Cursors.Default;
      qcReportViewer.ViewMode = Telerik.ReportViewer.WinForms.ViewMode.PrintPreview;
      qcReportViewer.RefreshReport();
    }

    /// <summary>
    /// The document name takes the text after the first ':' of OriginalDocumentName plus the
    /// project name. For "12:Offer" and project "House" this gives "Offer - House"; with no ':',
    /// IndexOf returns -1 and the whole name is kept.
    /// </summary>
    private void SetReportSource(Object src)
    {
      ActiveReport.Report.DataSource = src;
      (src as QCDatabase.Entities.Project).SetProject();
      ActiveReport.Report.DocumentName = ActiveReport.OriginalDocumentName.Substring(ActiveReport.OriginalDocumentName.IndexOf(':') + 1) + " - " + (src as QCDatabase.Entities.Project).Name;
    }

    private void ApplyStyles()
    {
      QCReportHelper.ImportReportStylesInDb(_CurData, ActiveReport, false);
    }

    private void ApplyAttributes()
    {
      QCReportHelper.ImportReportParametersInDb(_CurData, ActiveReport, false);
    }

    /// <summary>
    /// Existing watermarks are cleared first so that repeated calls do not stack them, and a
    /// disabled definition leaves the report without one. The definition is read fresh from
    /// settings each time. Orientation prefers vertical, then diagonal; sizing prefers normal, then
    /// stretch; in each case the last option is the fallback.
    /// </summary>
    private void ApplyWatermark()
    {
      if (ActiveReport == null || ActiveReport.Report == null) return;
      ActiveReport.Report.PageSettings.Watermarks.Clear();

      WaterMark wMark = new WaterMark(QuickCalcSettings.Default.WatermarkDefinition);
      
      //Add the watermark
      //Only if watermark is to be displayed!
      if (!wMark.WaterMarkEnabled) return;

      if (wMark.UseText)
      {
        TextWatermark w = new TextWatermark();
        w.Color = wMark.TextColor;
        w.Font.Bold = wMark.TextFont.Bold;
        w.Font.Italic = wMark.TextFont.Italic;
        w.Font.Name = wMark.TextFont.Name;
        //Font.Size has to be converted
        w.Font.Size = Telerik.Reporting.Drawing.Unit.Point(wMark.TextFont.Size);
        w.Font.Strikeout = wMark.TextFont.Strikeout;
        w.Font.Underline = wMark.TextFont.Underline;
        if (wMark.TextVertical)
          w.Orientation = WatermarkOrientation.Vertical;
        else if (wMark.TextDiagonal)
          w.Orientation = WatermarkOrientation.Diagonal;
        else
          w.Orientation = WatermarkOrientation.Horizontal;

        if (wMark.PositionFront)
          w.Position = WatermarkPosition.Front;
        else
          w.Position = WatermarkPosition.Behind;
        w.PrintOnFirstPage = wMark.PrintOnFirstPage;
        w.PrintOnLastPage = wMark.PrintOnLastPage;
        w.Text = wMark.Text;
        w.Opacity = Convert.ToDouble(wMark.Opacity);

        ActiveReport.Report.PageSettings.Watermarks.Add(w);
      }
      else
      {
        // A picture path that no longer exists adds no watermark rather than failing.
        if (!File.Exists(wMark.PicturePath)) return;

        PictureWatermark w = new PictureWatermark();
        w.Image = wMark.PicturePath;
        if (wMark.PositionFront)
          w.Position = WatermarkPosition.Front;
        else
          w.Position = WatermarkPosition.Behind;
        w.PrintOnFirstPage = wMark.PrintOnFirstPage;
        w.PrintOnLastPage = wMark.PrintOnLastPage;
        if (wMark.PictureNormal)
          w.Sizing = WatermarkSizeMode.Normal;
        else if (wMark.PictureStretch)
          w.Sizing = WatermarkSizeMode.Stretch;
        else
          w.Sizing = WatermarkSizeMode.Zoom;
        w.Opacity = Convert.ToDouble(wMark.Opacity);

        ActiveReport.Report.PageSettings.Watermarks.Add(w);
      }
    }

    /// <summary>
    /// Only .trdx report designer files are offered; the chosen file goes through LoadReport.
    /// </summary>
    private void btLoadReport_Click(object sender, EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.DefaultExt = "*.trdx";
      dlg.Filter = "Report Designer|*.trdx";
      if (dlg.ShowDialog() == DialogResult.OK)
        this.LoadReport(dlg.FileName);
    }

    private void ddReports_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
    }

    private void ddCatReports_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
    }




    /// <summary>
    /// Export and print buttons are hidden while the installation is not activated.
    /// </summary>
    private void qcReportViewer_Load(object sender, EventArgs e)
    {
      if (!Globals.TheInstance.Activation.IsActivated)
      {
        qcReportViewer.ShowExportButton = false;
        qcReportViewer.ShowPrintButton = false;
      }
    }

    /// <summary>
    /// Each call opens a new QCData context, finds the project by ID and explicitly loads its
    /// collections, so the report sees the database's current state. Elements and positions are
    /// chosen by the first branch that applies: an ElementList, then a PositionList, and otherwise
    /// the from/to group range.
    /// </summary>
    private void UpdateProject()
    {
      if (_CurProject == null) return;
      QCData curData = new QCDatabase.QCData(Globals.TheInstance.GetNewDbConnection(), true, false, true);
      Entities.Project reportProject = curData.Projects.Find(_CurProject.ProjectID);
      curData.Entry(reportProject).Collection(r => r.Units).Load();
      curData.Entry(reportProject).Collection(r => r.Additions).Load();
      curData.Entry(reportProject).Collection(r => r.BuildingSteps).Load();
      curData.Entry(reportProject).Collection(r => r.LBGroups).Load();
      curData.Entry(reportProject).Collection(r => r.PositionClassifications).Load();
      curData.Entry(reportProject).Collection(r => r.ElementGroups).Load();
      curData.Entry(reportProject).Collection(r => r.Images).Load();
      curData.Entry(reportProject).Collection(r => r.ProjectImages).Load();
      curData.Entry(reportProject).Collection(r => r.Descriptions).Load();
      curData.Entry(reportProject).Collection(r => r.DescriptionImages).Load();
      curData.Entry(reportProject).Collection(r => r.ElementImages).Load();
      curData.Entry(reportProject).Collection(r => r.NoteImages).Load();
      curData.Entry(reportProject).Collection(r => r.ItemDescriptions).Load();
      curData.Entry(reportProject).Collection(r => r.ElementCategories).Load();
      curData.Entry(reportProject).Collection(r => r.Variables).Load();
      curData.Entry(reportProject).Collection(r => r.TextVariables).Load();
      curData.Entry(reportProject).Collection(r => r.PrintParameters).Load();

      curData.Entry(reportProject).Collection(r => r.Notes).Load();

      curData.Entry(reportProject).Collection(r => r.CheckListItems).Load();
      curData.Entry(reportProject).Collection(r => r.ProjectConstraints).Load();
      curData.Entry(reportProject).Collection(r => r.ProjectAttributes).Load();
      curData.Entry(reportProject).Collection(r => r.PriceGroups).Load();
      curData.Entry(reportProject).Collection(r => r.PriceSets).Load();
      curData.Entry(reportProject).Collection(r => r.ProductGroups).Load();
      curData.Entry(reportProject).Collection(r => r.Flags).Load();

      curData.Entry(reportProject).Collection(r => r.PositionImages).Load();

      reportProject.CurrentData = _CurData;

      if (ElementList == null && PositionList == null)
      {
        curData.Entry(reportProject).Collection(r => r.Elements).Load();
        // The defaults "00" to "99" cover every two-character prefix when neither range checkbox
        // is ticked.
        string fromPos = "00";
        string toPos = "99";

        if (cbFromPos.Checked && ddFromPos.SelectedItem != null)
        {
          fromPos = (ddFromPos.SelectedItem.Value as Entities.LBGroup).LBGroupID;
        }
        if (cbToPos.Checked && ddToPos.SelectedItem != null)
        {
          toPos = (ddToPos.SelectedItem.Value as Entities.LBGroup).LBGroupID;
        }
        // Keeps element positions whose first two characters of PositionNumber lie between fromPos
        // and toPos inclusive, ignoring case. With "02" to "05", "03.10" is kept and "07.01" is
        // dropped.
        curData.Entry(reportProject).Collection(r => r.ElementPositions).Query().Include(p => p.Position).Where(
          p => string.Compare(p.Position.PositionNumber.Substring(0, 2), fromPos, StringComparison.OrdinalIgnoreCase) >= 0 &&
               string.Compare(p.Position.PositionNumber.Substring(0, 2), toPos, StringComparison.OrdinalIgnoreCase) <= 0).Load();

        if (reportProject.ProjectType == ProjectTypes.Catalogue)
        {
          // Catalogue positions are loaded directly only in root-positions mode; otherwise only
          // positions reached through the element positions above are present.
          if (rbRootPositions.IsChecked)
          {
            curData.Entry(reportProject).Collection(r => r.Positions).Query().Where(
              p => string.Compare(p.PositionNumber.Substring(0, 2), fromPos, StringComparison.OrdinalIgnoreCase) >= 0 &&
                   string.Compare(p.PositionNumber.Substring(0, 2), toPos, StringComparison.OrdinalIgnoreCase) <= 0 &&
                   p.ProjectID == reportProject.ProjectID).Load();
          }
        }
      }
      else if (ElementList != null)
      {
        curData.Entry(reportProject).Collection(r => r.Elements).Query().Where(e=>ElementList.Contains(e.ElementID)).Load();
        // Local holds every element tracked by this context, here the ones just filtered by
        // ElementList.
        foreach (Entities.Element item in curData.Elements.Local)
        {
          curData.Entry(item).Collection(e => e.ElementPositions).Load();
        }
        foreach (var item in curData.ElementPositions.Local)
        {
          curData.Entry(item).Reference(ep => ep.Position).Load();
        }
      }
      else if (PositionList != null)
      {
        curData.Entry(reportProject).Collection(r => r.Positions).Query().Where(p => PositionList.Contains(p.PositionNumber)).Load();
        curData.Entry(reportProject).Collection(r => r.ElementPositions).Query().Where(p => PositionList.Contains(p.Position.PositionNumber)).Load();
      }

      // For documents whose name begins with "4", the user is warned about elements needing a
      // documentation update at most once per dialog instance, through askedForDocUpdate.
      if (ActiveReport.OriginalDocumentName.StartsWith("4") && !askedForDocUpdate)
      {
        if (curData.Elements.Local.Count(el => el.DocumentationNeedsUpdate) > 0)
        {
          Telerik.WinControls.RadMessageBox.Show(this, Properties.Resources.Text_ElementsNeedingDocumentationUpdateFound, Properties.Resources.Title_Info, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
          askedForDocUpdate = true;
        }
      }

      //Enable debug out for entity framework
      if (QuickCalcSettings.Default.DebugMode)
      {
        // Because this is assigned after the loads above, only queries issued later through this
        // context are traced.
        curData.Database.Log = s => Globals.TheInstance.SendTraceMsg(s);
      }

      SetReportSource(reportProject);
    }

    private bool askedForDocUpdate;

    private void seReductionFactor_ValueChanged(object sender, EventArgs e)
    {
      if (qcReportViewer.ReportSource != null)
        qcReportViewer.RefreshReport();
    }



    /// <summary>
    /// Reloads so that the catalogue positions filter is applied again.
    /// </summary>
    private void rbUsedPositions_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      LoadActiveReport();
    }

    private void rbRootPositions_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      LoadActiveReport();
    }

    /// <summary>
    /// Reloads the report, then stores the checkbox state in the settings object without calling
    /// Save.
    /// </summary>
    private void cbUseConstraints_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      LoadActiveReport();
      QuickCalcSettings.Default.ReportRespectConstraints = cbUseConstraints.Checked;
    }

    /// <summary>
    /// Styles are imported again only when the dialog returns OK and the viewer already has a
    /// report.
    /// </summary>
    private void btPrintStyles_Click(object sender, EventArgs e)
    {
      PrintSettingsDlg dlg = new PrintSettingsDlg(_CurData, ActiveReport);
      if (dlg.ShowDialog(this) == DialogResult.OK)
        if (qcReportViewer.ReportSource != null)
        {
          ApplyStyles();
          qcReportViewer.RefreshReport();
        }
    }

    private void btPrintSettings_Click(object sender, EventArgs e)
    {
      // The print attributes are the values of the report's parameters; the dialog saves them when it closes.
      PrintAttributesDlg dlg = new PrintAttributesDlg(_CurData);
      // Parameters are imported again whatever the dialog returns, as long as a report is active.
      dlg.ShowDialog(this);
      if (ActiveReport != null)
      {
        ApplyAttributes();
        qcReportViewer.RefreshReport();
      }
    }

    /// <summary>
    /// ApplyWatermark reads WatermarkDefinition from settings again, so whatever it holds after OK
    /// is applied.
    /// </summary>
    private void btEditWatermark_Click(object sender, EventArgs e)
    {
      WatermarkEditDlg dlg = new WatermarkEditDlg();
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        ApplyWatermark();
        qcReportViewer.RefreshReport();
      }
    }

    private void cbWatermark_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {

      // Only the enabled flag changes; the other watermark settings are kept, saved and applied to
      // the report at once.
      WaterMark wMark = new WaterMark(QuickCalcSettings.Default.WatermarkDefinition);
      wMark.WaterMarkEnabled = cbWatermark.Checked;
      QuickCalcSettings.Default.WatermarkDefinition = wMark.SaveToXML();
      QuickCalcSettings.Default.Save();
      ApplyWatermark();
      qcReportViewer.RefreshReport();
    }

    /// <summary>
    /// The range drop-down is usable only while its checkbox is ticked, and the allowed items are
    /// recomputed to match.
    /// </summary>
    private void cbFromPos_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      ddFromPos.Enabled = cbFromPos.Checked;
      AdjustFromToPositions();
      HighLightUpdateButton();
    }

    private void cbToPos_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      ddToPos.Enabled = cbToPos.Checked;
      AdjustFromToPositions();
      HighLightUpdateButton();
    }

    /// <summary>
    /// Only groups that contain positions are listed, in LBGroupID order, and both lists get the
    /// same items. The last-used indices are restored when they are in range; otherwise the first
    /// item becomes From and the last becomes To.
    /// </summary>
    private void FillFromToDropDowns()
    {
      ddFromPos.Items.Clear();
      ddToPos.Items.Clear();
      if (_CurProject == null) return;
      foreach (LBGroup lbGroup in _CurProject.LBGroups.OrderBy(l=>l.LBGroupID))
      {
        if (_CurProject.GetPositionsInLBGroup(lbGroup).Count > 0)
        {
          ddToPos.Items.Add(new Telerik.WinControls.UI.RadListDataItem(lbGroup.LBGroupID + " " + lbGroup.LongName, lbGroup));
          ddFromPos.Items.Add(new Telerik.WinControls.UI.RadListDataItem(lbGroup.LBGroupID + " " + lbGroup.LongName, lbGroup));
        }
      }
      if (QuickCalcSettings.Default.ReportLastUsedFromPosition >= 0 && 
          QuickCalcSettings.Default.ReportLastUsedFromPosition < ddFromPos.Items.Count)
      {
        ddFromPos.SelectedIndex = QuickCalcSettings.Default.ReportLastUsedFromPosition;
      }
      else
      {
        ddFromPos.SelectedIndex = 0;
      }
      if (QuickCalcSettings.Default.ReportLastUsedToPosition >= 0 && 
          QuickCalcSettings.Default.ReportLastUsedToPosition < ddToPos.Items.Count)
      {
        ddToPos.SelectedIndex = QuickCalcSettings.Default.ReportLastUsedToPosition;
      }
      else
      {
        ddToPos.SelectedIndex = ddFromPos.Items.Count - 1;
      }
    }

    /// <summary>
    /// Keeps From no later than To. With 5 items, From at 1 and To at 3, To item 0 and From item 4
    /// are disabled. An unticked checkbox lifts the limit it sets. Both lists are indexed with
    /// ddFromPos's count, so they must have the same length.
    /// </summary>
    private void AdjustFromToPositions()
    {
      for (int i = 0; i < ddFromPos.Items.Count; i++)
      {
        ddToPos.Items[i].Enabled = i >= ddFromPos.SelectedIndex || !cbFromPos.Checked;
        ddFromPos.Items[i].Enabled = i <= ddToPos.SelectedIndex || !cbToPos.Checked;
      }
    }

    private void ddFromPos_SelectedValueChanged(object sender, EventArgs e)
    {
      // While FocusedElement is null, the change is neither checked against the other list nor
      // saved as last used.
      if (ddFromPos.FocusedElement == null) return;
      AdjustFromToPositions();
      QuickCalcSettings.Default.ReportLastUsedFromPosition = ddFromPos.SelectedIndex;
      HighLightUpdateButton();
    }

    private void ddToPos_SelectedValueChanged(object sender, EventArgs e)
    {
      if (ddToPos.FocusedElement == null) return;
      AdjustFromToPositions();
      QuickCalcSettings.Default.ReportLastUsedToPosition = ddToPos.SelectedIndex;
      HighLightUpdateButton();
    }

    /// <summary>
    /// After LoadReport the viewer still shows another source, so a full load is needed; otherwise
    /// only the data is queried again. Afterwards the highlight set by HighLightUpdateButton is
    /// reset to the style color.
    /// </summary>
    private void btRefreshReport_Click(object sender, EventArgs e)
    {
      if (ActiveReport == null) return;
      if (qcReportViewer.ReportSource != ActiveReport.ReportSource)
      {
        LoadActiveReport();
      }
      else
        UpdateProject();
      qcReportViewer.RefreshReport();


      btRefreshReport.ButtonElement.ButtonFillElement.ResetValue(Telerik.WinControls.VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Style);
    }

    /// <summary>
    /// Switches between project and catalogue templates. It reloads the report chosen in the
    /// matching tree, or else the one stored in that drop-down's Tag, and does nothing further if
    /// neither holds a QCReport.
    /// </summary>
    private void rbReportSource_Click(object sender, EventArgs e)
    {
      if (sender == rbReportProject)
      {
        ddCatReports.Enabled = false;
        ddReports.Enabled = true;
        rbRootPositions.Enabled = false;
        rbUsedPositions.Enabled = false;
        if (prjReportTree.SelectedNode != null && prjReportTree.SelectedNode.Value != null && (prjReportTree.SelectedNode.Value is QCReport))
        {
          ActiveReport = prjReportTree.SelectedNode.Value as QCReport;
          LoadActiveReport();
        }
        else if (ddReports.Tag != null && (ddReports.Tag is QCReport))
        {
          ActiveReport = ddReports.Tag as QCReport;
          LoadActiveReport();
        }
      }
      else
      {
        ddReports.Enabled = false;
        ddCatReports.Enabled = true;
        rbRootPositions.Enabled = true;
        rbUsedPositions.Enabled = true;

        if (catReportTree.SelectedNode != null && catReportTree.SelectedNode.Value != null && (catReportTree.SelectedNode.Value is QCReport))
        {
          ActiveReport = catReportTree.SelectedNode.Value as QCReport;
          LoadActiveReport();
        }
        else if (ddCatReports.Tag != null && (ddCatReports.Tag is QCReport))
        {
          ActiveReport = ddCatReports.Tag as QCReport;
          LoadActiveReport();
        }
      }
    }

    /// <summary>
    /// Colors the first FillPrimitive of the refresh button to show that the shown report is out of
    /// date with the current choices.
    /// </summary>
    private void HighLightUpdateButton()
    {
      (btRefreshReport.ButtonElement.GetChildrenByType(typeof(Telerik.WinControls.Primitives.FillPrimitive))[0] as Telerik.WinControls.Primitives.FillPrimitive).BackColor = QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
    }

    private void rbReportCatalogue_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
      // Root/used position choice applies only to catalogue reports.
      rgbPositionSelection.Enabled = rbReportCatalogue.IsChecked;

    }
  }
}
