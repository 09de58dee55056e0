/*
 * Runs a dialog that links reusable descriptions to one building element and edits those
 * descriptions and the project's text variables. Setting CurrentElementRow stores the element,
 * decides between catalogue mode and project mode, and calls UpdateDialog, which rebinds the
 * position grid, the available-descriptions grid, the assigned-descriptions grid and the variables
 * grid. Buttons then change the element's ElementDescriptions or the project's Descriptions and
 * TextVariables, and write each change through the QCCurrentData passed to the constructor before
 * rebinding the affected grid. Closing the window only hides it, so one instance is reused and
 * refreshed each time it becomes visible.
 */
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Data;

namespace QuickCalc
{
    public partial class DescriptionEditDlg : RadForm
    {
        #region members

        /// <summary>
        /// Data access and current project and catalogue; every database add, update and remove in
        /// this dialog goes through it.
        /// </summary>
        QCCurrentData _CurData;
        /// <summary>
        /// True when the current element belongs to a catalogue project. In that mode the project
        /// radio button is disabled, and catalogue descriptions are linked directly instead of
        /// being cloned into the project.
        /// </summary>
        bool _catMode = false;
        private Element _currentElementRow = null;
        /// <summary>
        /// The available description that the edit-page buttons act on; Duplicate, Delete, Save and
        /// the show-variables toggle return early while it is null.
        /// </summary>
        private Description _curAVDesc = null;
        /// <summary>
        /// Created in Load; Move and Resize check it for null because they can fire before Load has
        /// run.
        /// </summary>
        private WindowRestorer DescDlgRestorer = null;
        /// <summary>
        /// Page shown before the current switch, kept up to date by SelectedPageChanged so
        /// SelectedPageChanging knows which page is being left.
        /// </summary>
        RadPageViewPage curPage = null;
        /// <summary>
        /// Links copied from the assigned grid. They are kept when the element changes, so they can
        /// be pasted onto another element, until the clear button sets this back to null.
        /// </summary>
        private List<ElementHasDescription> _CopyPasteDescriptions = null;
        /// <summary>
        /// Caret position in the plain-text editor, saved when a variable is to be chosen; the
        /// chosen variable's placeholder is inserted here.
        /// </summary>
        int editTextPosition = 0;
        /// <summary>
        /// Set by the add-variable button so that a double-click in the variables grid inserts a
        /// placeholder; cleared after one insertion.
        /// </summary>
        bool chooseVariable = false;

		#endregion


		#region properties
		public Element CurrentElementRow
		{
			get => _currentElementRow;
			set
			{
				// A null assignment is ignored, so the dialog keeps showing the previous element.
				if (value == null) { return; }
				_currentElementRow = value;
				_catMode = _currentElementRow.Project.ProjectType == ProjectTypes.Catalogue;
				// Assigning IsChecked raises the radio buttons' ToggleStateChanged handlers, which
				// rebind the available list; _currentElementRow must already be set at this point
				// because that rebinding reads its Project.
				rbAvProject.Enabled = rbAvProject.IsChecked = !_catMode;
				rbAvCatalogue.IsChecked = _catMode;
				pvDescriptions.SelectedPage = pageElementDescriptions;
				// Does nothing while the dialog is hidden; VisibleChanged calls it again once the
				// dialog is shown.
				UpdateDialog();
			}
		}
		#endregion

		#region constructor
		public DescriptionEditDlg(QCCurrentData curData)
        {
            InitializeComponent();
            this.LoadToolTips();
            _CurData = curData;
            // Applies the stored keep-on-top choice. Its change handler also sets TopMost, so the
            // window state follows the setting from the start.
            cbKeepOnTop.Checked = QuickCalcSettings.Default.DescriptionDialogKeepTopMost;
            // Seeds the page tracker, because SelectedPageChanged only fires on later switches.
            curPage = pvDescriptions.SelectedPage;
        }
        #endregion

        #region functions
        private void UpdateDialog()
        {
            // Skipping hidden refreshes avoids rebinding every grid each time the element changes
            // in the background; the VisibleChanged handler catches up when the dialog is shown.
            if (!Visible || _currentElementRow == null) return;

            // Setting DataSource to null first forces a full rebind even when the new source is
            // the same element's collection.
            gvElementPositions.DataSource = null;
            // Positions are shown in their SortIndex order rather than collection order.
            gvElementPositions.DataSource = _currentElementRow.ElementPositions.OrderBy(e => e.SortIndex);

            // The strip's second child element is tinted with the catalogue theme color in
            // catalogue mode and the project theme color otherwise, so the user can see which kind
            // of data is being edited.
            if (_catMode)
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }
            else
            {
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }

            Text = Properties.Resources.Title_Description + " - " + _currentElementRow.Name;

            btEditAvDescriptionsSearchClear.SetButtonWithImageFormat(Properties.Resources.delete_16x16);

            // The available list is bound first because the edit page and the selection handler
            // read from its data source.
            UpdateAvailableDescriptions();
            UpdateAssignedDescriptions();
            UpdateVariablesView();

            // Runs the available grid's selection handler directly, with null sender and
            // arguments, because rebinding does not guarantee that it fires for the row that ends
            // up current.
            gvAvailableDescriptions_SelectionChanged(null, null);

