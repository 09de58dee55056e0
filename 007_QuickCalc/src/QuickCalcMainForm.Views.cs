/*
 * Sets up five Telerik grids: catalogue elements, their positions, catalogue positions, project
 * elements and their positions. It also builds the grids' right-click menus, copies one project
 * element's changes to other elements of the same name, and turns drops between grids into
 * additions to a project or element. SetupGridViews adds the columns once through AddGridColumns,
 * and each later call only reapplies which price columns are visible. The context menus borrow the
 * texts, images and click handlers of the window's own menu items, buttons and check boxes, so
 * those controls must exist before CreateContextMenus runs. _rowSwitching and _CurData are shared
 * with the rest of the form: the first blocks check box feedback, and the second writes changes to
 * the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm
    {
        #region Grid views

        /// <summary>
        /// Gives the five grids their columns the first time and then shows or hides the price
        /// and price group columns as the settings say.
        /// </summary>
        private void SetupGridViews()
        {
            // Only gvCatalogueElements is tested, because all five grids get their columns in the
            // same block. A second call therefore skips to the visibility part instead of adding
            // columns with duplicate names.
            if (gvCatalogueElements.Columns.Count == 0)
            {
                // Worked through AddGridColumns: "#PriceTotal" gives a decimal column PriceTotal
                // bound to PriceTotal. "PosCount=" gives an unbound text column PosCount.
                // "-ElementID" gives a hidden text column ElementID bound to ElementID.
                AddGridColumns(gvCatalogueElements, "Category", "Flag", "Name", "Unit", "#PriceTotal", "Note", "#ImageCount",
                    "PosCount=", "PosUnit=", "PosFactor=", "-ElementID", "-NameColumn", "-ElementPositionNumbers");
                // The rows here expose a Position, so most field names are dotted paths such as
                // Position.Flag, while the column keeps the short name Flag. "#Factor",
                // "#ImageCount" and the hidden SortIndex and IsActive are read from the row
                // itself.
                AddGridColumns(gvCatalogueElementPositions, "PositionNumber", "Flag=Position.Flag", "Name=Position.Name",
                    "CurrentPriceSetString=Position.CurrentPriceSetString", "WantedPriceGroupString=Position.WantedPriceGroupString",
                    "#Factor", "Unit=Position.Unit", "#PriceTotal=Position.PriceTotal", "#ImageCount", "-SortIndex", "-IsActive");
                // These rows are positions themselves, so the fields need no Position prefix. The
                // column LBPosGroup shows the field LBGroupNameWithNumber under a different name.
                AddGridColumns(gvCataloguePositions, "PositionNumber", "Flag", "CurrentPriceSetString", "WantedPriceGroupString",
                    "LBPosGroup=LBGroupNameWithNumber", "BuildingStep", "Classification", "ProductGroup", "Name", "Unit",
                    "#PriceTotal", "#ImageCount");
                // Project grids carry PriceTotalInclAdd instead of PriceTotal, and the price
                // toggle further down addresses them by that name.
                AddGridColumns(gvProjectElements, "GroupName", "-GroupID", "Category", "Flag", "Name", "#Factor", "Unit",
                    "FactorString", "Note", "#PriceTotalInclAdd", "#ImageCount", "PosCount=", "PosUnit=", "PosFactor=",
                    "-SortIndex", "-ElementIDString", "-NameColumn", "-ElementPositionNumbers");
                // ElementPositionAmount has an empty field name, so it is the one unbound column
                // in this grid.
                AddGridColumns(gvProjectElementPositions, "PositionNumber", "Flag=Position.Flag", "Name=Position.Name",
                    "CurrentPriceSetString=Position.CurrentPriceSetString", "WantedPriceGroupString=Position.WantedPriceGroupString",
                    "#Factor", "Unit=Position.Unit", "ElementPositionAmount=", "#PriceTotalInclAdd=Position.PriceTotalInclAdd",
                    "#ImageCount", "-SortIndex", "-IsActive");
                // The three unbound Pos columns start hidden no matter what the settings say. The
                // names indexed here must match the definitions above.
                foreach (string column in new[] { "PosCount", "PosUnit", "PosFactor" })
                {
                    gvCatalogueElements.Columns[column].IsVisible = false;
                    gvProjectElements.Columns[column].IsVisible = false;
                }

                // Filtering stays on for the search boxes and the active-only option.
                gvCatalogueElements.SetDefaultOptions("Name", true, true);
                // The hidden SortIndex columns defined above are the ones named here; the
                // catalogue positions grid uses its visible PositionNumber column instead.
                gvCatalogueElementPositions.SetDefaultOptions("SortIndex", true, true);
                gvCataloguePositions.SetDefaultOptions("PositionNumber", true, true);
                gvProjectElements.SetDefaultOptions("SortIndex", true, true);
                gvProjectElementPositions.SetDefaultOptions("SortIndex", true, true);

                // The grouping of the last session comes back.
                ToggleCatalogueElementsGrouping(QuickCalcSettings.Default.GridViewRootElementsGrouped);
                // This setting is also read by the drop handler further down, where the value 1
                // means the grouped view.
                ToggleProjectElementsGrouping(QuickCalcSettings.Default.GridViewProjectElementsGrouped);
            }

            // This part runs on every call, so calling SetupGridViews again after the settings
            // change applies the new visibility without rebuilding anything.
            bool showPrices = QuickCalcSettings.Default.MainFormShowPriceColums;
            gvCatalogueElements.Columns["PriceTotal"].IsVisible = showPrices;
            gvCatalogueElementPositions.Columns["PriceTotal"].IsVisible = showPrices;
            gvCataloguePositions.Columns["PriceTotal"].IsVisible = showPrices;
            gvProjectElements.Columns["PriceTotalInclAdd"].IsVisible = showPrices;
            gvProjectElementPositions.Columns["PriceTotalInclAdd"].IsVisible = showPrices;
            // Only the three position grids have the price set and price group columns, which is
            // why the element grids are left out of this array.
            foreach (RadGridView gv in new RadGridView[] { gvCatalogueElementPositions, gvCataloguePositions, gvProjectElementPositions })
            {
                gv.Columns["CurrentPriceSetString"].IsVisible = QuickCalcSettings.Default.App_UsePriceGroups;
                gv.Columns["WantedPriceGroupString"].IsVisible = QuickCalcSettings.Default.App_UsePriceGroups;
            }
        }

        /// <summary>
        /// Adds columns given as "Name" or "Name=FieldName" (an empty field name makes a column the
        /// code fills); a leading "#" makes a number column, a leading "-" a hidden one.
        /// </summary>
        private static void AddGridColumns(RadGridView gv, params string[] columns)
        {
            foreach (string definition in columns)
            {
                // TrimStart removes any mix of leading '#' and '-'. The column type and
                // visibility, however, are tested only on the first character of the untrimmed
                // definition. For example, "#-X" becomes a visible decimal column named X.
                string name = definition.TrimStart('#', '-');
                string fieldName = name;
                // The split happens at the first '='. "Flag=Position.Flag" gives the name Flag and
                // the field Position.Flag, while "PosCount=" leaves an empty field name.
                if (name.Contains("="))
                {
                    fieldName = name.Substring(name.IndexOf('=') + 1);
                    name = name.Substring(0, name.IndexOf('='));
                }
                // The '#' test looks at the original definition, because name has already lost its
                // prefix.
                GridViewDataColumn column = definition.StartsWith("#") ? (GridViewDataColumn)new GridViewDecimalColumn() : new GridViewTextBoxColumn();
                column.Name = name;
                column.FieldName = fieldName;
                // The header is the column name, not the field path, so "Name=Position.Name" shows
                // the header Name.
                column.HeaderText = name;
                column.IsVisible = !definition.StartsWith("-");
                gv.Columns.Add(column);
            }
        }

        /// <summary>
        /// gvCataloguePositions lists the positions of _PositionDisplayProject. It is refreshed
        /// here only when that project has the Project type, and a null _PositionDisplayProject
        /// makes the test false.
        /// </summary>
        private void RefreshProjectViews()
        {
            gvProjectElements.RefreshKeepScrollPos();
            gvProjectElementPositions.RefreshKeepScrollPos();
            if (_PositionDisplayProject?.ProjectType == ProjectTypes.Project)
                gvCataloguePositions.RefreshKeepScrollPos();
            // Only the project side has a running total, so only this refresh updates the sum
            // display.
            UpdateProjectSumDisplay();
        }

        /// <summary>
        /// This mirrors RefreshProjectViews for the catalogue: the shared positions grid is
        /// refreshed only when it shows a catalogue, and there is no sum to update.
        /// </summary>
        private void RefreshCatalogueViews()
        {
            gvCatalogueElements.RefreshKeepScrollPos();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
            if (_PositionDisplayProject?.ProjectType == ProjectTypes.Catalogue)
                gvCataloguePositions.RefreshKeepScrollPos();
        }

        #endregion

        #region Context menus

        /// <summary>
        /// The grids' context menus offer the commands of their windows under the same texts, so
        /// the menus can be matched with the windows' controls when they open.
        /// </summary>
        private void CreateContextMenus()
        {
            // Each menu is created with the form's components container, so it is disposed
            // together with the form. Texts and images are read once at this point, so later
            // changes to the window's controls do not reach the menus.
            cmCatalogueElements = new RadContextMenu(components);
            cmCatalogueElements.Items.AddRange(
                ContextMenuItem(miRootElementAttributes.Text, miRootElementAttributes.Image, miRootElementAttributes_Click),
                ContextMenuItem(miRootElementNew.Text, miRootElementNew.Image, miRootElementCreateNew_Click),
                ContextMenuItem(miRootElementDuplicate.Text, miRootElementDuplicate.Image, miRootElementDuplicate_Click),
                ContextMenuItem(miRootElementDelete.Text, miRootElementDelete.Image, miRootElementDelete_Click),
                ContextMenuItem(miRootElementLock.Text, miRootElementLock.Image, miRootElementLock_Click),
                ContextMenuItem(miRootElementPrint.Text, miRootElementPrint.Image, miRootElementPrint_Click),
                ContextMenuItem(miRootElementExport.Text, miRootElementExport.Image, miRootElementExport_Click),
                new RadMenuSeparatorItem(),
                ContextMenuItem(btRootElementDescriptions.Text, btRootElementDescriptions.Image, btRootElementDescriptions_Click),
                ContextMenuItem(btRootElementPhoto.Text, btRootElementPhoto.Image, btRootElementPhoto_Click),
                ContextMenuItem(miRootElementSync.Text, miRootElementSync.Image, miRootElementsSync_Click),
                ContextMenuItem(Resources.Text_FilterPositions, null, cmd_FilterElementPositionsInPositionTable, gvCatalogueElements),
                ContextMenuItem(Resources.Cmd_DeleteUnusedElementVariables, null, cmd_RemoveUnusedElementVariables, gvCatalogueElements),
                new RadMenuSeparatorItem(),
                ContextSubMenu(btRootElementGrouping.Text,
                    ContextMenuItem(miRootElementGroupToggle.Text, null, miRootElementGroupToggle_Click),
                    ContextMenuItem(miRootElementGroupCollapseAll.Text, null, miRootElementGroupCollapseAll_Click),
                    ContextMenuItem(miRootElementGroupExpandAll.Text, null, miRootElementGroupExpandAll_Click)));

            // The menu check box only passes its state on to the window's check box, whose own
            // handler does the work. While _rowSwitching is set, the change goes no further.
            cmCatalogueElementPositions = new RadContextMenu(components);
            cmCatalogueElementPositions.Items.AddRange(
                ContextMenuCheckBox(cbCatalogueElementPositionActive, (s, e) => { if (!_rowSwitching) cbCatalogueElementPositionActive.Checked = ((RadCheckBox)s).Checked; }),
                ContextMenuItem(btRootElementPositionFactor.Text, btRootElementPositionFactor.Image, btRootElementPositionFactor_Click),
                ContextMenuItem(btRootElementPositionReplace.Text, btRootElementPositionReplace.Image, btRootElementPositionReplace_Click),
                ContextMenuItem(btRootElementPositionDelete.Text, btRootElementPositionDelete.Image, btRootElementPositionDelete_Click),
                ContextMenuItem(btRootElementPositionInsertFromRootPositions.Text, btRootElementPositionInsertFromRootPositions.Image, btRootElementPositionInsertFromRootPositions_Click));

            // Every item calls the same handler as the matching window control, so a menu command
            // and its window twin always behave the same.
            cmCataloguePositions = new RadContextMenu(components);
            cmCataloguePositions.Items.AddRange(
                ContextMenuItem(miRootPositionAttributes.Text, miRootPositionAttributes.Image, miRootPositionAttributes_Click),
                ContextMenuItem(btCataloguePositionDescription.Text, btCataloguePositionDescription.Image, btCataloguePositionDescription_Click),
                ContextMenuItem(miRootPositionFilterInRoot.Text, null, miRootPositionFilterInRoot_Click),
                ContextMenuItem(miRootPositionFilterInProject.Text, null, miRootPositionFilterInProject_Click),
                ContextMenuItem(miRootPositionsDeleteUnused.Text, miRootPositionsDeleteUnused.Image, miRootPositionsDeleteUnused_Click));

            // cmProjectPositions reuses the catalogue position handlers but leaves out filtering
            // in the catalogue and deleting unused positions.
            cmProjectPositions = new RadContextMenu(components);
            cmProjectPositions.Items.AddRange(
                ContextMenuItem(miRootPositionAttributes.Text, miRootPositionAttributes.Image, miRootPositionAttributes_Click),
                ContextMenuItem(btCataloguePositionDescription.Text, btCataloguePositionDescription.Image, btCataloguePositionDescription_Click),
                ContextMenuItem(miRootPositionFilterInProject.Text, null, miRootPositionFilterInProject_Click));

            cmProjectElements = new RadContextMenu(components);
            // Unlike the position menus, this check box has its own handler, which writes to all
            // selected elements instead of forwarding to the window check box.
            cmProjectElements.Items.AddRange(
                ContextMenuCheckBox(cbProjectElementIsOptional, cmProjectElementIsOptional_ToggleStateChanged),
                ContextMenuItem(miProjectElementAttributes.Text, miProjectElementAttributes.Image, btProjectElementAttributes_Click),
                ContextMenuItem(miProjectElementChangeGroup.Text, miProjectElementChangeGroup.Image, btProjectElementChangeElementGroup_Click),
                ContextMenuItem(miProjectElementValue.Text, miProjectElementValue.Image, btProjectElementEditValue_Click),
                ContextMenuItem(miProjectElementValueSetToZero.Text, miProjectElementValueSetToZero.Image, miProjectElementValueSetToZero_Click),
                ContextMenuItem(miProjectElementValueMultiplicator.Text, miProjectElementValueMultiplicator.Image, miProjectElementValueMultiplicator_Click),
                ContextMenuItem(miProjectElementReplaceVariableWithValue.Text, miProjectElementReplaceVariableWithValue.Image, miProjectElementReplaceVariableWithValue_Click),
                new RadMenuSeparatorItem(),
                ContextMenuItem(miProjectElementDuplicate.Text, miProjectElementDuplicate.Image, btProjectElementDuplicate_Click),
                ContextMenuItem(miProjectElementReplace.Text, miProjectElementReplace.Image, btProjectElementReplace_Click),
                ContextMenuItem(miProjectElementDelete.Text, miProjectElementDelete.Image, btProjectElementDelete_Click),
                ContextMenuItem(miProjectElementExport.Text, miProjectElementExport.Image, miProjectElementExport_Click),
                new RadMenuSeparatorItem(),
                ContextMenuItem(btProjectElementDescriptions.Text, btProjectElementDescriptions.Image, btProjectElementDescriptions_Click),
                ContextMenuItem(btProjectElementPhoto.Text, btProjectElementPhoto.Image, btProjectElementPhoto_Click),
                ContextMenuItem(miProjectElementSync.Text, miProjectElementSync.Image, miProjectElementSync_Click),
                ContextMenuItem(Resources.Text_FilterPositions, null, cmd_FilterElementPositionsInPositionTable, gvProjectElements),
                ContextMenuItem(Resources.Cmd_DeleteUnusedElementVariables, null, cmd_RemoveUnusedElementVariables, gvProjectElements),
                new RadMenuSeparatorItem(),
                ContextSubMenu(btProjectElementGrouping.Text,
                    ContextMenuItem(miProjectElementGroupToggleGroup.Text, null, miProjectElementGroupToggleGroup_Click),
                    ContextMenuItem(miProjectElementGroupToggleCategory.Text, null, miProjectElementGroupToggleCategory_Click),
                    ContextMenuItem(miProjectElementGroupCollapseAll.Text, null, miProjectElementGroupCollapseAll_Click),
                    ContextMenuItem(miProjectElementGroupExpandAll.Text, null, miProjectElementGroupExpandAll_Click),
                    ContextMenuItem(miProjectElementDefaultSorting.Text, null, miProjectElementDefaultSorting_Click)));

            cmProjectElementPositions = new RadContextMenu(components);
            cmProjectElementPositions.Items.AddRange(
                ContextMenuCheckBox(cbProjectElementPositionActive, (s, e) => { if (!_rowSwitching) cbProjectElementPositionActive.Checked = ((RadCheckBox)s).Checked; }),
                ContextMenuItem(miProjectElementPositionAttributes.Text, miProjectElementPositionAttributes.Image, btProjectElementPositionAttributes_Click),
                ContextMenuItem(btProjectElementPositionFactor.Text, btProjectElementPositionFactor.Image, btProjectElementPositionFactor_Click),
                ContextMenuItem(miProjectElementPositionReplace.Text, miProjectElementPositionReplace.Image, btProjectElementPositionReplace_Click),
                ContextMenuItem(miProjectElementPositionDelete.Text, miProjectElementPositionDelete.Image, btProjectElementPositionDelete_Click),
                ContextMenuItem(btProjectElementPositionInsertRootPosition.Text, btProjectElementPositionInsertRootPosition.Image, btProjectElementPositionInsertRootPosition_Click),
                ContextMenuItem(btProjectElementPositionDescriptions.Text, btProjectElementPositionDescriptions.Image, btProjectElementPositionDescriptions_Click),
                ContextMenuItem(miRootPositionFilterInProject.Text, null, mi_ProjectElementPositionFilterInProject_Click));
        }

        /// <summary>
        /// tag: the grid a command that works on selected rows reads them from.
        /// </summary>
        private static RadMenuItem ContextMenuItem(string text, System.Drawing.Image image, EventHandler click, object tag = null)
        {
            // The tag is passed to the item's constructor, and items without a grid get null. The
            // click handler is attached exactly once per item.
            RadMenuItem item = new RadMenuItem(text, tag) { Image = image };
            item.Click += click;
            return item;
        }

        private static RadMenuItem ContextSubMenu(string text, params RadItem[] items)
        {
            // The submenu itself has no click handler; only the items placed inside it do.
            RadMenuItem item = new RadMenuItem(text);
            item.Items.AddRange(items);
            return item;
        }

        /// <summary>
        /// A check box in a context menu that stands for a check box of the window (same text).
        /// </summary>
        private static RadMenuHostItem ContextMenuCheckBox(RadCheckBox windowCheckBox, StateChangedEventHandler toggled)
        {
            // Only the text is copied. The new box starts with its own check state, and nothing
            // here keeps it in step with the window's box.
            RadCheckBox checkBox = new RadCheckBox { Text = windowCheckBox.Text };
            checkBox.ToggleStateChanged += toggled;
            // RadMenuHostItem lets an ordinary control sit inside the menu as an entry.
            return new RadMenuHostItem(checkBox);
        }

        /// <summary>
        /// The menu's check box marks the selected elements as optional (the window's check box
        /// does so only while it has the focus).
        /// </summary>
        private void cmProjectElementIsOptional_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Nothing is saved while rows are being switched, or when CheckCurData does not
            // confirm a current project.
            if (_rowSwitching || !CheckCurData(ProjectTypes.Project)) return;
            bool optional = ((RadCheckBox)sender).Checked;
            // Null items are dropped. An empty selection still reaches the save and the handler
            // call with an empty list.
            List<Element> elements = gvProjectElements.GetSelectedRowsDataBoundItems<Element>().Where(el => el != null).ToList();
            elements.ForEach(el => el.IsOptional = optional);
            // All changed elements are saved in one call against the current project.
            _CurData.UpdateEntitiesInDb(elements, _CurData.CurrentProject);
            // The grid's selection-changed handler is called directly, with null event arguments,
            // after the save.
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
        }

        #endregion

        #region Elements of the same name

        /// <summary>
        /// After a project element was changed, offers its name, note, variables and positions to
        /// the other elements of the same name (originalName, if the name was changed) in prj: in
        /// the project the user picks them, into the catalogue they go after a question, if the
        /// settings ask for it. Locked elements stay as they are.
        /// </summary>
        private void CopyElementPositionsAndVariablesToOtherElementsWithSameName(Element ele, Project prj, string originalName)
        {
            // Only elements of a project with the Project type are sources. prj may be that
            // project or the catalogue, and the branch below depends on its type.
            if (ele == null || prj == null || ele.Project.ProjectType != ProjectTypes.Project) return;
            string name = originalName ?? ele.Name;
            // Example: an element renamed from "Wall A" to "Wall B" and passed with originalName
            // "Wall A" targets the other unlocked elements whose Name or NameColumn is still "Wall
            // A". The source element itself is excluded.
            List<Element> targets = prj.Elements.Where(el => el != ele && !el.IsLocked && (el.Name == name || el.NameColumn == name)).ToList();
            if (targets.Count == 0) return;

            // For a project, the user picks the targets in a dialog, and cancelling leaves
            // everything unchanged.
            if (prj.ProjectType == ProjectTypes.Project)
            {
                ElementListDlg dlg = new ElementListDlg
                {
                    AllowMultiSelect = true,
                    CloseOnDoubleClick = false,
                    Elements = targets,
                    Description = Resources.Text_SelectOneOrMultipleElements,
                    Title = Resources.Text_CopyChangesToOtherElements,
                    ShowFactor = true,
                    ShowGroup = true
                };
                // All candidates start selected, so OK without any change copies to every one of
                // them.
                dlg.SelectAll();
                if (dlg.ShowDialog(CheckForeGround()) != DialogResult.OK) return;
                // An empty selection goes through: the loop then does nothing, but the grid is
                // still redrawn below.
                targets = dlg.SelectedElements;
            }
            else if (!QuickCalcSettings.Default.AppAskForCopyProjectElementChangeToRootElement ||
                RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_CopyActualElementSettingInRoot, ele.Name), Resources.Title_Info,
                    MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            Cursor = Globals.QCWaitCursor;
            foreach (Element target in targets)
            {
                target.NameColumn = ele.NameColumn;
                target.NoteColumn = ele.NoteColumn;
                // Each variable is added to the target through AddVariable. The copy's unit is
                // then set through FindOrClone with prj and _CurData.
                foreach (Variable var in ele.GetVariables())
                {
                    Variable copy = target.AddVariable(var);
                    copy.SetUnit(var.UnitRow.FindOrClone(prj, _CurData));
                }
                // All of the target's variables are saved after the additions, together with prj.
                _CurData.UpdateEntitiesInDb(target.GetVariables(), prj);

                // The positions are replaced by copies of the element's positions; positions of
                // another project are found or taken over by their number.
                if (target.ElementPositions.Count > 0)
                    DbOps.DeleteElementPositions(target.ElementPositions.ToList(), _CurData);
                foreach (ElementHasPosition elePos in ele.ElementPositions)
                    target.ElementPositions.Add(elePos.Clone(target, _CurData, false));
                // The target is flagged for a documentation update and saved only after its
                // positions have been replaced.
                target.DocumentationNeedsUpdate = true;
                _CurData.UpdateEntityInDb(target, prj);
            }
            Cursor = Cursors.Default;

            // Only the grid that shows prj's type is redrawn.
            if (prj.ProjectType == ProjectTypes.Project)
                gvProjectElements.InvalidateVisibleRows();
            else
                gvCatalogueElements.InvalidateVisibleRows();
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Catalogue elements and positions dropped on the project's elements become project
        /// elements; catalogue positions dropped on an element's positions are added to it, in
        /// front of the row they were dropped on.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            // A drop that another handler has already handled is left alone.
            if (e.Handled) return;

            // Only snapshot drags of grid rows that carry a data item are treated as drops of
            // elements or positions.
            SnapshotDragItem dragItem = e.DragInstance as SnapshotDragItem;
            GridViewRowInfo dragRow = e.DragInstance.GetDataContext() as GridViewRowInfo;
            // Column drags and other drops are left to the grid.
            if (dragItem == null || dragRow == null || dragRow.DataBoundItem == null) return;

            // The target grid comes from the element under the pointer, and the source grid from
            // the dragged item. Both are reached through their element trees.
            RadGridView targetGridView = (e.HitTarget as RadItem)?.ElementTree?.Control as RadGridView;
            RadGridView sourceGridView = dragItem.Item?.ElementTree?.Control as RadGridView;
            // The source grid must use QCGridBehavior, because the dropped items are read from its
            // selected rows.
            if (targetGridView == null || !(sourceGridView?.GridBehavior is QCGridBehavior behavior)) return;

            // Every selected row of the source grid is dropped, not only the dragged one, and rows
            // without a data item are skipped.
            List<object> dropped = behavior.SelectedRows.Select(r => r.DataBoundItem).Where(i => i != null).ToList();
            // The hit may be a cell or a row, and both lead to the row's item. Dropping on empty
            // space gives null.
            object dropOn = ((e.HitTarget as GridCellElement)?.RowInfo ?? (e.HitTarget as GridRowElement)?.RowInfo)?.DataBoundItem;

            if (targetGridView == gvProjectElements)
            {
                Element dropElement = dropOn as Element;
                // When the drop is not on an element row, -1 is passed as the target index.
                int targetIndex = dropElement?.SortIndex ?? -1;
                // In the grouped view the group of the row dropped on is offered.
                ElementGroup group = Properties.QuickCalcSettings.Default.GridViewProjectElementsGrouped == 1 ? dropElement?.GroupRow : null;
                // The type of the dragged row picks the branch, and OfType discards selected items
                // of the other type.
                if (dragRow.DataBoundItem is Element)
                    AddRootElementsToProject(dropped.OfType<Element>().ToList(), targetIndex, group);
                else if (dragRow.DataBoundItem is Position)
                    AddRootPositionsToProject(dropped.OfType<Position>().ToList(), targetIndex, group);
            }
            else if (dragRow.DataBoundItem is Position && targetGridView == gvProjectElementPositions)
            {
                // Dropping on empty space gives index 0, as it does for the catalogue grid below.
                AddRootPositionsToProjectElement(dropped.OfType<Position>().ToList(), (dropOn as ElementHasPosition)?.SortIndex ?? 0);
            }
            else if (dragRow.DataBoundItem is Position && targetGridView == gvCatalogueElementPositions)
            {
                AddRootPositionsToRootElement(dropped.OfType<Position>().ToList(), (dropOn as ElementHasPosition)?.SortIndex ?? 0);
            }
            else
            {
                // Any other combination returns with Handled still false, so the grid keeps its
                // own drop handling.
                return;
            }
            // Handled is set only after one of the three additions has run.
            e.Handled = true;
        }

        #endregion
    }
}
