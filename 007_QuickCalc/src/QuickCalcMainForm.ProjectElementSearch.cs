/*
 * Manages the project-elements grid: its search box, drag-and-drop of catalogue positions and
 * elements into the project, a favourite element, and position edits made from a position search.
 * Typing runs tbProjectElementSearch_TextChanged, which builds Telerik filter descriptors through
 * BuildElementsFilter and then fixes the current element. Drops are read through
 * GetDropListRootElementPositionRows or GetDropListRootElementRows and passed to
 * AddRootPositionsToProject or AddRootElementsToProject with a target sort index. The handlers
 * share prjElementsPositionSearchActive, lastSelectedProjectElementRow, the two saved column
 * layouts and _LastUsedEleGroup, so the order in which they set and read these matters.
 */
using OfficeOpenXml;
using QCDatabase;
using QCDatabase.Entities;
using QCDBIO;
using QCRadUI;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
	public partial class QuickCalcMainForm : RadRibbonForm
    {
		/// <summary>
		/// Creates one project element per given position. All of them share the group from a
		/// selection dialog and a single factor entered once in CalcMassDlg; each is then moved to
		/// targetIndex.
		/// </summary>
		void AddRootPositionsToProject(List<Position> rElePosList, int targetIndex, ElementGroup group = null)
		{
			// Returns early when the project already holds more elements than the activation
			// allows, unless IsActivatedWithDemoMessage returns true.
			if (_CurData.CurrentProject.Elements.Count > Globals.TheInstance.Activation.MaxAllowedProjectElements && !Globals.TheInstance.IsActivatedWithDemoMessage())
				return;
			if (rElePosList.Count <= 0)
				return;
			if (_CurData.CurrentProject.Elements.Count > Globals.TheInstance.Activation.MaxAllowedProjectElements && !Globals.TheInstance.IsActivatedWithDemoMessage())
				return;

			var grpSelectionDlg = new EntityEditDlg_ElementGroup(_CurData, _CurData.CurrentProject);
			grpSelectionDlg.ExitOnDoubleClick = true;
			// An explicit group, such as the group of the row a drop landed on, takes priority
			// over the last used group as the dialog's preselection.
			if (group != null)
				grpSelectionDlg.SelectedEntity = group;
			else
			{
				if (_LastUsedEleGroup != null)
					grpSelectionDlg.SelectedEntity = _LastUsedEleGroup;
			}
			// Cancelling the group dialog returns before any element is created or saved.
			if (grpSelectionDlg.ShowDialog(CheckForeGround()) == System.Windows.Forms.DialogResult.Cancel)
				return;
			// Remembered so the next call preselects the same group.
			_LastUsedEleGroup = grpSelectionDlg.SelectedEntity;
			CalcMassDlg cmDlg = new CalcMassDlg(_CurData.CurrentProject, _CurData.CurrentProject, _CurData, "1", true);
			cmDlg.Caption = rElePosList.Count == 1 ? rElePosList[0].Name : Properties.Resources.Text_MultipleSelection;
			cmDlg.InfoString = rElePosList.Count == 1 ? rElePosList[0].Name + " - [" + rElePosList[0].Unit + "]" : Properties.Resources.Text_MultipleSelection;
			// With several positions the unit is shown as "*", because one factor is applied to
			// positions that may have different units.
			cmDlg.CalcUnit = rElePosList.Count == 1 ? rElePosList[0].Unit : "*";
			if (cmDlg.ShowDialog(CheckForeGround()) == System.Windows.Forms.DialogResult.OK)
			{
				Cursor = Globals.QCWaitCursor;
				tbProjectElementSearch.Clear();
				Element lastCreatedElement = null;
				var lastCreatedElements = new List<Element>();
				foreach (var acPos in rElePosList)
				{
					var newEle = new QCDatabase.Entities.Element();
					newEle.SetProject(_CurData.CurrentProject);
					newEle.SetElementGroup(_LastUsedEleGroup);
					// Every element gets the same Factor and FactorString from the single
					// CalcMassDlg result.
					newEle.Factor = cmDlg.ResultValue;
					newEle.FactorString = cmDlg.CalcString;
					// The position's flag is matched to a project flag through FindOrClone before
					// it is assigned, and the unit below goes through FindOrInsertUnit in the same
					// way.
					newEle.SetFlag(acPos.FlagRow.FindOrClone(_CurData.CurrentProject, _CurData));
					newEle.NameColumn = acPos.Name;
					newEle.OriginalCatalogueID = _CurData.CurrentCatalogue.ProjectID;
					if (Properties.QuickCalcSettings.Default.MainFormAddPositionAsElementAddDescription == true)
						newEle.NoteColumn = acPos.Description;
					newEle.SetUnit(_CurData.CurrentProject.FindOrInsertUnit(acPos.Unit, _CurData));
					_CurData.CurrentProject.Elements.Add(newEle);
					// The element is added to the project and the database before its position is
					// attached and before it is moved to the target index.
					_CurData.AddEntityToDb<Element>(newEle, null);
					var pos = new List<Position>();
					pos.Add(acPos);
					AddRootPositionsToProjectElement(pos, 1, newEle, false);
					newEle.MoveToIndex(targetIndex, _CurData);
					lastCreatedElement = newEle;
					lastCreatedElements.Add(lastCreatedElement);
				}
				// Once the loop ends, the last created element becomes the current one and the
				// selection handler refreshes the dependent views.
				this.ShowElementNullPositions(lastCreatedElements);
				gvProjectElements.RefreshKeepScrollPos();
				currentProjectElement = lastCreatedElement;
				Cursor = Cursors.Default;
				gvProjectElements.Focus();
				gvProjectElementsSelectionChangedHandler(this, null);
			}
		}

		/// <summary>
		/// Applies the search text to the element grid. Text beginning with "#" switches the grid
		/// into position-number mode; any other text filters by name, note and factor.
		/// </summary>
		private void tbProjectElementSearch_TextChanged(object sender, EventArgs e)
		{
			if (!CheckCurData())
				return;
			// Stores the selected row before the filter changes, so it can be selected again when
			// it still matches.
			if (gvProjectElements.CurrentRow != null)
				lastSelectedProjectElementRow = gvProjectElements.CurrentRow;

			// When the search box is cleared, filters are removed, the remembered row becomes
			// current again, and position mode is left. If no row was remembered, execution falls
			// through and BuildElementsFilter only clears the filters.
			if (string.IsNullOrWhiteSpace(tbProjectElementSearch.Text) && lastSelectedProjectElementRow != null)
			{
				gvProjectElements.FilterDescriptors.Clear();
				currentProjectElement = (lastSelectedProjectElementRow.DataBoundItem as Element);
				lastSelectedProjectElementRow = null;
				if (prjElementsPositionSearchActive) // Switch grid columns back if active
				{
					prjElementsPositionSearchActive = false;
					PrjElementsSwitchGridViewForPositionSearch(); // Switch grid columns back

				}
				return;
			}
			// The flag is flipped before PrjElementsSwitchGridViewForPositionSearch is called,
			// because that method reads the flag to choose which layout to save and which to load.
			if (tbProjectElementSearch.Text.Trim().StartsWith("#") != prjElementsPositionSearchActive)
			{
				prjElementsPositionSearchActive = !prjElementsPositionSearchActive;
				PrjElementsSwitchGridViewForPositionSearch(); // Switch grid columns
			}

			this.BuildElementsFilter(gvProjectElements, tbProjectElementSearch, _CurData.CurrentProject);

			// In position mode all matching rows are expanded and selected, and the view is
			// scrolled to the top.
			if (prjElementsPositionSearchActive) // Resulst view if position search is active
			{
				gvProjectElements.MasterTemplate.ExpandAll();
				gvProjectElements.CurrentRow = gvProjectElements.GetFirstRow();
				gvProjectElements.SelectAll();
				gvProjectElements.TableElement.VScrollBar.Value = 0;
			}
			else
			{
				// Otherwise the earlier selection is kept if it still passes the filter, else the
				// first visible row is used, else there is no current element.
				if (gvProjectElements.ContainsRow(lastSelectedProjectElementRow))
					currentProjectElement = (lastSelectedProjectElementRow.DataBoundItem as Element);
				else
				{
					var fr = gvProjectElements.GetFirstRow();
					if (fr != null)
						currentProjectElement = (fr.DataBoundItem as Element);
					else
						currentProjectElement = null;
				}
			}
			if (!string.IsNullOrWhiteSpace(tbProjectElementSearch.Text))
				gvProjectElements.MasterTemplate.ExpandAllGroups();
			gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
		}

		/// <summary>
		/// Builds a filter on the given grid based on the textbox content
		/// </summary>
		/// <param name="gv"></param>
		/// <param name="tb"></param>
		/// <param name="prj"></param>
		private void BuildElementsFilter(RadGridView gv, RadTextBox tb, Project prj)
		{
			var searchLongtext = Properties.QuickCalcSettings.Default.SearchInLongtext;
			var searchFactor = Properties.QuickCalcSettings.Default.SearchInFactorString;
			gv.FilterDescriptors.Clear();
			if (string.IsNullOrWhiteSpace(tb.Text))
				return;
			if (tb.Text.Trim().StartsWith("#")) // search for position number
			{
				// The number is uppercased and wrapped in double quotes, so "#a1" becomes a
				// Contains test for "A1" with the quote characters included.
				var tbtText = "\"" + tb.Text.Trim().Substring(1).ToUpper() + "\"";
				FilterDescriptor fd = new FilterDescriptor();
				fd.PropertyName = "ElementPositionNumbers";
				fd.Operator = FilterOperator.Contains;
				fd.Value = tbtText;
				gv.FilterDescriptors.Add(fd);
				return;
			}
			// Each token is either a double-quoted segment, which may contain backslash-escaped
			// quotes, or a run of word characters. Tokens are OR-ed as exact matches on Name, so
			// "Wall A" "Door" matches Name Wall A or Name Door.
			if (tb.Text.StartsWith(@"""") && tb.Text.EndsWith(@""""))
			{
				string pattern = "((\"((?<token>.*?)(?<!\\\\)\")|(?<token>[\\w]+))(\\s)*)";
				var tokens = Regex.Matches(tb.Text, pattern)
	   .Cast<Match>()
	   .Where(m => m.Groups["token"].Success) //optional
	   .Select(m => m.Groups["token"].Value).ToList();
				var cd = new CompositeFilterDescriptor();
				foreach (var tt in tokens)
					cd.FilterDescriptors.Add(new FilterDescriptor("Name", FilterOperator.IsEqualTo, tt.ToString()));
				cd.LogicalOperator = FilterLogicalOperator.Or;
				gv.FilterDescriptors.Add(cd);
				return;
			}
			// Same tokenizing with single quotes, but the exact match is on NameColumn instead of
			// Name.
			if (tb.Text.StartsWith(@"'") && tb.Text.EndsWith(@"'"))
			{
				string pattern = "(('((?<token>.*?)(?<!\\\\)')|(?<token>[\\w]+))(\\s)*)";
				var tokens = Regex.Matches(tb.Text, pattern)
	   .Cast<Match>()
	   .Where(m => m.Groups["token"].Success) //optional
	   .Select(m => m.Groups["token"].Value).ToList();
				var cd = new CompositeFilterDescriptor();
				foreach (var tt in tokens)
					cd.FilterDescriptors.Add(new FilterDescriptor("NameColumn", FilterOperator.IsEqualTo, tt.ToString()));
				cd.LogicalOperator = FilterLogicalOperator.Or;
				gv.FilterDescriptors.Add(cd);
				return;
			}
			var catSplit = tb.Text.Trim().Split(':');
			string catString = "";
			string srcString = tb.Text.Trim();
			// A leading quoted part before a colon selects a category: "Walls":brick gives
			// catString Walls and srcString brick. Only the part right after the first colon is
			// searched, so any text after a second colon is ignored.
			if (catSplit.Length > 1 && catSplit[0].StartsWith("\"") && catSplit[0].EndsWith("\""))
			{
				catString = catSplit[0].Replace("\"", "");
				srcString = catSplit[1];
			}
			if (!string.IsNullOrEmpty(catString))
			{
				var cd1 = new CompositeFilterDescriptor();
				cd1.FilterDescriptors.Add(new FilterDescriptor("Category", FilterOperator.IsEqualTo, catString));
				cd1.LogicalOperator = FilterLogicalOperator.And;
				gv.FilterDescriptors.Add(cd1);
			}
			// Splits on spaces that lie outside double quotes: red "big box" gives red and "big
			// box", and the quotes stay in the second term.
			var toSearch = System.Text.RegularExpressions.Regex.Split(srcString, "(?<=^[^\"]*(?:\"[^\"]*\"[^\"]*)*) (?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)") ;
			// The element passes if every term is found in Name, or every term in Note, or every
			// term in FactorString. Each field forms its own AND group, and allCd OR-s these
			// groups.
			CompositeFilterDescriptor allCd = new CompositeFilterDescriptor();
			allCd.LogicalOperator = FilterLogicalOperator.Or;

			// Name
			CompositeFilterDescriptor nameCd = new CompositeFilterDescriptor();
			nameCd.LogicalOperator = FilterLogicalOperator.And;
			foreach (var tt in toSearch)
			{
				// When factor search is on, terms starting with "?" are kept out of the Name and
				// Note groups.
				if(searchFactor == false || tt.StartsWith("?") == false)
					nameCd.FilterDescriptors.Add(new FilterDescriptor("Name", FilterOperator.Contains, tt));
			}
			if (nameCd.FilterDescriptors.Count() > 0)
				allCd.FilterDescriptors.Add(nameCd);

			// Note
			if (searchLongtext)
			{
				CompositeFilterDescriptor noteCd = new CompositeFilterDescriptor();
				noteCd.LogicalOperator = FilterLogicalOperator.And;
				foreach (var tt in toSearch)
				{
					if (searchFactor == false || tt.StartsWith("?") == false)
						noteCd.FilterDescriptors.Add(new FilterDescriptor("Note", FilterOperator.Contains, tt));
				}
				if (noteCd.FilterDescriptors.Count() > 0)
					allCd.FilterDescriptors.Add(noteCd);
			}

			// FactorString
			if (searchFactor)
			{
				CompositeFilterDescriptor facCd = new CompositeFilterDescriptor();
				facCd.LogicalOperator = FilterLogicalOperator.And;
				// Terms starting with "?" (the prefix removed) form a separate top-level filter,
				// so wall ?2* needs wall in Name or Note and also 2* in FactorString. Without such
				// terms the factor group is only one more alternative inside allCd.
				if (toSearch.Where(n => n.StartsWith("?")).Count() > 0)
				{
					foreach (var tt in toSearch.Where(n => n.StartsWith("?")))
						facCd.FilterDescriptors.Add(new FilterDescriptor("FactorString", FilterOperator.Contains, tt.Remove(0, 1)));
					gv.FilterDescriptors.Add(facCd);
				}
				else
				{
					foreach (var tt in toSearch)
						facCd.FilterDescriptors.Add(new FilterDescriptor("FactorString", FilterOperator.Contains, tt));
					allCd.FilterDescriptors.Add(facCd);
				}
			}
			// If only "?" terms were given, allCd can be empty and is left out, so only the factor
			// filter applies.
			if (allCd.FilterDescriptors.Count() > 0)
				gv.FilterDescriptors.Add(allCd);
			// The top-level AND joins the category filter, the "?" factor filter and allCd.
			gv.FilterDescriptors.LogicalOperator = FilterLogicalOperator.And;
		}

		private void btProjectElementsClearSearchBox_Click(object sender, EventArgs e)
		{
			tbProjectElementSearch.Text = "";
		}

		/// <summary>
		/// Escape clears the search; Return moves focus to the grid.
		/// </summary>
		private void tbProjectElementSearch_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				btProjectElementsClearSearchBox_Click(null, null);
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
				gvProjectElements.Focus();
		}

		/// <summary>
		/// Stores the current element's ElementID as the favourite in user settings and updates the
		/// grid rows' visual state.
		/// </summary>
		private void btProjectElementsSetFavourite_Click(object sender, EventArgs e)
		{
			if (!CheckCurData())
				return;
			Properties.QuickCalcSettings.Default.ProjectElementFavourite = currentProjectElement.ElementID;
			gvProjectElements.TableElement.Update(GridUINotifyAction.StateChanged);
		}

		/// <summary>
		/// Clears the search, then selects the element with the stored favourite ID, or null if the
		/// project has no such element.
		/// </summary>
		private void btProjectElementsGotoFavourite_Click(object sender, EventArgs e)
		{
			if (!CheckCurData())
				return;
			tbProjectElementSearch.Clear();
			currentProjectElement = _CurData.CurrentProject.Elements.FirstOrDefault(el => el.ElementID == Properties.QuickCalcSettings.Default.ProjectElementFavourite);
		}

		/// <summary>
		/// Reads the Position items from the "QuickCalc.DragDropRows" drag data. The list is empty
		/// when that format is missing or the rows hold another type.
		/// </summary>
		List<Position> GetDropListRootElementPositionRows(DragEventArgs e)
		{
			var rElePosList = new List<Position>();
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
			{
				var dropList = e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows;
				if (dropList.DragDropDataType == typeof(Position))
				{
					foreach (var r in dropList.DragDropDataRows)
					{
						if (r.DataBoundItem is Position)
						{
							var p = r.DataBoundItem as Position;
							if (p != null)
								rElePosList.Add(p);
						}
					}
				}
			}
			return rElePosList;
		}

		List<Element> GetDropListRootElementRows(DragEventArgs e)
		{
			var rElePosList = new List<Element>();
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
			{
				var dropList = e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows;
				if (dropList.DragDropDataType == typeof(Element))
				{
					foreach (var r in dropList.DragDropDataRows)
					{
						if (r.DataBoundItem is Element)
						{
							var p = r.DataBoundItem as Element;
							if (p != null)
								rElePosList.Add(p);
						}
					}
				}
			}
			return rElePosList;
		}

		/// <summary>
		/// Drops are allowed only while the grid is sorted by SortIndex, since a drop places
		/// elements by SortIndex. Data in other formats leaves the effect unchanged.
		/// </summary>
		private void DgvProjectElements_DragEnter(object sender, DragEventArgs e)
		{
			// Check sort mode, only drag and drop if sorting by index (SortIndex)
			if (gvProjectElements.MasterTemplate.SortDescriptors.Where(s => s.PropertyName.Equals("SortIndex")).FirstOrDefault() == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
			{
				if ((e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows).DragDropDataType == typeof(Position)) // Cat Position
					e.Effect = DragDropEffects.Copy;
				else if ((e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows).DragDropDataType == typeof(Element))
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		private void DgvProjectElements_DragDrop(object sender, DragEventArgs e)
		{
			DragDropRows dropList;
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
				dropList = e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows;
			else
				return;
			// The target index and group come from the element under the drop point. Without a row
			// there, the index is -1 and no group is set, so the last used group is preselected.
			// The row's group is used only when the grid grouping setting is 1.
			var cell = gvProjectElements.GetCellAtPoint(new Point(e.X, e.Y));
			int targetIndex = -1;
			ElementGroup eleGroup = null;
			if (cell != null)
			{
				var dropLocationElement = cell.RowInfo.DataBoundItem as Element;
				targetIndex = dropLocationElement?.SortIndex ?? -1;
				if (Properties.QuickCalcSettings.Default.GridViewProjectElementsGrouped == 1)
					eleGroup = dropLocationElement?.GroupRow;
			}

			if (dropList.DragDropDataType == typeof(Element)) // Root Element
				AddRootElementsToProject(GetDropListRootElementRows(e), targetIndex, eleGroup);

			if (dropList.DragDropDataType == typeof(Position)) // Cat Position
				AddRootPositionsToProject(GetDropListRootElementPositionRows(e), targetIndex, eleGroup);
		}

		/// <summary>
		/// Drop on the bottom area: target index 0 and no explicit group.
		/// </summary>
		private void ProjectElemensBottom_DragDrop(object sender, DragEventArgs e)
		{
			DragDropRows dropList;
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
				dropList = e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows;
			else
				return;

			if (dropList.DragDropDataType == typeof(Element)) // Root Element
				AddRootElementsToProject(GetDropListRootElementRows(e), 0);

			if (dropList.DragDropDataType == typeof(Position)) // Cat Position
				AddRootPositionsToProject(GetDropListRootElementPositionRows(e), 0);
		}

		/// <summary>
		/// Drop on the top area: target index 1 and no explicit group.
		/// </summary>
		private void ProjectElemensTop_DragDrop(object sender, DragEventArgs e)
		{
			DragDropRows dropList;
			if (e.Data.GetData("QuickCalc.DragDropRows") is DragDropRows)
				dropList = e.Data.GetData("QuickCalc.DragDropRows") as DragDropRows;
			else
				return;

			if (dropList.DragDropDataType == typeof(Element)) // Root Element
				AddRootElementsToProject(GetDropListRootElementRows(e), 1);

			if (dropList.DragDropDataType == typeof(Position)) // Cat Position
				AddRootPositionsToProject(GetDropListRootElementPositionRows(e), 1);
		}

		/// <summary>
		/// Swaps column layouts when entering or leaving position mode. The layout in use is saved
		/// to a new MemoryStream before the other one is loaded, and the hard-coded column
		/// visibility is used only until a layout for that mode has been saved.
		/// </summary>
		private void PrjElementsSwitchGridViewForPositionSearch()
		{
			if (prjElementsPositionSearchActive)
			{
				prjElementDefaultColumnLayout = new MemoryStream();
				gvProjectElements.SaveLayout(prjElementDefaultColumnLayout);

				if (prjElementPosSearchColumnLayout != null)
					gvProjectElements.LoadLayout(prjElementPosSearchColumnLayout);
				else
				{
					gvProjectElements.Columns["PriceTotalInclAdd"].IsVisible = false;
					gvProjectElements.Columns["Unit"].IsVisible = false;
					gvProjectElements.Columns["PosUnit"].IsVisible = true;
					gvProjectElements.Columns["PosFactor"].IsVisible = true;
					gvProjectElements.Columns["PosCount"].IsVisible = true;
				}
			}
			else
			{
				prjElementPosSearchColumnLayout = new MemoryStream();
				gvProjectElements.SaveLayout(prjElementPosSearchColumnLayout);

				if (prjElementDefaultColumnLayout != null)
					gvProjectElements.LoadLayout(prjElementDefaultColumnLayout);
				else
				{
					gvProjectElements.Columns["PriceTotalInclAdd"].IsVisible = true;
					gvProjectElements.Columns["Unit"].IsVisible = true;
					gvProjectElements.Columns["PosUnit"].IsVisible = false;
					gvProjectElements.Columns["PosFactor"].IsVisible = false;
					gvProjectElements.Columns["PosCount"].IsVisible = false;
				}
			}
			// The position edit button is shown only in position mode.
			btProjectElementEditPositions.Visible = prjElementsPositionSearchActive;
		}

		/// <summary>
		/// Empties the element-positions grid, then passes the element grid, the data context and
		/// the current catalogue position to DbOps.EditPositions_Add, and refreshes the selection.
		/// </summary>
		private void miProjectElementEditPositions_Add_Click(object sender, EventArgs e)
		{
			if (!CheckCurData())
				return;
			gvProjectElementPositions.DataSource = new ObservableListSource<ElementHasPosition>();
			DbOps.EditPositions_Add(gvProjectElements, _CurData, currentCataloguePosition);
			gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
		}

		private void miProjectElementEditPositions_Delete_Click(object sender, EventArgs e)
		{
			if (!CheckCurData())
				return;
			// The position number comes from the search text without the leading "#" and is
			// compared case-insensitively; nothing happens when no project position matches.
			string posNr = tbProjectElementSearch.Text.Trim().ToLower();
			if (posNr.StartsWith("#"))
				posNr = posNr.Substring(1);
			var prjPos = _CurData.CurrentProject.Positions.FirstOrDefault(p => p.PositionNumber.ToLower() == posNr);
			if (prjPos == null)
				return;
			DbOps.EditPositions_Delete(gvProjectElements, _CurData, prjPos);
			// Update go ui
			gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
			// Rerunning the search handler reapplies the filter after the delete; if no element is
			// current afterwards, the search box is cleared.
			tbProjectElementSearch_TextChanged(tbProjectElementSearch, null);
			if (currentProjectElement == null)
				tbProjectElementSearch.Clear();
		}
	}
}
