/*
 * A dialog lists a project's LB groups in a grid and lets the user add, rename and delete them and
 * assign price groups. Each change goes to both the project's in-memory list and the database
 * through the shared QCCurrentData. The constructor binds the grid to the project's LBGroups list,
 * builds the columns and sort order, and shows or hides the price-group and catalogue-copy
 * controls by project type and settings. SelectedEntity and SelectedEntities read the grid's
 * current and selected rows, and the handlers use them to enable buttons, sync the price-group
 * drop-down and pick what to update. With ExitOnDoubleClick set, the dialog also works as a picker
 * that closes with OK on double click or Enter, and its window position is restored on Shown and
 * saved on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using QCRadUI;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;

namespace QuickCalc
{
	public partial class EntityEditDlg_LBGroup : RadForm
	{
		private QCRadGridView gvEntity;
		private RadButton btNewEntity;
		private RadButton btRenameElementGroup;
		private RadButton btDeleteElementGroup;
		private RadButton btClose;
		private RadStatusStrip ssDescriptionsColorStrip;
		/// <summary>
		/// Used for every database write (add, update, remove) and to reach the current catalogue.
		/// </summary>
		private QCCurrentData _CurData;
		private RadButton btCopyFromCatalogue;
		private Project _CurProject;
		private RadDropDownList ddPriceGroup;
		private RadLabel lPriceGroup;
		private RadButton btClearPriceGroup;
		/// <summary>
		/// Created in Load, so the Move and Resize handlers check for null; Shown and FormClosing
		/// use it without a check.
		/// </summary>
		private WindowRestorer EntityEditDlgRestorer;

		private bool _ExitOnDoubleClick;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Returns the current row's bound LBGroup, or null when there is no current row; the
		/// setter ignores null and moves the current row by ID.
		/// </summary>
		public LBGroup SelectedEntity
		{
			get
			{
				if (gvEntity.CurrentRow == null)
					return null;

				return gvEntity.CurrentRow.DataBoundItem as LBGroup;
			}
			set
			{
				if (value == null)
					return;

				SelectEntity(value.LBGroupID);
			}
		}
		/// <summary>
		/// The grid is multi-select, so this can hold several groups, and it need not include the
		/// current row.
		/// </summary>
		public List<LBGroup> SelectedEntities
		{
			get
			{
				return this.gvEntity.GetSelectedRowsDataBoundItems<LBGroup>();
			}
		}

		#region Events
		public bool ExitOnDoubleClick
		{
			get
			{
				return _ExitOnDoubleClick;
			}
			set
			{
				// As AcceptButton, btClose gets clicked on Enter, which runs btOK_Click.
				if (value)
				{
					this.AcceptButton = this.btClose;
				}
				else
				{
					this.AcceptButton = null;
				}

				_ExitOnDoubleClick = value;
			}
		}
		#endregion //Events
		/// <summary>
		/// Reports Return as an input key, so Enter reaches the key handlers instead of being taken
		/// as a dialog key.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Return)
				return true;

			return base.IsInputKey(keyData);
		}

		public EntityEditDlg_LBGroup(QCCurrentData curData, Project prj)
		{
			InitializeComponent();
			FormExtenstions.LoadToolTips(this, false);

			ExitOnDoubleClick = false;

			this._CurData = curData;
			this._CurProject = prj;

			// Lets the form's KeyUp see Enter even while the grid has focus.
			this.KeyPreview = true;

            // The strip's second child is tinted with the catalogue or project theme colour;
            // copying from the catalogue is offered only when the edited project is not the
            // catalogue itself.
            if (prj.ProjectType ==ProjectTypes.Catalogue)
            {
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.RootThemeColor;
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle =
                    GradientStyles.Solid;
                btCopyFromCatalogue.Visible = false;
            }
            else
            {
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor = Globals.TheInstance.ProjectThemeColor;
                (ssDescriptionsColorStrip.StatusBarElement.Children[1] as FillPrimitive).GradientStyle =
                    GradientStyles.Solid;
                btCopyFromCatalogue.Visible = true;
            }

            // Binding to the live list means the Add and Remove calls in the handlers show in the
            // grid once it is refreshed.
            gvEntity.DataSource = _CurProject.LBGroups;
            this.gvEntity.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvEntity.Columns.Clear();
            gvEntity.Columns.Add("Short", "#", "LBGroupID");
            gvEntity.Columns[0].MinWidth = gvEntity.Columns[0].MaxWidth = gvEntity.Columns[0].Width = 50;
            gvEntity.Columns.Add("Long", QuickCalc.Properties.Resources.Title_Name, "LongName");
            gvEntity.Columns[1].AutoSizeMode = BestFitColumnMode.DisplayedCells;
            gvEntity.Columns[1].BestFit();

            // Add price groups column
            gvEntity.Columns.Add("PriceGroup", QuickCalc.Properties.Resources.Title_Name, "PriceGroup");
            gvEntity.Columns[2].MinWidth = gvEntity.Columns[0].MaxWidth = gvEntity.Columns[0].Width = 50;
            // The price-group column, label, drop-down and clear button all share one condition:
            // the app setting is on and the project does not use product groups.
            gvEntity.Columns[2].IsVisible =
                QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && !_CurProject.UseProductGroups;


            // The sum column exists only for projects; with format {0:N2}, a total of 1234.5 shows
            // as 1,234.50 (separators depend on culture) followed by the project's short currency
            // unit.
            if (prj.ProjectType == ProjectTypes.Project)
            {
                gvEntity.Columns.Add("Sum", QuickCalc.Properties.Resources.Title_Sum, "PriceTotalInclAdd");
                gvEntity.Columns["Sum"].FormatString = "{0:N2} " + prj.CurrencyUnitShort;
                gvEntity.Columns["Sum"].TextAlignment = ContentAlignment.MiddleRight;
            }


			gvEntity.MasterTemplate.EnableSorting = true;
			// IDs are compared as strings, so "09" sorts before "10" only because new IDs are
			// padded to two digits.
			SortDescriptor sort = new SortDescriptor();
			sort.PropertyName = "LBGroupID";
			sort.Direction = System.ComponentModel.ListSortDirection.Ascending;
			gvEntity.MasterTemplate.SortDescriptors.Add(sort);

			// OK needs a selection, so it stays disabled while the list is empty.
			btClose.Enabled = gvEntity.ChildRows.Count > 0;

            btClearPriceGroup.Visible =
                QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && !_CurProject.UseProductGroups;
            ddPriceGroup.Visible =
                QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && !_CurProject.UseProductGroups;
            ddPriceGroup.DataSource =
                _CurProject.PriceGroups.OrderBy(pg => pg.Name);
            lPriceGroup.Visible =
                QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && !_CurProject.UseProductGroups;


            // Syncs the buttons and the drop-down with the initial selection; the handler ignores
            // its arguments.
            gvEntity_SelectionChanged(gvEntity, null);
        }
		/// <summary>
		/// Scans the rows in grid order and makes the first row whose ID matches the current row;
		/// with no match the current row stays as it was.
		/// </summary>
		private void SelectEntity(string id)
		{
			foreach (GridViewRowInfo row in this.gvEntity.Rows)
			{
				LBGroup e = row.DataBoundItem as LBGroup;
				if (e.LBGroupID == id)
				{
					this.gvEntity.CurrentRow = row;
					return;
				}
			}
		}
		/// <summary>
		/// Clamps the index to the last row: deleting the last of five rows (index 4) leaves four
		/// rows and selects index 3.
		/// </summary>
		private void SelectEntity(int index)
		{
			if (index < 0)
				return;

			if (index >= gvEntity.RowCount)
				index = gvEntity.RowCount - 1;

			// Covers an empty grid, where RowCount - 1 is -1.
			if (index < 0)
				return;

			this.gvEntity.CurrentRow = this.gvEntity.Rows[index];
		}

		private void EntityEditDlg_Load(object sender, System.EventArgs e)
		{
			// The saved position is applied later, in Shown.
			EntityEditDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition);

			if (gvEntity.CurrentRow != null)
				gvEntity.CurrentRow.EnsureVisible();
		}

		/// <summary>
		/// Proposes the first free two-digit ID counting up from "01": with "01" and "02" taken it
		/// offers "03"; the loop stops at 99.
		/// </summary>
		private void btNewEntity_Click(object sender, System.EventArgs e)
		{
			// Provide first free keyword
			int i = 1;
			string bsID = "01";

			while(_CurProject.LBGroups.FirstOrDefault(bs => bs.LBGroupID == bsID) != null && i < 99)
			{
				i++;
				bsID = i.ToString();
				// Pads one-digit numbers, so 7 becomes "07".
				if (bsID.Length < 2)
					bsID = "0" + bsID;
			}

			InputDialog idlg = new InputDialog(QuickCalc.Properties.Resources.Title_ShortName, QuickCalc.Properties.Resources.Title_ShortName, bsID, "", 2);
			if (idlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// An entered ID that already exists shows an error and nothing is created.
				if (_CurProject.LBGroups.FirstOrDefault(l => l.LBGroupID == idlg.Value) != null)
				{
					RadMessageBox.Show(String.Format(QuickCalc.Properties.Resources.Text_LBGroupAlreadyExists, idlg.Value),
                        QuickCalc.Properties.Resources.Title_Error, MessageBoxButtons.OK, RadMessageIcon.Exclamation);

					return;
				}

				bsID = idlg.Value;
			}
			else
			{
				return;
			}

			// Cancelling the name prompt throws away the chosen ID without creating a group.
			InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name, String.Format(QuickCalc.Properties.Resources.Text_InputName, 80), "", "", 80);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
                // Wraps the list change so the grid keeps its scroll position.
                gvEntity.BeginUpdateKeepScrollPos();

				LBGroup newentity = new LBGroup();
				newentity.SetProject(this._CurProject);
				newentity.LongName = dlg.Value;
				newentity.LBGroupID = bsID;
				_CurProject.LBGroups.Add(newentity);
				_CurData.AddEntityToDb(newentity);

                gvEntity.EndUpdateKeepScrollPos();

                // Re-checked because the list may have been empty before this add.
                btClose.Enabled = gvEntity.ChildRows.Count > 0;

                gvEntity.InvalidateVisibleRows();
				SelectEntity(newentity.LBGroupID);
			}
		}

		/// <summary>
		/// Renames only the current row's group; SelectionChanged disables this button when several
		/// rows are selected.
		/// </summary>
		private void btRenameEntity_Click(object sender, System.EventArgs e)
		{
			if (SelectedEntity == null)
				return;

			InputDialog dlg = new InputDialog(QuickCalc.Properties.Resources.Title_Name,
                string.Format(QuickCalc.Properties.Resources.Text_InputName, 80), SelectedEntity.LongName, "", 80);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				SelectedEntity.LongName = dlg.Value;
				_CurData.UpdateEntityInDb(SelectedEntity);
				gvEntity.InvalidateSelectedRows();
			}
		}

		private void btDeleteEntity_Click(object sender, System.EventArgs e)
		{
			if (SelectedEntity == null)
				return;

			int selectionIndex = gvEntity.CurrentRow.Index;
			// The in-use count adds the group's positions to the notes whose LBGroupRow is this
			// group, and the confirmation helper gets it along with the in-use message.
			int usedCount = _CurProject.GetPositionsInLBGroup(SelectedEntity).Count + _CurProject.Notes.Count(n => n.LBGroupRow == SelectedEntity);
			if (!EntityEditDlgHelper.ConfirmDelete(SelectedEntity.LongName, usedCount, QuickCalc.Properties.Resources.Text_LBGroupIsInUse))
				return;
			// The group leaves the project list only if the database removal reports success.
			if (_CurData.RemoveEntityFromDb(SelectedEntity))
				_CurProject.LBGroups.Remove(SelectedEntity);

			gvEntity.InvalidateVisibleRows();
			// The index was taken before removal, so the selection moves to the row that now holds
			// that index, or to the last row.
			SelectEntity(selectionIndex);
			btClose.Enabled = gvEntity.ChildRows.Count > 0;
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			if (SelectedEntity == null)
				return;

			// Closes with OK only when a group is selected.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void gvEntities_DoubleClick(object sender, System.EventArgs e)
		{
			if (ExitOnDoubleClick && SelectedEntity != null)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// With no current row nothing changes. With one row selected the drop-down shows its price
		/// group. With several, rename is disabled and the drop-down shows a price group only if
		/// all share it: groups with A, A, B give two distinct values, so it is cleared.
		/// </summary>
		private void gvEntity_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.SelectedEntity != null)
			{
				btClose.Enabled = true;

			    if (SelectedEntities.Count == 0)
			    {
			        btRenameElementGroup.Enabled = false;
                    return;
			    }

			    if (SelectedEntities.Count == 1)
			    {
			        ddPriceGroup.SelectedValue = SelectedEntity.PriceGroup;
			        btRenameElementGroup.Enabled = true;
                    return;
			    }


                btRenameElementGroup.Enabled = false;
			    if (SelectedEntities.Select(s => s.PriceGroup).Distinct().Count() == 1)
			        ddPriceGroup.SelectedValue = SelectedEntity.PriceGroup;
			    else
			        ddPriceGroup.SelectedValue = null;
			}
		}

		private void gvEntities_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
		{
			// Enables OK as soon as the current cell belongs to an LBGroup row.
			if (e.CurrentCell != null && e.CurrentCell.RowInfo.DataBoundItem != null && e.CurrentCell.RowInfo.DataBoundItem is LBGroup)
			{
				btClose.Enabled = true;
			}
		}

		private void EntityEditDlg_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts only in picker mode and goes through btOK_Click, so it still needs a
			// selection.
			if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if (ExitOnDoubleClick)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					btOK_Click(null, null);
				}
			}
		}

		private void gvEntities_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void EntityEditDlg_Move(object sender, EventArgs e)
		{
			if (EntityEditDlgRestorer != null)
				EntityEditDlgRestorer.TrackWindow();
		}

		private void EntityEditDlg_Resize(object sender, EventArgs e)
		{
			if (EntityEditDlgRestorer != null)
				EntityEditDlgRestorer.TrackWindow();
		}

		private void EntityEditDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves the tracked position so the next Load can restore it.
			Properties.QuickCalcSettings.Default.VAPRKWEditDialogPosition = EntityEditDlgRestorer.WindowPosition;
			Properties.QuickCalcSettings.Default.Save();
		}

		private void EntityEditDlg_Shown(object sender, EventArgs e)
		{
			EntityEditDlgRestorer.Restore();
		}

		private void btCopyFromCatalogue_Click(object sender, EventArgs e)
		{
			// Yes overwrites the names of groups already in the project, No keeps them, and Cancel
			// aborts.
			DialogResult userResult = RadMessageBox.Show(this, QuickCalc.Properties.Resources.Text_OverwriteExistingEntries, QuickCalc.Properties.Resources.Title_Info, MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
			if (userResult == DialogResult.Cancel)
				return;

			bool overwriteExisting = userResult == DialogResult.Yes;

			List<LBGroup> newEntities = new List<LBGroup>();
			foreach (LBGroup lbg in _CurData.CurrentCatalogue.LBGroups)
			{
				// Each catalogue group is matched to a group of this project through FindOrClone;
				// the whole batch is written to the database in one call afterwards.
				LBGroup newEntity = lbg.FindOrClone(_CurProject, _CurData);
				if (overwriteExisting)
				{
					newEntity.LongName = lbg.LongName;
				}
				newEntities.Add(newEntity);
			}
			_CurData.UpdateEntitiesInDb(newEntities);

			gvEntity.InvalidateSelectedRows();
		}

	    private void ddPriceGroup_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
	    {
	        // SelectionChanged sets SelectedValue in code, which raises this event too; the focus
	        // check makes only user picks reassign price groups.
	        if (!ddPriceGroup.Focused)
	            return;

	        if (SelectedEntity == null)
	            return;

	        // The chosen price group is applied to every selected row, not just the current one.
	        foreach (LBGroup s in SelectedEntities)
	            s.SetPriceGroup(ddPriceGroup.SelectedItem.DataBoundItem as PriceGroup);

	        _CurData.UpdateEntitiesInDb(SelectedEntities);
	        gvEntity.RefreshKeepScrollPos();
	    }

	    private void btClearPriceGroup_Click(object sender, EventArgs e)
	    {
	        if (SelectedEntity == null)
	            return;

	        // Removes the price group from every selected row.
	        foreach (LBGroup s in SelectedEntities)
	            s.SetPriceGroup(null);

	        _CurData.UpdateEntitiesInDb(SelectedEntities);
	        gvEntity.RefreshKeepScrollPos();
	    }

	    private void gvEntity_CellFormatting(object sender, CellFormattingEventArgs e)
	    {
	        // Every cell keeps its font family but takes the global grid font size.
	        e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
	    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditDlg_LBGroup));
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			this.gvEntity = new QCRadUI.QCRadGridView();
			this.btNewEntity = new Telerik.WinControls.UI.RadButton();
			this.btRenameElementGroup = new Telerik.WinControls.UI.RadButton();
			this.btDeleteElementGroup = new Telerik.WinControls.UI.RadButton();
			this.btClose = new Telerik.WinControls.UI.RadButton();
			this.ssDescriptionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
			this.btCopyFromCatalogue = new Telerik.WinControls.UI.RadButton();
			this.ddPriceGroup = new Telerik.WinControls.UI.RadDropDownList();
			this.lPriceGroup = new Telerik.WinControls.UI.RadLabel();
			this.btClearPriceGroup = new Telerik.WinControls.UI.RadButton();
			((System.ComponentModel.ISupportInitialize)(this.gvEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEntity.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btCopyFromCatalogue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddPriceGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lPriceGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btClearPriceGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// gvEntity
			// 
			resources.ApplyResources(this.gvEntity, "gvEntity");
			this.gvEntity.AutoSizeRows = true;
			// 
			// 
			// 
			this.gvEntity.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.gvEntity.MasterTemplate.EnableGrouping = false;
			this.gvEntity.MasterTemplate.MultiSelect = true;
			this.gvEntity.MasterTemplate.ShowColumnHeaders = false;
			this.gvEntity.MasterTemplate.ShowFilteringRow = false;
			this.gvEntity.MasterTemplate.ShowRowHeaderColumn = false;
			this.gvEntity.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.gvEntity.Name = "gvEntity";
			this.gvEntity.ReadOnly = true;
			this.gvEntity.ShowGroupPanel = false;
			this.gvEntity.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvEntity_CellFormatting);
			this.gvEntity.CurrentCellChanged += new Telerik.WinControls.UI.CurrentCellChangedEventHandler(this.gvEntities_CurrentCellChanged);
			this.gvEntity.SelectionChanged += new System.EventHandler(this.gvEntity_SelectionChanged);
			this.gvEntity.DoubleClick += new System.EventHandler(this.gvEntities_DoubleClick);
			this.gvEntity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvEntities_KeyUp);
			// 
			// btNewEntity
			// 
			resources.ApplyResources(this.btNewEntity, "btNewEntity");
			this.btNewEntity.Name = "btNewEntity";
			this.btNewEntity.Click += new System.EventHandler(this.btNewEntity_Click);
			// 
			// btRenameElementGroup
			// 
			resources.ApplyResources(this.btRenameElementGroup, "btRenameElementGroup");
			this.btRenameElementGroup.Name = "btRenameElementGroup";
			this.btRenameElementGroup.Click += new System.EventHandler(this.btRenameEntity_Click);
			// 
			// btDeleteElementGroup
			// 
			resources.ApplyResources(this.btDeleteElementGroup, "btDeleteElementGroup");
			this.btDeleteElementGroup.Name = "btDeleteElementGroup";
			this.btDeleteElementGroup.Click += new System.EventHandler(this.btDeleteEntity_Click);
			// 
			// btClose
			// 
			resources.ApplyResources(this.btClose, "btClose");
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btClose.Name = "btClose";
			this.btClose.Click += new System.EventHandler(this.btOK_Click);
			// 
			// ssDescriptionsColorStrip
			// 
			resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
			this.ssDescriptionsColorStrip.EnableTheming = false;
			this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";
			// 
			// btCopyFromCatalogue
			// 
			resources.ApplyResources(this.btCopyFromCatalogue, "btCopyFromCatalogue");
			this.btCopyFromCatalogue.Name = "btCopyFromCatalogue";
			this.btCopyFromCatalogue.Click += new System.EventHandler(this.btCopyFromCatalogue_Click);
			// 
			// ddPriceGroup
			// 
			resources.ApplyResources(this.ddPriceGroup, "ddPriceGroup");
			this.ddPriceGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.ddPriceGroup.Name = "ddPriceGroup";
			this.ddPriceGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddPriceGroup_SelectedIndexChanged);
			// 
			// lPriceGroup
			// 
			resources.ApplyResources(this.lPriceGroup, "lPriceGroup");
			this.lPriceGroup.Name = "lPriceGroup";
			// 
			// btClearPriceGroup
			// 
			resources.ApplyResources(this.btClearPriceGroup, "btClearPriceGroup");
			this.btClearPriceGroup.Name = "btClearPriceGroup";
			this.btClearPriceGroup.Click += new System.EventHandler(this.btClearPriceGroup_Click);
			// 
			// EntityEditDlg_LBGroup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btClearPriceGroup);
			this.Controls.Add(this.lPriceGroup);
			this.Controls.Add(this.ddPriceGroup);
			this.Controls.Add(this.btCopyFromCatalogue);
			this.Controls.Add(this.ssDescriptionsColorStrip);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btDeleteElementGroup);
			this.Controls.Add(this.btRenameElementGroup);
			this.Controls.Add(this.btNewEntity);
			this.Controls.Add(this.gvEntity);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntityEditDlg_LBGroup";
			// 
			// 
			// 
			this.RootElement.ApplyShapeToControl = true;
			this.ShowInTaskbar = false;
			this.ThemeName = "ControlDefault";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntityEditDlg_FormClosing);
			this.Load += new System.EventHandler(this.EntityEditDlg_Load);
			this.Shown += new System.EventHandler(this.EntityEditDlg_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EntityEditDlg_KeyUp);
			this.Move += new System.EventHandler(this.EntityEditDlg_Move);
			this.Resize += new System.EventHandler(this.EntityEditDlg_Resize);
			((System.ComponentModel.ISupportInitialize)(this.gvEntity.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btCopyFromCatalogue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddPriceGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lPriceGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btClearPriceGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
