/*
 * Shows a list of elements in a read-only grid where the user can search them, sort and optionally
 * group them by element group, and pick one or more. Setting Elements builds the columns, rebinds
 * the grid and applies sorting and grouping, so ShowGroup must be set before Elements for the
 * group columns to appear. The grid's SelectionChanged keeps _SelectedElement current. A
 * double-click on a row uses _SelectedElement either to close the dialog with OK or to raise
 * OnSelectionRequest. Each change to the search text replaces the grid filter and, when
 * SaveSearchString is on, stores the text in the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCRadUI;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using QCDatabase;
using QCDatabase.Entities;
using System.Text.RegularExpressions;
using Button = Telerik.WinControls.UI.RadButton;
using CheckBox = Telerik.WinControls.UI.RadCheckBox;
using ComboBox = Telerik.WinControls.UI.RadDropDownList;
using Panel = Telerik.WinControls.UI.RadPanel;
using Entities = QCDatabase.Entities;


namespace QuickCalc
{
	public partial class ElementListDlg : RadForm
	{
		private List<Entities.Element> _Elements;
		private bool _ShowGroup;

		public delegate void SelectionRequest(object source, QCSelectionEventArgs e);

		/// <summary>
		/// Raised on a double-click with a selected element when CloseOnDoubleClick is off, passing
		/// that single element.
		/// </summary>
		public event SelectionRequest OnSelectionRequest;

		public ElementListDlg()
		{
			InitializeComponent();

			this.LoadToolTips(false);

			lDescription.Text = "";
			ShowGroup = false;
			ShowFactor = false;
			gvElements.GroupSummaryEvaluate += GvElements_GroupSummaryEvaluate;
		}

		/// <summary>
		/// Builds group header text only while grouping by GroupID: it looks the group value up
		/// among the groups of the first element's project and appends that group's description.
		/// The grid fills the {1} placeholder.
		/// </summary>
		private void GvElements_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
		{
			if (e.Value != null && _Elements != null && _Elements.Count > 0 && gvElements.GroupDescriptors.Expression.ToLower().Contains("groupid"))
			{
				var project = _Elements[0].Project;
				var grp = project.ElementGroups.FirstOrDefault(g => g.ElementGroupID.Equals(e.Value));
				if (grp != null)
				{
					e.FormatString = Properties.Resources.Title_Group + ": {1} " + grp.Description;
				}
			}
		}
		/// <summary>
		/// Set the data source directly
		/// </summary>
		public List<Entities.Element> Elements
		{
			get { return _Elements; }
			set
			{
				// Order matters here: SetColumns reads ShowGroup and the project type, and then
				// the rebind with Guid.Empty selects all rows. Only after that are the strip
				// colour and grouping applied.
				_Elements = value;
				SetColumns();
				UpdateList(Guid.Empty);
				if (_Elements.Count > 0)
				{
					var project = _Elements[0].Project;
					if (project.ProjectType == ProjectTypes.Catalogue)
					{
						// Children[1] of the status bar element is treated as its FillPrimitive; a
						// solid fill shows the catalogue or project theme colour.
						ssColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.RootThemeColor;
						(ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
					}
					else
					{
						ssColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
						(ssColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
						// The check box only mirrors ShowGroup for non-catalogue projects; for
						// catalogues UpdateGroupingSettings also hides it.
						cbGrouping.Checked = ShowGroup;
					}
					UpdateGroupingSettings();
				}
			}
		}

		public bool CloseOnDoubleClick { get; set; }

		public string Description
		{
			get { return this.lDescription.Text; }
			set {  lDescription.Text = value; }
		}
		
		public string Title
		{
			get { return this.Text; }
			set { Text = value; }
		}
		
		public bool AllowMultiSelect
		{
			get { return gvElements.MultiSelect; }
			set { gvElements.MultiSelect = value; }
		}

		public bool ShowGroup
		{
			get { return _ShowGroup; }
			set
			{
				_ShowGroup = value;
				cbGrouping.Checked = value;
				UpdateGroupingSettings();
			}
		}

		private bool _SaveSearchString;
		public bool SaveSearchString
		{
			get
			{
				return _SaveSearchString;
			}
			set
			{
				// Turning this on writes the last saved search into the box, and the resulting
				// TextChanged applies that filter at once.
				_SaveSearchString = value;
				if (SaveSearchString)
				{
					tbSearch.Text = Properties.QuickCalcSettings.Default.ElementListDialog_LastSearchString;
				}
			}
		}

		/// <summary>
		/// Rebuilds sorting and grouping from scratch. The sort is by GroupID then Name when
		/// ShowGroup is on, otherwise by Name only. Grouping by the hidden GroupID column is active
		/// only while the check box is checked. Returns early when there are no elements, because
		/// the project is read from the first element.
		/// </summary>
		private void UpdateGroupingSettings()
		{
			if (_Elements == null || _Elements.Count == 0)
			{
				return;
			}

			cbGrouping.Visible = ShowGroup && _Elements[0].Project.ProjectType != Entities.ProjectTypes.Catalogue;
			
			gvElements.EnableSorting = true;
			gvElements.SortDescriptors.Clear();
			gvElements.GroupDescriptors.Clear();

			if (ShowGroup)
			{
				gvElements.SortDescriptors.Add("GroupID", ListSortDirection.Ascending);
			}
			gvElements.SortDescriptors.Add("Name", ListSortDirection.Ascending);
					
			if (cbGrouping.Checked)
			{
				gvElements.EnableGrouping = true;
				gvElements.GroupDescriptors.Expression = "GroupID ASC";
				gvElements.AutoExpandGroups = true;
			}
			else
			{
				gvElements.EnableGrouping = false;
			}
		}

		public bool ShowFactor { get; set; }


		public void SelectAll()
		{
			this.gvElements.SelectAll();
		}

		public Entities.Element SelectedElement
		{
			// Returns the element last recorded by SelectionChanged. ClearSelection does not reset
			// it, because that handler only updates it when a current row exists.
			get { return _SelectedElement; }
			set
			{
				if (value != null)
				{
					// A non-null value rebinds the grid and makes the row with the matching
					// ElementID current.
					UpdateList(value.ElementID);
				}
				else
				{
					this.gvElements.ClearSelection();
				}
			}
		}

		public List<Entities.Element> SelectedElements
		{
			get
			{
				// Collects the bound element of each selected row and skips rows without one. With
				// nothing selected the list is empty, never null.
				var result = new List<Entities.Element>();
				if (this.gvElements.SelectedRows != null && this.gvElements.SelectedRows.Count > 0)
				{
					foreach (var row in gvElements.SelectedRows)
					{
						if (row.DataBoundItem != null)
						{
							result.Add(row.DataBoundItem as Entities.Element);
						}

					}
				}
				return result;
			}
		}

		private Entities.Element _SelectedElement;

		/// <summary>
		/// Rebinding resets scrolling, so the vertical position is saved first and restored
		/// afterwards. It is clamped to the new maximum: a saved 500 with a maximum of 300 becomes
		/// 300. Guid.Empty selects every row instead of making one row current.
		/// </summary>
		private void UpdateList(Guid ele_id)
		{
			if (_Elements == null)
			{
				return;
			}
			int scroll = this.gvElements.TableElement.VScrollBar.Value;
			this.gvElements.DataSource = null;
			this.gvElements.DataSource = _Elements;
			if (ele_id != Guid.Empty)
			{
				foreach (var row in this.gvElements.Rows)
				{
					if ((row.DataBoundItem as Entities.Element).ElementID == ele_id)
					{
						this.gvElements.CurrentRow = row;
					}
				}
			}
			else
			{
				gvElements.SelectAll();
			}
			if (scroll > this.gvElements.TableElement.VScrollBar.Maximum)
			{
				scroll = this.gvElements.TableElement.VScrollBar.Maximum;
			}
			this.gvElements.TableElement.VScrollBar.Value = scroll;
			if (this.gvElements.CurrentRow != null)
			{
				this.gvElements.CurrentRow.EnsureVisible();
			}
		}

		private void SetColumns()
		{
			this.gvElements.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

			this.gvElements.AutoSizeRows = true;
			this.gvElements.MultiSelect = true;

			// Columns are cleared even for an empty list, so an empty list leaves a grid with no
			// columns.
			this.gvElements.Columns.Clear();
			this.gvElements.EnableFiltering = true;

			if (_Elements == null || _Elements.Count == 0)
			{
				return; // dann nicht
			}

			GridViewDataColumn column;
			int width;
			// Group columns exist only for non-catalogue projects with ShowGroup. The hidden
			// GroupID column is what the sort and group descriptors refer to.
			if (_Elements[0].Project.ProjectType != Entities.ProjectTypes.Catalogue && ShowGroup)
			{
				column = new GridViewTextBoxColumn(Properties.Resources.Title_Group);
				column.FieldName = "GroupRow";
				// Setting Width, MinWidth and MaxWidth to one value fixes the column at 110 pixels
				// while Fill mode stretches the other columns.
				column.Width = column.MaxWidth = column.MinWidth = width = 110;
				column.IsVisible = true;
				gvElements.Columns.Add(column);
				column = new GridViewTextBoxColumn(Properties.Resources.Title_Group + "ID");
				column.FieldName = "GroupID";
				column.IsVisible = false;
				gvElements.Columns.Add(column);

			}
			column = new GridViewTextBoxColumn("Name");
			column.FieldName = "Name";
			gvElements.Columns.Add(column);
			column = new GridViewTextBoxColumn("Factor");
			column.FieldName = "Factor";
			column.Width = column.MaxWidth = column.MinWidth = width = 60;
			// The factor is shown only for projects of type Project.
			column.IsVisible = _Elements[0].Project.ProjectType == Entities.ProjectTypes.Project;
			column.TextAlignment = ContentAlignment.MiddleRight;
			gvElements.Columns.Add(column);
			column = new GridViewTextBoxColumn("Unit");
			column.Width = column.MaxWidth = column.MinWidth = width = 30;
			column.FieldName = "Unit";
			gvElements.Columns.Add(column);
		}

		private void gvElements_SelectionChanged(object sender, EventArgs e)
		{
			// Rows without a bound item, and states with no current row, leave the previous
			// selection in place.
			if (gvElements.CurrentRow != null && gvElements.CurrentRow.DataBoundItem != null)
			{
				_SelectedElement = gvElements.CurrentRow.DataBoundItem as Entities.Element;
			}
		}

		private void gvElements_DoubleClick(object sender, EventArgs e)
		{
			// Either closes with OK or, when closing is off, hands the element to
			// OnSelectionRequest listeners. Without a selected element nothing happens.
			if (CloseOnDoubleClick && this.SelectedElement != null)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
			else
			{
				if (this.SelectedElement != null)
				{
					if (OnSelectionRequest != null)
					{
						OnSelectionRequest(this, new QCSelectionEventArgs(new List<QCDbItem> { this.SelectedElement }));
					}
				}
			}
		}

		private void gvElements_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			// Every cell gets the global grid font size, keeping the current font family.
			e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);

			var ele = e.Row.DataBoundItem as Element;
			if (e.Column.Name == "Group")
			{
				e.CellElement.Text = ele.GroupRow.ToString();
			}
			if (e.Column.Name == "Name")
			{
				e.CellElement.Text = ele.Name;
			}
			if (e.Column.Name == "Unit")
			{
				e.CellElement.Text = ele.Unit;
			}
			if (e.Column.Name == "Factor")
			{
				// N3 always shows three decimals, e.g. 1.5 becomes "1.500" with the current
				// culture's separators.
				e.CellElement.Text = ele.Factor.ToString("N3");
			}
		}

		private void gvElements_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
		{
			var ctrl = sender as GridDataCellElement;
			// The tooltip repeats the cell text, which shows values cut off by the fixed column
			// widths.
			if (ctrl != null && ctrl.Text != null)
			{
				e.ToolTipText = ctrl.Text;
			}
		}

		private void btClearSearch_Click(object sender, EventArgs e)
		{
			tbSearch.Clear();
		}

		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			if (SaveSearchString)
			{
				Properties.QuickCalcSettings.Default.ElementListDialog_LastSearchString = tbSearch.Text;
			}

			// Splits only on single spaces; empty pieces from repeated spaces are skipped below.
			var words = tbSearch.Text.Split(new[] { ' ' });

			gvElements.FilterDescriptors.Clear();
			var filter1 = new CompositeFilterDescriptor();
			filter1.LogicalOperator = FilterLogicalOperator.And;

			// Each word must occur in Name or Note, and all words must match. For "steel beam" the
			// filter is (Name or Note contains "steel") AND (Name or Note contains "beam"). Blank
			// text leaves an empty AND group.
			foreach (var word in words)
			{
				if (!string.IsNullOrWhiteSpace(word))
				{
					var filterWord = new CompositeFilterDescriptor();
					filterWord.LogicalOperator = FilterLogicalOperator.Or;

					var filterName = new FilterDescriptor("Name", FilterOperator.Contains, word);
					var filterNote = new FilterDescriptor("Note", FilterOperator.Contains, word);
					filterWord.FilterDescriptors.Add(filterName);
					filterWord.FilterDescriptors.Add(filterNote);
					filter1.FilterDescriptors.Add(filterWord);

				}
			}
			gvElements.FilterDescriptors.Add(filter1);

		}

		private void tbSearch_KeyUp(object sender, KeyEventArgs e)
		{
			// Clearing the text fires TextChanged, which removes the word filters.
			if (e.KeyCode == Keys.Escape)
			{
				tbSearch.Clear();
			}
		}

		private void cbGrouping_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			// Only user toggles are handled. When ShowGroup or the Elements setter changes
			// Checked, the check box is not focused, so grouping is not reapplied a second time
			// here.
			if (!cbGrouping.Focused)
			{
				return;
			}

			UpdateGroupingSettings();
		}



	}
}
