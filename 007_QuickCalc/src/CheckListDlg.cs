/*
 * Shows the current project's check list in a grid and edits the current item through fields below
 * it. UpdateData and SelectItem rebind the grid, then call the selection handler, which loads the
 * current row's item into the fields through UpdateDlg. Edits are copied into the item at once,
 * while the database is written when a field is left. Adding and deleting change the project's
 * collection and the database together, then rebind. The updateActive flag is shared by all these
 * paths and must be cleared before each call to the selection handler, or the handler skips its
 * work.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;

using QuickCalc.Properties;

namespace QuickCalc
{
    /// <summary>
    /// The check list of the current project, a window kept beside the main form like the notes:
    /// closing only hides it, and UpdateData binds it to the project again. An item's subject,
    /// status, groups and cross reference are edited below the list and saved when the field is
    /// left.
    /// </summary>
    public partial class CheckListDlg : QCRadForm
    {
        private QCCurrentData _CurData;
        /// <summary>
        /// The item shown in the edit fields, taken from the grid's current row; when it is null,
        /// UpdateDlg disables the fields and the delete button.
        /// </summary>
        private CheckListItem currentItem;

        /// <summary>
        /// While true, the change handlers return at once, so filling the controls from code does
        /// not write back into an item.
        /// </summary>
        private bool updateActive = true;

        public CheckListDlg(QCCurrentData curData)
        {
            InitializeComponent();

            _CurData = curData;

            // UpdateDlg selects the status by index (int)Status, so these three entries must stay
            // in the order of the enum's values.
            ddStatus.Items.Add(new RadListDataItem(StatusText(CheckListStatus.Open), CheckListStatus.Open));
            ddStatus.Items.Add(new RadListDataItem(StatusText(CheckListStatus.Irrelevant), CheckListStatus.Irrelevant));
            ddStatus.Items.Add(new RadListDataItem(StatusText(CheckListStatus.Closed), CheckListStatus.Closed));
            SetColumns();
            UpdateData();
        }

        private static string StatusText(CheckListStatus status)
        {
            switch (status)
            {
                case CheckListStatus.Irrelevant:
                    return Resources.Text_CheckListItem_NotRelevant;
                case CheckListStatus.Closed:
                    return Resources.Text_CheckListItem_Done;
                default:
                    return Resources.Text_CheckListItem_Open;
            }
        }

        private void SetColumns()
        {
            gvCheckList.Columns.Clear();

            GridViewDataColumn col;

            col = new GridViewTextBoxColumn(lSubject.Text);
            col.FieldName = "Subject";
            gvCheckList.Columns.Add(col);

            col = new GridViewTextBoxColumn(lStatus.Text);
            col.FieldName = "Status";
            col.MaxWidth = col.Width = 90;
            gvCheckList.Columns.Add(col);

            col = new GridViewTextBoxColumn(lGroup.Text);
            col.FieldName = "ElementGroup";
            col.MaxWidth = col.Width = 75;
            gvCheckList.Columns.Add(col);

            col = new GridViewTextBoxColumn(lLG.Text);
            col.FieldName = "LBGroup";
            col.MaxWidth = col.Width = 75;
            gvCheckList.Columns.Add(col);

            gvCheckList.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Binds the list and the group choices to the current project.
        /// </summary>
        public void UpdateData()
        {
            updateActive = true;
            Project prj = _CurData.CurrentProject;

            ddGroup.DataSource = prj.ElementGroups;
            ddGroup.ValueMember = "ElementGroupID";
            ddGroup.DisplayMember = "Description";

            // The sorted list is a snapshot, so groups added later show up only after the next
            // UpdateData.
            ddLG.DataSource = prj.LBGroups.OrderBy(l => l.LBGroupID).ToList();
            ddLG.ValueMember = "LBGroupID";
            ddLG.DisplayMember = "LongName";

            // Clearing the source first makes the grid bind again even when the same collection is
            // assigned.
            gvCheckList.DataSource = null;
            gvCheckList.DataSource = prj.CheckListItems;
            updateActive = false;

            // The flag is already false here, so the handler runs and fills the fields from the
            // row the grid made current.
            gvCheckList_SelectionChanged(null, null);
        }

        private void UpdateDlg()
        {
            updateActive = true;

            bool hasItem = currentItem != null;
            tbSubject.Enabled = ddStatus.Enabled = ddGroup.Enabled = ddLG.Enabled = tbCrossReference.Enabled = btDelete.Enabled = hasItem;

            // With no item, the fields are emptied rather than left showing the previous item.
            tbSubject.Text = currentItem?.Subject ?? "";
            tbCrossReference.Text = currentItem?.CrossReference ?? "";
            // An index of -1 leaves the drop-down with no selection.
            ddStatus.SelectedIndex = hasItem ? (int)currentItem.Status : -1;
            if (currentItem?.ElementGroupRow != null)
                ddGroup.SelectedValue = currentItem.ElementGroupRow.ElementGroupID;
            else
                ddGroup.SelectedIndex = -1;
            if (currentItem?.LBGroupRow != null)
                ddLG.SelectedValue = currentItem.LBGroupRow.LBGroupID;
            else
                ddLG.SelectedIndex = -1;

            updateActive = false;
        }

        /// <summary>
        /// Binds the list again and selects the given item (none for null).
        /// </summary>
        private void SelectItem(CheckListItem item)
        {
            updateActive = true;
            gvCheckList.DataSource = null;
            gvCheckList.DataSource = _CurData.CurrentProject.CheckListItems;
            // Rows are matched to the item by reference; for a null item, no row is selected.
            foreach (GridViewRowInfo row in gvCheckList.Rows)
            {
                row.IsSelected = row.DataBoundItem == item;
                if (row.IsSelected)
                    gvCheckList.CurrentRow = row;
            }
            updateActive = false;
            // The flag is cleared first, so the handler reads the new current row and refreshes
            // the fields.
            gvCheckList_SelectionChanged(null, null);
        }

        #region UI Events

        private void gvCheckList_SelectionChanged(object sender, EventArgs e)
        {
            if (updateActive)
                return;

            // The as-cast gives null both when there is no current row and when the row is not
            // bound to an item.
            currentItem = gvCheckList.CurrentRow?.DataBoundItem as CheckListItem;
            UpdateDlg();
        }

        private void gvCheckList_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Shows the same resource text as the status drop-down in place of the bound value.
            if (e.Column.FieldName == "Status" && e.Row.DataBoundItem is CheckListItem item)
                e.CellElement.Text = StatusText(item.Status);
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            var item = new CheckListItem();
            item.SetProject(_CurData.CurrentProject);
            // A new item's subject starts out as the window's title text.
            item.Subject = this.Text;
            item.Status = CheckListStatus.Open;

            // The item goes into the project's collection before the rebind in SelectItem, so the
            // new row can be found and selected.
            _CurData.CurrentProject.CheckListItems.Add(item);
            _CurData.AddEntityToDb(item);

            SelectItem(item);
            tbSubject.Focus();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (currentItem == null)
                return;

            // Deletion goes ahead only if the answer is not No.
            if (RadMessageBox.Show(string.Format(Resources.Text_ReallyDelete, currentItem.Subject),
                Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
                return;

            // The item is held in a local, so the same object is passed to the database after it
            // leaves the collection.
            CheckListItem item = currentItem;
            _CurData.CurrentProject.CheckListItems.Remove(currentItem);
            _CurData.RemoveEntityFromDb(item, _CurData.CurrentProject);

            // The rebind selects no row, and the fields are then filled from whatever row the grid
            // makes current.
            SelectItem(null);
        }

        /// <summary>
        /// Any edit copies every field into the item in memory; a group choice that is no group
        /// clears that link. The database is written on Leave.
        /// </summary>
        private void Item_Changed(object sender, EventArgs e)
        {
            if (updateActive || currentItem == null)
                return;

            currentItem.Subject = tbSubject.Text;
            currentItem.CrossReference = tbCrossReference.Text;
            // When no status is selected, the item keeps its previous status.
            if (ddStatus.SelectedItem != null)
                currentItem.Status = (CheckListStatus)ddStatus.SelectedItem.Value;
            currentItem.SetElementGroup(ddGroup.SelectedItem?.DataBoundItem as ElementGroup);
            currentItem.SetLBGroup(ddLG.SelectedItem?.DataBoundItem as LBGroup);

            // Refreshes the grid so the edited values show, without moving the scroll position.
            gvCheckList.RefreshKeepScrollPos();
        }

        private void Item_Leave(object sender, EventArgs e)
        {
            // The whole current item is written, so one save covers edits made in any field.
            if (currentItem != null)
                _CurData.UpdateEntityInDb(currentItem);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Closing is turned into hiding, so the same window can be shown again.
        /// </summary>
        private void CheckListDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // Cancelling stops the form from being disposed, so UpdateData can be called on it and
            // it can be shown again.
            e.Cancel = true;
        }

        #endregion
    }
}
