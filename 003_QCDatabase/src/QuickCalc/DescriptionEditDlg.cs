/*
 * A dialog that manages which descriptions are attached to one element or one position, and edits
 * the descriptions and text variables of a project or catalogue. Setting CurrentElementRow or
 * CurrentElementPositionRow picks the mode (_posMode), works out whether the item lives in a
 * catalogue (_catMode) and calls UpdateDialog, which rebinds every grid. The right grid lists the
 * descriptions of the current catalogue or project. The left grid lists the ItemHasDescription
 * links of the current item; links are added by button, Enter key, paste or drag and drop. Edits
 * on the edit page go straight to the selected Description through _CurData.UpdateEntityInDb on
 * key up or focus loss. A user close hides the form instead of disposing it, so one instance can
 * be shown again.
 */
using ExcelDataReader;
using Newtonsoft.Json;
using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Microsoft.Win32;

namespace QuickCalc
{
    public partial class DescriptionEditDlg : RadForm
    {

        /// <summary>
        /// Element-mode entry point. A null value is ignored, so the previous item stays shown.
        /// _currentElementRow and _posMode are set before the radio buttons because their toggle
        /// handlers call UpdateAvailableDescriptions, which reads both. In a catalogue the project
        /// radio is unchecked and disabled, so only catalogue descriptions can be listed. In a
        /// project both radios stay usable, and the project list starts checked.
        /// </summary>
        public QCDatabase.Entities.Element CurrentElementRow
        {
            get { return _currentElementRow; }
            set {
                if (value == null) return;
                _currentElementRow = value;
                _currentElementPositionRow = null;
                SwitchMode(false);
                _catMode = _currentElementRow.Project.ProjectType == ProjectTypes.Catalogue;
                rbAvCatalogue.IsChecked = _catMode;
                rbAvProject.Enabled = rbAvProject.IsChecked = !_catMode;
                pvDescriptions.SelectedPage = pageElementDescriptions;
                UpdateDialog();                
            }
        }

        /// <summary>
        /// Position-mode entry point; a null value is ignored. When a different position replaces a
        /// shown one, the old position refreshes its cached values and the data-changed event fires
        /// for its project before the switch. The element setter has no such step. The rest follows
        /// the same order as the element setter: mode fields first, then the radios whose handlers
        /// rebind the available list.
        /// </summary>
        public QCDatabase.Entities.Position CurrentElementPositionRow {
            get { return _currentElementPositionRow; }
            set {
                if (value == null) return;
                if (_currentElementPositionRow != null && _currentElementPositionRow != value) {
                    _currentElementPositionRow?.RefreshCachedValues();
                    _CurData.RaiseDataChanged(_currentElementPositionRow?.Project);
                }                    
                _currentElementPositionRow = value;
                _currentElementRow = null;
                SwitchMode(true);
                _catMode = _currentElementPositionRow.Project.ProjectType == ProjectTypes.Catalogue;
                rbAvCatalogue.IsChecked = _catMode;
                rbAvProject.Enabled = rbAvProject.IsChecked = !_catMode;
                pvDescriptions.SelectedPage = pageElementDescriptions;
                UpdateDialog();                
            }
        }

        /// <summary>
        /// Project of whichever item is active. It relies on the row for the current mode being
        /// set, which the two public setters ensure once either has run.
        /// </summary>
        private Project _currentProject {
            get {
                if (_posMode) {
                    return _currentElementPositionRow.Project;
                }
                return _currentElementRow.Project;
            }
        }

        /// <summary>
        /// Only visibility changes here. Element mode shows the grid of the element's positions.
        /// Position mode hides that grid and shows the position's own description text with its
        /// label.
        /// </summary>
        private void SwitchMode(bool posMode) {
            _posMode = posMode;            
            gvElementPositions.Visible = !_posMode;            
            tbPositionDescription.Visible = lPositionDescription.Visible = _posMode;
        }

        /// <summary>
        /// Shared data context passed in by the owner. All database writes and the current project
        /// and catalogue lists go through it.
        /// </summary>
        private QCCurrentData _CurData;
        /// <summary>
        /// True when the shown item's project is a catalogue. It picks which ItemDescriptions list
        /// receives or loses a link, and the strip colour.
        /// </summary>
        private bool _catMode = false;
        private bool _posMode = false;
        private QCDatabase.Entities.Element _currentElementRow;
        private QCDatabase.Entities.Position _currentElementPositionRow;
        /// <summary>
        /// Description bound to the current row of the available grid. Every edit-page field reads
        /// from it and the save helpers write to it; when it is null they do nothing.
        /// </summary>
        private Description _curAVDesc = null;

        /// <summary>
        /// Created in Load, so Move and Resize events raised earlier find it null and skip
        /// tracking.
        /// </summary>
        private WindowRestorer DescDlgRestorer = null;
        /// <summary>
        /// Page that was shown before the current change. SelectedPageChanged updates it only after
        /// a switch completes, so SelectedPageChanging still sees the page being left.
        /// </summary>
        private RadPageViewPage curPage;

        /// <summary>
        /// InitializeComponent must run first because every later line touches designer controls.
        /// Assigning cbKeepOnTop.Checked fires its toggle handler, which sets TopMost and writes
        /// the same value back to the settings. Both description grids get the custom drag
        /// behaviour and the QC context menu.
        /// </summary>
        public DescriptionEditDlg(QCCurrentData curData) {
            InitializeComponent();
            this.LoadToolTips(false);
            _CurData = curData;
            
            cbKeepOnTop.Checked = Properties.QuickCalcSettings.Default.DescriptionDialogKeepTopMost;
            curPage = pvDescriptions.SelectedPage;


            InitDragDropForGridView(gvAssignedDescriptions);
            InitDragDropForGridView(gvAvailableDescriptions);

            gvAssignedDescriptions.ContextMenuOpening += GridView_ContextMenuOpening;
            gvAvailableDescriptions.ContextMenuOpening += GridView_ContextMenuOpening;

            tbEditText.Multiline = true;
        }

        /// <summary>
        /// Returns early while the form is hidden or no item is set. VisibleChanged calls it again
        /// on show, so a setter called while the dialog is hidden takes effect when it appears. It
        /// also runs on hide, where the check stops the work.
        /// </summary>
        private void UpdateDialog()
        {
            if (!this.Visible || (_currentElementRow == null && _currentElementPositionRow == null)) return;

            tbPositionDescription.Text = (_posMode) ? _currentElementPositionRow.Description : "";
            // Clearing the source first forces a full rebind. In element mode the positions then
            // appear sorted by SortIndex; in position mode the grid stays empty and hidden.
            gvElementPositions.DataSource = null;
            if (!_posMode) gvElementPositions.DataSource = _currentElementRow.ElementPositions.OrderBy(e => e.SortIndex);

            // Colours the second child of the status strip: the root theme colour marks catalogue
            // items, the project theme colour marks project items. The gradient is set to solid so
            // the fill shows as one plain colour.
            if (_catMode) {
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }
            else {
                ssDescriptionsColorStrip.StatusBarElement.Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssDescriptionsColorStrip.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
            }

            // Window title has the form "<Title_Description> - [<Title_Position or Title_Element>]
            // - <item name>", taking the name from the row of the active mode.
            this.Text = Properties.Resources.Title_Description + " - [" + ((_posMode) ? Properties.Resources.Title_Position : Properties.Resources.Title_Element) + "] - " + ((_posMode) ? _currentElementPositionRow?.Name : _currentElementRow?.Name);

            Globals.SetButtonWithImageFormat(btEditAvDescriptionsSearchClear, Properties.Resources.delete_16x16);
            
            UpdateAvailableDescriptions();
            UpdateAssignedDescriptions();
            UpdateVariablesView();
            // Called directly with nulls so the edit page and image lists reload from whatever row
            // is current after the rebind.
            gvAvailableDescriptions_SelectionChanged(null, null);

            // The copied list survives item changes, so descriptions copied on one element can be
            // pasted on another.
            btPasteDesc.Enabled = _CopyPasteDescriptions != null;
            // The font is rebuilt on each refresh so a changed font-size setting is picked up the
            // next time the dialog is shown or switched.
            tbEditText.Font = new Font(tbEditText.Font.Name, Properties.QuickCalcSettings.Default.TextBox_FontSize);
        }

        /// <summary>
        /// If CheckForChanges reports pending changes, the close is cancelled and the form stays.
        /// Otherwise the window position and settings are saved, and the form is hidden with the
        /// close cancelled, so the instance is never disposed by a user close and the owner can
        /// show it again.
        /// </summary>
        private void DescriptionEditDlg_FormClosing(object sender, FormClosingEventArgs e) {
            if (CheckForChanges()) {
                e.Cancel = true;
                return;
            }
            if (DescDlgRestorer != null) Properties.QuickCalcSettings.Default.DescriptionDialogPosition = DescDlgRestorer.WindowPosition;
            Properties.QuickCalcSettings.Default.Save();
            this.Visible = false;
            e.Cancel = true;
        }

