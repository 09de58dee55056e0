/*
 * Handles the catalogue element panel of the main form: deleting, duplicating, exporting, locking,
 * printing, flagging and annotating the elements selected in gvCatalogueElements, and the search
 * box that filters that grid. Most handlers first call CheckCurData with the catalogue project
 * type and stop if it fails. They then change the bound Element objects in memory, persist through
 * _CurData or DbOps, and invalidate grid rows so they redraw. Search text starting with "#"
 * switches the grid into a position-search mode, swapping column layouts kept in two MemoryStream
 * fields so each mode's layout returns when toggling back. The element-position selection handler
 * fills the factor editor, labels and, when sync is on, the catalogue position list, while
 * _rowSwitching is set so the drop-down handler skips writing back.
 */
using Telerik.WinControls.UI;
using System.Drawing.Printing;
using System.Linq;
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Data;
using QuickCalc.Properties;
using QCDBIO;
using QCRadUI;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Telerik.WinControls.Primitives;

namespace QuickCalc
{
	public partial class QuickCalcMainForm : RadRibbonForm
	{
		private void miRootElementDelete_Click(object sender, EventArgs e)
		{
			// SetSplitButton runs before the data check, so it happens even when the delete is
			// then abandoned.
			UIInitializations.SetSplitButton(btRootElementAttributes, 5);
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// Whatever element DeleteElements returns becomes the new current catalogue element.
			currentCatalogueElement = this.DeleteElements(gvCatalogueElements);
		}

		private void miRootElementDuplicate_Click(object sender, EventArgs e)
		{
			UIInitializations.SetSplitButton(btRootElementAttributes, 1);
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// A null result means nothing was duplicated, and the current element is left
			// unchanged.
			Element result = this.DuplicateElements(gvCatalogueElements, _CurData);
			if (result == null)
				return;
			// If a filter is active and the copy's name does not contain the search text
			// (case-insensitive), the box is cleared so the copy is not hidden. For example,
			// search "wall" and a copy named "Floor 2" clears the box.
			if (tbRootElementSearch.Text.Length > 0)
			{
				if (!result.Name.ToLower().Contains(tbRootElementSearch.Text.ToLower()))
				{
					tbRootElementSearch.Clear();
				}
			}
			currentCatalogueElement = result;
		}

		private void miRootElementExport_Click(object sender, EventArgs e)
		{
			// Export takes every selected row and skips the catalogue check the other handlers
			// make.
			ExportElements(gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>());
		}

		private void btRootElementDescriptions_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// Descriptions are edited for exactly one element, so an empty or multiple selection
			// does nothing.
			if (gvCatalogueElements.SelectedRows.Count != 1)
				return;
			// The dialog is created once, kept in _descDialog and shown non-modally; later clicks
			// only point it at the current element.
			if (_descDialog == null)
			{
				_descDialog = new DescriptionEditDlg(_CurData);
			}
			_descDialog.CurrentElementRow = currentCatalogueElement;
			_descDialog.Visible = true;
			_descDialog.Focus();
		}

