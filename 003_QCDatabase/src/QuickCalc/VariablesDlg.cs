/*
 * Shows a variable-management control for one or several database items, tints the status strip by
 * project type and restores the window position. Each constructor wires the control to the current
 * data and parent item(s), then adds a title suffix. Any variable change sets a public flag that
 * callers can read after the dialog closes. The position is loaded on Load, tracked on every move
 * or resize, and written back to the settings when the form closes.
 */
using Newtonsoft.Json;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
  public partial class VariablesDlg : RadForm
  {
    private QCCurrentData _CurData;
    /// <summary>
    /// Set by every variable change and never reset here, so it reports whether any edit happened
    /// during the dialog's life.
    /// </summary>
    public bool SomethingChanged = false;
    /// <summary>
    /// The caption before any suffix is added, so a later retitle replaces the suffix instead of
    /// stacking a second one.
    /// </summary>
    private string _defaultTitle;


    /// <summary>
    /// An empty title falls back to the current project's name; with caption "X" and project "P"
    /// the form shows "X - P".
    /// </summary>
    public VariablesDlg(QCDbItem parentItem, QCCurrentData curData, string title = "")
    {
      InitializeComponent();
      _defaultTitle = this.Text;
      FormExtenstions.LoadToolTips(this, false);
      _CurData = curData;
      varCtrl.CurrentData = _CurData;
      varCtrl.ParentItem = parentItem;
      varCtrl.OnVarDoubleClick += VarCtrl_DoubleClick;
      if (string.IsNullOrEmpty(title))
      {
        title = curData.CurrentProject.Name;
      }
      this.Text = this.Text + " - " + title;
      ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).BackColor = varCtrl.ParentProject.ProjectType == ProjectTypes.Catalogue
        ? Globals.TheInstance.RootThemeColor
        : Globals.TheInstance.ProjectThemeColor;
      ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
    }
    /// <summary>
    /// Same as the single-item constructor, but it passes the whole list to the control.
    /// </summary>
    public VariablesDlg(List<QCDbItem> parentItems, QCCurrentData curData, string title = "")
    {
      InitializeComponent();
      _defaultTitle = this.Text;
      FormExtenstions.LoadToolTips(this, false);
      _CurData = curData;
      varCtrl.CurrentData = _CurData;
      varCtrl.ParentItems = parentItems;
      varCtrl.OnVarDoubleClick += VarCtrl_DoubleClick;
      if (string.IsNullOrEmpty(title))
      {
        title = curData.CurrentProject.Name;
      }
      this.Text = this.Text + " - " + title;
      ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).BackColor = varCtrl.ParentProject.ProjectType == ProjectTypes.Catalogue
        ? Globals.TheInstance.RootThemeColor
        : Globals.TheInstance.ProjectThemeColor;
      ((FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
    }

    private void VarCtrl_DoubleClick(object sender, EventArgs e)
    {
      varCtrl.EditCurrentVariable();
    }

    private void varCtrl_OnVarChanged(object source, VarEventArgs e)
    {
      SomethingChanged = true;
      // The caption changes only when exactly one parent item is shown and it is an Element.
      if (varCtrl.ParentItems.Count == 1)
      {
        var element = varCtrl.ParentItems[0] as Element;
        if (element != null)
        {
          this.Text = _defaultTitle + " - " + element.Name;
        }
      }
    }

    /// <summary>
    /// Null until Load runs, so the Move and Resize handlers, which can fire earlier, check for it
    /// first.
    /// </summary>
    private WindowRestorer VarDlgRestorer;
    private void VariablesDlg_Load(object sender, EventArgs e)
    {
      VarDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.VarDialogPosition, FormWindowState.Normal);
    }

    private void VariablesDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      QuickCalcSettings.Default.VarDialogPosition = VarDlgRestorer.WindowPosition;
    }

    private void VariablesDlg_Move(object sender, EventArgs e)
    {
      if (VarDlgRestorer != null)
      {
        VarDlgRestorer.TrackWindow();
      }
    }

    private void VariablesDlg_Resize(object sender, EventArgs e)
    {
      if (VarDlgRestorer != null)
      {
        VarDlgRestorer.TrackWindow();
      }
    }
  }
}
