/*
 * Lists a project's notes in a read-only grid and edits the selected note through the subject,
 * text and cross-reference boxes and two group drop-downs below it. A grid selection change sets
 * currentNote and UpdateDlg copies it into the editors. Edits flow back through Text_Changed into
 * the in-memory note, and leaving a field writes that note to the database through the shared
 * QCCurrentData. The updateActive flag makes both handlers ignore changes while the code itself
 * refills controls. Closing only hides the form after saving its position and grid layout, so the
 * same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

using QCDatabase;
using QCDatabase.Entities;

using QuickCalc.Properties;

namespace QuickCalc
{
    public partial class NotesDlg : RadForm
    {
        /// <summary>
        /// Shared data context whose add, update and remove calls persist every change made in this
        /// dialog.
        /// </summary>
        private QCCurrentData _CurData;

        /// <summary>
        /// Note shown in the editors; null when no row is selected, in which case UpdateDlg blanks
        /// every field and the save, delete and image buttons return without action.
        /// </summary>
        private Note currentNote;
        /// <summary>
        /// Project whose Notes, LBGroups and ElementGroups feed the grid and both drop-downs;
        /// SetNewProject replaces it.
        /// </summary>
        private Project _CurProject;

        /// <summary>
        /// Receives every move and resize so FormClosing can store the last window position in the
        /// settings.
        /// </summary>
        private WindowRestorer NotesDlgRestorer;

        /// <summary>
        /// While true, Text_Changed and gvNotes_SelectionChanged return at once, so filling
        /// controls from code is not taken as a user edit. It starts true, so events raised during
        /// construction are ignored until the first UpdateDlg sets it false.
        /// </summary>
        private bool updateActive = true;



        public NotesDlg(QCCurrentData curData, Project prj = null)
        {
            InitializeComponent();
            this.LoadToolTips(false);

            NotesDlgRestorer = new WindowRestorer(this, QuickCalcSettings.Default.NotesDialogPosition, FormWindowState.Normal);
            tbCrossReference.Font = new Font(tbCrossReference.Font.Name, QuickCalcSettings.Default.TextBox_FontSize);
            tbText.Font = new Font(tbText.Font.Name, QuickCalcSettings.Default.TextBox_FontSize);

            _CurData = curData;
            // An explicit project takes precedence; without one the project current in curData is
            // shown.
            if (prj != null)
            {
                _CurProject = prj;
            }
            else
            {
                _CurProject = _CurData.CurrentProject;
            }
            // The binding is cleared before the Notes collection is assigned, the same pattern
            // UpdateGridView uses to rebind.
            gvNotes.DataSource = null;
            gvNotes.DataSource = _CurProject.Notes;
            gvNotes.EnableCustomFiltering = false;
            btSaveNote.Visible = false;
            SetColumns();


            // The saved grid layout is applied after SetColumns has created the columns, and the
            // headers are then set from the labels again.
            gvNotes.LoadGridViewStatus();
            ResetColumnHeaderNames();
            UpdateDlg();
            // Called directly with null arguments to load the editors for whatever row is current
            // after binding.
            gvNotes_SelectionChanged(null, null);
        }


        /// <summary>
        /// UpdateDlg rebinds the drop-downs to the new project; UpdateGridView then gets a fresh
        /// random Guid that matches no note, so every row is deselected and the editors end up
        /// empty.
        /// </summary>
        public void SetNewProject(Project prj)
        {
            _CurProject = prj;
            UpdateDlg();
            UpdateGridView(Guid.NewGuid());
        }


        /// <summary>
        /// The column keys must match the FieldNames set in SetColumns; headers take the label
        /// texts so grid and editor captions agree.
        /// </summary>
        private void ResetColumnHeaderNames()
        {
            gvNotes.Columns["Subject"].HeaderText = lSubject.Text;
            gvNotes.Columns["ElementGroup"].HeaderText = lGroup.Text;
            gvNotes.Columns["LBGroup"].HeaderText = lLG.Text;
            gvNotes.Columns["Text"].HeaderText = lText.Text;
            gvNotes.Columns["CrossReference"].HeaderText = lCrossReference.Text;
        }

        /// <summary>
        /// Text and CrossReference are bound but hidden; the search filter in
        /// tbNotesSearch_TextChanged also tests those two fields.
        /// </summary>
        private void SetColumns()
        {
            gvNotes.Columns.Clear();

            GridViewDataColumn col;

            col = new GridViewTextBoxColumn(lSubject.Text);
            col.FieldName = "Subject";
            gvNotes.Columns.Add(col);

            col = new GridViewTextBoxColumn(lGroup.Text);
            col.FieldName = "ElementGroup";
            // Both group columns are fixed at 75 pixels; with Fill mode the Subject column takes
            // the remaining width.
            col.MaxWidth = col.Width = 75;
            col.MinWidth = 75;
            gvNotes.Columns.Add(col);

            col = new GridViewTextBoxColumn(lLG.Text);
            col.FieldName = "LBGroup";
            col.MaxWidth = col.Width = 75;
            col.MinWidth = 75;
            gvNotes.Columns.Add(col);

            col = new GridViewTextBoxColumn(lText.Text);
            col.FieldName = "Text";
            col.IsVisible = false;
            gvNotes.Columns.Add(col);

            col = new GridViewTextBoxColumn(lCrossReference.Text);
            col.FieldName = "CrossReference";
            col.IsVisible = false;
            gvNotes.Columns.Add(col);

            gvNotes.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvNotes.AutoSizeRows = true;
        }



        /// <summary>
        /// updateActive stays true through the whole method, so the drop-down and text assignments
        /// do not make Text_Changed write half-filled values back into currentNote.
        /// </summary>
        private void UpdateDlg()
        {
            updateActive = true;

            tbText.AcceptsReturn = true;

            ddLG.DataSource = _CurProject.LBGroups.OrderBy(l => l.LBGroupID).ToList();
            ddLG.ValueMember = "LBGroupID";
            ddLG.DisplayMember = "LongName";

            ddGroup.DataSource = _CurProject.ElementGroups;
            ddGroup.ValueMember = "ElementGroupID";
            ddGroup.DisplayMember = "Description";

            if (currentNote == null)
            {
                ddGroup.Text = "";
                ddLG.Text = "";

                tbSubject.Text = "";
                tbCrossReference.Text = "";
                tbText.Text = "";
            }

            // A missing group link shows empty drop-down text instead of keeping the previous
            // note's selection.
            if (currentNote != null)
            {
                if (currentNote.ElementGroupRow != null)
                {
                    ddGroup.SelectedValue = currentNote.ElementGroupRow.ElementGroupID;
                }
                else
                {
                    ddGroup.Text = "";
                }

                if (currentNote.LBGroupRow != null)
                {
                    ddLG.SelectedValue = currentNote.LBGroupRow.LBGroupID;
                }
                else
                {
                    ddLG.Text = "";
                }

                tbSubject.Text = currentNote.Subject;
                tbCrossReference.Text = currentNote.CrossReference;
                tbText.Text = currentNote.Text;
            }

            updateActive = false;
        }


        /// <summary>
        /// Rows are expected to be bound to Note objects, since the cast result is used directly.
        /// currentNote is cleared and then set again by the explicit SelectionChanged call after
        /// the guard is lifted, because selection events raised inside the loop are ignored. An
        /// unknown id or Guid.Empty leaves no row selected.
        /// </summary>
        public void UpdateGridView(Guid noteID)
        {
            updateActive = true;
            gvNotes.DataSource = null;
            gvNotes.DataSource = _CurProject.Notes;
            currentNote = null;

            foreach (GridViewRowInfo row in gvNotes.Rows)
            {
                if ((row.DataBoundItem as Note).NoteID == noteID)
                {
                    row.IsSelected = true;
                    gvNotes.CurrentRow = row;
                }
                else
                {
                    row.IsSelected = false;
                }
            }
            updateActive = false;
            gvNotes_SelectionChanged(null, null);
        }






        #region UI Events


        private void btSaveNote_Click(object sender, EventArgs e)
        {
            if (currentNote == null)
            {
                return;
            }

            currentNote.Text = ddGroup.Text;
            currentNote.SetLBGroup(ddLG.SelectedItem.DataBoundItem as LBGroup);
            currentNote.Subject = tbSubject.Text;
            currentNote.Text = tbText.Text;
            currentNote.CrossReference = tbCrossReference.Text;

            _CurData.UpdateEntityInDb(currentNote);

            UpdateGridView(currentNote.NoteID);
        }


        /// <summary>
        /// The new note gets the dialog's caption as its starting subject and text, joins the
        /// project and the database, and is then selected through UpdateGridView so the editors
        /// show it.
        /// </summary>
        private void btAddNote_Click(object sender, EventArgs e)
        {
            currentNote = new Note();

            currentNote.SetProject(_CurProject);

            currentNote.Text = this.Text;
            currentNote.Subject = this.Text;

            _CurProject.Notes.Add(currentNote);
            _CurData.AddEntityToDb(currentNote);

            UpdateGridView(currentNote.NoteID);
        }

        private void btDeleteNote_Click(object sender, EventArgs e)
        {
            if (currentNote == null)
            {
                return;
            }

            if (RadMessageBox.Show(string.Format(Resources.Text_ReallyDelete, currentNote.Subject),
                Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            // The id of the row after the current one is taken before removal so that row can be
            // selected afterwards; without one, Guid.Empty leaves nothing selected.
            Guid idAferDelete = gvNotes.GetRowAfterCurrent(true)?.DataBoundItem is Note curNote ?
                        curNote.NoteID : Guid.Empty;

            // The images are removed from the project and the database before the note that owns
            // them.
            Note note = currentNote;
            _CurProject.NoteImages.RemoveRange(currentNote.NoteImages.ToList());
            _CurProject.Notes.Remove(currentNote);
            _CurData.RemoveEntitiesFromDb(note.NoteImages.ToList());
            _CurData.RemoveEntityFromDb(note, _CurProject);

            UpdateGridView(idAferDelete);
        }





        #region Always used



        /// <summary>
        /// With exactly one selected row the image list is bound to that note's images and sorted
        /// by SortIndex; with several rows the first becomes current and the image list keeps its
        /// previous binding; with none the editors are blanked.
        /// </summary>
        private void gvNotes_SelectionChanged(object sender, EventArgs e)
        {
            if (updateActive)
            {
                return;
            }

            if (gvNotes.CurrentRow == null)
            {
                currentNote = null;
                UpdateDlg();
                return;
            }

            if (gvNotes.SelectedRows.Count == 1)
            {
                currentNote = gvNotes.SelectedRows[0].DataBoundItem as Note;

                lvImages.DataSource = currentNote.NoteImages;
                lvImages.SortDescriptors.Add("SortIndex", ListSortDirection.Ascending);
                lvImages.EnableSorting = true;
            }
            else if (gvNotes.SelectedRows.Count > 0)
            {
                currentNote = gvNotes.SelectedRows[0].DataBoundItem as Note;
            }
            else
            {
                currentNote = null;
            }
            UpdateDlg();
        }


        /// <summary>
        /// The close is cancelled and the form hidden, so the instance survives and can be shown
        /// again; position and grid layout are stored first.
        /// </summary>
        private void NotesDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuickCalcSettings.Default.NotesDialogPosition = NotesDlgRestorer.WindowPosition;
            gvNotes.SaveGridViewStatus(gvNotes.Columns[0].FieldName);
            QuickCalcSettings.Default.Save();

            UpdateDlg();
            Hide();
            e.Cancel = true;
        }


        private void NotesDlg_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The null check covers Move events raised before the constructor creates the restorer.
        /// </summary>
        private void NotesDlg_Move(object sender, EventArgs e)
        {
            if (NotesDlgRestorer != null)
            {
                NotesDlgRestorer.TrackWindow();
            }
        }

        private void NotesDlg_Resize(object sender, EventArgs e)
        {
            if (NotesDlgRestorer != null)
            {
                NotesDlgRestorer.TrackWindow();
            }
        }



        private void btClose_Click(object sender, EventArgs e)
        {
            Hide();
        }



        #endregion


        /// <summary>
        /// Shared by all three text boxes and both drop-downs: any change copies every editor into
        /// currentNote at once. It writes to memory only; Focus_Leave stores the note.
        /// </summary>
        private void Text_Changed(object sender, EventArgs e)
        {
            if (updateActive || (currentNote == null))
            {
                return;
            }

            currentNote.Subject = tbSubject.Text;
            currentNote.Text = tbText.Text;
            currentNote.CrossReference = tbCrossReference.Text;

            // A selection that is not a bound LBGroup, for example after the text was set to
            // empty, removes the note's group link.
            if (ddLG.SelectedItem != null && ddLG.SelectedItem.DataBoundItem != null &&
                ddLG.SelectedItem.DataBoundItem is LBGroup)
            {
                currentNote.SetLBGroup(ddLG.SelectedItem.DataBoundItem as LBGroup);
            }
            else
            {
                currentNote.SetLBGroup(null);
            }

            if (ddGroup.SelectedItem != null && ddGroup.SelectedItem.DataBoundItem != null &&
                ddGroup.SelectedItem.DataBoundItem is ElementGroup)
            {
                currentNote.SetElementGroup(ddGroup.SelectedItem.DataBoundItem as ElementGroup);
            }
            else
            {
                currentNote.SetElementGroup(null);
            }

            gvNotes.RefreshKeepScrollPos();
        }


        /// <summary>
        /// Any editor losing focus stores the whole note, including changes made in other fields
        /// since the last store.
        /// </summary>
        private void Focus_Leave(object sender, EventArgs e)
        {
            _CurData.UpdateEntityInDb(currentNote);
        }



        /// <summary>
        /// Words separated by spaces are joined with AND; each word must occur in Subject, Text or
        /// CrossReference (OR). Searching "pipe steel" keeps only notes with "pipe" in one of those
        /// fields and "steel" in one of them. Empty pieces from repeated spaces are skipped.
        /// </summary>
        private void tbNotesSearch_TextChanged(object sender, EventArgs e)
        {
            gvNotes.FilterDescriptors.Clear();

            string[] searchWords = tbNotesSearch.Text.Split(' ');

            CompositeFilterDescriptor cfd = new CompositeFilterDescriptor();
            cfd.LogicalOperator = FilterLogicalOperator.And;

            foreach (var word in searchWords)
            {
                if (string.IsNullOrWhiteSpace(word))
                {
                    continue;
                }

                CompositeFilterDescriptor cfdOR = new CompositeFilterDescriptor();
                cfdOR.LogicalOperator = FilterLogicalOperator.Or;

                cfdOR.FilterDescriptors.Add(new FilterDescriptor("Subject", FilterOperator.Contains, word));
                cfdOR.FilterDescriptors.Add(new FilterDescriptor("Text", FilterOperator.Contains, word));
                cfdOR.FilterDescriptors.Add(new FilterDescriptor("CrossReference", FilterOperator.Contains, word));

                cfd.FilterDescriptors.Add(cfdOR);
            }
            gvNotes.FilterDescriptors.Add(cfd);
        }

        /// <summary>
        /// Clearing the box raises TextChanged, which rebuilds the filter from the now empty text.
        /// </summary>
        private void btNotesSearchClear_Click(object sender, EventArgs e)
        {
            tbNotesSearch.Clear();
        }

        private void tbNotesSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                tbNotesSearch.Clear();
            }
        }




        /// <summary>
        /// Each image item is drawn with ImageListSmallVisualItem instead of the default item.
        /// </summary>
        private void lvImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
        {
            e.VisualItem = new ImageListSmallVisualItem();
        }

        /// <summary>
        /// After the modal image dialog closes, the sort is rebuilt so the list re-sorts by
        /// SortIndex, which the dialog may have changed.
        /// </summary>
        private void btEditImages_Click(object sender, EventArgs e)
        {
            if (currentNote == null)
            {
                return;
            }

            var imageDlg = new ImageDlg(_CurData, currentNote, currentNote.NoteImages, false);
            imageDlg.ShowDialog();

            lvImages.SortDescriptors.Clear();
            lvImages.SortDescriptors.Add("SortIndex", ListSortDirection.Ascending);
        }



        private void gvNotes_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            e.ContextMenu.SetQCDefaultMenuItems();
        }



        #endregion

        /// <summary>
        /// The font size is read from Globals on every formatting pass, so a changed size applies
        /// as soon as cells are redrawn.
        /// </summary>
        private void gvNotes_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }

        private void ddLG_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
        {
            LBGroup lg = args.VisualItem.Data.DataBoundItem as LBGroup;

            if (lg != null)
            {
                // The list shows each level group as "ID - LongName", for example "3 - Ground
                // floor".
                args.VisualItem.Text = lg.LBGroupID + " - " + lg.LongName;
            }
        }

        private void ddGroup_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
        {
            ElementGroup eg = args.VisualItem.Data.DataBoundItem as ElementGroup;

            if (eg != null)
            {
                args.VisualItem.Text = eg.ToString();
            }
        }

        private void NotesDlg_Shown(object sender, EventArgs e)
        {
            // When nothing is current yet and notes exist, the first row is made current once the
            // form is visible.
            if ((currentNote == null) && (gvNotes.RowCount > 0))
            {
                gvNotes.CurrentRow = gvNotes.Rows[0];
            }
        }

    }
}