            // The paste button depends only on whether a copy buffer exists, not on which element
            // is shown, so copied links can be pasted across elements.
            btPasteDesc.Enabled = _CopyPasteDescriptions != null;
        }
        #endregion
        #region events

        private void DescriptionEditDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CheckForChanges returning true keeps the window open and visible.
            if (CheckForChanges()) { e.Cancel = true; return; }
            // Position is saved only when the restorer exists, which is after Load has run.
            if (DescDlgRestorer != null) { QuickCalcSettings.Default.DescriptionDialogPosition = DescDlgRestorer.WindowPosition; }
            QuickCalcSettings.Default.Save();
            // The close is always cancelled and the window hidden, so the form is never disposed
            // here and its grids and copy buffer survive until it is shown again.
            Visible = false;
            e.Cancel = true;
        }

        private void pvDescriptions_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e)
        {
            // Only leaving the edit page is guarded; other page switches are never cancelled.
            if (curPage == pageEditDescriptions) { e.Cancel = CheckForChanges(); }
        }

        private bool CheckForChanges()
        {
            // Returns false, so neither a page switch nor a close is ever blocked by it.
            return false;
        }

        private void DescriptionEditDlg_VisibleChanged(object sender, EventArgs e)
        {
            // Rebinds when the dialog is shown, and also when hidden, where UpdateDialog returns
            // at once.
            UpdateDialog();
        }

        private void DescriptionEditDlg_Load(object sender, EventArgs e)
        {
            // The restorer starts from the saved position; Move and Resize then keep it current
            // for FormClosing to store.
            DescDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.DescriptionDialogPosition);

            btEditAvDescriptionsSearchClear.Image = Properties.Resources.delete_16x16;

            // Columns are built here rather than generated from the entities (AutoGenerateColumns
            // is off in the designer). In Fill mode the small Width values only set starting
            // proportions, since all columns are stretched to the grid width.
            gvAvailableDescriptions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvAvailableDescriptions.Columns.Clear();

            // Header texts reuse the edit page's label texts, so the list headers and the editor
            // labels always read the same.
            var column = new GridViewTextBoxColumn(lEditMatchCode.Text);
            column.FieldName = "MatchText";
            column.Width = 10;
            gvAvailableDescriptions.Columns.Add(column);

            column = new GridViewTextBoxColumn(lEditDescTitle.Text);
            column.FieldName = "Name";
            gvAvailableDescriptions.Columns.Add(column);

            column = new GridViewTextBoxColumn(lEditBuildingStep.Text);
            column.FieldName = "BuildingStep";
            column.Width = 20;
            gvAvailableDescriptions.Columns.Add(column);

            // The Image column's text is replaced in CellFormatting by the number of images of the
            // description.
            column = new GridViewTextBoxColumn("#");
            column.FieldName = "Image";
            column.Width = 5;
            gvAvailableDescriptions.Columns.Add(column);

            // Sorting by match text keeps the list ordered even though the bound collection has no
            // defined order.
            this.gvAvailableDescriptions.MasterTemplate.EnableSorting = true;
            var sortDes = new SortDescriptor();
            sortDes.PropertyName = "MatchText";
            sortDes.Direction = System.ComponentModel.ListSortDirection.Ascending;
            this.gvAvailableDescriptions.MasterTemplate.SortDescriptors.Add(sortDes);

            gvAssignedDescriptions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvAssignedDescriptions.Columns.Clear();

            column = new GridViewTextBoxColumn("Match");
            // Dotted field names bind through the ElementHasDescription link to its Description,
            // because this grid is bound to link objects, not to descriptions.
            column.FieldName = "Description.MatchText";
            column.Width = 10;
            gvAssignedDescriptions.Columns.Add(column);

            column = new GridViewTextBoxColumn("Name");
            column.FieldName = "Description.Name";
            gvAssignedDescriptions.Columns.Add(column);

            column = new GridViewTextBoxColumn("BuildingStep");
            column.FieldName = "Description.BuildingStep";
            column.Width = 20;
            gvAssignedDescriptions.Columns.Add(column);

            column = new GridViewTextBoxColumn("Image");
            column.FieldName = "Image";
            column.Width = 5;
            gvAssignedDescriptions.Columns.Add(column);

            this.gvAssignedDescriptions.MasterTemplate.EnableSorting = true;
            sortDes = new SortDescriptor();
            sortDes.PropertyName = "Description.MatchText";
            sortDes.Direction = System.ComponentModel.ListSortDirection.Ascending;
            this.gvAssignedDescriptions.MasterTemplate.SortDescriptors.Add(sortDes);

            gvElementPositions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvElementPositions.Columns.Clear();

            column = new GridViewTextBoxColumn("PosNr");
            column.FieldName = "Position.PositionNumber";
            // Setting Width, MinWidth and MaxWidth to the same value fixes the column, so Fill
            // mode only stretches the Name column.
            column.Width = column.MinWidth = column.MaxWidth = 60;
            gvElementPositions.Columns.Add(column);

            column = new GridViewTextBoxColumn("Name");
            column.FieldName = "Position.Name";
            gvElementPositions.Columns.Add(column);

            var decColumn = new GridViewDecimalColumn("Factor");
            decColumn.FieldName = "Factor";
            // Factor is shown with two decimals and a thousands separator, e.g. 1234.5 becomes
            // 1,234.50 in an English culture.
            decColumn.FormatString = "{0:N2}";
            decColumn.Width = decColumn.MinWidth = decColumn.MaxWidth = 60;
            gvElementPositions.Columns.Add(decColumn);

            column = new GridViewTextBoxColumn("Unit");
            column.FieldName = "Unit";
            column.Width = column.MinWidth = column.MaxWidth = 40;
            gvElementPositions.Columns.Add(column);

            gvVariables.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvVariables.Columns.Clear();

            column = new GridViewTextBoxColumn("ID");
            column.FieldName = "TextVariableID";
            column.Width = column.MinWidth = column.MaxWidth = 75;
            gvVariables.Columns.Add(column);

            column = new GridViewTextBoxColumn("Description");
            column.FieldName = "Text";
            gvVariables.Columns.Add(column);
        }

        private void gvElementPositions_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The bound Unit value is overridden by a ratio of position unit to element unit, e.g.
            // "kg" per position and "m" per element is shown as "kg/m".
            if (e.Column.Name == "Unit")
            {
                var row = e.Row.DataBoundItem as ElementHasPosition;
                // Rows not bound to a link object keep their default text.
                if (row == null) { return; }
                e.CellElement.Text = row.Position.Unit + "/" + row.Element.Unit;
            }
        }

        private void DescriptionEditDlg_Move(object sender, EventArgs e)
        {
            if (DescDlgRestorer != null) { DescDlgRestorer.TrackWindow(); }
        }

        private void DescriptionEditDlg_Resize(object sender, EventArgs e)
        {
            if (DescDlgRestorer != null) { DescDlgRestorer.TrackWindow(); }
        }
        private void pvDescriptions_SelectedPageChanged(object sender, EventArgs e)
        {
            // Updated after the change so the next SelectedPageChanging call sees the page being
            // left.
            curPage = pvDescriptions.SelectedPage;
        }
        #endregion
        #region Available Descriptions

        /// <summary>
        /// descID selects a description after the rebind; noScroll skips restoring the scroll
        /// position, which the search box uses because the filtered row count can change a lot.
        /// </summary>
        private void UpdateAvailableDescriptions(string descID = null, bool noScroll = false)
        {
            // Read before the rebind, since clearing DataSource resets the scroll bar.
            var vsValue = gvAvailableDescriptions.TableElement.VScrollBar.Value;

            gvAvailableDescriptions.DataSource = null;

            // The radio buttons choose the source list: the current catalogue's descriptions or
            // the current project's; the status strip is tinted to match.
            if (rbAvCatalogue.IsChecked)
            {
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;

                gvAvailableDescriptions.DataSource = _CurData.CurrentCatalogue.Descriptions;
            }
            else
            {
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;

                gvAvailableDescriptions.DataSource = _CurData.CurrentProject.Descriptions;
            }

            tbAvDescText.IsReadOnly = true;
            tbAvDescText.DataBindings.Clear();
            // Binding the text box to the same list object as the grid makes it show the LongText
            // of the list's current item, so it follows the grid's current row without an extra
            // handler.
            tbAvDescText.DataBindings.Add("Text", gvAvailableDescriptions.DataSource, "LongText");

            ddEditBuildingStep.DataSource = null;
            // Building steps always come from the element's own project, even when catalogue
            // descriptions are listed.
            ddEditBuildingStep.DataSource = _currentElementRow.Project.BuildingSteps;
            ddEditBuildingStep.DisplayMember = "LongText";
            ddEditBuildingStep.ValueMember = "BuildingStepID";

            if (!noScroll)
            {
                // The old position is clamped to the new maximum, e.g. a value of 400 with a new
                // maximum of 250 is restored as 250.
                if (vsValue > gvAvailableDescriptions.TableElement.VScrollBar.Maximum) { vsValue = gvAvailableDescriptions.TableElement.VScrollBar.Maximum; }
                gvAvailableDescriptions.TableElement.VScrollBar.Value = vsValue;
            }
            if (descID != null)
            {
                SelectAvailableDescription(descID);
            }
        }

        private void SelectAvailableDescription(string descID)
        {
            // Cleared first so that, when no row matches, no row is left current and the search
            // check below can see that.
            gvAvailableDescriptions.CurrentRow = null;
            foreach (GridViewRowInfo row in gvAvailableDescriptions.Rows)
            {
                // Each row passed before the match is deselected; rows after the match keep their
                // state because the loop stops.
                row.IsSelected = false;
                if ((row.DataBoundItem as Description).DescriptionID == descID)
                {
                    gvAvailableDescriptions.CurrentRow = row;
                    row.IsSelected = true;
                    break;
                }
            }
            gvAvailableDescriptions.TableElement.EnsureRowVisible(gvAvailableDescriptions.CurrentRow);
            // A row hidden by the search cannot become current. When a search is active and no
            // usable row was found, the search is cleared and the lookup runs again on the
            // unfiltered list.
            if (!String.IsNullOrWhiteSpace(tbAvDescriptionsSearch.Text))
            {
                if (gvAvailableDescriptions.CurrentRow == null || gvAvailableDescriptions.CurrentRow.Index < 0)
                {
                    tbAvDescriptionsSearch.Clear();
                    // This recursion ends because the search box is now empty, so the outer check
                    // fails on the second pass even if the ID is not found.
                    SelectAvailableDescription(descID);
                }
            }
        }
        private void SelectAvailableDescription(int index)
        {
            // Clamps to the last visible row, e.g. after deleting the fifth of five rows, index 4
            // becomes 3; with no rows left it becomes -1 and no row matches.
            if (index > gvAvailableDescriptions.ChildRows.Count - 1) { index = gvAvailableDescriptions.ChildRows.Count - 1; }
            foreach (GridViewRowInfo row in gvAvailableDescriptions.Rows)
            {
                // Matching on Index, not on the loop position, keeps the choice tied to the
                // displayed order.
                if (row.Index == index) { gvAvailableDescriptions.CurrentRow = row; }
            }
            gvAvailableDescriptions.TableElement.EnsureRowVisible(gvAvailableDescriptions.CurrentRow);
        }

        private void gvAvailableDescriptions_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter adds the current available description to the element, like the add button.
            if (e.KeyCode == Keys.Return) { btAddDesc_Click(null, null); }
        }

        private void tbAvDescriptionsSearch_TextChanged(object sender, EventArgs e)
        {
            // Rebinding the grid makes the custom filter run again against the new search text.
            UpdateAvailableDescriptions(null, true);
        }

        private void btAvDescriptionsSearchClear_Click(object sender, EventArgs e)
        {
            tbAvDescriptionsSearch.Text = "";
        }

        private void gvAvailableDescriptions_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e)
        {
            // With no columns or rows the event's visibility is left unchanged.
            if (gvAvailableDescriptions.ColumnCount == 0 || gvAvailableDescriptions.RowCount == 0) { return; }
            // Each space-separated word must match. A word may match the ID, long text, match text
            // or name, case-insensitively, and different words may match different fields; e.g.
            // "wall 24" shows a description named "Wall" whose match text contains "24".
            var keywords = tbAvDescriptionsSearch.Text.Split(' ');
            var desc = e.Row.DataBoundItem as Description;
            string text = "";
            string matchText = "";
            string descid = "";
            string name = "";
            // A row without a Description keeps empty strings, so it stays visible only when every
            // keyword is empty.
            if (desc != null)
            {
                descid = desc.DescriptionID.ToLower();
                text = desc.LongText.ToLower();
                matchText = desc.MatchText.ToLower();
                name = desc.Name.ToLower();
            }
            var matches = true;
            // An empty search gives one empty keyword, and Contains("") is true, so all rows stay
            // visible; a double space likewise adds an empty word that matches everything.
            foreach (var keyword in keywords) { matches = matches && (descid.Contains(keyword.ToLower()) || text.Contains(keyword.ToLower()) || matchText.Contains(keyword.ToLower()) || name.Contains(keyword.ToLower())); }
            e.Visible = matches;
        }

        private void gvAvailableDescriptions_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.Row.DataBoundItem == null) { return; }
            if (e.Column.Name.Equals("Image"))
            {
                // Shows the number of images, formatted without decimals.
                e.CellElement.Text = (e.Row.DataBoundItem as Description).DescriptionImages.Count().ToString("N0");
            }
        }

        private void lvAvailableImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
        {
            // Image lists use a custom small visual item; the shared tooltip handler reads the
            // tooltip from this item type.
            e.VisualItem = new ImageListSmallVisualItem();
        }

		private void rbAvProject_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
            // Both radio buttons rebind; since switching raises the event on the one turned off as
            // well as on the one turned on, the list is rebuilt twice per switch.
            UpdateAvailableDescriptions();
		}

		private void rbAvCatalogue_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			UpdateAvailableDescriptions();
		}
		#endregion

		#region Button Events

		private void btFindElementsWithDesc_Click(object sender, EventArgs e)
        {
            var elemDlg = new ElementListDlg();
            var elements = new List<Element>();
            // The available grid's current row supplies the description whose users are listed.
            var descID = (gvAvailableDescriptions.CurrentRow.DataBoundItem as Description).DescriptionID;
            // Collects every element of the current project that links to this description.
            foreach (var e1 in _currentElementRow.Project.ElementDescriptions.Where(el => el.Description.DescriptionID == descID)) { elements.Add(e1.Element); }
            elemDlg.Elements = elements;
            elemDlg.CloseOnDoubleClick = true;
            // Switches elements only when the user confirms a different element; choosing the
            // current one changes nothing.
            if (elemDlg.ShowDialog(this) == DialogResult.OK && elemDlg.SelectedElement != _currentElementRow)
            {
                CurrentElementRow = elemDlg.SelectedElement;
            }
            // Runs whether or not the element changed, so the description is current in the
            // assigned grid of whichever element is shown.
            SelectAssignedDescription(descID);
        }
        private void btDeleteUnused_Click(object sender, EventArgs e)
        {
            // Unused means no ElementHasDescription in the description's project refers to its ID;
            // only descriptions of the current element's project are checked.
            var lst = _currentElementRow.Project.Descriptions.Where(c => c.Project.ElementDescriptions.Count(d => d.Description_DescriptionID == c.DescriptionID) == 0).ToList();
            if (lst.Count > 0)
            {
                // TopMost is dropped while the message box is open so it cannot end up behind this
                // window, and restored from the checkbox afterwards.
                TopMost = false;
                if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, lst.Count.ToString() + " " + Properties.Resources.Title_Description), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == DialogResult.Yes)
                {
                    // Removed from the in-memory project list and then from the database as one
                    // batch.
                    _currentElementRow.Project.Descriptions.RemoveRange(lst);
                    _CurData.RemoveEntitiesFromDb(lst);
                    gvAvailableDescriptions.RefreshKeepScrollPos();
                    UpdateAvailableDescriptions(null, true);
                }
                TopMost = cbKeepOnTop.Checked;
            }
        }

        private void btEditAvDesc_Click(object sender, EventArgs e)
        {
            // The edit page works on the available grid's current description, so nothing else
            // needs to be passed.
            pvDescriptions.SelectedPage = pageEditDescriptions;
        }
        #endregion

        #region Assigned Descriptions

        private void UpdateAssignedDescriptions(string descID = null)
        {
            gvAssignedDescriptions.DataSource = null;

            gvAssignedDescriptions.DataSource = _currentElementRow.ElementDescriptions;
            // Refreshing the template makes the Image column's CellFormatting run again for the
            // new rows.
            gvAssignedDescriptions.MasterTemplate.Refresh();

            tbAssDescText.DataBindings.Clear();
            // Binds through the link to its Description so the read-only box shows the current
            // link's long text.
            tbAssDescText.DataBindings.Add("Text", gvAssignedDescriptions.DataSource, "Description.LongText");

            if (descID != null)
            {
                SelectAssignedDescription(descID);
            }
        }

        private void SelectAssignedDescription(string descID)
        {
            // The loop has no break, so if several links refer to the same ID the last one becomes
            // current; without a match the current row is left as it was.
            foreach (GridViewRowInfo row in gvAssignedDescriptions.Rows)
            {
                if ((row.DataBoundItem as ElementHasDescription).Description.DescriptionID == descID) { gvAssignedDescriptions.CurrentRow = row; }
            }
            gvAssignedDescriptions.TableElement.ScrollToRow(gvAssignedDescriptions.CurrentRow);
        }

        private void gvAssignedDescriptions_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.Row.DataBoundItem == null) { return; }
            if (e.Column.Name.Equals("Image"))
            {
                e.CellElement.Text = (e.Row.DataBoundItem as ElementHasDescription).Description.DescriptionImages.Count().ToString("N0");
            }
        }

        private void lvAssignedImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
        {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        private void gvAssignedDescriptions_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Delete:
                    // Enter and Delete both go through the remove button, including its
                    // confirmation dialog.
                    btRemoveDesc_Click(null, null);
                    break;
            }
        }

        #endregion
        #region Add and remove Descriptions

        private bool DescriptionAlreadyAssigned(string descID)
        {
            // Matches by DescriptionID, so a different Description object with the same ID counts
            // as assigned.
            return _currentElementRow.ElementDescriptions.Count(d => d.Description.DescriptionID == descID) > 0;
        }

        private void AddDescriptionToElement(Description description)
        {
            // Three cases: a catalogue description while editing a catalogue is linked directly; a
            // catalogue description while editing a project is first taken through FindOrClone for
            // the project and that result is linked; a project description is linked directly.
            if (description.Project.ProjectType == ProjectTypes.Catalogue)
            {
                if (_catMode)
                {
                    var newEd = new ElementHasDescription();
                    newEd.SetProject(_currentElementRow.Project);
                    newEd.SetElement(_currentElementRow);
                    newEd.SetDescription(description);

                    // Appends after the existing links, e.g. an element with three links gets
                    // SortIndex 3.
                    newEd.SortIndex = _currentElementRow.ElementDescriptions.Count;

                    // The in-memory lists are updated only when the database insert succeeds, so a
                    // failed insert leaves the dialog unchanged.
                    if (_CurData.AddEntityToDb(newEd))
                    {
                        _CurData.CurrentCatalogue.ElementDescriptions.Add(newEd);
                        _currentElementRow.ElementDescriptions.Add(newEd);
                    }
                }
                else
                {
                    // The link must refer to a description of the element's own project, so the
                    // catalogue description is mapped into that project first.
                    var newDesc = description.FindOrClone(_currentElementRow.Project, _CurData, true);
                    var newEd = new ElementHasDescription();
                    newEd.SetProject(_currentElementRow.Project);
                    newEd.SetElement(_currentElementRow);
                    newEd.SetDescription(newDesc);

                    newEd.SortIndex = _currentElementRow.ElementDescriptions.Count;

                    if (_CurData.AddEntityToDb(newEd))
                    {
                        _CurData.CurrentProject.ElementDescriptions.Add(newEd);
                        _currentElementRow.ElementDescriptions.Add(newEd);
                    }
                }
            }
            else
            {
                var newEd = new ElementHasDescription();
                newEd.SetProject(_currentElementRow.Project);
                newEd.SetElement(_currentElementRow);
                newEd.SetDescription(description);

                newEd.SortIndex = _currentElementRow.ElementDescriptions.Count;

                if (_CurData.AddEntityToDb(newEd))
                {
                    _CurData.CurrentProject.ElementDescriptions.Add(newEd);
                    _currentElementRow.ElementDescriptions.Add(newEd);
                }
            }
        }

        private void btAddDesc_Click(object sender, EventArgs e)
        {
            var description = gvAvailableDescriptions.CurrentRow?.DataBoundItem as Description;
            if (description == null) { return; }
            // An already linked description is only selected in the assigned grid, so an element
            // never gets two links to the same ID.
            if (DescriptionAlreadyAssigned(description.DescriptionID))
            {
                SelectAssignedDescription(description.DescriptionID);
                return;
            }
            AddDescriptionToElement(description);
            // Rebinds and makes the new link the current row.
            UpdateAssignedDescriptions(description.DescriptionID);
        }

        private void btRemoveDesc_Click(object sender, EventArgs e)
        {
            // CurrentRow is checked as well as the selection, so a non-link row being current
            // blocks removal.
            if (gvAssignedDescriptions.SelectedRows == null || gvAssignedDescriptions.SelectedRows.Count == 0 || !(gvAssignedDescriptions.CurrentRow.DataBoundItem is ElementHasDescription)) { return; }
            var lst = gvAssignedDescriptions.GetSelectedRowsDataBoundItems<ElementHasDescription>();
            if (lst == null || lst.Count < 1) { return; }

            TopMost = false;
            // Choosing No restores TopMost before returning, because the common restore below is
            // skipped.
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDeleteMultiple, lst.Count), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No) { TopMost = cbKeepOnTop.Checked; return; }
            TopMost = cbKeepOnTop.Checked;

            foreach (var ed in lst)
            {
                // Each link is detached from its project and its element before the database
                // delete.
                ed.Project.ElementDescriptions.Remove(ed);
                ed.Element.ElementDescriptions.Remove(ed);
                _CurData.RemoveEntityFromDb(ed);
            }
            gvAssignedDescriptions.RefreshKeepScrollPos();
        }

        private void btCopyDesc_Click(object sender, EventArgs e)
        {
            if (gvAssignedDescriptions.CurrentRow == null || !(gvAssignedDescriptions.CurrentRow.DataBoundItem is ElementHasDescription)) { return; }
            // The links themselves are stored, not copies; pasting later reads their Description.
            _CopyPasteDescriptions = gvAssignedDescriptions.GetSelectedRowsDataBoundItems<ElementHasDescription>();
            btPasteDesc.Enabled = _CopyPasteDescriptions != null && _CopyPasteDescriptions.Count > 0;
            btPasteDesc.ButtonElement.ToolTipText = "";
            // The paste tooltip lists one copied description per line, using each Description's
            // string form.
            if (btPasteDesc.Enabled) { foreach (var ed in _CopyPasteDescriptions) { btPasteDesc.ButtonElement.ToolTipText += ed.Description + Environment.NewLine; } }
        }

        private void btPasteDesc_Click(object sender, EventArgs e)
        {
            if (_CopyPasteDescriptions == null || _CopyPasteDescriptions.Count < 1) { return; }

            foreach (var ed in _CopyPasteDescriptions)
            {
                // Descriptions the target element already has are skipped, so pasting twice adds
                // nothing new.
                if (DescriptionAlreadyAssigned(ed.Description_DescriptionID)) { continue; }
                AddDescriptionToElement(ed.Description);
            }

            UpdateAssignedDescriptions();
        }

        private void btRemovePasteDesc_Click(object sender, EventArgs e)
        {
            // Clearing the buffer also disables paste and empties its tooltip, matching the state
            // UpdateDialog sets for a null buffer.
            _CopyPasteDescriptions = null;
            btPasteDesc.Enabled = false;
            btPasteDesc.ButtonElement.ToolTipText = "";
        }
        #endregion

        private void btEditAssDesc_Click(object sender, EventArgs e)
        {
            if (gvAssignedDescriptions.CurrentRow == null) return;
            // In project mode the assigned links point to project descriptions, so the project
            // list is shown first; otherwise the lookup below could not find the row in the
            // catalogue list.
            if (!_catMode && rbAvCatalogue.IsChecked) rbAvProject.CheckState = CheckState.Checked;
            SelectAvailableDescription((gvAssignedDescriptions.CurrentRow.DataBoundItem as ElementHasDescription).Description.DescriptionID);
            pvDescriptions.SelectedPage = pageEditDescriptions;
        }

        #region Edit Description

        private void lvEditImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
        {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        private void btEditNew_Click(object sender, EventArgs e)
        {
            Description newDesc = new Description();
            newDesc.SetProject(_currentElementRow.Project);

            newDesc.Name = Properties.Resources.Title_Description;
            // A new description gets the project's first building step, or none when the project
            // has none.
            newDesc.SetBuildingStep(_currentElementRow.Project.BuildingSteps.Count > 0 ? _currentElementRow.Project.BuildingSteps[0] : null);

            _currentElementRow.Project.Descriptions.Add(newDesc);
            // Added to the in-memory list before the database, then selected by its ID so the edit
            // page opens on it.
            _CurData.AddEntityToDb(newDesc);

            UpdateAvailableDescriptions(newDesc.DescriptionID);

            pvDescriptions.SelectedPage = pageEditDescriptions;
            tbEditTitle.Focus();
        }

        private void btEditDuplicate_Click(object sender, EventArgs e)
        {
            if (_curAVDesc == null) { return; }
            // The duplicate stays in the same project as the original; it is selected only when
            // Clone returns a description.
            var newDesc = _curAVDesc.Clone(_curAVDesc.Project, _CurData, false);
            if (newDesc != null) { UpdateAvailableDescriptions(newDesc.DescriptionID); }
            pvDescriptions.SelectedPage = pageEditDescriptions;
            tbEditTitle.Focus();
            tbEditTitle.SelectAll();
        }

        private void btEditDelete_Click(object sender, EventArgs e)
        {
            if (_curAVDesc == null) { return; }

            TopMost = false;

            var eds = new List<ElementHasDescription>();
            // Deletion is refused while any element of the description's project links to it; the
            // message lists the names of those elements, one per line.
            eds = _curAVDesc.Project.ElementDescriptions.Where(ed => ed.Description == _curAVDesc).ToList();
            if (eds.Count > 0)
            {
                var namelist = "";
                foreach (var ed in eds) { namelist += ed.Element.Name + Environment.NewLine; }
                RadMessageBox.Show(string.Format(Properties.Resources.Text_DescriptionInUseCantDelete, eds.Count, namelist), Properties.Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                TopMost = cbKeepOnTop.Checked;
                return;
            }

            // Index saved before deletion so the row that moves into its place, or the new last
            // row, becomes current afterwards.
            var currentRowIndex = gvAvailableDescriptions.CurrentRow.Index;
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, _curAVDesc.Name), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                // The description leaves the project list only if the database delete succeeds;
                // the grid is rebuilt either way.
                if (_CurData.RemoveEntityFromDb(_curAVDesc))
                {
                    _curAVDesc.Project.Descriptions.Remove(_curAVDesc);
                }
                UpdateAvailableDescriptions();
                SelectAvailableDescription(currentRowIndex);
            }
            TopMost = cbKeepOnTop.Checked;
        }

        private void btEditImages_Click(object sender, EventArgs e)
        {
            TopMost = false;
            // The image dialog receives the description and its image collection to work on.
            var imageDlg = new ImageDlg(_CurData, gvAvailableDescriptions.CurrentRow.DataBoundItem as Description, (gvAvailableDescriptions.CurrentRow.DataBoundItem as Description).DescriptionImages, false);
            imageDlg.ShowDialog(this);
            // Runs the selection handler and forces a data update so the image lists and the Image
            // count column show the result of the image dialog.
            gvAvailableDescriptions_SelectionChanged(null, null);
            gvAvailableDescriptions.TableElement.Update(GridUINotifyAction.DataChanged);
            TopMost = cbKeepOnTop.Checked;
        }

        private void btSaveEdit_Click(object sender, EventArgs e)
        {
            if (_curAVDesc == null) { return; }
            string descID = _curAVDesc.DescriptionID;

            Cursor = Cursors.WaitCursor;
            // Updates of both grids are suspended while the description changes, so they redraw
            // once at EndUpdate.
            gvAssignedDescriptions.BeginUpdate();
            gvAvailableDescriptions.BeginUpdate();

            // A null selection clears the building step.
            _curAVDesc.SetBuildingStep(ddEditBuildingStep.SelectedItem?.DataBoundItem as BuildingStep);

            // Saving from here always marks the description as plain text and stores the plain
            // editor's text.
            _curAVDesc.UseFormattedText = false;
            _curAVDesc.LongText = tbEditText.Text;
            _CurData.UpdateEntityInDb(_curAVDesc);

            gvAvailableDescriptions.EndUpdate();
            gvAssignedDescriptions.EndUpdate();
            // Reselects by ID so the saved description stays current after the grids update.
            SelectAvailableDescription(descID);
            Cursor = Cursors.Default;
        }

        private void btCancelEdit_Click(object sender, EventArgs e)
        {
        }

        private void cbShowVariables_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (_curAVDesc is null) { return; }
            if (cbShowVariables.Checked)
            {
                // The text box is rebound between LongTextReplaced as a read-only preview and
                // LongText for editing; the text is cleared before each rebind.
                tbEditText.DataBindings.Clear();
                tbEditText.Text = "";
                tbEditText.DataBindings.Add("Text", gvAvailableDescriptions.DataSource, "LongTextReplaced");
                tbEditText.ReadOnly = true;
            }
            else
            {
                tbEditText.DataBindings.Clear();
                tbEditText.Text = "";
                tbEditText.DataBindings.Add("Text", gvAvailableDescriptions.DataSource, "LongText");
                tbEditText.ReadOnly = false;
            }
        }

        #endregion

        #region Variables

        private void btEditAddVariable_Click(object sender, EventArgs e)
        {
            chooseVariable = true;
            // Caret position is captured before leaving the edit page, because the text box loses
            // its selection once another page is shown.
            editTextPosition = tbEditText.SelectionStart;
            pvDescriptions.SelectedPage = pageEditVariables;
        }

        private void UpdateVariablesView(string selID = null)
        {
            gvVariables.DataSource = null;
            // Variables belong to the element's project, so switching to an element of another
            // project shows a different list.
            gvVariables.DataSource = _currentElementRow.Project.TextVariables;

            if (selID != null)
            {
                foreach (GridViewRowInfo row in gvVariables.Rows)
                {
                    // No break, so the last row with the ID becomes current; without a match the
                    // current row is kept.
                    if ((row.DataBoundItem as TextVariable).TextVariableID == selID) { gvVariables.CurrentRow = row; }
                }
            }
            if (gvVariables.CurrentRow != null) { gvVariables.CurrentRow.EnsureVisible(); }
        }

        private void btVarAdd_Click(object sender, EventArgs e)
        {
            // The first input, limited to 15 characters, is the variable's ID; the second, limited
            // to 80, its description text.
            var inputDlg = new InputDialog(String.Format(Properties.Resources.Text_InputName, 15), Properties.Resources.Title_ShortName, "", "", 15);
            TopMost = false;
            if (inputDlg.ShowDialog(this) == DialogResult.OK)
            {
                string varID = inputDlg.Value;
                // The duplicate check is an exact, case-sensitive comparison of IDs.
                if (_currentElementRow.Project.TextVariables.FirstOrDefault(tv => tv.TextVariableID == varID) != null)
                {
                    RadMessageBox.Show(Properties.Resources.Text_NameDuplicate, Properties.Resources.Title_Error);
                    TopMost = cbKeepOnTop.Checked;
                    return;
                }
                inputDlg = new InputDialog(String.Format(Properties.Resources.Text_InputDescription, 80), Properties.Resources.Title_Description, "", "", 80);
                if (inputDlg.ShowDialog(this) == DialogResult.OK)
                {
                    TextVariable tv = new TextVariable();
                    tv.SetProject(_currentElementRow.Project);

                    tv.TextVariableID = varID;
                    tv.Text = inputDlg.Value;

                    _currentElementRow.Project.TextVariables.Add(tv);
                    _CurData.AddEntityToDb(tv);

                    UpdateVariablesView(tv.TextVariableID);
                }
            }
            // Restored on every path out of the dialogs except the duplicate error, which restores
            // it before returning.
            TopMost = cbKeepOnTop.Checked;
        }

        private void btVarChange_Click(object sender, EventArgs e)
        {
            if (gvVariables.CurrentRow == null) return;
            var tv = gvVariables.CurrentRow.DataBoundItem as TextVariable;
            if (tv == null && tv == null) return;
            // Only the text is changed; the ID stays fixed because descriptions refer to it in
            // their placeholders.
            var inputDlg = new InputDialog(String.Format(Properties.Resources.Text_InputDescription, 60), Properties.Resources.Title_Description, tv.Text, "", 80);
            if (inputDlg.ShowDialog(this) == DialogResult.OK)
            {
                tv.Text = inputDlg.Value;
                _CurData.UpdateEntityInDb(tv);
                UpdateVariablesView(tv.TextVariableID);
            }
        }

        private void gvVariables_DoubleClick(object sender, EventArgs e)
        {
            if (gvVariables.CurrentRow == null || !(gvVariables.CurrentRow.DataBoundItem is TextVariable)) { return; }
            // A double-click inserts a placeholder only after the add-variable button set the
            // flag; otherwise it does nothing.
            if (chooseVariable)
            {
                pvDescriptions.SelectedPage = pageEditDescriptions;
                // Unchecking first rebinds the editor to the editable LongText and clears it;
                // inserting before that would be lost in the rebind.
                cbShowVariables.Checked = false;
                // Inserts the ID in braces at the saved caret position, e.g. "Wall of " with the
                // caret at 8 and ID THK becomes "Wall of {THK}".
                tbEditText.Text = tbEditText.Text.Insert(editTextPosition, "{" + (gvVariables.CurrentRow.DataBoundItem as TextVariable).TextVariableID + "}");
                tbEditText.Focus();
                chooseVariable = false;
                return;
            }
        }

        #endregion
        private void btEditSync_Click(object sender, EventArgs e)
        {

        }

        private void btEditPrint_Click(object sender, EventArgs e)
        {

        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Both paths end hidden, because FormClosing cancels every close and hides the window
            // instead.
            if (cbKeepOnTop.Checked) { this.Hide(); }
            else { this.Close(); }
        }

        private void cbKeepOnTop_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            TopMost = cbKeepOnTop.Checked;
            // The setting is written to disk when the dialog closes, since FormClosing calls Save.
            QuickCalcSettings.Default.DescriptionDialogKeepTopMost = cbKeepOnTop.Checked;
        }

        private void lvImages_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            // Shared by all three image lists; the tooltip comes from the image element inside the
            // small visual item.
            if (sender is ImageListSmallVisualItem) { e.ToolTipText = ((ImageListSmallVisualItem)sender).imageElement.ToolTipText; }
        }

        private void rbEditFormattedText_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Wired to both radio buttons; visibility is read from their current states each time,
            // so exactly the chosen editor is shown and enabled.
            rteEditText.Visible = rteEditText.Enabled = rbEditFormattedText.IsChecked;
            tbEditText.Visible = tbEditText.Enabled = rbEditPlainText.IsChecked;
            if (rbEditFormattedText.IsChecked)
            {
                // Without stored formatted text the rich editor starts from the plain text.
                if (string.IsNullOrWhiteSpace(_curAVDesc.LongTextFormatted))
                {
                    rteEditText.PlainText = _curAVDesc.LongText;
                }
                else
                {
                    rteEditText.RtfText = _curAVDesc.LongTextFormatted;
                }
            }
            else
            {
                // When only formatted text exists, plain text is derived by loading the RTF into
                // the rich editor and reading its PlainText back into LongText.
                if (string.IsNullOrWhiteSpace(_curAVDesc.LongText) && !string.IsNullOrWhiteSpace(_curAVDesc.LongTextFormatted))
                {
                    rteEditText.RtfText = _curAVDesc.LongTextFormatted;
                    _curAVDesc.LongText = rteEditText.PlainText;
                }
                tbEditText.Text = _curAVDesc.LongText;
            }
        }
    }
}