        /// <summary>
        /// Leaving the edit page may be vetoed by CheckForChanges. Other page switches pass
        /// unchecked.
        /// </summary>
        private void pvDescriptions_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e) {
            if (curPage == pageEditDescriptions) {
                e.Cancel = CheckForChanges();
            }            
        }
                
        /// <summary>
        /// Returns false in every case, so neither the page switch nor the form close is ever held
        /// back by it.
        /// </summary>
        private bool CheckForChanges() {
            return false;          
        }

        /// <summary>
        /// Runs on both show and hide; UpdateDialog itself returns when the form is not visible.
        /// </summary>
        private void DescriptionEditDlg_VisibleChanged(object sender, EventArgs e) {
            UpdateDialog();
        }

        /// <summary>
        /// Columns are built in code because the designer turns AutoGenerateColumns off. The
        /// restorer is created here from the saved position; Move and Resize feed it, and
        /// FormClosing stores its result.
        /// </summary>
        private void DescriptionEditDlg_Load(object sender, EventArgs e) {

            DescDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.DescriptionDialogPosition);
            
            btEditAvDescriptionsSearchClear.Image = Properties.Resources.delete_16x16;
            gvAvailableDescriptions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvAvailableDescriptions.Columns.Clear();
            GridViewDataColumn column = new GridViewTextBoxColumn(lEditMatchCode.Text);
            // FieldName is reassigned after construction, so the bound property is the one named
            // here, not the constructor argument.
            column.FieldName = "MatchText"; column.Width = 10; gvAvailableDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn(lEditDescTitle.Text);
            column.FieldName = "Name"; gvAvailableDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn(lEditBuildingStep.Text);
            column.FieldName = "BuildingStep"; column.Width = 20; gvAvailableDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn("#");
            column.FieldName = "Image"; column.Width = 5; gvAvailableDescriptions.Columns.Add(column);
            // The available list starts sorted by match code, ascending.
            gvAvailableDescriptions.MasterTemplate.EnableSorting = true;
            var sortDescriptor = new SortDescriptor();
            sortDescriptor.PropertyName = "MatchText";
            sortDescriptor.Direction = ListSortDirection.Ascending;
            gvAvailableDescriptions.MasterTemplate.SortDescriptors.Add(sortDescriptor);
            // Multi-select lets the print boxes, delete and drag act on several descriptions at
            // once.
            gvAvailableDescriptions.MultiSelect = true;

            gvAssignedDescriptions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            gvAssignedDescriptions.Columns.Clear();
            column = new GridViewTextBoxColumn("Match");
            // The assigned grid is bound to ItemHasDescription links, so its text columns reach
            // through the nested Description property. The Image column has no such property and
            // gets its text from CellFormatting.
            column.FieldName = "Description.MatchText"; column.MinWidth = column.MaxWidth = 75; gvAssignedDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn("Name");
            column.FieldName = "Description.Name"; column.AutoSizeMode = BestFitColumnMode.DisplayedCells; gvAssignedDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn("BuildingStep");
            column.FieldName = "Description.BuildingStep"; column.MinWidth = column.MaxWidth = 120; gvAssignedDescriptions.Columns.Add(column);
            column = new GridViewTextBoxColumn("Image");
            column.FieldName = "Image"; column.MinWidth = column.MaxWidth = 25; gvAssignedDescriptions.Columns.Add(column);
            gvAssignedDescriptions.MasterTemplate.EnableSorting = true;
            var sortDescriptor2 = new SortDescriptor();
            sortDescriptor2.PropertyName = "Description.MatchText";
            sortDescriptor2.Direction = ListSortDirection.Ascending;
            gvAssignedDescriptions.MasterTemplate.SortDescriptors.Add(sortDescriptor2);

            gvElementPositions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvElementPositions.Columns.Clear();
            column = new GridViewTextBoxColumn("PosNr");
            // Positions grid rows are ElementHasPosition links; number and name come from the
            // nested Position.
            column.FieldName = "Position.PositionNumber"; column.Width = column.MinWidth = column.MaxWidth = 60; gvElementPositions.Columns.Add(column);
            column = new GridViewTextBoxColumn("Name");
            column.FieldName = "Position.Name"; gvElementPositions.Columns.Add(column);
            column = new GridViewDecimalColumn("Factor");
            // Factor shows two decimals with group separators, e.g. 1.5 shows as "1.50" and 1234
            // as "1,234.00" under an English culture.
            column.FieldName = "Factor"; column.FormatString = "{0:N2}"; column.Width = column.MinWidth = column.MaxWidth = 60; gvElementPositions.Columns.Add(column);
            column = new GridViewTextBoxColumn("Unit");
            column.FieldName = "Unit"; column.Width = column.MinWidth = column.MaxWidth = 50; gvElementPositions.Columns.Add(column);