		private void miRootElementsSync_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// Holding Ctrl while clicking routes to the without-variables variant instead.
			if (Control.ModifierKeys == Keys.Control)
			{
				miRootElementSyncWOVariables_Click(null, null);
				return;
			}
			if (currentCatalogueElement == null)
				return;
			if (gvCatalogueElements.SelectedRows.Count != 1)
				return;
			// Puts the element's Name in double quotes into the project element search box; the
			// variant below uses NameColumn in single quotes.
			tbProjectElementSearch.Text = "\"" + currentCatalogueElement.Name + "\"";
		}

		private void miRootElementSyncWOVariables_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			if (currentCatalogueElement == null)
				return;
			if (gvCatalogueElements.SelectedRows.Count != 1)
				return;
			tbProjectElementSearch.Text = "'" + currentCatalogueElement.NameColumn + "'";
		}

		private void miRootElementLock_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			UIInitializations.SetSplitButton(btRootElementAttributes, 2);
			if (currentCatalogueElement == null || gvCatalogueElements.SelectedRows.Count == 0)
			{
				return;
			}
			// All selected elements get the opposite of the current element's lock state, not each
			// their own toggle. If the current element is locked, every selected element ends up
			// unlocked, even ones that already were.
			bool locked = currentCatalogueElement.IsLocked;
			var entities = gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>();
			foreach (var ele in entities)
			{
				ele.IsLocked = !locked;
			}
			// The lambda ignores its argument, so the same IsLocked value is saved for every
			// entity, matching what was set in memory above.
			_CurData.SaveEntitiesValueChange(entities, _CurData.CurrentCatalogue, ele => new Element() { IsLocked = !locked });
			// Re-running the selection handler refreshes the dependent controls with the new lock
			// state.
			gvCatalogueElements_SelectionChanged(null, null);
			gvCatalogueElements.InvalidateSelectedRows();
		}

		private void miRootElementPrint_Click(object sender, EventArgs e)
		{
			UIInitializations.SetSplitButton(btRootElementAttributes, 3);
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			if (currentCatalogueElement == null)
				return;
			// The report gets the IDs of all selected elements, not just the current one.
			List<Guid> ids = new List<Guid>();
			foreach (var ele in gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>())
			{
				ids.Add(ele.ElementID);
			}
			PreviewDlg previewDlg = new PreviewDlg(_CurData, false)
			{
				ElementList = ids
			};
			previewDlg.LoadReport("Root_ElementePic.trdx");
			previewDlg.ShowDialog(CheckForeGround());
		}

		private void btRootElementPhoto_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			if (currentCatalogueElement == null)
				return;
			ImageDlg imageDlg = new ImageDlg(_CurData, currentCatalogueElement, currentCatalogueElement.ElementImages);
			imageDlg.ShowDialog(CheckForeGround());
			// After the modal image dialog closes, the selection handler runs again so the panel
			// reflects any changes made in it.
			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
		}

		private void btRootElementDescriptionsEdited_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// The scroll position is saved here and restored at the end so the view stays in place
			// after rows are invalidated and refreshed.
			gvCatalogueElements.SaveCurrentScrollPosition();
			Cursor = Globals.QCWaitCursor;
			List<Element> elements = gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>();
			foreach (var el in elements)
			{
				// Clears the documentation-needs-update marker on each selected element in memory,
				// then the same false value is persisted for all of them.
				el.DocumentationNeedsUpdate = false;
			}
			_CurData.SaveEntitiesValueChange(elements, _CurData.CurrentCatalogue, el => new Element() { DocumentationNeedsUpdate = false });
			Cursor = Cursors.Default;
			gvCatalogueElements.InvalidateSelectedRows();
			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
			gvCatalogueElements.RestoreSavedScrollPosition();
		}

		private void ddCatalogueElementFlag_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// Only reacts while the drop-down has focus, so setting its selection from code while
			// focus is elsewhere does not rewrite element flags.
			if (!ddCatalogueElementFlag.Focused)
				return;
			// The `as` cast yields null if the item is not bound to a Flag, and that null is then
			// applied like a clear.
			Flag flag = ddCatalogueElementFlag.SelectedItem.DataBoundItem as Flag;
			List<Element> elements = gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>();
			foreach (var element in elements)
			{
				element.SetFlag(flag);
			}
			_CurData.SaveElementFlags(flag, elements, _CurData.CurrentCatalogue);
			gvCatalogueElements.InvalidateSelectedRows();
		}

		private void btCatalogueElementClearFlag_Click(object sender, EventArgs e)
		{
			// Clearing sets a null flag both in memory and in the saved data, with no catalogue
			// check first.
			List<Element> elements = gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>();
			foreach (var element in elements)
			{
				element.SetFlag(null);
			}
			_CurData.SaveElementFlags(null, elements, _CurData.CurrentCatalogue);
			gvCatalogueElements.InvalidateSelectedRows();
			// Resetting the drop-down happens while the button has focus, so its change handler
			// returns without saving.
			ddCatalogueElementFlag.SelectedValue = null;
		}

		private void tbRootElementSearch_TextChanged(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// The selection before filtering is remembered so that clearing the search can restore
			// it.
			if (currentCatalogueElement != null)
			{
				lastSelectedCatalogueElement = currentCatalogueElement;
			}
			// An empty search with a remembered element removes all filters, leaves position mode
			// and restores the selection. If nothing was remembered, an empty search falls through
			// to the normal filter path.
			if (string.IsNullOrWhiteSpace(tbRootElementSearch.Text) && lastSelectedCatalogueElement != null)
			{
				gvCatalogueElements.FilterDescriptors.Clear();
				if (catElementsPositionSearchActive)
				{
					catElementsPositionSearchActive = false;
					CatElementsSwitchGridViewForPositionSearch();
				}
				currentCatalogueElement = lastSelectedCatalogueElement;
				lastSelectedCatalogueElement = null;
				return;
			}

			// A "#" prefix after trimming means position search; for example "  #12" counts. The
			// column layout is switched only when the mode actually changes.
			bool isPosSearch = tbRootElementSearch.Text.Trim().StartsWith("#");
			if (isPosSearch != catElementsPositionSearchActive)
			{
				catElementsPositionSearchActive = isPosSearch;
				CatElementsSwitchGridViewForPositionSearch();
			}
			BuildElementsFilter(gvCatalogueElements, tbRootElementSearch, _CurData.CurrentCatalogue);

			// Position search selects every matching row, expands groups and scrolls to the top,
			// instead of restoring a single element.
			if (isPosSearch)
			{
				gvCatalogueElements.MasterTemplate.ExpandAllGroups();
				gvCatalogueElements.SelectAll();
				gvCatalogueElements.TableElement.VScrollBar.Value = 0;
			}
			else
			{
				// If the grid's current row still passes the filter, the remembered element is
				// made current again.
				if (gvCatalogueElements.ChildRows.Contains(gvCatalogueElements.CurrentRow))
				{
					currentCatalogueElement = lastSelectedCatalogueElement;
				}
			}
			// When the current row was filtered out, the first visible row becomes current, or
			// null when nothing matches.
			if (!gvCatalogueElements.ChildRows.Contains(gvCatalogueElements.CurrentRow))
			{
				if (gvCatalogueElements.ChildRows.Count > 0)
				{
					currentCatalogueElement = gvCatalogueElements.ChildRows[0].DataBoundItem as Element;
				}
				else
				{
					currentCatalogueElement = null;
				}
			}
			if (!string.IsNullOrWhiteSpace(tbRootElementSearch.Text))
				gvCatalogueElements.MasterTemplate.ExpandAllGroups();
			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
		}

		/// <summary>
		/// Escape clears search box, Enter switches focus to result grid
		/// </summary>
		private void tbRootElementSearch_KeyUp(object sender, KeyEventArgs e)
		{
			// The two key checks are independent; Escape empties the box through the clear
			// button's handler.
			if (e.KeyCode == Keys.Escape)
			{
				btRootElementClearSearchBox_Click(null, null);
			}
			if (e.KeyCode == Keys.Return)
			{
				gvCatalogueElements.Focus();
			}
		}

		private void btRootElementsSearchByCategory_Click(object sender, EventArgs e)
		{
			var dialog = new CategorySearchDlg(_CurData.CurrentCatalogue);
			if (dialog.ShowDialog(CheckForeGround()) == DialogResult.OK)
			{
				// Fills the box with the chosen category followed by ": " and puts the caret at
				// the end, ready for more search text.
				tbRootElementSearch.Text = dialog.SelectedCategoryString + ": ";
				tbRootElementSearch.SelectionStart = tbRootElementSearch.Text.Length;
				tbRootElementSearch.SelectionLength = 0;
				tbRootElementSearch.Focus();
			}
		}

		private void btRootElementClearSearchBox_Click(object sender, EventArgs e)
		{
			tbRootElementSearch.Text = "";
		}

		/// <summary>
		/// Must run right after catElementsPositionSearchActive changes. Entering position mode
		/// saves the current layout as the default and loads the saved position layout. On the
		/// first entry it instead hides total price and unit and shows position unit, factor and
		/// count. Leaving does the reverse.
		/// </summary>
		private void CatElementsSwitchGridViewForPositionSearch()
		{
			if (catElementsPositionSearchActive)
			{
				catElementDefaultColumnLayout = new MemoryStream();
				gvCatalogueElements.SaveLayout(catElementDefaultColumnLayout);

				if (catElementPosSearchColumnLayout != null)
				{
					// SaveLayout leaves the stream at its end, so it is rewound before loading.
					catElementPosSearchColumnLayout.Position = 0;
					gvCatalogueElements.LoadLayout(catElementPosSearchColumnLayout);
				}
				else
				{
					gvCatalogueElements.Columns["PriceTotal"].IsVisible = false;
					gvCatalogueElements.Columns["Unit"].IsVisible = false;
					gvCatalogueElements.Columns["PosUnit"].IsVisible = true;
					gvCatalogueElements.Columns["PosFactor"].IsVisible = true;
					gvCatalogueElements.Columns["PosCount"].IsVisible = true;
				}
			}
			else
			{
				catElementPosSearchColumnLayout = new MemoryStream();
				gvCatalogueElements.SaveLayout(catElementPosSearchColumnLayout);

				if (catElementDefaultColumnLayout != null)
				{
					catElementDefaultColumnLayout.Position = 0;
					gvCatalogueElements.LoadLayout(catElementDefaultColumnLayout);
				}
				else
				{
					gvCatalogueElements.Columns["PriceTotal"].IsVisible = true;
					gvCatalogueElements.Columns["Unit"].IsVisible = true;
					gvCatalogueElements.Columns["PosUnit"].IsVisible = false;
					gvCatalogueElements.Columns["PosFactor"].IsVisible = false;
					gvCatalogueElements.Columns["PosCount"].IsVisible = false;
				}
			}
			// The edit-positions button is shown only in position mode, and the sync button only
			// outside it.
			btRootElementEditPositions.Visible = catElementsPositionSearchActive;
			btRootElementSync.Visible = !catElementsPositionSearchActive;
		}

		private void miRootElementEditPositionsAddNew_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}
			// The position added is the one currently chosen in the catalogue position list.
			DbOps.EditPositions_Add(gvCatalogueElements, _CurData, currentCataloguePosition);
			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
		}

		private void miRootElementEditPositionsDelete_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}

			// The target position comes from the search text: "#A12" becomes "a12" and is matched
			// case-insensitively against PositionNumber. With no match, nothing is deleted.
			string posNr = tbRootElementSearch.Text.Trim().ToLower();
			if (posNr.StartsWith("#"))
			{
				posNr = posNr.Substring(1);
			}

			Position pos = _CurData.CurrentCatalogue.Positions.FirstOrDefault(p => p.PositionNumber.ToLower() == posNr);
			if (pos == null)
				return;

			DbOps.EditPositions_Delete(gvCatalogueElements, _CurData, pos);

			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);

			// reload grid with updated count
			tbRootElementSearch_TextChanged(tbRootElementSearch, null);

			// If no element is current after the refresh, the search box is cleared.
			if (currentCatalogueElement == null)
			{
				tbRootElementSearch.Clear();
			}
		}

		private void miRootElementEditPositionsReplace_Click(object sender, EventArgs e)
		{
			if (!CheckCurData(ProjectTypes.Catalogue))
			{
				return;
			}

			// Same position lookup as in the delete handler; without a match nothing is replaced.
			string posNr = tbRootElementSearch.Text.Trim().ToLower();
			if (posNr.StartsWith("#"))
			{
				posNr = posNr.Substring(1);
			}

			Position pos = _CurData.CurrentCatalogue.Positions.FirstOrDefault(p => p.PositionNumber.ToLower() == posNr);
			if (pos == null)
				return;

			DbOps.EditPositions_Replace(gvCatalogueElements, _CurData, pos, currentCataloguePosition);
			// The search then switches to the replacement's number, so the grid follows the new
			// position.
			tbRootElementSearch.Text = "#" + currentCataloguePosition.PositionNumber;

			gvCatalogueElements.InvalidateVisibleRows();
			gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);
			return;
		}



		private void RootElementDropDownChanged(object sender, PositionChangedEventArgs e)
		{
			// Only user changes on a focused drop-down count, and nothing is written while
			// _rowSwitching is set during a selection refresh.
			if (!(sender as RadDropDownList).Focused)
				return;
			if (currentCatalogueElement != null && !_rowSwitching)
			{
				if (!CheckCurData(ProjectTypes.Catalogue))
				{
					return;
				}
				// One handler serves both the unit and the category drop-downs; the sender picks
				// the setter, and the element is saved either way.
				if (sender == ddRootElementUnit && ddRootElementUnit.Enabled && ddRootElementUnit.SelectedItem != null)
				{
					currentCatalogueElement.SetUnit(ddRootElementUnit.SelectedItem.DataBoundItem as Unit);
				}
				if (sender == ddRootElementCategory && ddRootElementCategory.Enabled && ddRootElementCategory.SelectedItem != null)
				{
					currentCatalogueElement.SetCategory(ddRootElementCategory.SelectedItem.DataBoundItem as ElementCategory);
				}
				_CurData.UpdateEntityInDb(currentCatalogueElement);
				gvCatalogueElements.InvalidateSelectedRows();
				gvCatalogueElementPositions.InvalidateVisibleRows();
			}
		}

		private void tbRootElementLongText_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void tbRootElementLongText_Leave(object sender, EventArgs e)
		{
			// The long text is written only when it differs from Note, so leaving the box
			// unchanged causes no database call.
			if (currentCatalogueElement != null && currentCatalogueElement.Note != tbRootElementLongText.Text)
			{
				Cursor = Globals.QCWaitCursor;
				DbOps.ChangeElementLongText(currentCatalogueElement, tbRootElementLongText.Text, _CurData);
				Cursor = Cursors.Default;
			}
		}

		private void gvRootElements_KeyPress(object sender, KeyPressEventArgs e)
		{
			// When ParseSearchKeys returns true for the typed key, the first visible row of
			// gvCataloguePositions is made current. Any exception from that is swallowed.
			if (Globals.TheInstance.ParseSearchKeys(e.KeyChar, tbRootElementSearch))
			{
				try
				{
					if (gvCataloguePositions.ChildRows.Count > 0)
						gvCataloguePositions.CurrentRow = gvCataloguePositions.ChildRows[0];
				}
				catch
				{
				}
			}
		}

		private void gvRootElements_KeyUp(object sender, KeyEventArgs e)
		{
			// The Delete key takes the same path as the delete menu item.
			if (e.KeyCode == Keys.Delete)
			{
				miRootElementDelete_Click(null, null);
			}
		}


		private void DgvRootElements_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void gvCatalogueElementPositions_SelectionChanged(object sender, EventArgs e)
		{
			// The handler is skipped while RootElementPositionUpdateing is set, and also when no
			// element or position is current.
			if (RootElementPositionUpdateing)
				return;
			if (currentCatalogueElementPosition == null || currentCatalogueElementPosition.Position == null || currentCatalogueElement == null)
			{
				return;
			}

			// The show-hidden button appears only when the active-only setting is on and some rows
			// are filtered out, because the total row count then differs from the visible count.
			btElePosCatShowHidden.Visible = QuickCalcSettings.Default.ElePos_OnlyShowActive_Catalogue && gvCatalogueElementPositions.RowCount != gvCatalogueElementPositions.ChildRows.Count;

			// _rowSwitching stays set until the end of the method, so drop-down changes made while
			// filling the controls are not saved back.
			_rowSwitching = true;
			UpdateRootElementPositionCalculation();
			tbRootElementPositionLongText.Text = "";
			// One selected row fills the editor, two or more disable it, and zero leaves the
			// controls as they were apart from the cleared long text.
			if (gvCatalogueElementPositions.SelectedRows.Count == 1)
			{
				tbRootElementPositionFactor.Enabled = !currentCatalogueElement.IsLocked;
				tbRootElementPositionFactor.Value = currentCatalogueElementPosition.Factor;
				tbRootElementPositionFactor.CalcString = currentCatalogueElementPosition.FactorString;
				tbRootElementPositionFactor.InfoString = currentCatalogueElementPosition.Position.Name + " - " + currentCatalogueElementPosition.Position.Unit;
				tbRootElementPositionFactor.CalcUnit = currentCatalogueElementPosition.Position.Unit;
				tbRootElementPositionFactor.EnableVariables(currentCatalogueElementPosition.Element);
				lRootElementPositionBuildingStep.Text = currentCatalogueElementPosition.Position.BuildingStepRow == null ? Resources.Title_NoBuildingStep : currentCatalogueElementPosition.Position.BuildingStep;
				lCataloguePositionClassification.Text = currentCatalogueElementPosition.Position.ClassificationRow == null ? Resources.Title_NoClassification : currentCatalogueElementPosition.Position.ClassificationRow.ToString();

				// Syncing to the catalogue position list needs the window visible, sync checked
				// and _noSync false. The dialog, if open, is told to skip updates around the
				// change.
				if (IsWindowVisible(winRootElementPositions) && cbCataloguePositionsSynchronize.Checked && !_noSync)
				{
					_elePosDialog?.BeginSkipUpdate();

					tbRootPositionSearch.Clear();
					rbShowCataloguePositions.IsChecked = true;
					currentCataloguePosition = currentCatalogueElementPosition.Position;

					_elePosDialog?.EndSkipUpdate();
				}

				btRootElementPositionInsertFromRootPositions.Enabled = true;
				btRootElementPositionMoveDown.Enabled = true;
				btRootElementPositionMoveUp.Enabled = true;
				btRootElementPositionReplace.Enabled = true;
				cbCatalogueElementPositionActive.Checked = currentCatalogueElementPosition.IsActive;
				if (currentCatalogueElementPosition.Position.Description != null)
				{
					tbRootElementPositionLongText.Text = currentCatalogueElementPosition.Position.Description;
				}
				tbRootElementPositionLongText.IsReadOnly = currentCatalogueElement.IsLocked;
			}
			else if (gvCatalogueElementPositions.SelectedRows.Count > 1)
			{
				tbRootElementPositionFactor.Enabled = false;
				btRootElementPositionInsertFromRootPositions.Enabled = false;
				btRootElementPositionMoveDown.Enabled = false;
				btRootElementPositionMoveUp.Enabled = false;
				btRootElementPositionReplace.Enabled = false;
				lRootElementPositionBuildingStep.Text = Resources.Text_MultipleSelection;
				lCataloguePositionClassification.Text = Resources.Text_MultipleSelection;
				tbRootElementPositionLongText.Text = "";
				tbRootElementPositionLongText.IsReadOnly = true;

				//sync with catalogue
				if (IsWindowVisible(winRootElementPositions) && cbCataloguePositionsSynchronize.Checked)
				{
					_elePosDialog?.BeginSkipUpdate();

					tbRootPositionSearch.Clear();
					rbShowCataloguePositions.IsChecked = true;
					GridViewHelper.SelectRowsByDataboundObjects(gvCataloguePositions, gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>().Select(ep => (QCDbItem)ep.Position).ToList());

					_elePosDialog?.EndSkipUpdate();
				}
			}

			// The properties control is updated only when this grid has focus and the properties
			// window is visible.
			if (gvCatalogueElementPositions.Focused
				&& IsWindowVisible(winProperties))
			{
				elePropCtrl.SetObjects(gvCatalogueElementPositions.SelectedRows.Select(r => r.DataBoundItem as QCDbItem).ToList(), _CurData, null);
			}
			_rowSwitching = false;
		}

		/// <summary>
		/// Clamps the index to 1..RowCount, so 0 becomes 1 and 12 with 8 rows becomes 8. Every row
		/// whose SortIndex equals it is selected and made current, then the selection handler runs
		/// and the current row is scrolled into view.
		/// </summary>
		private void SelectRootElementPosition(int posIndex)
		{
			if (posIndex <= 0)
			{
				posIndex = 1;
			}
			if (posIndex > gvCatalogueElementPositions.RowCount)
			{
				posIndex = gvCatalogueElementPositions.RowCount;
			}
			foreach (var row in gvCatalogueElementPositions.Rows)
			{
				row.IsSelected = ((ElementHasPosition)row.DataBoundItem).SortIndex == posIndex;
				row.IsCurrent = row.IsSelected;
			}
			gvCatalogueElementPositions_SelectionChanged(null, null);
			GridViewExtensions.EnsureCurrentRowVisibility(gvCatalogueElementPositions, -1);
		}

		/// <summary>
		/// Strips one leading "#" and matches PositionNumber exactly and case-sensitively, unlike
		/// the lowercased lookups above. It does not scroll to the match.
		/// </summary>
		private void SelectRootElementPosition(string posNr)
		{
			if (posNr.StartsWith("#"))
			{
				posNr = posNr.Substring(1);
			}
			foreach (var row in gvCatalogueElementPositions.Rows)
			{
				row.IsSelected = ((ElementHasPosition)row.DataBoundItem).Position.PositionNumber == posNr;
				row.IsCurrent = row.IsSelected;
			}
			gvCatalogueElementPositions_SelectionChanged(null, null);
		}
		
	}

}
