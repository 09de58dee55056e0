/*
 * Deletes and duplicates the elements selected in a grid, exposes the current row of five element
 * and position grids as properties, and runs the main form's startup sequence. DeleteElements asks
 * for confirmation and detaches referencing elements. It then deletes from the end of the list
 * with collection notifications paused, raises one Remove event, and returns the element to select
 * next. DuplicateElements clones a single element and shows dialogs to edit the copy, or clones
 * several elements at once with a progress dialog. QuickCalcMainForm_Load fills the
 * selection-changed handler fields through SetGridEventHandlers, and the current-item setters pass
 * those fields on to GridViewHelper.
 */
using Newtonsoft.Json;
using QCActivation;
using QCDatabase;
using QCDatabase.Dialogs;
using QCDatabase.Entities;
using QCRadUI;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Export;
using static QuickCalc.GridViewHelper;
using System.Collections.Generic;

namespace QuickCalc
{
  public partial class QuickCalcMainForm : RadRibbonForm
  {
    // Public functions

    public Element DeleteElements(QCRadGridView gv)
    {
      // The selected rows' bound Elements are collected; an empty selection or a first element
      // without a project ends the call with null.
      List<Element> ListOfElements = gv.GetSelectedRowsDataBoundItems<Element>();
      if (ListOfElements.Count == 0) return null;
      // The first element's project is used for every later project-type check and for the change
      // notifications.
      Project Prj = ListOfElements[0]?.Project;
      if (Prj == null) return null;

      if (ListOfElements.Count ==1)
      {
        // A single locked element in a catalogue cannot be deleted; the user is only told so.
        if (ListOfElements[0].Project.ProjectType == ProjectTypes.Catalogue && ListOfElements[0].IsLocked)
        {
          RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, 
            MessageBoxButtons.OK, RadMessageIcon.Exclamation);
          return null;
        }
        // For a project element that other elements reference, the user gets an OK/Cancel warning
        // with Cancel as the default before the normal confirmation.
        if (ListOfElements[0].Project.ProjectType == ProjectTypes.Project && ListOfElements[0].ReferencingElements.Count > 0 )
        {
          if (RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_Delete_ElementHasReferencedElements, Properties.Resources.Title_Delete, MessageBoxButtons.OKCancel, RadMessageIcon.Question,
            MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return null;
        }
        if (RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, string.Format(Properties.Resources.Text_ReallyDelete, ListOfElements[0].Name), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, 
          RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return null;
      }
      else
      {
        // With several rows selected, locked and referenced elements are silently dropped, so the
        // count in the confirmation is the number that will actually go. Example: 5 selected, 1
        // locked and 1 referenced, gives "3".
        ListOfElements = ListOfElements.Where(p=>!p.IsLocked && p.ReferencingElements.Count == 0).ToList();
        if (RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, string.Format(Properties.Resources.Text_ReallyDeleteMultiple, ListOfElements.Count), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo,
            RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return null;
      }
      // The next row is found while the selection still exists; it becomes the return value and
      // the candidate for the new favourite.
      Element nextListElement = GridViewHelper.GetNextDataBoundItemAfterSelection(gv) as Element;

      Cursor = Globals.QCWaitCursor;
      bool updateProjectFavouriteID = false; 
      // Counting down keeps the indices of unvisited entries valid when a null entry is removed
      // from the list.
      for (int i = ListOfElements.Count - 1; i >= 0; i--)
      {
        Element E = ListOfElements[i];
        if (E != null)
        {
          // Every element that points at the one being deleted has its reference cleared and is
          // saved. After the multi-select filter this only affects the single-element path.
          foreach (var el in E.ReferencingElements)
          {
            el.SetReferenceElement(null);
            _CurData.UpdateEntityInDb(el, null);
          }

          if (Prj.ProjectType == ProjectTypes.Project)
          {
            // If the project favourite is among the deleted elements, it is replaced after
            // deletion at the end of the method.
            if (Properties.QuickCalcSettings.Default.ProjectElementFavourite == E.ElementID)
              updateProjectFavouriteID = true;
          }
        }
        else ListOfElements.Remove(E);
      }

      Prj.Elements.DeactivateNotifications();
      for (int i = ListOfElements.Count - 1; i >= 0; i--)
        ListOfElements[i].Delete(_CurData);

      // Unused positions are cleaned up only for projects, and this acts on the current project
      // rather than on Prj.
      if (Prj.ProjectType == ProjectTypes.Project) _CurData.CurrentProject.DeleteUnusedPositions(_CurData); 

      Prj.Elements.ActivateNotifications();
      Prj.Elements.RaiseOnCollectionChangedEvent(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, ListOfElements);
      gv.EndUpdate();
      if (_CurData != null) _CurData.RaiseDataChanged(Prj);
      Cursor = Cursors.Default;
      // The favourite only moves to the next element when the deletion happened in the project
      // elements grid and a following element exists.
      if (nextListElement != null && gv == gvProjectElements && updateProjectFavouriteID)
        Properties.QuickCalcSettings.Default.ProjectElementFavourite = nextListElement.ElementID;
      return nextListElement;
    }

    public Element DuplicateElements(QCRadGridView gv, QCCurrentData curData)
    {
      if (gv.SelectedRows.Count == 0) return null;

      // The single-element path needs exactly one selected row whose current row is bound to an
      // Element; any other case falls through to the multi-element path below.
      if (gv.SelectedRows.Count == 1 && gv.CurrentRow.DataBoundItem != null && gv.CurrentRow.DataBoundItem is Element)
      {
        Element eleOriginal = gv.CurrentRow.DataBoundItem as Element;

        if (eleOriginal == null) return null;

        gv.BeginUpdateKeepScrollPos();

        bool cloneEleImages = true;

        // The user is asked about images only when the original has some; otherwise cloneEleImages
        // stays true.
        if (eleOriginal.ElementImages != null && eleOriginal.ElementImages.Count > 0)
          cloneEleImages = RadMessageBox.Show(CheckForeGround(), Properties.Resources.Text_CloneImages, eleOriginal.Name, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes;

        Globals.TheInstance.SendDebugMsg("Starting duplication of " + gv.SelectedRows.Count + " elements");
        Cursor = Globals.QCWaitCursor;

        // If cloning yields null, the grid update is ended and the cursor reset before returning
        // null.
        Element dupEle = eleOriginal.Clone(eleOriginal.Project, curData, null, Double.NaN, null, null, cloneEleImages, true, false, false, null, null);
        if (dupEle == null)
        { 
          gv.EndUpdate();
          Cursor = Cursors.Default;
          return null;
        }

        bool result = true;

        // Project copies get a group dialog and a factor dialog, while catalogue copies get a name
        // dialog. Cancelling any dialog sets result to false.
        if (dupEle.Project.ProjectType != ProjectTypes.Catalogue)
        {
          // Select element group for new element
          EntityEditDlg_ElementGroup dlg = new EntityEditDlg_ElementGroup(_CurData, eleOriginal.Project)
          {
            SelectedEntity = eleOriginal.GroupRow,
            ExitOnDoubleClick = true
          };
          // The group dialog starts on the original's group; cancelling it does not skip the
          // factor dialog that follows.
          if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
            dupEle.SetElementGroup(dlg.SelectedEntity);
          else
            result = false;
   
          // Edit factor for new element
          CalcMassDlg calcDlg = new CalcMassDlg(_CurData.CurrentProject, _CurData.CurrentProject, _CurData, dupEle.FactorStringColumn, true)
          {
            InfoString = dupEle.Name + " - [" + dupEle.Unit.ToString() + "]",
            CalcUnit = dupEle.Unit
          };
          // The calculation dialog works on the copy, and on OK both the numeric result and the
          // formula text are written back.
          calcDlg.SetCalcItem((QCDbItem)dupEle);
          if (calcDlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
          {
            dupEle.Factor = calcDlg.ResultValue;
            dupEle.FactorString = calcDlg.CalcString;
          }
          else
            result = false;
        }
        else
        {
          // Edit name of new element
          TextEditDlg dlg = new TextEditDlg(dupEle.NameColumn, Globals.TheInstance.RootThemeColor)
          {
            Label = Properties.Resources.Title_Name,
            ShowVarDialogOnStart = true
          };
          dlg.EnableTextVariables(_CurData, dupEle);
          // Names of every other element in the same project are passed in so the dialog can flag
          // a duplicate name.
          dlg.CheckForDuplicates(dupEle.Project.Elements.Where(el => el != dupEle).Select(el => el.Name).ToList());
          if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
            dupEle.NameColumn = dlg.EditText;
          else
            result = false;
        }

        // A copy the user accepted is saved; otherwise it is removed again with Delete.
        if (result)
        {
          // If saving fails, the grid update is ended and the cursor reset before returning.
          if (!curData.AddEntityToDb(dupEle, null))
          {
            gv.EndUpdateKeepScrollPos(true);
            Cursor = Cursors.Default;
            // On a failed save the original is returned so the caller keeps it selected.
            return eleOriginal;
          }
          // In projects the copy is placed right after the original, for example at SortIndex 8
          // for an original at 7.
          if (dupEle.Project.ProjectType != ProjectTypes.Catalogue) dupEle.MoveToIndex(eleOriginal.SortIndex+1, curData);
        }
        else
          dupEle.Delete(curData);

        gv.EndUpdateKeepScrollPos(true);
        Cursor = Cursors.Default;
        Globals.TheInstance.SendDebugMsg("Finished duplication of elements");

        // The caller receives the copy to select, or the original when the user cancelled.
        if (result)
          return dupEle;
        else
          return eleOriginal;
      }

      // Duplicate more than one element
      List<QCDbItem> newElements = new List<QCDbItem>();
      // The current row's element supplies the project and project type for the whole batch.
      Element E = gv.CurrentRow.DataBoundItem as Element;

      // Select new element group for all new elements
      ElementGroup selectedEleGrp = null;
      // One group choice applies to all copies; if the user answers No or cancels, selectedEleGrp
      // stays null when it is passed to Clone.
      if (E.Project.ProjectType != ProjectTypes.Catalogue && RadMessageBox.Show(CheckForeGround(), Properties.Resources.Text_ChangeEleGroup, Properties.Resources.Title_Element, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
      {
        EntityEditDlg_ElementGroup dlg = new EntityEditDlg_ElementGroup(_CurData, E.Project)
        {
          SelectedEntity = selectedEleGrp,
          ExitOnDoubleClick = true
        };
        if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
          selectedEleGrp = dlg.SelectedEntity;
      }

      Cursor = Globals.QCWaitCursor;

      gv.BeginUpdate();

      bool cloneImages = true;

      var OriginalElements = gv.GetSelectedRowsDataBoundItems<Element>();

      // A single image question covers the batch and is asked only if any original has images.
      if (OriginalElements.Count(e => e.ElementImages?.Count > 0) > 0) cloneImages = RadMessageBox.Show(CheckForeGround(), Properties.Resources.Text_CloneImages, "", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes;

      ProgressDlg progressDlg = new ProgressDlg("", OriginalElements.Count, 0);
      progressDlg.Show(CheckForeGround());

      foreach (var origEle in OriginalElements)
      {
        // Catalogue copies get the copy suffix appended to the original name, while project copies
        // keep the same name.
        string elePrefix = origEle.NameColumn;
        if (origEle.Project.ProjectType == ProjectTypes.Catalogue)
          elePrefix += Properties.Resources.String_Copy;

        Element dupEle = origEle.Clone(origEle.Project, curData, elePrefix, Double.NaN, null, selectedEleGrp, cloneImages, false, false, false, null, null);
        // Each project copy is moved to right after its own original.
        if (dupEle.Project.ProjectType != ProjectTypes.Catalogue) dupEle.MoveToIndex(origEle.SortIndex + 1, curData);

        newElements.Add(dupEle);
        progressDlg.Step();
      }

      Cursor = Cursors.Default;
      // All copies are announced in one Add event, followed by one data-changed notification for
      // the project.
      E.Project.Elements.RaiseOnCollectionChangedEvent(System.Collections.Specialized.NotifyCollectionChangedAction.Add, newElements);
      curData.RaiseDataChanged(E.Project);
      gv.EndUpdate();
      // _initDone is cleared while the new rows are selected and restored afterwards. The matching
      // selection handler is then called once explicitly.
      _initDone = false;
      GridViewHelper.SelectRowsByDataboundObjects(gv, newElements);
      _initDone = true;
      if (E.Project.ProjectType == ProjectTypes.Project)
        gvProjectElements_SelectionChanged(gv, null);
      else
        gvCatalogueElements_SelectionChanged(gv, null);

      progressDlg.Close();
      progressDlg.Dispose();
      Globals.TheInstance.SendDebugMsg("Finished duplication of elements");
      // The multi-element path always returns null, leaving the new rows selected.
      return null;
    }

    private Element currentProjectElement
    {
      get
      {
        // Each getter returns null when its grid has no data source, no current row or no rows; a
        // row bound to another type also gives null through the as-cast.
        if (gvProjectElements.DataSource == null || gvProjectElements.CurrentRow == null || gvProjectElements.RowCount == 0)
          return null;
        return gvProjectElements.CurrentRow.DataBoundItem as Element;
      }
      set
      {
        // Setters hand the grid's stored selection-changed delegate, assigned in
        // SetGridEventHandlers, to GridViewHelper together with the target object.
        GridViewHelper.GridViewSetCurrentItemByDataboundObject(gvProjectElements, value, true, gvProjectElementsSelectionChangedHandler);
      }
    }

    private ElementHasPosition currentProjectElementPosition
    {
      get
      {
        if (gvProjectElementPositions.DataSource == null || gvProjectElementPositions.CurrentRow == null || gvProjectElementPositions.RowCount == 0)
          return null;
        return gvProjectElementPositions.CurrentRow.DataBoundItem as ElementHasPosition;
      }
      set
      {
        GridViewHelper.GridViewSetCurrentItemByDataboundObject(gvProjectElementPositions, value, true, gvProjectElementPositionsSelectionChangedHandler);
      }
    }

    private Element currentCatalogueElement
    {
      get
      {
        if (gvCatalogueElements.DataSource == null || gvCatalogueElements.CurrentRow == null || gvCatalogueElements.RowCount == 0)
          return null;
        return gvCatalogueElements.CurrentRow.DataBoundItem as Element;
      }
      set
      {
        // Setting null does not change the row; it only runs the catalogue element selection
        // handler for the current state.
        if (value == null)
        {
          gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
          return;
        }

        GridViewHelper.GridViewSetCurrentItemByDataboundObject(gvCatalogueElements, value, true, gvCatalogueElementsSelectionChangedHandler);
      }
    }

    private ElementHasPosition currentCatalogueElementPosition
    {
      get
      {
        if (gvCatalogueElementPositions.DataSource == null || gvCatalogueElementPositions.CurrentRow == null || gvCatalogueElementPositions.RowCount == 0)
          return null;
        return gvCatalogueElementPositions.CurrentRow.DataBoundItem as ElementHasPosition;
      }
      set
      {
        GridViewHelper.GridViewSetCurrentItemByDataboundObject(gvCatalogueElementPositions, value, true, gvCatalogueElementPositionsSelectionChangedHandler);
      }
    }

    private Position currentCataloguePosition
    {
      get
      {
        if (gvCataloguePositions.DataSource == null || gvCataloguePositions.CurrentRow == null || gvCataloguePositions.RowCount == 0)
          return null;
        return gvCataloguePositions.CurrentRow.DataBoundItem as Position;
      }
      set
      {
        // Null is ignored. Otherwise the selection is cleared and the row is found by position
        // number rather than by object reference.
        if (value == null)
          return;
        gvCataloguePositions.ClearSelection();
        GridViewHelper.GridViewSetCurrentItemByPositionNumber(gvCataloguePositions, value.PositionNumber, true, this.gvCataloguePositionsSelectionChangedHandler);
      }
    }

    // Event handlers

    private void QuickCalcMainForm_Load(object sender, EventArgs e)
    {
      // Loading stops at once if the application is already closing.
      if (Globals.TheInstance.IsClosing) return;
      this.rbMainMenu.BackstageControl.BackstageViewClosed += new EventHandler(this.BackstageControl_BackstageViewClosed);
      _splash.UpdateStatus(Properties.Resources.Text_LoadingInterface);

      Globals.TheInstance.SendDebugMsg("(MainForm) OnLoad - Start");

      rbProjectElementCalcShown.IsChecked = Properties.QuickCalcSettings.Default.MainFormProjectElementsShowCalcString;
      cbCataloguePositionsSynchronize.Checked = Properties.QuickCalcSettings.Default.MainFormSyncCatPositions;

      tabOffer.IsSelected = true;

      // Without activation the backstage opens on the activation page.
      if (!Globals.TheInstance.Activation.IsActivated)
        ShowBackStage(this.tabBackStageActivation);

      rbgManagement.Visibility = ElementVisibility.Hidden;

      // check for updates at start up
      if (Properties.QuickCalcSettings.Default.ApplicationCheckForUpdatesAtStartup && Globals.TheInstance.QCUpdateInfo.IsUpdateAvailable)
        ShowBackStage(this.tabBackStageInfo);

      // The debug tab is shown for the Basic version type and hidden for every other.
      tabDebug.Visibility = (Globals.TheInstance.Activation.VersionType == QuickCalcVersions.Basic) ? ElementVisibility.Visible : ElementVisibility.Hidden;

      // _initDone is set before the database is loaded and the views are updated.
      _initDone = true;

      _splash.UpdateStatus(Properties.Resources.Text_LoadingDatabase);
      this.LoadLastUsedDBEntries();
      // Position display starts on the current catalogue once the last used database entries are
      // loaded.
      _PositionDisplayProject = _CurData.CurrentCatalogue;

      Globals.TheInstance.SendDebugMsg("(MainForm) OnLoad - Success");
      UpdateEverything();

      _splash.UpdateStatus(Properties.Resources.Text_LoadingTheme);
      LoadTheme(Properties.QuickCalcSettings.Default.ApplicationTheme);

      this.rbMainMenu.BackstageControl.BackstageViewOpening += new System.ComponentModel.CancelEventHandler(BackstageControl_BackstageViewOpening);

      Globals.TheInstance.SendOptionalTraceMsg("(MainForm) Restoring Window - Start");
      QCMainWindowRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.MainFormPosition, Properties.QuickCalcSettings.Default.MainFormState);
      Globals.TheInstance.SendOptionalTraceMsg("(MainForm) Restoring Window - Finish");

      this.dockMain.MainDocumentContainerVisible = false;

      // A saved dock layout is loaded if present; a load error is logged and startup continues.
      // With no file the default layout is applied instead.
      if (File.Exists(Globals.TheInstance.LayoutSaveFile))
      {
        try
        {
          this.dockMain.LoadFromXml(Globals.TheInstance.LayoutSaveFile);
        }
        catch (Exception ex)
        {
          Globals.TheInstance.LogException(ex, "Error loading saved Layout", true);
        }
      }
      else
        btResetUILayout_Click(null, null);

      RestoreSplitPanelSizes();

      // *** following has to be done after grids are read

      InitializeCatalogueElementsWindow();

      SetCatalogueElementPositionWinCaption();
      SetCataloguePositionsWinCaption();
      SetProjectElementWinCaption();
      SetProjectElementPositionWinCaption();

      this.LoadToolTips();
      // The handler fields are filled here, and the explicit handler calls at the end of this
      // method use them.
      this.SetGridEventHandlers();
      this.CreateContextMenus();
      this.ResetGridViewHeaderNames();

      if (Properties.QuickCalcSettings.Default.ApplicationOpenNotesOnStart)
        btOpenNotes_Click(null, null);

      if (Properties.QuickCalcSettings.Default.ApplicationOpenCheckListOnStart)
        btOpenCheckList_Click(null, null);

      CheckForUpdatedSettings();

      this._showSplash = false;

      // set the handler for this class' label's events
      lPositionEditMode.MouseEnter += ClickableLabel_MouseEnter;
      lConstraintsActive.MouseEnter += ClickableLabel_MouseEnter;
      lPositionEditMode.MouseLeave += ClickableLabel_MouseLeave;
      lConstraintsActive.MouseLeave += ClickableLabel_MouseLeave;

      lStatusSaving.Text = Properties.Resources.Status_SavingFinished;
      // QCTimer is created with the current data and an argument of 1000.
      QCTimer tm = new QCTimer(_CurData, 1000);
      elePropCtrl.RestoreInterface();
      // The selection handlers are called directly so dependent views match the initial current
      // rows, which are then scrolled into view.
      gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
      gvProjectElements.EnsureCurrentRowVisibility();
      gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
      gvCatalogueElements.EnsureCurrentRowVisibility();
      this.Show();
      // KeyPreview lets the form see key events before the focused control does.
      KeyPreview = true;
    }

    private void ClickableLabel_MouseLeave(object sender, EventArgs e)
    {
      // The hand cursor is set on the control hosting the label element, which marks the two
      // status labels as clickable.
      RadLabelElement lab = sender as RadLabelElement;
      if (lab != null)
        lab.ElementTree.Control.Cursor = Cursors.Default;
    }

    private void ClickableLabel_MouseEnter(object sender, EventArgs e)
    {
      RadLabelElement lab = sender as RadLabelElement;
      if (lab != null)
        lab.ElementTree.Control.Cursor = Cursors.Hand;
    }

    private void SetGridEventHandlers()
    {
      // Each delegate is kept in a field so the current-item setters can pass that same instance
      // to GridViewHelper.
      gvCataloguePositionsSelectionChangedHandler = new EventHandler(this.gvCataloguePositions_SelectionChanged);
      gvCatalogueElementsSelectionChangedHandler = new EventHandler(this.gvCatalogueElements_SelectionChanged);
      gvCatalogueElementPositionsSelectionChangedHandler = new EventHandler(this.gvCatalogueElementPositions_SelectionChanged);
      gvProjectElementsSelectionChangedHandler = new EventHandler(this.gvProjectElements_SelectionChanged);
      gvProjectElementPositionsSelectionChangedHandler = new EventHandler(this.gvProjectElementPositions_SelectionChanged);

      // Each grid runs its handler on both SelectionChanged and Click, so clicking an already
      // selected row also runs it.
      this.gvCataloguePositions.SelectionChanged += this.gvCataloguePositionsSelectionChangedHandler;
      gvCataloguePositions.Click += this.gvCataloguePositionsSelectionChangedHandler;
      this.gvCatalogueElements.SelectionChanged += this.gvCatalogueElementsSelectionChangedHandler;
      this.gvCatalogueElements.Click += this.gvCatalogueElementsSelectionChangedHandler;
      this.gvCatalogueElementPositions.SelectionChanged += this.gvCatalogueElementPositionsSelectionChangedHandler;
      this.gvCatalogueElementPositions.Click += this.gvCatalogueElementPositionsSelectionChangedHandler;
      this.gvProjectElements.SelectionChanged += this.gvProjectElementsSelectionChangedHandler;
      this.gvProjectElements.Click += this.gvProjectElementsSelectionChangedHandler;
      this.gvProjectElementPositions.SelectionChanged += this.gvProjectElementPositionsSelectionChangedHandler;
      this.gvProjectElementPositions.Click += this.gvProjectElementPositionsSelectionChangedHandler;
    }

    private void OnExternalSelectionRequest(object source, QCSelectionEventArgs e)
    {
      // Outside selection requests are forwarded unchanged to GeneralItemSelect.
      this.GeneralItemSelect(e.ItemsToSelect);
    }

    private void OnExternalItemsChanged(object source, QCItemsChangedEventArgs e)
    {
      // copying positions and variables to elements, that have the same original name
      if (e.ChangedItems == null || e.ChangedItems.Count == 0) return;

      // Copying runs only when the first changed item is a project Element and the property is the
      // name, the note or the variable list.
      if (e.ChangedItems[0] is Element && (e.ChangedItems[0] as Element).Project.ProjectType == ProjectTypes.Project && (new string[] { "NameColumn", "NoteColumn", "VariableList" }).Contains(e.ChangedProperty))
      {
        int index = 0;
        foreach (Element E in e.ChangedItems)
        {
          // OriginalPropertyValues is matched to ChangedItems by index; an item without an entry
          // gets null. Example: with 3 items and 2 original values, the third item is passed null.
          if (e.OriginalPropertyValues != null && e.OriginalPropertyValues.Count > index)
            CopyElementPositionsAndVariablesToOtherElementsWithSameName(E, _CurData.CurrentCatalogue, e.OriginalPropertyValues[index].ToString());
          else
            CopyElementPositionsAndVariablesToOtherElementsWithSameName(E, _CurData.CurrentCatalogue, null);
          index++;
        }
      }
    }
  }
}
