/*
 * Runs a dialog for browsing and managing the stored items of one kind: projects, presets or
 * catalogues, chosen in a drop-down. Each change of kind goes through
 * ddProjectTypeSelect_SelectedIndexChanged, which rebuilds the grid columns, reloads
 * _LoadedProjects from a fresh database context, rebinds the grid and picks a row. New, duplicate,
 * delete, import and properties actions then call that handler again, or reload and rebind
 * directly, and reselect by ProjectID. Duplication is an XML export to a temporary file and a
 * re-import, followed by SQL edits on the copy. Loading and unloading of the current project and
 * catalogue go through the shared QCCurrentData.
 */
#define TRACE
using QCDatabase;
using QCDatabase.Entities;
using QCDBIO;
using QCRadUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace QuickCalc
{
	public class ProjectManagementDlg : RadForm
	{
		/// <summary>
		/// Shared application data: database access and the currently loaded project and catalogue,
		/// which loading, deleting and editing here can change.
		/// </summary>
		private QCCurrentData _CurData;

		/// <summary>
		/// The grid's data source. LoadProjects replaces it with a new list, so callers unbind the
		/// grid before reloading and bind it again afterwards.
		/// </summary>
		private List<Project> _LoadedProjects;

		/// <summary>
		/// The kind of item now shown. It is cast to and from the drop-down index, so the drop-down
		/// order (Projekt, Vorlage, Stamm) must match the enum's numeric values.
		/// </summary>
		private ProjectTypes _prjType;

		/// <summary>
		/// Created in the Load handler, so it is still null for any Move or Resize event that
		/// arrives before Load.
		/// </summary>
		private WindowRestorer PrjMgmtDlgRestorer;

		/// <summary>
		/// Stays false while the constructor runs, so the first type change does not save grid
		/// status over the stored layout.
		/// </summary>
		private bool _initDone = false;

		/// <summary>
		/// Result of the most recent btExport_Click. btDelete_Click reads it right after calling
		/// export, to decide whether to go on deleting.
		/// </summary>
		private bool _exportSucceeded;

		private RadContextMenu cmPrjMgmt;

		private IContainer components;

		private QCRadGridView gvProjects;

		private RadButton btNew;

		private RadButton btDuplicate;

		private RadButton btDelete;

		private RadButton btClearSearch;

		private RadButton btSaveAsPreset;

		private RadDropDownList ddProjectTypeSelect;

		private RadButton btExport;

		private RadButton btImport;

		private RadButton btProperties;

		private RadButton btClose;

		private RadButton btLoad;

		private RadButton btNewFromPreset;

		private RadTextBox tbSearch;

		private RadLabel lCurConnection;

		private RadLabel lCurConnectionValue;

		/// <summary>
		/// The Project bound to the grid's current row, or null when there is no current row or the
		/// row is not bound to a Project.
		/// </summary>
		public Project SelectedProject
		{
			get
			{
				if (gvProjects.CurrentRow != null && gvProjects.CurrentRow.DataBoundItem != null && gvProjects.CurrentRow.DataBoundItem is Project)
				{
					return gvProjects.CurrentRow.DataBoundItem as Project;
				}
				return null;
			}
			set
			{
				// Selection is always cleared first, so setting null, or a project not in the
				// grid, leaves no row selected.
				gvProjects.ClearSelection();
				if (value == null)
				{
					return;
				}
				// Rows are matched by ProjectID rather than by reference, so an instance loaded
				// through another context, such as the copy Duplicate finds, still selects its
				// row.
				foreach (GridViewRowInfo row in gvProjects.Rows)
				{
					if (row.DataBoundItem is Project && (row.DataBoundItem as Project).ProjectID == value.ProjectID)
					{
						gvProjects.CurrentRow = row;
						row.IsSelected = true;
						break;
					}
				}
				// If nothing matched, CurrentRow stays as it was and that row is only scrolled
				// into view, not selected.
				gvProjects.CurrentRow?.EnsureVisible();
			}
		}

		public ProjectManagementDlg(QCCurrentData curData, ProjectTypes prjType = ProjectTypes.Project)
		{
			InitializeComponent();
			// Tooltips are loaded before SetContextMenu, because the menu items copy each button's
			// tooltip text as it is at that moment.
			FormExtenstions.LoadToolTips(this, false);
			SetContextMenu();
			lCurConnectionValue.Text = Globals.TheInstance.QCConnectionDescription;
			_CurData = curData;
			_prjType = prjType;
			// When this changes the index, the type-change handler runs and loads the grid.
			// _initDone is still false at that point, so no grid status is saved.
			ddProjectTypeSelect.SelectedIndex = (int)_prjType;
			Globals.SetButtonWithImageFormat(btClearSearch, QuickCalc.Properties.Resources.delete_16x16);
			_initDone = true;
		}

		/// <summary>
		/// Builds a context menu whose items copy the text, image and tooltip of the matching
		/// buttons and call the same click handlers, so each menu item acts exactly like its
		/// button.
		/// </summary>
		private void SetContextMenu()
		{
			cmPrjMgmt = new RadContextMenu();
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btProperties.Text,
				Image = btProperties.Image,
				ToolTipText = btProperties.ButtonElement.ToolTipText
			}).Click += btProperties_Click;
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btLoad.Text,
				Image = btLoad.Image,
				ToolTipText = btLoad.ButtonElement.ToolTipText
			}).Click += btLoad_Click;
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btDuplicate.Text,
				Image = btDuplicate.Image,
				ToolTipText = btDuplicate.ButtonElement.ToolTipText
			}).Click += btDuplicate_Click;
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btExport.Text,
				Image = btExport.Image,
				ToolTipText = btExport.ButtonElement.ToolTipText
			}).Click += btExport_Click;
			cmPrjMgmt.Items.Add(new RadMenuSeparatorItem());
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btDelete.Text,
				Image = btDelete.Image,
				ToolTipText = btDelete.ButtonElement.ToolTipText
			}).Click += btDelete_Click;
			cmPrjMgmt.Items.Add(new RadMenuSeparatorItem());
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btNew.Text,
				Image = btNew.Image,
				ToolTipText = btNew.ButtonElement.ToolTipText
			}).Click += btNew_Click;
			cmPrjMgmt.Items.Add(new RadMenuItem
			{
				Text = btImport.Text,
				Image = btImport.Image,
				ToolTipText = btImport.ButtonElement.ToolTipText
			}).Click += btImport_Click;
			gvProjects.ContextMenuOpening += GvProjects_ContextMenuOpening;
			gvProjects.AllowCellContextMenu = true;
		}

		/// <summary>
		/// Data cells get the project menu in place of the grid's default one. Header and other
		/// elements keep the default items.
		/// </summary>
		private void GvProjects_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
		{
			e.ContextMenu.SetQCDefaultMenuItems();
			if (!(e.ContextMenuProvider is GridDataCellElement))
			{
				return;
			}
			(from i in cmPrjMgmt.Items
			 where i.Text == btLoad.Text
			 select i).FirstOrDefault().Enabled = (_prjType != ProjectTypes.Preset);
			e.ContextMenu = cmPrjMgmt.DropDown;
		}

		private void ResetColumnHeaderNames()
		{
			gvProjects.Columns["Name"].HeaderText = QuickCalc.Properties.Resources.Title_Name;
			gvProjects.Columns["Description"].HeaderText = QuickCalc.Properties.Resources.Title_LongText;
			gvProjects.Columns["LastEdit"].HeaderText = QuickCalc.Properties.Resources.Title_LastChange;
		}

		/// <summary>
		/// Rebuilds the grid columns for the current _prjType. The hidden ProjectID column is the
		/// key used by SaveGridViewStatus, and the NFL, BGFL, UBR and WHG columns are visible only
		/// for projects.
		/// </summary>
		private void InitGridView()
		{
			gvProjects.Columns.Clear();
			gvProjects.AutoGenerateColumns = false;
			gvProjects.AutoSizeRows = true;
			gvProjects.Columns.Add(new GridViewTextBoxColumn("#")
			{
				FieldName = "ProjectID",
				WrapText = true,
				VisibleInColumnChooser = false,
				IsVisible = false
			});
			if (!gvProjects.Columns.Contains("Name"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn(QuickCalc.Properties.Resources.Title_Name)
				{
					FieldName = "Name",
					WrapText = true
				});
			}
			if (!gvProjects.Columns.Contains("Description"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn(QuickCalc.Properties.Resources.Title_LongText)
				{
					FieldName = "Description",
					WrapText = true
				});
			}
			if (!gvProjects.Columns.Contains("LastEdit"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn(QuickCalc.Properties.Resources.Title_LastChange)
				{
					FieldName = "LastEdit"
				});
			}
			else
			{
				gvProjects.Columns["LastEdit"].HeaderText = QuickCalc.Properties.Resources.Title_LastChange;
			}
			// Name ascending is applied only when no sort is set, so a sort the user already has
			// is kept.
			if (gvProjects.SortDescriptors.Count == 0)
			{
				gvProjects.SortDescriptors.Add("Name", ListSortDirection.Ascending);
			}
			if (!gvProjects.Columns.Contains("NFL"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn("NFL")
				{
					FieldName = "NFL",
					Width = 45,
					IsVisible = (_prjType == ProjectTypes.Project)
				});
			}
			if (!gvProjects.Columns.Contains("BGFL"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn("BGFL")
				{
					FieldName = "BGFL",
					Width = 45,
					IsVisible = (_prjType == ProjectTypes.Project)
				});
			}
			if (!gvProjects.Columns.Contains("UBR"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn("UBR")
				{
					FieldName = "UBR",
					Width = 45,
					IsVisible = (_prjType == ProjectTypes.Project)
				});
			}
			if (!gvProjects.Columns.Contains("WHG"))
			{
				gvProjects.Columns.Add(new GridViewTextBoxColumn("WHG")
				{
					FieldName = "WHG",
					Width = 45,
					IsVisible = (_prjType == ProjectTypes.Project)
				});
			}
			gvProjects.SetDefaultOptions("Name");
			gvProjects.LoadGridViewStatus();
			// Applied after LoadGridViewStatus, so the resource header texts are the ones
			// displayed.
			ResetColumnHeaderNames();
		}

		/// <summary>
		/// Also called directly with null arguments after data changes, to rebuild and reload the
		/// current view.
		/// </summary>
		private void ddProjectTypeSelect_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// _prjType still holds the old kind here, so only the project layout is saved, and
			// only when leaving the project view after construction.
			if (_prjType == ProjectTypes.Project && _initDone)
			{
				gvProjects.SaveGridViewStatus("ProjectID");
			}
			_prjType = (ProjectTypes)ddProjectTypeSelect.SelectedIndex;
			InitGridView();
			// The grid is unbound before LoadProjects clears the old list, and bound again to the
			// new one.
			gvProjects.DataSource = null;
			LoadProjects();
			gvProjects.DataSource = _LoadedProjects;
			// Clearing the search raises TextChanged, which rebuilds the filters for the new data.
			tbSearch.Clear();
			switch (_prjType)
			{
				case ProjectTypes.Preset:
					SelectedProject = ((gvProjects.Rows.Count > 0) ? (gvProjects.Rows[0].DataBoundItem as Project) : null);
					btSaveAsPreset.Enabled = false;
					btLoad.Enabled = false;
					btNewFromPreset.Enabled = true;
					break;
				case ProjectTypes.Project:
					if (_CurData.CurrentProject != null)
					{
						// For projects and catalogues the currently loaded item is preselected. If
						// it is not in the list, FirstOrDefault gives null and the setter leaves
						// no row selected.
						SelectedProject = _LoadedProjects.FirstOrDefault((Project p) => p.ProjectID == _CurData.CurrentProject.ProjectID);
					}
					else
					{
						SelectedProject = ((gvProjects.Rows.Count > 0) ? (gvProjects.Rows[0].DataBoundItem as Project) : null);
					}
					btSaveAsPreset.Enabled = true;
					btLoad.Enabled = true;
					btNewFromPreset.Enabled = false;
					break;
				case ProjectTypes.Catalogue:
					if (_CurData.CurrentCatalogue != null)
					{
						SelectedProject = _LoadedProjects.FirstOrDefault((Project p) => p.ProjectID == _CurData.CurrentCatalogue.ProjectID);
					}
					else
					{
						SelectedProject = ((gvProjects.Rows.Count > 0) ? (gvProjects.Rows[0].DataBoundItem as Project) : null);
					}
					btSaveAsPreset.Enabled = false;
					btLoad.Enabled = true;
					btNewFromPreset.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// First lists the items of the current kind, then loads each one again with its Variables
		/// included. The context is disposed when the method ends, so Variables must be loaded
		/// eagerly here to be usable afterwards.
		/// </summary>
		private void LoadProjects()
		{
			_LoadedProjects?.Clear();
			using QCData db = _CurData.GetNewEditContext();
			_LoadedProjects = new List<Project>();
			foreach (Project prj in db.Projects.Where((Project p) => p.ProjectType == _prjType).ToList())
			{
				_LoadedProjects.Add(db.Projects.Where((Project p) => p.ProjectID == prj.ProjectID).Include((Project p) => p.Variables).FirstOrDefault());
			}
		}

		/// <summary>
		/// Builds an AND of one OR-filter per word. For example, "Haus Wien" keeps rows whose Name
		/// or Description contains "Haus" and whose Name or Description contains "Wien". Empty
		/// pieces from repeated spaces are skipped.
		/// </summary>
		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			string[] words = tbSearch.Text.Split(' ');
			gvProjects.FilterDescriptors.Clear();
			CompositeFilterDescriptor allWordsFilter = new CompositeFilterDescriptor
			{
				LogicalOperator = FilterLogicalOperator.And
			};
			foreach (string word in words)
			{
				if (!string.IsNullOrWhiteSpace(word))
				{
					CompositeFilterDescriptor wordFilter = new CompositeFilterDescriptor
					{
						LogicalOperator = FilterLogicalOperator.Or
					};
					wordFilter.FilterDescriptors.Add(new FilterDescriptor("Name", FilterOperator.Contains, word));
					wordFilter.FilterDescriptors.Add(new FilterDescriptor("Description", FilterOperator.Contains, word));
					allWordsFilter.FilterDescriptors.Add(wordFilter);
				}
			}
			gvProjects.FilterDescriptors.Add(allWordsFilter);
		}

		private void btClearSearch_Click(object sender, EventArgs e)
		{
			tbSearch.Clear();
		}

		/// <summary>
		/// Creates an empty item of the current kind with the entered name, adds it to the
		/// database, seeds its defaults, then reloads the view and selects the new item.
		/// </summary>
		private void btNew_Click(object sender, EventArgs e)
		{
			InputDialog inputDialog = new InputDialog(QuickCalc.Properties.Resources.Title_Name, QuickCalc.Properties.Resources.Title_Name, "");
			if (inputDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}
			Project project = new Project
			{
				Name = inputDialog.Value,
				ProjectType = _prjType
			};
			try
			{
				_LoadedProjects.Add(project);
				// If adding fails, the exception is logged and the method returns before any
				// defaults are set.
				_CurData.AddEntityToDb(project);
			}
			catch (Exception ex)
			{
				Globals.TheInstance.LogException(ex);
				return;
			}
			// Catalogues get only default categories. Projects and presets get attributes,
			// variables and classifications, and their units, attributes, variables and
			// classifications are written to the database.
			if (_prjType == ProjectTypes.Catalogue)
			{
				project.InitializeDefaultCategories("", "QuickCalc", "");
			}
			else
			{
				project.InitializeDefaultAttributes("", "QuickCalc", "");
				project.InitializeDefaultVariables("", "QuickCalc", "");
				project.InitializeDefaultClassifications("", "ÖNORM B 1801", "");
				_CurData.UpdateEntitiesInDb(project.Units.ToList());
				_CurData.UpdateEntitiesInDb(project.ProjectAttributes.ToList());
				_CurData.UpdateEntitiesInDb(project.Variables.ToList());
				_CurData.UpdateEntitiesInDb(project.PositionClassifications.ToList());
			}
			ddProjectTypeSelect_SelectedIndexChanged(null, null);
			SelectedProject = project;
			// Setting TopMost to true and back to false raises the form above other windows after
			// the modal dialog closes.
			TopMost = true;
			TopMost = false;
		}

		private void btDuplicate_Click(object sender, EventArgs e)
		{
			Duplicate(_prjType);
			TopMost = true;
			TopMost = false;
			BringToFront();
		}

		/// <summary>
		/// Copies the selected item as targetType by exporting it to a temporary XML file and
		/// importing that file as a new item, then renames the copy and applies the chosen options
		/// to it in the database.
		/// </summary>
		private void Duplicate(ProjectTypes targetType)
		{
			if (SelectedProject == null)
			{
				return;
			}
			string newName = SelectedProject.Name + " - ";
			// Elements are kept by default only for catalogue copies. Preset and preset-to-project
			// copies have their elements and positions removed unless the options dialog below is
			// used.
			bool checkCopyElements = targetType == ProjectTypes.Catalogue;
			bool checkCopyElementsSetZero = false;
			bool checkCopyElementsKeepAmountAsText = false;
			bool checkCopyElementsRemovePictures = false;
			bool checkRemoveUnusedImages = false;
			bool checkCopySetVariablesZero = false;
			// A name prompt is enough when saving as a preset, copying a catalogue, or creating a
			// project from a preset. Only a project copied as a project shows the full options
			// dialog.
			if (targetType == ProjectTypes.Preset || _prjType == ProjectTypes.Catalogue || (_prjType == ProjectTypes.Preset && targetType == ProjectTypes.Project))
			{
				InputDialog inputDialog = new InputDialog(QuickCalc.Properties.Resources.Title_Name, QuickCalc.Properties.Resources.Title_Name, SelectedProject.Name + " - ");
				if (inputDialog.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}
				newName = inputDialog.Value;
			}
			else
			{
				ProjectDuplicatDlg projectDuplicatDlg = new ProjectDuplicatDlg();
				projectDuplicatDlg.tbName.Text = SelectedProject.Name + " - ";
				projectDuplicatDlg.cbCopyElements.Enabled = true;
				projectDuplicatDlg.cbCopyElements.Checked = true;
				if (projectDuplicatDlg.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}
				newName = projectDuplicatDlg.tbName.Text;
				checkCopyElements = projectDuplicatDlg.cbCopyElements.Checked;
				checkCopyElementsSetZero = projectDuplicatDlg.cbCopyElementsSetZero.Checked;
				checkCopyElementsKeepAmountAsText = projectDuplicatDlg.cbCopyElementsKeepAmountAsText.Checked;
				checkCopyElementsRemovePictures = projectDuplicatDlg.cbCopyElementsRemovePictures.Checked;
				checkRemoveUnusedImages = projectDuplicatDlg.cbRemoveUnusedImages.Checked;
				checkCopySetVariablesZero = projectDuplicatDlg.cbCopySetVariablesZero.Checked;
			}
			Cursor = Globals.QCWaitCursor;
			// GetTempFileName creates an empty file, which is deleted so the export writes to a
			// path that does not exist yet.
			string tempFile = Path.GetTempFileName();
			if (File.Exists(tempFile))
			{
				File.Delete(tempFile);
			}
			IOXML.ExportProjectToXML(SelectedProject, tempFile, _CurData.ConnectionString);
			Guid newGuid = IOXML.ImportProjectFromXML(tempFile, _CurData, true);
			if (File.Exists(tempFile))
			{
				File.Delete(tempFile);
			}
			// The copy is looked up by the Guid the import returned. If it is not found, the
			// method stops with the database unchanged apart from the import itself.
			Project project = _CurData.GetAllProjects().FirstOrDefault((Project p) => p.ProjectID == newGuid);
			if (project == null)
			{
				BringToFront();
				Cursor = Cursors.Default;
				return;
			}
			project.Name = newName;
			project.ProjectType = targetType;
			if (!checkCopyElements)
			{
				project.DeleteAllElements(_CurData);
				project.DeleteAllPositions(_CurData);
			}
			else
			{
				// Factors of the copy's elements are set to 0. With the keep-text option, a
				// FactorString of "2*3" becomes "0 [2*3]", otherwise it becomes "0".
				if (checkCopyElementsSetZero)
				{
					using QCData db = _CurData.GetNewEditContext();
					string sqlCmd = $"UPDATE dbo.Elements SET dbo.Elements.Factor=0 WHERE dbo.Elements.ProjectID='{project.ProjectID}'";
					db.ExecuteSQL(sqlCmd);
					if (checkCopyElementsKeepAmountAsText)
					{
						sqlCmd = $"UPDATE dbo.Elements SET dbo.Elements.FactorString='0 [' + dbo.Elements.FactorString + ']' WHERE dbo.Elements.ProjectID='{project.ProjectID}'";
					}
					else
					{
						sqlCmd = $"UPDATE dbo.Elements SET dbo.Elements.FactorString='0' WHERE dbo.Elements.ProjectID='{project.ProjectID}'";
					}
					db.ExecuteSQL(sqlCmd);
				}
				if (checkCopyElementsRemovePictures)
				{
					using QCData imageDb = _CurData.GetNewEditContext();
					string sqlCmd = $"DELETE FROM dbo.ElementHasImages WHERE dbo.ElementHasImages.ProjectID='{project.ProjectID}'";
					imageDb.ExecuteSQL(sqlCmd);
				}
			}
			if (checkRemoveUnusedImages)
			{
				project.RemoveUnusedImagesSQL(_CurData);
			}
			if (checkCopySetVariablesZero)
			{
				project.SetAllProjectVariablesToZero(_CurData);
			}
			project.LastEdit = DateTime.Now;
			_CurData.UpdateEntityInDb(project);
			// If the index changes, the handler runs from this line as well; the explicit call
			// after it makes sure the view is reloaded even when the index stays the same.
			ddProjectTypeSelect.SelectedIndex = (int)targetType;
			ddProjectTypeSelect_SelectedIndexChanged(null, null);
			SelectedProject = project;
			BringToFront();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Asks twice: to confirm deletion (default No), then whether to export first (default
		/// Yes). If the export is chosen but does not succeed or is cancelled, nothing is deleted.
		/// </summary>
		private void btDelete_Click(object sender, EventArgs e)
		{
			if (SelectedProject != null && RadMessageBox.Show(new Form
			{
				TopMost = true,
				StartPosition = FormStartPosition.CenterScreen
			}, string.Format(QuickCalc.Properties.Resources.Text_ReallyDelete, SelectedProject.Name), QuickCalc.Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				if (RadMessageBox.Show(new Form
				{
					TopMost = true,
					StartPosition = FormStartPosition.CenterScreen
				}, string.Format(QuickCalc.Properties.Resources.Text_ExportBeforeDelete, SelectedProject.Name), QuickCalc.Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					btExport_Click(null, null);
					if (!_exportSucceeded)
					{
						BringToFront();
						return;
					}
				}
				switch (_prjType)
				{
					case ProjectTypes.Project:
						// If the item being deleted is the loaded project or catalogue, it is
						// unloaded before DeleteProject removes it.
						if (_CurData.CurrentProject != null && _CurData.CurrentProject.ProjectID == SelectedProject.ProjectID)
						{
							_CurData.UnloadCurrentProject();
						}
						break;
					case ProjectTypes.Catalogue:
						if (_CurData.CurrentCatalogue != null && _CurData.CurrentCatalogue.ProjectID == SelectedProject.ProjectID)
						{
							_CurData.UnloadCurrentCatalogue();
						}
						break;
				}
				_CurData.DeleteProject(SelectedProject);
				ddProjectTypeSelect_SelectedIndexChanged(null, null);
			}
			BringToFront();
		}

		private void btSaveAsPreset_Click(object sender, EventArgs e)
		{
			Duplicate(ProjectTypes.Preset);
		}

		/// <summary>
		/// Exports the selected item to a file whose extension depends on the current kind.
		/// _exportSucceeded is reset first, so it is true only when this call wrote the file.
		/// </summary>
		private void btExport_Click(object sender, EventArgs e)
		{
			_exportSucceeded = false;
			if (!Globals.TheInstance.IsActivatedWithDemoMessage() || SelectedProject == null)
			{
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				AddExtension = true
			};
			switch (_prjType)
			{
				case ProjectTypes.Project:
					saveFileDialog.Filter = "QuickCalc Projekt 2.0 (*.qpz)|*.qpz";
					break;
				case ProjectTypes.Preset:
					saveFileDialog.Filter = "QuickCalc Vorlage 2.0 (*.qvz)|*.qvz";
					break;
				case ProjectTypes.Catalogue:
					saveFileDialog.DefaultExt = ".qsz";
					saveFileDialog.Filter = "QuickCalc Stamm 2.0 (*.qsz)|*.qsz";
					break;
			}
			saveFileDialog.FileName = Globals.MakeValidFileName(SelectedProject.Name);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				string fileName = saveFileDialog.FileName;
				// An existing file is deleted before the export writes to that path.
				if (File.Exists(fileName))
				{
					File.Delete(fileName);
				}
				if (IOXML.ExportProjectToXML(SelectedProject, fileName, _CurData.ConnectionString))
				{
					_exportSucceeded = true;
					RadMessageBox.Show(new Form
					{
						TopMost = true,
						StartPosition = FormStartPosition.CenterScreen
					}, string.Format(QuickCalc.Properties.Resources.StringExportFinishedSuccess, SelectedProject.Name));
				}
				else
				{
					RadMessageBox.Show(new Form
					{
						TopMost = true,
						StartPosition = FormStartPosition.CenterScreen
					}, string.Format(QuickCalc.Properties.Resources.StringExportFinishedError, SelectedProject.Name));
				}
			}
			TopMost = true;
			TopMost = false;
			BringToFront();
		}

		/// <summary>
		/// Imports a file of the current kind. The XML formats return the new item's Guid. The
		/// older database formats return none, so after they are imported no row is selected.
		/// </summary>
		private void btImport_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				AddExtension = true
			};
			switch (_prjType)
			{
				case ProjectTypes.Project:
					// The 1.0 formats (.qcp, .qcs) are offered only in a 32-bit process.
					if (Environment.Is64BitProcess)
					{
						openFileDialog.Filter = "QuickCalc Projekt 2.0 (*.qpz)|*.qpz|Powercalc Projekt(*.pcp)|*.pcp";
					}
					else
					{
						openFileDialog.Filter = "QuickCalc Projekt 2.0 (*.qpz)|*.qpz|QuickCalc Projekt 1.0 (*.qcp)|*.qcp|Powercalc Projekt(*.pcp)|*.pcp";
					}
					break;
				case ProjectTypes.Preset:
					openFileDialog.Filter = "QuickCalc Vorlage 2.0 (*.qvz)|*.qvz";
					break;
				case ProjectTypes.Catalogue:
					openFileDialog.DefaultExt = ".qsz";
					if (Environment.Is64BitProcess)
					{
						openFileDialog.Filter = "QuickCalc Stamm 2.0 (*.qsz)|*.qsz|Powercalc Stamm (*.stm)|*.stm";
					}
					else
					{
						openFileDialog.Filter = "QuickCalc Stamm 2.0 (*.qsz)|*.qsz|QuickCalc Stamm 1.0 (*.qcs)|*.qcs|Powercalc Stamm (*.stm)|*.stm";
					}
					break;
			}
			if (openFileDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}
			Guid guid = Guid.Empty;
			Cursor = Globals.QCWaitCursor;
			// The chosen format is decided by the lowercased extension. Any other extension resets
			// the cursor and returns without importing.
			switch (Path.GetExtension(openFileDialog.FileName).ToLower())
			{
				case ".qsz":
					guid = IOXML.ImportProjectFromXML(openFileDialog.FileName, _CurData);
					break;
				case ".qcs":
				case ".qcp":
					{
						IOABKDB mdbImporter = new IOABKDB(_CurData.ConnectionString);
						if (mdbImporter.ImportEverythingFromMDB(openFileDialog.FileName))
						{
							RadMessageBox.Show(new Form
							{
								TopMost = true,
								StartPosition = FormStartPosition.CenterScreen
							}, string.Format(QuickCalc.Properties.Resources.StringImportFinishedSuccess, openFileDialog.FileName));
						}
						else
						{
							RadMessageBox.Show(new Form
							{
								TopMost = true,
								StartPosition = FormStartPosition.CenterScreen
							}, string.Format(QuickCalc.Properties.Resources.StringImportFinishedError, openFileDialog.FileName));
							Cursor = Cursors.Default;
							return;
						}
						break;
					}
				case ".stm":
					guid = IOExcel.ImportPCCatalogue(openFileDialog.FileName, _CurData.ConnectionString);
					break;
				case ".pcp":
					guid = IOExcel.ImportPCProject(openFileDialog.FileName, _CurData.ConnectionString);
					break;
				case ".qpz":
				case ".qvz":
					guid = IOXML.ImportProjectFromXML(openFileDialog.FileName, _CurData);
					break;
				default:
					Cursor = Cursors.Default;
					return;
			}
			// Only the current kind is reloaded, so an imported item of a different kind is not
			// found, and the setter then leaves no row selected.
			gvProjects.DataSource = null;
			LoadProjects();
			gvProjects.DataSource = _LoadedProjects;
			if (guid != Guid.Empty)
			{
				SelectedProject = _LoadedProjects.FirstOrDefault((Project p) => p.ProjectID == guid);
			}
			TopMost = true;
			TopMost = false;
			BringToFront();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Opens the properties dialog for the selected project or catalogue. On OK it saves the
		/// changes, stamps LastEdit and refreshes the loaded item if it is the one that was edited.
		/// </summary>
		private void btProperties_Click(object sender, EventArgs e)
		{
			if (SelectedProject == null)
			{
				return;
			}
			switch (_prjType)
			{
				case ProjectTypes.Project:
					{
						Project minimalPrj = null;
						using (QCData db = new QCData(Globals.TheInstance.GetNewDbConnection()))
						{
							// Projects are edited through a minimal copy loaded in a separate
							// context, and the changed name, description and LastEdit are copied
							// back to the grid item afterwards.
							_CurData.LoadMinimalProjectData(SelectedProject.ProjectID, out minimalPrj, db);
						}
						ProjectDlg projectDlg = new ProjectDlg(_CurData, minimalPrj, isMainForm: true);
						if (projectDlg.ShowDialog(this) == DialogResult.OK)
						{
							Cursor = Globals.QCWaitCursor;
							if (_CurData.UpdateEntityInDb(minimalPrj))
							{
								minimalPrj.LastEdit = DateTime.Now;
								_CurData.UpdateEntityInDb(minimalPrj);
								SelectedProject.LastEdit = minimalPrj.LastEdit;
								SelectedProject.Name = minimalPrj.Name;
								SelectedProject.Description = minimalPrj.Description;
								gvProjects.InvalidateSelectedRows();
								Guid editedId = minimalPrj.ProjectID;
								Guid? currentId = _CurData.CurrentProject?.ProjectID;
								// The nullable comparison is false when no project is loaded, so a
								// refresh happens only when the edited project is the current one.
								if (editedId == currentId)
								{
									_CurData.RefreshEntityFromDb(_CurData.CurrentProject, _CurData.CurrentProject);
								}
							}
							Cursor = Cursors.Default;
						}
						else
						{
							Cursor = Globals.QCWaitCursor;
							// On cancel, the selected item's collections are cleared, and its
							// values and Variables are reloaded from the database through a fresh
							// context.
							SelectedProject.ProjectAttributes?.Clear();
							SelectedProject.Images?.Clear();
							SelectedProject.ProjectImages?.Clear();
							SelectedProject.Units?.Clear();
							SelectedProject.Variables?.Clear();
							using (QCData editDb = _CurData.GetNewEditContext())
							{
								editDb.Projects.Attach(SelectedProject);
								editDb.Entry(SelectedProject).Reload();
								editDb.Entry(SelectedProject).Collection((Project c) => c.Variables).Load();
							}
							Cursor = Cursors.Default;
						}
						break;
					}
				case ProjectTypes.Catalogue:
					// The catalogue dialog edits SelectedProject directly. LastEdit is stamped
					// only after OK and after the first save succeeds.
					if (new RootCatalogueDlg(SelectedProject).ShowDialog(this) == DialogResult.OK && _CurData.UpdateEntityInDb(SelectedProject))
					{
						Cursor = Globals.QCWaitCursor;
						SelectedProject.LastEdit = DateTime.Now;
						_CurData.UpdateEntityInDb(SelectedProject);
						gvProjects.InvalidateSelectedRows();
						Guid editedId = SelectedProject.ProjectID;
						Guid? currentId = _CurData.CurrentCatalogue?.ProjectID;
						if (editedId == currentId)
						{
							using QCData catalogueDb = _CurData.GetNewEditContext();
							catalogueDb.Projects.Attach(_CurData.CurrentCatalogue);
							catalogueDb.Entry(_CurData.CurrentCatalogue).Reload();
						}
					}
					Cursor = Cursors.Default;
					break;
			}
			BringToFront();
		}

		/// <summary>
		/// Loads the selected project or catalogue as the current one. Presets cannot be loaded, so
		/// that case just resets the cursor.
		/// </summary>
		private void btLoad_Click(object sender, EventArgs e)
		{
			if (SelectedProject == null)
			{
				return;
			}
			Cursor = Globals.QCWaitCursor;
			switch (_prjType)
			{
				case ProjectTypes.Project:
					_CurData.LoadProject(SelectedProject.ProjectID);
					break;
				case ProjectTypes.Catalogue:
					_CurData.LoadCatalogue(SelectedProject.ProjectID);
					break;
				default:
					Cursor = Cursors.Default;
					return;
			}
			TopMost = true;
			TopMost = false;
			BringToFront();
			Cursor = Cursors.Default;
		}

		private void btNewFromPreset_Click(object sender, EventArgs e)
		{
			Duplicate(ProjectTypes.Project);
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void tbSearch_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				tbSearch.Clear();
			}
		}

		/// <summary>
		/// When no project or no catalogue is loaded, a warning is shown. Pressing OK keeps the
		/// dialog open, Cancel lets it close. The catalogue warning appears only when closing was
		/// not already cancelled, and the window position is saved either way.
		/// </summary>
		private void ProjectManagementDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			gvProjects.SaveGridViewStatus("ProjectID");
			if (_CurData.CurrentProject == null && RadMessageBox.Show(QuickCalc.Properties.Resources.Text_NoProjectLoaded, QuickCalc.Properties.Resources.Title_Error, MessageBoxButtons.OKCancel, RadMessageIcon.Exclamation) == DialogResult.OK)
			{
				e.Cancel = true;
			}
			if (_CurData.CurrentCatalogue == null && !e.Cancel && RadMessageBox.Show(QuickCalc.Properties.Resources.Text_NoCatalogueLoaded, QuickCalc.Properties.Resources.Title_Error, MessageBoxButtons.OKCancel, RadMessageIcon.Exclamation) == DialogResult.OK)
			{
				e.Cancel = true;
			}
			QuickCalc.Properties.QuickCalcSettings.Default.PrjMgmtDlgPosition = PrjMgmtDlgRestorer.WindowPosition;
			QuickCalc.Properties.QuickCalcSettings.Default.Save();
		}

		private void ProjectManagementDlg_Move(object sender, EventArgs e)
		{
			if (PrjMgmtDlgRestorer != null)
			{
				PrjMgmtDlgRestorer.TrackWindow();
			}
		}

		private void ProjectManagementDlg_Resize(object sender, EventArgs e)
		{
			if (PrjMgmtDlgRestorer != null)
			{
				PrjMgmtDlgRestorer.TrackWindow();
			}
		}

		/// <summary>
		/// Shows each cell's full text as its tooltip.
		/// </summary>
		private void gvProjects_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
		{
			if (sender is GridDataCellElement gridDataCellElement && gridDataCellElement.Text != null)
			{
				e.ToolTipText = gridDataCellElement.Text;
			}
		}

		private void ProjectManagementDlg_Load(object sender, EventArgs e)
		{
			PrjMgmtDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.PrjMgmtDlgPosition, FormWindowState.Normal);
		}

		/// <summary>
		/// The Delete key goes through the same two confirmation prompts as the Delete button.
		/// </summary>
		private void gvProjects_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				btDelete_Click(null, null);
			}
		}

		/// <summary>
		/// Applies the global grid font size to every cell, and shows the four numeric columns
		/// right-aligned with two decimals; 1234.5 becomes 1,234.50 under an English culture. A
		/// value that cannot be cast to double keeps its default text.
		/// </summary>
		private void gvProjects_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
			if (!(e.Row.DataBoundItem is Project))
			{
				return;
			}
			if (e.Column.FieldName == "NFL" || e.Column.FieldName == "UBR" || e.Column.FieldName == "BGFL" || e.Column.FieldName == "WHG")
			{
				e.Column.TextAlignment = ContentAlignment.MiddleRight;
				e.Column.HeaderTextAlignment = ContentAlignment.MiddleRight;
				try
				{
					e.CellElement.Text = ((double)e.CellElement.Value).ToString("N2");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Wired by the designer and added to the event before the handler from SetContextMenu, so
		/// it runs first on each menu opening.
		/// </summary>
		private void gvProjects_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
		{
			e.ContextMenu.SetQCDefaultMenuItems();
		}

		/// <summary>
		/// Drops leftover filters when the search box is empty, and scrolls the preselected row
		/// into view once the form is displayed.
		/// </summary>
		private void ProjectManagementDlg_Shown(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(tbSearch.Text))
			{
				gvProjects.FilterDescriptors.Clear();
			}
			if (gvProjects.CurrentRow != null)
			{
				gvProjects.TableElement.ScrollToRow(gvProjects.CurrentRow);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies their layout and texts from resources, and wires all event
		/// handlers. The drop-down items are added in the order whose indexes are cast to
		/// ProjectTypes.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickCalc.ProjectManagementDlg));
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
			Telerik.WinControls.UI.RadListDataItem radListDataItem = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
			this.gvProjects = new QCRadUI.QCRadGridView();
			this.btNew = new Telerik.WinControls.UI.RadButton();
			this.btDuplicate = new Telerik.WinControls.UI.RadButton();
			this.btDelete = new Telerik.WinControls.UI.RadButton();
			this.btClearSearch = new Telerik.WinControls.UI.RadButton();
			this.btSaveAsPreset = new Telerik.WinControls.UI.RadButton();
			this.ddProjectTypeSelect = new Telerik.WinControls.UI.RadDropDownList();
			this.btExport = new Telerik.WinControls.UI.RadButton();
			this.btImport = new Telerik.WinControls.UI.RadButton();
			this.btProperties = new Telerik.WinControls.UI.RadButton();
			this.btClose = new Telerik.WinControls.UI.RadButton();
			this.btLoad = new Telerik.WinControls.UI.RadButton();
			this.btNewFromPreset = new Telerik.WinControls.UI.RadButton();
			this.tbSearch = new Telerik.WinControls.UI.RadTextBox();
			this.lCurConnection = new Telerik.WinControls.UI.RadLabel();
			this.lCurConnectionValue = new Telerik.WinControls.UI.RadLabel();
			((System.ComponentModel.ISupportInitialize)(this.gvProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvProjects.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btDuplicate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btSaveAsPreset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddProjectTypeSelect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btExport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btImport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btLoad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btNewFromPreset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCurConnection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCurConnectionValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// gvProjects
			// 
			resources.ApplyResources(this.gvProjects, "gvProjects");
			// 
			// 
			// 
			this.gvProjects.MasterTemplate.ViewDefinition = tableViewDefinition;
			this.gvProjects.Name = "gvProjects";
			this.gvProjects.ReadOnly = true;
			this.gvProjects.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvProjects_CellFormatting);
			this.gvProjects.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.gvProjects_ContextMenuOpening);
			this.gvProjects.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.gvProjects_ToolTipTextNeeded);
			this.gvProjects.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvProjects_KeyUp);
			// 
			// btNew
			// 
			resources.ApplyResources(this.btNew, "btNew");
			this.btNew.Name = "btNew";
			this.btNew.Click += new System.EventHandler(this.btNew_Click);
			// 
			// btDuplicate
			// 
			resources.ApplyResources(this.btDuplicate, "btDuplicate");
			this.btDuplicate.Name = "btDuplicate";
			this.btDuplicate.Click += new System.EventHandler(this.btDuplicate_Click);
			// 
			// btDelete
			// 
			resources.ApplyResources(this.btDelete, "btDelete");
			this.btDelete.Name = "btDelete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// btClearSearch
			// 
			resources.ApplyResources(this.btClearSearch, "btClearSearch");
			this.btClearSearch.Name = "btClearSearch";
			this.btClearSearch.Click += new System.EventHandler(this.btClearSearch_Click);
			// 
			// btSaveAsPreset
			// 
			resources.ApplyResources(this.btSaveAsPreset, "btSaveAsPreset");
			this.btSaveAsPreset.Name = "btSaveAsPreset";
			this.btSaveAsPreset.Click += new System.EventHandler(this.btSaveAsPreset_Click);
			// 
			// ddProjectTypeSelect
			// 
			resources.ApplyResources(this.ddProjectTypeSelect, "ddProjectTypeSelect");
			this.ddProjectTypeSelect.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			radListDataItem.Tag = "0";
			radListDataItem.Text = "Projekt";
			radListDataItem2.Tag = "1";
			radListDataItem2.Text = "Vorlage";
			radListDataItem3.Tag = "2";
			radListDataItem3.Text = "Stamm";
			this.ddProjectTypeSelect.Items.Add(radListDataItem);
			this.ddProjectTypeSelect.Items.Add(radListDataItem2);
			this.ddProjectTypeSelect.Items.Add(radListDataItem3);
			this.ddProjectTypeSelect.Name = "ddProjectTypeSelect";
			this.ddProjectTypeSelect.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddProjectTypeSelect_SelectedIndexChanged);
			// 
			// btExport
			// 
			resources.ApplyResources(this.btExport, "btExport");
			this.btExport.Name = "btExport";
			this.btExport.Click += new System.EventHandler(this.btExport_Click);
			// 
			// btImport
			// 
			resources.ApplyResources(this.btImport, "btImport");
			this.btImport.Name = "btImport";
			this.btImport.Click += new System.EventHandler(this.btImport_Click);
			// 
			// btProperties
			// 
			resources.ApplyResources(this.btProperties, "btProperties");
			this.btProperties.Name = "btProperties";
			this.btProperties.Click += new System.EventHandler(this.btProperties_Click);
			// 
			// btClose
			// 
			resources.ApplyResources(this.btClose, "btClose");
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Name = "btClose";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btLoad
			// 
			resources.ApplyResources(this.btLoad, "btLoad");
			this.btLoad.Name = "btLoad";
			this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
			// 
			// btNewFromPreset
			// 
			resources.ApplyResources(this.btNewFromPreset, "btNewFromPreset");
			this.btNewFromPreset.Name = "btNewFromPreset";
			this.btNewFromPreset.Click += new System.EventHandler(this.btNewFromPreset_Click);
			// 
			// tbSearch
			// 
			resources.ApplyResources(this.tbSearch, "tbSearch");
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
			this.tbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyUp);
			// 
			// lCurConnection
			// 
			resources.ApplyResources(this.lCurConnection, "lCurConnection");
			this.lCurConnection.Name = "lCurConnection";
			// 
			// lCurConnectionValue
			// 
			resources.ApplyResources(this.lCurConnectionValue, "lCurConnectionValue");
			this.lCurConnectionValue.Name = "lCurConnectionValue";
			// 
			// ProjectManagementDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lCurConnectionValue);
			this.Controls.Add(this.lCurConnection);
			this.Controls.Add(this.tbSearch);
			this.Controls.Add(this.btNewFromPreset);
			this.Controls.Add(this.btLoad);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btProperties);
			this.Controls.Add(this.btImport);
			this.Controls.Add(this.btExport);
			this.Controls.Add(this.ddProjectTypeSelect);
			this.Controls.Add(this.btSaveAsPreset);
			this.Controls.Add(this.btClearSearch);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.btDuplicate);
			this.Controls.Add(this.btNew);
			this.Controls.Add(this.gvProjects);
			this.Name = "ProjectManagementDlg";
			this.RootElement.ApplyShapeToControl = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectManagementDlg_FormClosing);
			this.Load += new System.EventHandler(this.ProjectManagementDlg_Load);
			this.Shown += new System.EventHandler(this.ProjectManagementDlg_Shown);
			this.Move += new System.EventHandler(this.ProjectManagementDlg_Move);
			this.Resize += new System.EventHandler(this.ProjectManagementDlg_Resize);
			((System.ComponentModel.ISupportInitialize)(this.gvProjects.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btDuplicate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btSaveAsPreset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddProjectTypeSelect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btExport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btImport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btLoad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btNewFromPreset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCurConnection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCurConnectionValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