            gvVariables.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvVariables.Columns.Clear();
            column = new GridViewTextBoxColumn("ID");
            // The ID column shows the short name that is written as "{ID}" inside description
            // text.
            column.FieldName = "TextVariableID"; column.Width = column.MinWidth = column.MaxWidth = 75; gvVariables.Columns.Add(column);
            column = new GridViewTextBoxColumn("Description");
            column.FieldName = "Text"; gvVariables.Columns.Add(column);
        }

        /// <summary>
        /// Replaces the Unit cell with "&lt;position unit&gt;/&lt;element unit&gt;"; a position
        /// unit "m" on an element with unit "pc" shows "m/pc". Rows whose bound item is not an
        /// ElementHasPosition keep their text.
        /// </summary>
        private void gvElementPositions_CellFormatting(object sender, CellFormattingEventArgs e) {
            if (e.Column.Name == "Unit") {
                ElementHasPosition ehp = e.Row.DataBoundItem as ElementHasPosition;
                if (ehp == null) return;
                e.CellElement.Text = ehp.Position.Unit + "/" + ehp.Element.Unit;
            }
        }

        /// <summary>
        /// Records the new geometry so FormClosing can save it; skipped until Load has created the
        /// restorer.
        /// </summary>
        private void DescriptionEditDlg_Move(object sender, EventArgs e) {
            if (DescDlgRestorer != null) DescDlgRestorer.TrackWindow();
        }

        private void DescriptionEditDlg_Resize(object sender, EventArgs e) {
            if (DescDlgRestorer != null) DescDlgRestorer.TrackWindow();
        }

        /// <summary>
        /// Runs after the switch completes; the next SelectedPageChanging will compare against this
        /// page.
        /// </summary>
        private void pvDescriptions_SelectedPageChanged(object sender, EventArgs e) {

            curPage = pvDescriptions.SelectedPage;
        }

        /// <summary>
        /// Both description grids share this handler, which fills the menu with the QC default
        /// items.
        /// </summary>
        private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e) {
            GridViewExtensions.SetQCDefaultMenuItems(e.ContextMenu);
        }

        /// <summary>
        /// Rebinds the available grid to the catalogue or to the current project's descriptions,
        /// following the radio buttons. Rebinding also re-runs CustomFiltering, which is how a new
        /// search text takes effect.
        /// </summary>
        private void UpdateAvailableDescriptions(string descID = null, bool noScroll = false) {
            // Scroll offset is read before the rebind resets it, then restored below.
            int ScrollPos = gvAvailableDescriptions.TableElement.VScrollBar.Value;
            gvAvailableDescriptions.DataSource = null;
            if (rbAvCatalogue.IsChecked) {
                ssAvDesc.StatusBarElement.Children[1].BackColor = Globals.TheInstance.RootThemeColor;
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
                gvAvailableDescriptions.DataSource = _CurData.CurrentCatalogue.Descriptions;
            }
            else {
                ssAvDesc.StatusBarElement.Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
                ((FillPrimitive)ssAvDesc.StatusBarElement.Children[1]).GradientStyle = GradientStyles.Solid;
                gvAvailableDescriptions.DataSource = _CurData.CurrentProject.Descriptions;
            }
            // The preview box is bound to the same list as the grid, so it shows the LongText of
            // the list's current item.
            tbAvDescText.IsReadOnly = true;
            tbAvDescText.DataBindings.Clear();
            tbAvDescText.DataBindings.Add("Text", gvAvailableDescriptions.DataSource, "LongText");

            ddEditBuildingStep.DataSource = null;
            // Building steps come from the shown item's project. ValueMember is the step ID, which
            // SelectionChanged uses through SelectedValue to show a description's step.
            ddEditBuildingStep.DataSource = (_posMode) ? _currentElementPositionRow.Project.BuildingSteps : _currentElementRow.Project.BuildingSteps;
            ddEditBuildingStep.DisplayMember = "LongText";
            ddEditBuildingStep.ValueMember = "BuildingStepID";
            if (!noScroll) {
                // Clamped to the new maximum, e.g. a saved value of 400 with a new maximum of 250
                // becomes 250. With noScroll the grid keeps whatever position the rebind left.
                if (ScrollPos > gvAvailableDescriptions.TableElement.VScrollBar.Maximum) ScrollPos = gvAvailableDescriptions.TableElement.VScrollBar.Maximum;
                gvAvailableDescriptions.TableElement.VScrollBar.Value = ScrollPos;
            }

            if (descID != null) {
                SelectAvailableDescription(descID);
            }
            
        }

        /// <summary>
        /// Clears the current row and every selection, then selects the first row whose
        /// DescriptionID matches. If a search text is set and the match is hidden by the filter (no
        /// current row or a negative index), the search box is cleared, which rebinds all rows
        /// through TextChanged, and the lookup runs once more. The second pass finds an empty
        /// search text and does not recurse again.
        /// </summary>
        private void SelectAvailableDescription(string descID) {
            gvAvailableDescriptions.CurrentRow = null;
            foreach (GridViewRowInfo r in gvAvailableDescriptions.Rows) {
                r.IsSelected = false;
                if ((r.DataBoundItem as Description).DescriptionID == descID) {
                    gvAvailableDescriptions.CurrentRow = r;
                    r.IsSelected = true;
                    break;
                }
            }
            gvAvailableDescriptions.TableElement.EnsureRowVisible(gvAvailableDescriptions.CurrentRow);

            if (!string.IsNullOrWhiteSpace(tbAvDescriptionsSearch.Text)) {
                if (gvAvailableDescriptions.CurrentRow == null || gvAvailableDescriptions.CurrentRow.Index < 0) {
                    tbAvDescriptionsSearch.Clear();
                    SelectAvailableDescription(descID);
                }
            }
        }

        /// <summary>
        /// Makes the row at an index current, clamped to the last visible row. After deleting the
        /// last of ten rows, index 9 is asked for with nine rows left and becomes 8. With no rows
        /// left the index becomes -1 and no row matches.
        /// </summary>
        private void SelectAvailableDescription(int index) {
            if (index > gvAvailableDescriptions.ChildRows.Count - 1) index = gvAvailableDescriptions.ChildRows.Count - 1;
            foreach (GridViewRowInfo r in gvAvailableDescriptions.Rows) {                
                if (r.Index == index) {                    
                    gvAvailableDescriptions.CurrentRow = r;
                }
            }
            gvAvailableDescriptions.TableElement.EnsureRowVisible(gvAvailableDescriptions.CurrentRow);
        }

        /// <summary>
        /// Enter assigns the current available description, exactly as the add button does.
        /// </summary>
        private void gvAvailableDescriptions_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                btAddDesc_Click(null, null);
            }
        }

        /// <summary>
        /// Each keystroke rebinds the list without restoring the scroll offset.
        /// </summary>
        private void tbAvDescriptionsSearch_TextChanged(object sender, EventArgs e) {
            UpdateAvailableDescriptions(null, true);
        }

        private void btAvDescriptionsSearchClear_Click(object sender, EventArgs e) {
            tbAvDescriptionsSearch.Text = "";
        }

        /// <summary>
        /// Row filter. The search text is split on spaces and every word must occur,
        /// case-insensitively, in the ID, long text, match code or name, so "door 90" keeps a
        /// description named "Door" whose match code contains "90". An empty search splits into one
        /// empty word, which every field contains, so all rows show; doubled spaces add empty words
        /// that match everything. Rows not bound to a Description test against empty fields.
        /// </summary>
        private void gvAvailableDescriptions_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e) {
            // With no columns or rows the row's Visible value is left as the grid set it.
            if (gvAvailableDescriptions.ColumnCount == 0 || gvAvailableDescriptions.RowCount == 0) return;

            string[] keywords = tbAvDescriptionsSearch.Text.Split(new char[] { ' ' });
            
            var descr = e.Row.DataBoundItem as Description;
            string descrLongText = "";
            string descrMatchText = "";
            string descrID = "";
            string descrName = "";
            if (descr != null) {
                descrID = descr.DescriptionID.ToLower();
                descrLongText = descr.LongText.ToLower();
                descrMatchText = descr.MatchText.ToLower();
                descrName = descr.Name.ToLower();
            }

            bool b = true;

            foreach (string keyword in keywords) {
                b = b && (descrID.Contains(keyword.ToLower()) || descrLongText.Contains(keyword.ToLower()) || descrMatchText.Contains(keyword.ToLower()) || descrName.Contains(keyword.ToLower()));
            }
            e.Visible = b;
        }

        /// <summary>
        /// Shows the number of attached images, formatted with no decimals.
        /// </summary>
        private void gvAvailableDescriptions_CellFormatting(object sender, CellFormattingEventArgs e) {
            if (e.Row.DataBoundItem == null) return;
            if (e.Column.Name.Equals("Image")) {
                e.CellElement.Text = (e.Row.DataBoundItem as Description).DescriptionImages.Count().ToString("N0");
            }            
        }

        /// <summary>
        /// Loads the edit page and the image lists with the current available description. A print
        /// box shows the value all selected descriptions share, else the mixed state.
        /// </summary>
        private void gvAvailableDescriptions_SelectionChanged(object sender, EventArgs e) {
            _curAVDesc = gvAvailableDescriptions.CurrentRow?.DataBoundItem as Description;
            // Both image lists follow the current available description; a null description clears
            // them.
            lvAvailableImages.DataSource = lvEditImages.DataSource = _curAVDesc?.DescriptionImages;
            if (_curAVDesc == null) return;

            tbEditTitle.Text = _curAVDesc.Name;
            tbEditMatchCode.Text = _curAVDesc.MatchText;
            ddEditBuildingStep.SelectedValue = _curAVDesc.BuildingStepRow?.BuildingStepID;
            rbEditFormattedText.IsChecked = _curAVDesc.UseFormattedText;
            rbEditPlainText.IsChecked = !_curAVDesc.UseFormattedText;
            // Calling the format handler first shows the matching editor and loads LongText into
            // the plain box; the variables handler then may swap in the replaced text, so this
            // order decides what the box ends up showing.
            rbEditFormattedText_ToggleStateChanged(null, null);
            cbShowVariables_ToggleStateChanged(null, null);

            var selected = gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>();
            // With no selected rows the current row alone decides the print boxes. This also
            // ensures ShowPrintState never gets an empty list.
            if (selected.Count == 0) selected.Add(_curAVDesc);
            ShowPrintState(cbPrintDescription, selected.Select(d => d.Print));
            ShowPrintState(cbPrintDescriptionTitle, selected.Select(d => d.PrintTitle));
            ShowPrintState(cbPrintDescriptionLongtext, selected.Select(d => d.PrintLongtext));
            ShowPrintState(cbPrintDescriptionImages, selected.Select(d => d.PrintImages));
        }

        /// <summary>
        /// Needs at least one value. One distinct value gives a two-state box, checked or
        /// unchecked. Mixed values, e.g. true, false, true, give two distinct values and switch the
        /// box to three-state showing the indeterminate mark.
        /// </summary>
        private static void ShowPrintState(RadCheckBox cb, IEnumerable<bool> values) {
            var distinct = values.Distinct().ToList();
            cb.IsThreeState = distinct.Count > 1;
            cb.CheckState = distinct.Count > 1 ? CheckState.Indeterminate : distinct[0] ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Each image in the list is drawn as a small image item.
        /// </summary>
        private void lvAvailableImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e) {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        /// <summary>
        /// Switching between the radios changes both of their states, so this handler and the
        /// catalogue handler each rebind the list.
        /// </summary>
        private void rbAvProject_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            UpdateAvailableDescriptions();            
        }

        private void rbAvCatalogue_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            UpdateAvailableDescriptions();
        }

        /// <summary>
        /// Title, long text and image boxes are usable only while the main print box is checked.
        /// Values are written only when the box has focus, so changes made by ShowPrintState during
        /// a selection change only display. A user click out of the mixed state turns three-state
        /// off, and the value is then written to every selected description and saved.
        /// </summary>
        private void cbPrintDescription_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            cbPrintDescriptionTitle.Enabled = cbPrintDescriptionLongtext.Enabled = cbPrintDescriptionImages.Enabled = cbPrintDescription.Checked;
            if (cbPrintDescription.Focused && cbPrintDescription.CheckState != CheckState.Indeterminate) {
                cbPrintDescription.IsThreeState = false;

                foreach (Description d in gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>()) {
                    d.Print = cbPrintDescription.Checked;
                    _CurData.UpdateEntityInDb<Description>(d);
                }
            }
        }

        /// <summary>
        /// Same focus rule as the main print box: only a user click writes the image flag to every
        /// selected description.
        /// </summary>
        private void cbPrintDescriptionImages_ToggleStateChanged(object sender, StateChangedEventArgs args) {

            if (cbPrintDescriptionImages.Focused && cbPrintDescriptionImages.CheckState != CheckState.Indeterminate) {
                cbPrintDescriptionImages.IsThreeState = false;

                foreach (Description d in gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>()) {
                    d.PrintImages = cbPrintDescriptionImages.Checked;
                    _CurData.UpdateEntityInDb<Description>(d);
                }
            }            
        }

        /// <summary>
        /// Same focus rule: only a user click writes the long-text flag to every selected
        /// description.
        /// </summary>
        private void cbPrintDescriptionLongtext_ToggleStateChanged(object sender, StateChangedEventArgs args) {

            if (cbPrintDescriptionLongtext.Focused && cbPrintDescriptionLongtext.CheckState != CheckState.Indeterminate) {
                cbPrintDescriptionLongtext.IsThreeState = false;

                foreach (Description d in gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>()) {
                    d.PrintLongtext = cbPrintDescriptionLongtext.Checked;
                    _CurData.UpdateEntityInDb<Description>(d);
                }
            }            
        }

        /// <summary>
        /// Same focus rule: only a user click writes the title flag to every selected description.
        /// </summary>
        private void cbPrintDescriptionTitle_ToggleStateChanged(object sender, StateChangedEventArgs args) {

            if (cbPrintDescriptionTitle.Focused && cbPrintDescriptionTitle.CheckState != CheckState.Indeterminate) {
                cbPrintDescriptionTitle.IsThreeState = false;

                foreach (Description d in gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>()) {
                    d.PrintTitle = cbPrintDescriptionTitle.Checked;
                    _CurData.UpdateEntityInDb<Description>(d);
                }
            }            
        }

        /// <summary>
        /// Element mode only. Lists the project's elements that link to the current available
        /// description, matching both its ID and its project ID. Picking a different element
        /// switches the dialog to it through the public setter, and the link to the description is
        /// then selected in the assigned grid.
        /// </summary>
        private void btFindElementsWithDesc_Click(object sender, EventArgs e) {
            if (_posMode) return;
            ElementListDlg dlg = new ElementListDlg();
            dlg.Elements = _currentElementRow.Project.ItemDescriptions.Where(el => el.Description_DescriptionID == _curAVDesc.DescriptionID && el.Description_ProjectID == _curAVDesc.ProjectID && el.ParentType == DescriptionParent.Element).Select(el => el.Parent as Element).ToList();
            dlg.CloseOnDoubleClick = true;
            dlg.AllowMultiSelect = false;
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                if (dlg.SelectedElement != _currentElementRow) {
                    CurrentElementRow = dlg.SelectedElement;
                }
            }
            SelectAssignedDescription(_curAVDesc.DescriptionID);
        }

        private void btFindPositionsWithDesc_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Collects descriptions of the current project that no link in the project references by
        /// ID. After a confirmation whose default is No, their images are removed from the project
        /// and the database first, then the descriptions. TopMost is dropped while the message box
        /// is open and then restored from the keep-on-top box.
        /// </summary>
        private void btDeleteUnused_Click(object sender, EventArgs e) {
            var delDesc = _currentProject.Descriptions.Where(c => c.Project.ItemDescriptions.Count(d => d.Description_DescriptionID == c.DescriptionID) == 0).ToList();
            if (delDesc.Count > 0) {
                TopMost = false;
                if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, delDesc.Count.ToString() + " " + Properties.Resources.Title_Description), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    var d = new List<DescriptionHasImage>();
                    foreach (var desc in delDesc) d.AddRange(desc.DescriptionImages);
                    _currentProject.DescriptionImages.RemoveRange(d);                    
                    _CurData.RemoveEntitiesFromDb<DescriptionHasImage>(d);                    
                    _currentProject.Descriptions.RemoveRange(delDesc);                    
                    _CurData.RemoveEntitiesFromDb<Description>(delDesc);
                    gvAvailableDescriptions.RefreshKeepScrollPos();
                    UpdateAvailableDescriptions(null, true);
                }
                TopMost = cbKeepOnTop.Checked;
            }            
        }

        /// <summary>
        /// The edit page is already filled by SelectionChanged, so switching to it is enough.
        /// </summary>
        private void btEditAvDesc_Click(object sender, EventArgs e) {
            pvDescriptions.SelectedPage = pageEditDescriptions;            
        }

        /// <summary>
        /// Rebinds the assigned grid to the position's or the element's links, then rebinds the
        /// preview and print boxes. A non-null descID selects that description's link afterwards.
        /// </summary>
        private void UpdateAssignedDescriptions(string descID = null)
        {
            gvAssignedDescriptions.DataSource = null;            

            if (_posMode) {
                gvAssignedDescriptions.DataSource = _currentElementPositionRow.PositionDescriptions;
            }
            else {
                gvAssignedDescriptions.DataSource = _currentElementRow.ElementDescriptions;
            }

            gvAssignedDescriptions.MasterTemplate.Refresh();
            
            // Mono binds a member of a member only on a list that has rows; this method runs again
            // after each change of the list.
            tbAssDescText.Text = ""; tbAssDescText.DataBindings.Clear(); if (gvAssignedDescriptions.RowCount > 0) tbAssDescText.DataBindings.Add("Text", gvAssignedDescriptions.DataSource, "Description.LongText");
            // These boxes are bound to the per-link print flags of the current row. They are
            // separate from the description-wide flags on the right-hand side.
            cbPrint.DataBindings.Clear(); cbPrint.DataBindings.Add("Checked", gvAssignedDescriptions.DataSource, "Print");
            cbPrintTitle.DataBindings.Clear(); cbPrintTitle.DataBindings.Add("Checked", gvAssignedDescriptions.DataSource, "PrintTitle");
            cbPrintLongText.DataBindings.Clear(); cbPrintLongText.DataBindings.Add("Checked", gvAssignedDescriptions.DataSource, "PrintLongText");
            cbPrintImages.DataBindings.Clear(); cbPrintImages.DataBindings.Add("Checked", gvAssignedDescriptions.DataSource, "PrintImages");
            
            if (descID != null) {
                SelectAssignedDescription(descID);
            }            
        }

        /// <summary>
        /// Makes the first link pointing to the given description current. Without a match the
        /// current row stays unchanged and that row is scrolled into view.
        /// </summary>
        private void SelectAssignedDescription(string descID) {            
            foreach (GridViewRowInfo r in gvAssignedDescriptions.Rows) {
                if ((r.DataBoundItem as ItemHasDescription).Description.DescriptionID == descID) { gvAssignedDescriptions.CurrentRow = r; break; }
            }
            gvAssignedDescriptions.TableElement.ScrollToRow(gvAssignedDescriptions.CurrentRow);
        }

        /// <summary>
        /// Shows the image count of the linked description; a link with no description leaves the
        /// text null.
        /// </summary>
        private void gvAssignedDescriptions_CellFormatting(object sender, CellFormattingEventArgs e) {
            if (e.Row.DataBoundItem == null) return;
            if (e.Column.Name.Equals("Image")) {
                e.CellElement.Text = (e.Row.DataBoundItem as ItemHasDescription).Description?.DescriptionImages.Count().ToString("N0");
            }
        }

        /// <summary>
        /// The assigned image list follows the current link; a missing link or description clears
        /// it.
        /// </summary>
        private void gvAssignedDescriptions_SelectionChanged(object sender, EventArgs e) {
            lvAssignedImages.DataSource = (gvAssignedDescriptions.CurrentRow?.DataBoundItem as ItemHasDescription)?.Description?.DescriptionImages;
        }

        private void lvAssignedImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e) {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        /// <summary>
        /// Return and Delete both remove the selected links, after the confirmation in the remove
        /// methods.
        /// </summary>
        private void gvAssignedDescriptions_KeyUp(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                case Keys.Delete:
                    btRemoveDesc_Click(null, null);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Guards add, paste and drop against duplicates. Links are matched by DescriptionID only;
        /// the project ID is not compared.
        /// </summary>
        private bool DescriptionAlreadyAssigned(string descID) {
            if (_posMode) {
                return _currentElementPositionRow.PositionDescriptions.Count(d => d.Description.DescriptionID == descID) > 0;
            }
            return _currentElementRow.ElementDescriptions.Count(d => d.Description.DescriptionID == descID) > 0;
        }

        /// <summary>
        /// Three cases decide what gets linked. A catalogue description on a catalogue element is
        /// linked as is and joins the catalogue's link list. A catalogue description on a project
        /// element is first found or cloned into the element's project, and the copy is linked. A
        /// project description is linked as is. SortIndex is the current count, so the link goes
        /// last: with 3 links the new one gets 3. The in-memory list is extended only when the
        /// database insert succeeds.
        /// </summary>
        private void AddDescriptionToElement(Description description) {

            /// if its a catalogue project and element is in a catalogue project (for catalogue linking)
            if (description.Project.ProjectType == ProjectTypes.Catalogue) {
                if (_catMode) {
                    var newElemWithDesc = new QCDatabase.Entities.ItemHasDescription();
                    newElemWithDesc.SetProject(_currentElementRow.Project);
                    newElemWithDesc.SetParent(_currentElementRow);
                    newElemWithDesc.SetDescription(description);
                    newElemWithDesc.SortIndex = _currentElementRow.DescriptionCount;
                    if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newElemWithDesc)) {
                        _CurData.CurrentCatalogue.ItemDescriptions.Add(newElemWithDesc);
                    }
                }
                else {
                    var d = description.FindOrClone(_currentElementRow.Project, _CurData);
                    var newElemWithDesc = new QCDatabase.Entities.ItemHasDescription();
                    newElemWithDesc.SetProject(_currentElementRow.Project);
                    newElemWithDesc.SetParent(_currentElementRow);
                    newElemWithDesc.SetDescription(d);
                    newElemWithDesc.SortIndex = _currentElementRow.DescriptionCount;
                    if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newElemWithDesc)) {
                        _CurData.CurrentProject.ItemDescriptions.Add(newElemWithDesc);
                    }
                }
            }
            else {
                var newElemWithDesc = new QCDatabase.Entities.ItemHasDescription();
                newElemWithDesc.SetProject(_currentElementRow.Project);
                newElemWithDesc.SetParent(_currentElementRow);
                newElemWithDesc.SetDescription(description);
                newElemWithDesc.SortIndex = _currentElementRow.DescriptionCount;
                if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newElemWithDesc)) {
                    _CurData.CurrentProject.ItemDescriptions.Add(newElemWithDesc);
                }
            }
        }

        /// <summary>
        /// Same three cases as for elements, built on the position and its project.
        /// </summary>
        private void AddDescriptionToPosition(Description description) {
            /// if its a catalogue project and element is in a catalogue project (for catalogue linking)
            if (description.Project.ProjectType == ProjectTypes.Catalogue) {
                if (_catMode) {
                    var newPosWithDesc = new QCDatabase.Entities.ItemHasDescription();
                    newPosWithDesc.SetProject(_currentElementPositionRow.Project);
                    newPosWithDesc.SetParent(_currentElementPositionRow);
                    newPosWithDesc.SetDescription(description);
                    newPosWithDesc.SortIndex = _currentElementPositionRow.DescriptionCount;
                    if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newPosWithDesc)) {
                        _CurData.CurrentCatalogue.ItemDescriptions.Add(newPosWithDesc);
                    }
                }
                else {
                    var d = description.FindOrClone(_currentElementPositionRow.Project, _CurData);
                    var newPosWithDesc = new QCDatabase.Entities.ItemHasDescription();
                    newPosWithDesc.SetProject(_currentElementPositionRow.Project);
                    newPosWithDesc.SetParent(_currentElementPositionRow);
                    newPosWithDesc.SetDescription(d);
                    newPosWithDesc.SortIndex = _currentElementPositionRow.DescriptionCount;
                    if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newPosWithDesc)) {
                        _CurData.CurrentProject.ItemDescriptions.Add(newPosWithDesc);
                    }
                }
            }
            else {
                var newPosWithDesc = new QCDatabase.Entities.ItemHasDescription();
                newPosWithDesc.SetProject(_currentElementPositionRow.Project);
                newPosWithDesc.SetParent(_currentElementPositionRow);
                newPosWithDesc.SetDescription(description);
                newPosWithDesc.SortIndex = _currentElementPositionRow.DescriptionCount;
                if (_CurData.AddEntityToDb<QCDatabase.Entities.ItemHasDescription>(newPosWithDesc)) {
                    _CurData.CurrentProject.ItemDescriptions.Add(newPosWithDesc);
                }
            }
        }

        /// <summary>
        /// A description that is already linked is only selected in the assigned grid, so pressing
        /// add twice does not create a second link.
        /// </summary>
        private void btAddDesc_Click(object sender, EventArgs e) {
            
            Description descRow = gvAvailableDescriptions.CurrentRow.DataBoundItem as Description;
            

            if (DescriptionAlreadyAssigned(descRow.DescriptionID)) {
                SelectAssignedDescription(descRow.DescriptionID);
                return;
            }

            if (_posMode) {
                AddDescriptionToPosition(descRow);
            }
            else {
                AddDescriptionToElement(descRow);
            }

            // Rebinding with the ID selects the new link.
            UpdateAssignedDescriptions(descRow.DescriptionID);
        }

        /// <summary>
        /// Needs a selection whose current row is a link. After a Yes, each selected link is
        /// removed from the catalogue list in catalogue mode or from the project list otherwise,
        /// then deleted from the database; the grid is rebound at the end.
        /// </summary>
        private void RemoveSelectedDescriptionsFromElement() {
            if (gvAssignedDescriptions.SelectedRows == null || gvAssignedDescriptions.SelectedRows.Count == 0 || !(gvAssignedDescriptions.CurrentRow.DataBoundItem is ItemHasDescription)) return;

            var descRowList = gvAssignedDescriptions.GetSelectedRowsDataBoundItems<ItemHasDescription>();
            if (descRowList == null || descRowList.Count < 1) return;

            // TopMost is dropped so the message box is not hidden behind the dialog, and restored
            // on both answers.
            TopMost = false;
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDeleteMultiple, descRowList.Count), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No) {
                TopMost = cbKeepOnTop.Checked;
                return;
            }
            TopMost = cbKeepOnTop.Checked;
            foreach (ItemHasDescription descRow in descRowList) {
                if (_catMode) {
                    _CurData.CurrentCatalogue.ItemDescriptions.Remove(descRow);
                }
                else {
                    _CurData.CurrentProject.ItemDescriptions.Remove(descRow);
                }
                _CurData.RemoveEntityFromDb<ItemHasDescription>(descRow);
            }
            UpdateAssignedDescriptions();
        }

        /// <summary>
        /// Same steps as the element variant, applied to the position's links.
        /// </summary>
        private void RemoveSelectedDescriptionsFromPosition() {
            if (gvAssignedDescriptions.SelectedRows == null || gvAssignedDescriptions.SelectedRows.Count == 0 || !(gvAssignedDescriptions.CurrentRow.DataBoundItem is ItemHasDescription)) return;

            var descRowList = gvAssignedDescriptions.GetSelectedRowsDataBoundItems<ItemHasDescription>();
            if (descRowList == null || descRowList.Count < 1) return;

            TopMost = false;
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDeleteMultiple, descRowList.Count), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No) {
                TopMost = cbKeepOnTop.Checked;
                return;
            }
            TopMost = cbKeepOnTop.Checked;
            foreach (ItemHasDescription descRow in descRowList) {
                if (_catMode) {
                    _CurData.CurrentCatalogue.ItemDescriptions.Remove(descRow);
                }
                else {
                    _CurData.CurrentProject.ItemDescriptions.Remove(descRow);
                }
                _CurData.RemoveEntityFromDb<ItemHasDescription>(descRow);
            }
            UpdateAssignedDescriptions();
        }

        /// <summary>
        /// Dispatches by mode; the refresh keeps the scroll offset after the rows change.
        /// </summary>
        private void btRemoveDesc_Click(object sender, EventArgs e) {
            if (_posMode) {
                RemoveSelectedDescriptionsFromPosition();
            }
            else {
                RemoveSelectedDescriptionsFromElement();
            }            

            gvAssignedDescriptions.RefreshKeepScrollPos();
        }

        /// <summary>
        /// Holds Description entities, not links, so each paste creates fresh links on the item
        /// shown at that time.
        /// </summary>
        private List<Description> _CopyPasteDescriptions = null;
        /// <summary>
        /// Copies the descriptions behind every selected link. The paste button's tooltip lists
        /// them, one per line.
        /// </summary>
        private void btCopyDesc_Click(object sender, EventArgs e) {
            if (gvAssignedDescriptions.CurrentRow == null) return;

            _CopyPasteDescriptions = gvAssignedDescriptions.GetSelectedRowsDataBoundItems<ItemHasDescription>().Select(d => d.Description).ToList();

            btPasteDesc.Enabled = _CopyPasteDescriptions?.Count > 0;

            btPasteDesc.ButtonElement.ToolTipText = "";
            if (btPasteDesc.Enabled) {
                foreach (var item in _CopyPasteDescriptions) {
                    btPasteDesc.ButtonElement.ToolTipText += item.ToString() + Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Goes through the same add path as the add button, so catalogue descriptions are cloned
        /// into a project when needed. Already linked ones are skipped, and the grid is rebound
        /// once at the end.
        /// </summary>
        private void btPasteDesc_Click(object sender, EventArgs e) {
            if (_CopyPasteDescriptions == null || _CopyPasteDescriptions.Count < 1) return;
            foreach (Description descRow in _CopyPasteDescriptions) {
                if (!DescriptionAlreadyAssigned(descRow.DescriptionID)) {
                    if (_posMode) {
                        AddDescriptionToPosition(descRow);
                    }
                    else {
                        AddDescriptionToElement(descRow);
                    }
                }
            }
            UpdateAssignedDescriptions();
        }

        /// <summary>
        /// Forgets the copied list and empties the paste tooltip.
        /// </summary>
        private void btRemovePasteDesc_Click(object sender, EventArgs e) {
            _CopyPasteDescriptions = null;
            btPasteDesc.Enabled = false;
            btPasteDesc.ButtonElement.ToolTipText = "";
        }

        /// <summary>
        /// Title, long text and image boxes are usable only while the main box is checked. Writes
        /// happen only when the box has focus, so values pushed by data binding on a row change are
        /// not written back to the database.
        /// </summary>
        private void cbPrint_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            cbPrintTitle.Enabled = cbPrintLongText.Enabled = cbPrintImages.Enabled = cbPrint.Checked;
            if (cbPrint.Focused && gvAssignedDescriptions.CurrentRow != null && gvAssignedDescriptions.CurrentRow.DataBoundItem is QCDbItem) {
                (gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription).Print = cbPrint.Checked;
                _CurData.UpdateEntityInDb<ItemHasDescription>(gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription);
            }
        }

        /// <summary>
        /// Focus-guarded like the main box; writes the current link's title flag.
        /// </summary>
        private void cbPrintTitle_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (cbPrintTitle.Focused && gvAssignedDescriptions.CurrentRow != null && gvAssignedDescriptions.CurrentRow.DataBoundItem is QCDbItem) {
                (gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription).PrintTitle = cbPrintTitle.Checked;
                _CurData.UpdateEntityInDb<ItemHasDescription>(gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription);
            }
        }

        /// <summary>
        /// Focus-guarded; writes the current link's long-text flag.
        /// </summary>
        private void cbPrintLongText_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (cbPrintLongText.Focused && gvAssignedDescriptions.CurrentRow != null && gvAssignedDescriptions.CurrentRow.DataBoundItem is QCDbItem) {
                (gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription).PrintLongText = cbPrintLongText.Checked;
                _CurData.UpdateEntityInDb<ItemHasDescription>(gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription);
            }
        }

        /// <summary>
        /// Focus-guarded; writes the current link's image flag.
        /// </summary>
        private void cbPrintImages_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (cbPrintImages.Focused && gvAssignedDescriptions.CurrentRow != null && gvAssignedDescriptions.CurrentRow.DataBoundItem is QCDbItem) {
                (gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription).PrintImages = cbPrintImages.Checked;
                _CurData.UpdateEntityInDb<ItemHasDescription>(gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription);
            }
        }

        /// <summary>
        /// A project item links project descriptions, so when the catalogue list is shown it is
        /// switched to the project list first. Checking the radio rebinds through its handler, and
        /// only then can the description be found and selected before the edit page opens.
        /// </summary>
        private void btEditAssDesc_Click(object sender, EventArgs e) {
            if (gvAssignedDescriptions.CurrentRow == null) return;
            
            if (!_catMode && rbAvCatalogue.IsChecked) {
                rbAvProject.CheckState = CheckState.Checked;
            }
            SelectAvailableDescription((gvAssignedDescriptions.CurrentRow.DataBoundItem as ItemHasDescription).Description.DescriptionID);
            pvDescriptions.SelectedPage = pageEditDescriptions;
        }

        private void lvEditImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e) {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        /// <summary>
        /// New descriptions get the resource title as name and the project's first building step,
        /// or none when it has no steps. The description is added to the list and the database,
        /// selected, and the title box is focused for typing.
        /// </summary>
        private void btEditNew_Click(object sender, EventArgs e) {
            var desc = new Description();
            desc.SetProject(_currentProject);
            desc.Name = Properties.Resources.Title_Description;
            desc.SetBuildingStep((_currentProject.BuildingSteps.Count > 0) ? _currentProject.BuildingSteps[0] : null);            
            _currentProject.Descriptions.Add(desc);
            _CurData.AddEntityToDb<Description>(desc);
            UpdateAvailableDescriptions(desc.DescriptionID);
            pvDescriptions.SelectedPage = pageEditDescriptions;
            tbEditTitle.Focus();
        }

        /// <summary>
        /// Clones the current description inside its own project. The title is focused and selected
        /// so typing replaces the copied name.
        /// </summary>
        private void btEditDuplicate_Click(object sender, EventArgs e) {
            if (_curAVDesc == null) return;
            var newDesc = _curAVDesc.Clone(_curAVDesc.Project, _CurData);
            if (newDesc != null) { UpdateAvailableDescriptions(newDesc.DescriptionID); }
            pvDescriptions.SelectedPage = pageEditDescriptions;
            tbEditTitle.Focus();
            tbEditTitle.SelectAll();
        }

        /// <summary>
        /// Descriptions linked from elements or positions are not deleted. With several selected,
        /// linked ones are skipped silently; with one selected, a message lists its elements and
        /// positions and the method stops. Picking three where one is linked asks to delete two.
        /// The current row index is kept so the row at the same place is selected after the rebind.
        /// Images are removed before each description.
        /// </summary>
        private void btEditDelete_Click(object sender, EventArgs e)
        {
            if (_curAVDesc == null) return;
            TopMost = false;
            var delDescList = gvAvailableDescriptions.GetSelectedRowsDataBoundItems<Description>();
            if (delDescList == null || delDescList.Count == 0) {
                TopMost = cbKeepOnTop.Checked;
                return;
            }
            var descList = new List<Description>();
            foreach (Description desc in delDescList) {
                var ec = desc.GetAllContainerElements();
                var pc = desc.GetAllContainerPositions();

                if (ec.Count > 0 || pc.Count > 0) {
                    if (delDescList.Count != 1) continue;
                    var info = Properties.Resources.Title_Element + ":" + Environment.NewLine;
                    foreach (var s in ec.Select(u => u.Name)) {
                        info += s + Environment.NewLine;
                    }
                    info += Properties.Resources.Title_Position + ":" + Environment.NewLine;
                    foreach (var s in pc.Select(u => u.Name)) {
                        info += s + Environment.NewLine;
                    }
                    RadMessageBox.Show(string.Format(Properties.Resources.Text_DescriptionInUseCantDelete, ec.Count + pc.Count, info), Properties.Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    TopMost = cbKeepOnTop.Checked;
                    return;
                }
                else {
                    descList.Add(desc);
                }
            }
            if (descList.Count == 0) {
                TopMost = cbKeepOnTop.Checked;
                return;
            }
            int csr = gvAvailableDescriptions.CurrentRow.Index;
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDeleteMultiple, descList.Count), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (Description desc in descList) {
                    desc.Project.DescriptionImages.RemoveRange(desc.DescriptionImages);
                    _CurData.RemoveEntitiesFromDb<DescriptionHasImage>(desc.DescriptionImages.ToList());
                    if (_CurData.RemoveEntityFromDb<Description>(desc)) {
                        _curAVDesc.Project.Descriptions.Remove(desc);
                    }
                }
                UpdateAvailableDescriptions(null, false);
                SelectAvailableDescription(csr);
            }
            TopMost = cbKeepOnTop.Checked;
        }

        /// <summary>
        /// Opens the image dialog for the current description modally, then reloads the image lists
        /// and redraws the grid so the image counts update.
        /// </summary>
        private void btEditImages_Click(object sender, EventArgs e) {
            TopMost = false;
            var ImgDlg = new ImageDlg(_CurData, gvAvailableDescriptions.CurrentRow.DataBoundItem as Description, (gvAvailableDescriptions.CurrentRow.DataBoundItem as Description).DescriptionImages);
            ImgDlg.ShowDialog(this);
            gvAvailableDescriptions_SelectionChanged(null, null);
            gvAvailableDescriptions.TableElement.Update(GridUINotifyAction.DataChanged);            
            TopMost = cbKeepOnTop.Checked;
        }

        /// <summary>
        /// Long text is saved on leave, on mouse leave while focused, and on every key up.
        /// </summary>
        private void tbEditText_Leave(object sender, EventArgs e) {
            SaveLongTextChange();
        }

        private void tbEditText_MouseLeave(object sender, EventArgs e) {
            if (tbEditText.Focused) {
                SaveLongTextChange();
            }
        }

        private void tbEditText_KeyUp(object sender, KeyEventArgs e) {
            SaveLongTextChange();
        }

        /// <summary>
        /// Skipped while variables are shown: the box then holds the replaced text and is
        /// read-only, and saving it would overwrite the "{ID}" placeholders. Writes only on a real
        /// change and rebinds the preview so it shows the new text.
        /// </summary>
        private void SaveLongTextChange() {
            if (_curAVDesc == null) return;
            if (cbShowVariables.Checked) return;
            if (_curAVDesc.LongText != tbEditText.Text) {
                _curAVDesc.LongText = tbEditText.Text;                
                _CurData.UpdateEntityInDb<Description>(_curAVDesc);
                tbAvDescText.DataBindings.Clear();
                tbAvDescText.DataBindings.Add("Text", gvAvailableDescriptions.DataSource, "LongText");
            }
        }

        private void tbEditTitle_KeyUp(object sender, KeyEventArgs e) {
            SaveTitleChange();
        }

        private void tbEditTitle_Leave(object sender, EventArgs e) {
            SaveTitleChange();
        }

        /// <summary>
        /// Runs on every key up and on leave; the row is redrawn so the grid shows the new name at
        /// once.
        /// </summary>
        private void SaveTitleChange() {
            if (_curAVDesc == null) return;
            if (_curAVDesc.Name != tbEditTitle.Text) {
                _curAVDesc.Name = tbEditTitle.Text;                
                _CurData.UpdateEntityInDb<Description>(_curAVDesc);
                gvAvailableDescriptions.InvalidateSelectedRows();
            }
        }

        private void tbEditMatchCode_KeyUp(object sender, KeyEventArgs e) {
            SaveMatchCodeChange();
        }

        private void tbEditMatchCode_Leave(object sender, EventArgs e) {
            SaveMatchCodeChange();
        }

        /// <summary>
        /// Same pattern as the title: write on change, then redraw the selected rows.
        /// </summary>
        private void SaveMatchCodeChange() {
            if (_curAVDesc == null) return;
            if (_curAVDesc.MatchText != tbEditMatchCode.Text) {
                _curAVDesc.MatchText = tbEditMatchCode.Text;                
                _CurData.UpdateEntityInDb<Description>(_curAVDesc);
                gvAvailableDescriptions.InvalidateSelectedRows();
            }
        }

        /// <summary>
        /// Acts only while the drop-down has focus, so setting SelectedValue from SelectionChanged
        /// does not write. An empty choice or the same step does nothing.
        /// </summary>
        private void ddEditBuildingStep_SelectedIndexChanged(object sender, PositionChangedEventArgs e) {
            if (!ddEditBuildingStep.DropDownListElement.ContainsFocus || _curAVDesc == null) return;
            BuildingStep bs = ddEditBuildingStep.SelectedItem.DataBoundItem as BuildingStep;
            if (bs == null) return;
            if (_curAVDesc.BuildingStepRow != bs) {
                _curAVDesc.SetBuildingStep(bs);
                _CurData.UpdateEntityInDb<Description>(_curAVDesc);
                gvAvailableDescriptions.InvalidateSelectedRows();
            }
        }

        /// <summary>
        /// Writes the chosen building step and the plain text box, and marks the description as
        /// plain text. The grids are held in update mode during the write, then the description is
        /// selected again by ID.
        /// </summary>
        private void btSaveEdit_Click(object sender, EventArgs e) {
            if (_curAVDesc == null) return;
            string descid = _curAVDesc.DescriptionID;
            Cursor = Globals.QCWaitCursor;
            gvAssignedDescriptions.BeginUpdate();
            gvAvailableDescriptions.BeginUpdate();
            _curAVDesc.SetBuildingStep(ddEditBuildingStep.SelectedItem?.DataBoundItem as BuildingStep);
            _curAVDesc.UseFormattedText = false;
            _curAVDesc.LongText = tbEditText.Text;
            _CurData.UpdateEntityInDb<Description>(_curAVDesc);
            gvAvailableDescriptions.EndUpdate();
            gvAssignedDescriptions.EndUpdate();
            SelectAvailableDescription(descid);
            Cursor = Cursors.Default;
        }

        private void btCancelEdit_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Checked shows the text with variables replaced, read-only; unchecked restores the raw
        /// text for editing.
        /// </summary>
        private void cbShowVariables_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (_curAVDesc == null) return;
            if (cbShowVariables.Checked) {
                tbEditText.Text = _curAVDesc.LongTextReplaced;
                tbEditText.ReadOnly = true;
            }
            else {
                tbEditText.Text = _curAVDesc.LongText;
                tbEditText.ReadOnly = false;
            }
        }

        /// <summary>
        /// Set by the add-variable button and read by the variables grid's double click. A double
        /// click inserts a variable only while this is true.
        /// </summary>
        private bool chooseVariable = false;
        /// <summary>
        /// Caret position in the text box when the add-variable button was pressed.
        /// </summary>
        private int editTextPosition;
        /// <summary>
        /// Remembers the caret and opens the variables page. Picking "W" with the caret at 7 in
        /// "Width: mm" later gives "Width: {W}mm".
        /// </summary>
        private void btEditAddVariable_Click(object sender, EventArgs e) {
            chooseVariable = true;
            editTextPosition = tbEditText.SelectionStart;
            pvDescriptions.SelectedPage = pageEditVariables;
        }

        /// <summary>
        /// Rebinds the project's variables. A non-null ID makes the matching row current, and the
        /// current row is scrolled into view.
        /// </summary>
        private void UpdateVariablesView(string selID = null) {
            gvVariables.DataSource = null;
            gvVariables.DataSource = _currentProject.TextVariables;
            if (selID != null) {
                foreach (GridViewRowInfo r in gvVariables.Rows) {
                    if ((r.DataBoundItem as TextVariable).TextVariableID == selID) {
                        gvVariables.CurrentRow = r;
                    }
                }
            }
            if (gvVariables.CurrentRow != null) gvVariables.CurrentRow.EnsureVisible();
        }

        /// <summary>
        /// Asks for a short name of at most 15 characters and rejects one already used in the
        /// project, then asks for a text of at most 80 characters. The variable is created only
        /// when both dialogs end with OK.
        /// </summary>
        private void btVarAdd_Click(object sender, EventArgs e) {
            InputDialog dlg = new InputDialog(string.Format(Properties.Resources.Text_InputName, 15), Properties.Resources.Title_ShortName, "", "", 15);
            TopMost = false;
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                string varID = dlg.Value;
                if (_currentProject.TextVariables.FirstOrDefault(tv => tv.TextVariableID == varID) != null) {
                    RadMessageBox.Show(Properties.Resources.Text_NameDuplicate, Properties.Resources.Title_Error);
                    TopMost = cbKeepOnTop.Checked;
                    return;
                }
                dlg = new InputDialog(string.Format(Properties.Resources.Text_InputDescription, 80), Properties.Resources.Title_Description, "", "", 80);
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    var textVar = new TextVariable();
                    textVar.SetProject(_currentProject);
                    textVar.TextVariableID = varID;
                    textVar.Text = dlg.Value;
                    _currentProject.TextVariables.Add(textVar);
                    _CurData.AddEntityToDb(textVar);
                    UpdateVariablesView(textVar.TextVariableID);
                }
            }
            TopMost = cbKeepOnTop.Checked;
        }

        /// <summary>
        /// Only the text can be changed; the ID stays, so "{ID}" references in descriptions keep
        /// working.
        /// </summary>
        private void btVarChange_Click(object sender, EventArgs e) {
            if (gvVariables.CurrentRow == null) return;
            var textVar = gvVariables.CurrentRow.DataBoundItem as TextVariable;
            if (textVar == null && textVar == null) return;
            InputDialog dlg = new InputDialog(string.Format(Properties.Resources.Text_InputDescription, 60), Properties.Resources.Title_Description, textVar.Text, "", 80);
            if (dlg.ShowDialog(this) == DialogResult.OK) {                
                textVar.Text = dlg.Value;                
                _CurData.UpdateEntityInDb(textVar);
                UpdateVariablesView(textVar.TextVariableID);
            }
        }

        /// <summary>
        /// A variable still written as "{ID}" in a description's text of the project is not
        /// deleted.
        /// </summary>
        private void btVarDelete_Click(object sender, EventArgs e) {
            var textVar = gvVariables.CurrentRow?.DataBoundItem as TextVariable;
            if (textVar == null) return;
            // A plain substring search for "{ID}" in each description's long text, e.g. "W" is
            // found in "Width {W} mm". The names of the matching descriptions are listed in the
            // message.
            var usedIn = _currentProject.Descriptions.Where(d => d.LongText != null && d.LongText.Contains("{" + textVar.TextVariableID + "}")).Select(d => d.Name).ToList();
            TopMost = false;
            if (usedIn.Count > 0) {
                RadMessageBox.Show(string.Format(Properties.Resources.Text_VariableIsInUse, textVar.TextVariableID, usedIn.Count, string.Join(Environment.NewLine, usedIn)), Properties.Resources.Title_Delete);
            }
            else if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, textVar.TextVariableID), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes) {
                // The variable leaves the project list only when the database delete succeeds.
                if (_CurData.RemoveEntityFromDb(textVar)) _currentProject.TextVariables.Remove(textVar);
                UpdateVariablesView();
            }
            TopMost = cbKeepOnTop.Checked;
        }

        /// <summary>
        /// Acts only after the add-variable button. Unchecking the variables box reloads the raw
        /// text first, so the "{ID}" is inserted into the editable text at the remembered caret.
        /// The change reaches the description through the text box's save handlers on its next key
        /// up or leave.
        /// </summary>
        private void gvVariables_DoubleClick(object sender, EventArgs e) {
            if (gvVariables.CurrentRow == null || !(gvVariables.CurrentRow.DataBoundItem is TextVariable)) return;
            
            if (chooseVariable) {
                pvDescriptions.SelectedPage = pageEditDescriptions;
                cbShowVariables.Checked = false;
                tbEditText.Text = tbEditText.Text.Insert(editTextPosition, "{" + (gvVariables.CurrentRow.DataBoundItem as TextVariable).TextVariableID + "}");
                tbEditText.Focus();
                chooseVariable = false;                
                return;
            }
        }

        #region Drag and Drop


        /// <summary>
        /// Gives the grid the custom behaviour whose SelectedRows the hint and drop handlers read,
        /// and hooks the drag service's preview events.
        /// </summary>
        private void InitDragDropForGridView(RadGridView gv) {
            
            gv.AllowDrop = true;
            gv.AllowRowReorder = true;

            gv.GridBehavior = new QCGridBehavior();

            RadDragDropService dragService = gv.GridViewElement.GetService<RadDragDropService>();
            dragService.PreviewDragStart += DragDropService_PreviewDragStart;
            dragService.PreviewDragOver += DragDropService_PreviewDragOver;
            dragService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            dragService.PreviewDragHint += DragDropService_PreviewDragHint;
        }
        /// <summary>
        /// Only row drags out of the available grid get a custom hint listing the dragged names;
        /// other drags use the default hint.
        /// </summary>
        private void DragDropService_PreviewDragHint(object sender, PreviewDragHintEventArgs e) {

            if (!(e.DragInstance is SnapshotDragItem)) return;
            if (!(e.DragInstance.GetDataContext() is GridViewRowInfo)) return;

            RadGridView srcGridView = ((RadItem)(e.DragInstance as SnapshotDragItem).Item).ElementTree.Control as RadGridView;
            if (srcGridView == null) return;            
            if (srcGridView == gvAvailableDescriptions) {
                var descNames = (srcGridView.GridBehavior as QCGridBehavior).SelectedRows.Where(r => r.DataBoundItem is Description).Select(r => (r.DataBoundItem as Description).Name).ToList();
                e.DragHint = GetDragDropBitmap(descNames);
                e.UseDefaultHint = false;
                return;                
            }
            e.UseDefaultHint = true;
        }

        /// <summary>
        /// Joins the names one per line and stops after the fourth with a "..." line, so five names
        /// A to E show A, B, C, D, "...". The text is drawn black on light grey in 8 pt Arial.
        /// </summary>
        private Bitmap GetDragDropBitmap(List<string> dragNames) {
            string strText = "";
            for (int i = 0; i < dragNames.Count; i++) {
                strText += dragNames[i] + Environment.NewLine;
                if (i > 2) {
                    strText += "..." + Environment.NewLine;
                    break;
                }
            }
            Font f = new Font("Arial", 8);
            return Helpers.DrawTextToBitmap(strText, f, Color.Black, Color.LightGray);
        }

        /// <summary>
        /// Handles only Description rows dropped on the assigned grid. Every selected description
        /// in the source grid that is not yet linked is added, and the last one dragged is selected
        /// after the rebind. Other drops end with Handled false.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e) {

            if (e.Handled) return; // The drop is already handled by another drag and drop enabled item.

            SnapshotDragItem dragItem = e.DragInstance as SnapshotDragItem;
            if (dragItem == null) {
                e.Handled = true;
                return;
            }

            GridViewRowInfo dragRow = e.DragInstance.GetDataContext() as GridViewRowInfo;
            if (dragRow == null || dragRow.DataBoundItem == null) {
                e.Handled = false;
                return;
            }

            RadItem target = e.HitTarget as RadItem;
            if (target.ElementTree == null) {
                e.Handled = true;
                return;
            }

            RadGridView targetGridView = target.ElementTree.Control as RadGridView;
            if (targetGridView == null) {
                e.Handled = true;
                return;
            }

            RadGridView sourceGridView;
            sourceGridView = dragItem.Item.ElementTree.Control as RadGridView;
            if (sourceGridView == null) {
                e.Handled = true;
                return;
            }

            #region PreviewDragDrop Switch
            if (dragRow.DataBoundItem is Description && targetGridView == gvAssignedDescriptions) {
                
                QCGridBehavior behavior = sourceGridView.GridBehavior as QCGridBehavior;

                string lastDescID = "";
                foreach (Description descRow in behavior.SelectedRows.Where(b => b.DataBoundItem is Description).Select(b => b.DataBoundItem)) {
                    lastDescID = descRow.DescriptionID;
                    if (!DescriptionAlreadyAssigned(descRow.DescriptionID)) {
                        if (_posMode) {
                            AddDescriptionToPosition(descRow);
                        }
                        else {
                            AddDescriptionToElement(descRow);
                        }
                    }
                }
                UpdateAssignedDescriptions(lastDescID);
                e.Handled = true;
                return;
            }
            #endregion PreviewDragDrop Switch
        }


        /// <summary>
        /// Column drags may drop anywhere; row drags only when a Description row is over the
        /// assigned grid. Everything else is refused.
        /// </summary>
        private void DragDropService_PreviewDragOver(object sender, RadDragOverEventArgs e) {

            if (!(e.DragInstance is SnapshotDragItem)) {
                e.CanDrop = false;
                return;
            }

            object dragItem = e.DragInstance.GetDataContext();
            if (dragItem == null) {
                e.CanDrop = false;
                return;
            }

            if (dragItem is GridViewColumn) {
                e.CanDrop = true;
                return;
            }

            GridViewRowInfo dragRow = e.DragInstance.GetDataContext() as GridViewRowInfo;
            if (dragRow == null || dragRow.DataBoundItem == null) {
                e.CanDrop = false;
                return;
            }

            RadGridView targetGridView = ((e.HitTarget as RadItem)?.ElementTree?.Control as RadGridView);
            if (targetGridView == null) {
                e.CanDrop = false;
                return;
            }

            #region PreviewDragOver Switch
            if (dragRow.DataBoundItem is Description && targetGridView == gvAssignedDescriptions) {                
                e.CanDrop = true;
                return;
            }            
            #endregion PreviewDragOver Switch

            e.CanDrop = false;                        
        }
        
        /// <summary>
        /// Drags that are not snapshot drags may start, as may column drags. Row drags start only
        /// for Description rows, so links in the assigned grid cannot be dragged.
        /// </summary>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e) {
            
            if (!(e.DragInstance is SnapshotDragItem)) {
                e.CanStart = true;
                return;
            }

            object dragItem = e.DragInstance.GetDataContext();
            if (dragItem == null) {
                e.CanStart = false;
                return;
            }

            if (dragItem is GridViewColumn) {
                e.CanStart = true;
                return;
            }

            if (dragItem is GridViewRowInfo) {
                if ((e.DragInstance.GetDataContext() as GridViewRowInfo).DataBoundItem is Description) {
                    e.CanStart = true;
                    return;
                }
            }

            e.CanStart = false;            
        }


        #endregion

        private void btEditSync_Click(object sender, EventArgs e) {

        }

        private void btEditPrint_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Announces data changes for the current project to listeners. With keep-on-top the form
        /// is only hidden; otherwise Close runs FormClosing, which saves settings and also ends by
        /// hiding.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e) {
            if (_currentProject != null) _CurData?.RaiseDataChanged(_currentProject);
            if (cbKeepOnTop.Checked) {
                this.Hide();
            }
            else {
                this.Close();
            }

        }

        /// <summary>
        /// Applies the choice at once and stores it in the settings, which FormClosing saves.
        /// </summary>
        private void cbKeepOnTop_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            TopMost = cbKeepOnTop.Checked;
            Properties.QuickCalcSettings.Default.DescriptionDialogKeepTopMost = cbKeepOnTop.Checked;
        }
        /// <summary>
        /// All three image lists share this handler, which shows the image element's tooltip.
        /// </summary>
        private void lvImages_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) {
            if (sender is ImageListSmallVisualItem) {
                e.ToolTipText = (sender as ImageListSmallVisualItem).imageElement.ToolTipText;
            }
        }

        /// <summary>
        /// Both format radios route here, and each switches the visible editor. Formatted mode
        /// loads the stored RTF, or the plain text when no RTF exists yet. Plain mode with empty
        /// long text but stored RTF first derives the plain text through the RTF editor and keeps
        /// it on the description, then shows it in the plain box.
        /// </summary>
        private void rbEditFormattedText_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            rteEditText.Visible = rteEditText.Enabled = rbEditFormattedText.IsChecked;
            tbEditText.Visible = tbEditText.Enabled = rbEditPlainText.IsChecked;
            if (rbEditFormattedText.IsChecked) {
                if (string.IsNullOrWhiteSpace(_curAVDesc.LongTextFormatted)) {
                    rteEditText.PlainText = _curAVDesc.LongText;
                }
                else {
                    rteEditText.RtfText = _curAVDesc.LongTextFormatted;
                }
            }
            else {
                if (string.IsNullOrWhiteSpace(_curAVDesc.LongText) && !string.IsNullOrWhiteSpace(_curAVDesc.LongTextFormatted)) {
                    rteEditText.RtfText = _curAVDesc.LongTextFormatted;
                    _curAVDesc.LongText = rteEditText.PlainText;
                }
                tbEditText.Text = _curAVDesc.LongText;
            }
        }
    }
}
