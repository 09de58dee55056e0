/*
 * Shows the variables of one project, or of one or more elements, in a grouped, sorted and
 * filterable grid, and writes edits to them through CurrentData. The ParentItems setter picks the
 * mode and the parent project. RefreshVariableList reloads _Variables and VariableList and calls
 * UpdateUI, which rebinds the grid and unit list and then runs the selection handler to fill the
 * editors. Editor events write the change to the database, raise the Var events and often reselect
 * by name. The shared initActive flag is raised while code fills controls so their change handlers
 * ignore programmatic changes. ParentItems must be set before Load, and CurrentData before any
 * edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.Data;
using System.Security.Cryptography;
using System.IO;
using ExcelDataReader;
using System.Linq.Expressions;
using Telerik.WinControls;
using Variable = QCDatabase.Entities.Variable;
using System.Drawing.Drawing2D;

namespace QuickCalc
{
    public partial class VarMgmtCtrl : UserControl
    {
        /// <summary>
        /// Raised by the selection handler with the variable behind the current row, or with null
        /// when that row carries no Variable, such as a group header row.
        /// </summary>
        public event VarSelectionChangedEvent OnSelectionChanged;

        void VarSelectionChanged(Variable var)
        {
            OnSelectionChanged?.Invoke(this, new VarEventArgs(var));
        }

        /// <summary>
        /// Raised on a cell double click with the current row's bound item; the argument is null
        /// when that row is not a Variable row.
        /// </summary>
        public event VarDoubleClickEvent OnVarDoubleClick;

        void VarDoubleClick(Variable var)
        {
            OnVarDoubleClick?.Invoke(this, new VarEventArgs(var));
        }

        /// <summary>
        /// Raised after value, unit, description, category, boolean and rename changes, and with a
        /// null variable after a delete. The unit, boolean and category handlers pass the variable
        /// itself as sender, so subscribers cannot rely on the sender being this control.
        /// </summary>
        public event VarChangedEvent OnVarChanged;

        void VarChanged(Variable var)
        {
            OnVarChanged?.Invoke(this, new VarEventArgs(var));
        }

        public event VarRenamedEvent OnVarRenamed;

        /// <summary>
        /// Subscribers to both events get two calls per rename: first the rename with the old name,
        /// then the general change.
        /// </summary>
        void VarRenamed(Variable var, string oldName)
        {
            OnVarRenamed?.Invoke(this, new VarEventArgs(var, oldName));
            OnVarChanged?.Invoke(this, new VarEventArgs(var));
        }

        public event VarDescriptionChangedEvent OnVarDescriptionChanged;

        void VarDescriptionChanged(Variable var, string oldDescription)
        {
            // The second argument is passed as an empty string, so the old description travels in
            // the third slot of VarEventArgs.
            OnVarDescriptionChanged?.Invoke(this, new VarEventArgs(var, "", oldDescription));
            OnVarChanged?.Invoke(this, new VarEventArgs(var));
        }

        /// <summary>
        /// Built once by SetContextMenu during Load; each item copies the Enabled state its button
        /// had at that moment, and later changes to the buttons are not copied across.
        /// </summary>
        RadContextMenu cmVarMgmt;

        /// <summary>
        /// Set by the selection handler, by SelectVar and by the delete handler; it is null until a
        /// row with a Variable is current.
        /// </summary>
        public Variable CurrentVariable { get; private set; }
        /// <summary>
        /// The value handler returns early while this is null, but the add, rename, delete, unit,
        /// description, category, boolean and import paths call it directly, so it must be set
        /// before the user can edit.
        /// </summary>
        public QCCurrentData CurrentData { get; set; }

        private bool _ReadOnly;

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            // Only switches the editors' Enabled state; the selection handler later recomputes
            // delete, rename, unit, category and description access with ReadOnly included, so
            // this value is read again on every selection.
            set
            {
                _ReadOnly = value;
                btDelete.Enabled = !value;
                tbValue.Enabled = !value;
                spltBtnAddImport.Enabled = !value;
                btRename.Enabled = !value;
                ddUnit.Enabled = !value;
                tbVarDesc.Enabled = !value;
            }
        }

        private Project _ParentProject;
        public Project ParentProject
        {
            get { return _ParentProject; }
        }

        /// <summary>
        /// Write-only shortcut that wraps one item in a list and runs the ParentItems setter.
        /// </summary>
        public QCDbItem ParentItem
        {
            set
            {
                ParentItems = new List<QCDbItem> { value };
            }
        }

        private List<QCDbItem> _ParentItems;
        public List<QCDbItem> ParentItems
        {
            get { return _ParentItems; }
            // A null or empty list clears both the items and the project. A list that starts with
            // a Project sets Project mode, but only when it has exactly one item; with more than
            // one the list is stored while _Mode and _ParentProject keep their earlier values. A
            // list that starts with an Element sets Element mode, takes the project from the first
            // element and refreshes at once. Project mode leaves the first refresh to Load.
            set
            {
                if (value == null || value.Count == 0)
                {
                    _ParentItems = null;
                    _ParentProject = null;
                    return;
                }
                _ParentItems = value;
                if (_ParentItems[0] is Project)
                {
                    if (_ParentItems.Count > 1)
                    {
                        return;
                    }
                    _ParentProject = _ParentItems[0] as Project;
                    _Mode = VarMode.Project;
                    btImportVar.Enabled = true;
                }
                // Element mode expects every item to be an Element: RefreshVariableList casts the
                // whole list to Element, and that cast throws on any other item.
                if (_ParentItems[0] is Element)
                {
                    _ParentProject = (_ParentItems[0] as Element).Project;
                    _Mode = VarMode.Element;
                    btImportVar.Enabled = false;
                    RefreshVariableList();
                }

                // Rename, delete and info work on one parent only, so they are switched off for a
                // multi-selection; the selection handler keeps delete and rename off afterwards
                // through its single-parent condition.
                if (_ParentItems.Count > 1)
                {
                    btRename.Enabled = false;
                    btDelete.Enabled = false;
                    btInfo.Enabled = false;
                }
            }
        }


        /// <summary>
        /// Lower-case name to value, used by add and rename to reject names that already exist
        /// regardless of case.
        /// </summary>
        public Dictionary<string, double> VariableList { get; private set; }
        private void RefreshVariableList()
        {
            if (_Mode == VarMode.Element)
            {
                // Each element reloads its own list before the shared list is built, so values
                // edited elsewhere are picked up.
                _ParentItems.ForEach(a => (a as Element).RefreshVariableList());
                _Variables = _ParentItems.Cast<Element>().ToList().GetSameElementVariablesByName();
                // Keys are lower-cased, so two variables whose names differ only in case would
                // make ToDictionary throw on the duplicate key.
                VariableList = _Variables.ToDictionary(p => p.VariableName.ToLower(), p => p.Value);
            }
            else if (_Mode == VarMode.Project)
            {
                // Project mode with a list of several items returns without calling UpdateUI, so
                // the grid keeps its previous contents.
                if (_ParentItems.Count != 1)
                {
                    return;
                }
                _ParentProject.RefreshVariableList();
                _Variables = _ParentProject.GetVariables();
                // The project's own VariableList dictionary is taken as it is, so the duplicate
                // checks in project mode depend on how that dictionary builds its keys.
                this.VariableList = _ParentProject.VariableList;
            }
            UpdateUI();
        }

        private List<Variable> _Variables;

        /// <summary>
        /// Returns the variables that one edit must touch. For several elements it looks up, in
        /// each element, the variable with the current name compared case-insensitively; an element
        /// without that name contributes a null entry. In every other case it is just
        /// CurrentVariable.
        /// </summary>
        private List<Variable> GetEditVariables()
        {
            if (CurrentVariable == null)
            {
                return null;
            }

            List<Variable> vars = new List<Variable>();
            if (_Mode == VarMode.Element)
            {
                if (_ParentItems.Count > 1)
                {
                    foreach (Element ele in ParentItems)
                    {
                        vars.Add(ele.GetVariables().FirstOrDefault(v => v.VariableName.ToLower() == CurrentVariable.VariableName.ToLower()));
                    }
                }
                else
                {
                    vars.Add(CurrentVariable);
                }
            }
            else if (_Mode == VarMode.Project)
            {
                vars.Add(CurrentVariable);
            }

            return vars;
        }


        enum VarMode
        {
            Project,
            Element
        }
        /// <summary>
        /// Holds Project, the first enum value, until the ParentItems setter assigns a mode.
        /// </summary>
        VarMode _Mode;


        /// <summary>
        /// Hooks events that are not set in InitializeComponent and loads the tooltips for this
        /// control.
        /// </summary>
        public VarMgmtCtrl()
        {
            InitializeComponent();
            ddUnit.SelectedValueChanged += DdUnit_SelectedValueChanged;
            FormExtenstions.LoadToolTips(this, "VarMgmtCtrl");

            // Makes the main part of the split button run the first item, which is the add
            // command.
            spltBtnAddImport.DefaultItem = spltBtnAddImport.Items[0];

            gvVariables.KeyPress += GvVariables_KeyPress;
            tbValue.KeyUp += TbValue_KeyUp;
            // The true/false radio buttons stay hidden until the boolean checkbox is checked; its
            // toggle handler switches them against the numeric editors.
            rbBooleanFalse.Visible = false;
            rbBooleanTrue.Visible = false;
            rbBooleanTrue.Text = Properties.Resources.String_True;
            rbBooleanFalse.Text = Properties.Resources.String_False;
            ddCategory.DropDownListElement.DropDownWidth = 150;
            ddCategory.DropDownListElement.Alignment = ContentAlignment.TopLeft;
    }

        /// <summary>
        /// Typing a printable key in the grid moves focus to the value box and replays the key
        /// there. Symbols and punctuation are wrapped in braces because SendKeys gives characters
        /// such as + ^ % ~ ( ) special meanings; for example '+' is sent as "{+}", while 'a' or '5'
        /// are sent as they are.
        /// </summary>
        private void GvVariables_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsSymbol(e.KeyChar) || Char.IsPunctuation(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
            {
                tbValue.Focus();
                string tmp = e.KeyChar.ToString();
                if (Char.IsSymbol(e.KeyChar) || Char.IsPunctuation(e.KeyChar))
                {
                    tmp = "{" + tmp + "}";
                }
                SendKeys.Send(tmp);
            }
        }

        /// <summary>
        /// Return and the arrow keys hand focus back to the grid; the arrow key is then resent so
        /// the current row moves as if it had been pressed in the grid, e.g. Down in the value box
        /// selects the next row.
        /// </summary>
        private void TbValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                gvVariables.Focus();
            }

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                gvVariables.Focus();
                string tmp = "{UP}";

                if (e.KeyCode == Keys.Down)
                {
                    tmp = "{DOWN}";
                }
                SendKeys.Send(tmp);
            }
            // Raises this control's own KeyUp with the value box's arguments.
            base.OnKeyUp(e);
            return;
        }

        private void DdUnit_SelectedValueChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Builds the grid's cell context menu from the existing buttons: edit value, rename, info,
        /// delete and add, with separators. The Info item is always enabled, and the Add item runs
        /// add only, never import.
        /// </summary>
        void SetContextMenu()
        {
            cmVarMgmt = new RadContextMenu();

            RadMenuItem miEditValue = new RadMenuItem() { Text = Properties.Resources.Title_Value, Image = Properties.Resources.value_16x16, Enabled = tbValue.Enabled };
            miEditValue.Click += miEditValue_Click;
            cmVarMgmt.Items.Add(miEditValue);

            RadMenuItem btRename_MenueItem = new RadMenuItem() { Text = btRename.Text, Image = btRename.Image, Enabled = btRename.Enabled, ToolTipText = btRename.ButtonElement.ToolTipText };
            btRename_MenueItem.Click += btRename_Click;
            cmVarMgmt.Items.Add(btRename_MenueItem);

            RadMenuItem btInfo_Menuitem = new RadMenuItem() { Text = "Info", Image = btInfo.Image, ToolTipText = btInfo.ButtonElement.ToolTipText };
            btInfo_Menuitem.Click += btInfo_Click;
            cmVarMgmt.Items.Add(btInfo_Menuitem);

            cmVarMgmt.Items.Add(new RadMenuSeparatorItem());

            RadMenuItem btDeleteMenuItem = new RadMenuItem() { Text = btDelete.Text, Image = btDelete.Image, Enabled = btDelete.Enabled, ToolTipText=btDelete.ButtonElement.ToolTipText };
            btDeleteMenuItem.Click += btDelete_Click;
            cmVarMgmt.Items.Add(btDeleteMenuItem);

            cmVarMgmt.Items.Add(new RadMenuSeparatorItem());

            RadMenuItem btAddMenuItem = new RadMenuItem() { Text = spltBtnAddImport.Text, Image = spltBtnAddImport.Image, Enabled = spltBtnAddImport.Enabled, ToolTipText=spltBtnAddImport.DropDownButtonElement.ToolTipText };
            btAddMenuItem.Click += btAdd_Click;
            cmVarMgmt.Items.Add(btAddMenuItem);

            // The designer turns the cell context menu off; it is switched on here only together
            // with the handler that substitutes this menu.
            gvVariables.ContextMenuOpening += GvVariables_ContextMenuOpening;
            gvVariables.AllowCellContextMenu = true;
        }

        /// <summary>
        /// The default QC items are applied first, so headers, group rows and other non-data
        /// elements keep that default menu; only data cells get the variable menu.
        /// </summary>
        private void GvVariables_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            e.ContextMenu.SetQCDefaultMenuItems();

            if (!(e.ContextMenuProvider is GridDataCellElement))
                return;


            e.ContextMenu = cmVarMgmt.DropDown;
        }


        /// <summary>
        /// Defines six columns: fixed-width name, value and unit, a filling description, a hidden
        /// system flag and the category. Rows are sorted by name and grouped first by the system
        /// flag and then by category, so the grid shows a user group and a system group, each split
        /// into categories.
        /// </summary>
        void SetColumns()
        {
            gvVariables.EnableFiltering = true;
            gvVariables.Columns.Clear();
            GridViewDataColumn dateTimeColumn = new GridViewTextBoxColumn("Name");
            dateTimeColumn.FieldName = "VariableName";
            dateTimeColumn.IsVisible = true;
            dateTimeColumn.MinWidth = dateTimeColumn.MaxWidth = dateTimeColumn.Width = 70;
            gvVariables.Columns.Add(dateTimeColumn);

            GridViewDataColumn valueColumn = new GridViewTextBoxColumn("Value");
            valueColumn.FieldName = "Value";
            valueColumn.TextAlignment = ContentAlignment.MiddleRight;
            // N3 shows three decimals with group separators, e.g. 1234.5 shows as "1,234.500" in
            // an English culture; boolean rows replace this text in CellFormatting.
            valueColumn.FormatString = "{0:N3}";
            valueColumn.MinWidth = valueColumn.MaxWidth = valueColumn.Width = 80;
            gvVariables.Columns.Add(valueColumn);

            GridViewDataColumn unitColumn = new GridViewTextBoxColumn("Unit");
            unitColumn.FieldName = "Unit";
            unitColumn.MinWidth = unitColumn.MaxWidth = unitColumn.Width = 50;
            gvVariables.Columns.Add(unitColumn);

            GridViewDataColumn descriptionColumn = new GridViewTextBoxColumn("Description");
            descriptionColumn.FieldName = "Description";
            gvVariables.Columns.Add(descriptionColumn);

            GridViewDataColumn systemColumn = new GridViewTextBoxColumn("IsSystemVariable");
            systemColumn.FieldName = "IsSystemVariable";
            systemColumn.IsVisible = false;
            gvVariables.Columns.Add(systemColumn);

            GridViewDataColumn categoryColumn = new GridViewTextBoxColumn("Category");
            categoryColumn.FieldName = "Category";
            categoryColumn.IsVisible = true;
            gvVariables.Columns.Add(categoryColumn);


            gvVariables.MasterTemplate.EnableSorting = true;
            var sortDescriptor = new Telerik.WinControls.Data.SortDescriptor();
            sortDescriptor.PropertyName = "VariableName";
            sortDescriptor.Direction = System.ComponentModel.ListSortDirection.Ascending;
            gvVariables.MasterTemplate.SortDescriptors.Add(sortDescriptor);


            gvVariables.EnableGrouping = true;
            gvVariables.AutoExpandGroups = true;
            GroupDescriptor descriptor = new GroupDescriptor();
            descriptor.GroupNames.Add("IsSystemVariable", ListSortDirection.Ascending);
            GroupDescriptor descriptorCategory = new GroupDescriptor();
            descriptorCategory.GroupNames.Add("Category", ListSortDirection.Ascending);

            this.gvVariables.GroupDescriptors.Add(descriptor);
            this.gvVariables.GroupDescriptors.Add(descriptorCategory);

            // Left raised on purpose: the following RefreshVariableList reaches UpdateUI, which
            // lowers it once the grid is bound.
            initActive = true;
        }

        /// <summary>
        /// Raised while code fills the grid or the editors, so the value, description, unit,
        /// category, boolean, delete and info handlers ignore changes they did not get from the
        /// user.
        /// </summary>
        bool initActive { get; set; }

        /// <summary>
        /// selKWID is the name of the variable to select after rebinding. With no parents the grid
        /// is emptied and add and delete are disabled, without touching the other buttons.
        /// </summary>
        public void UpdateUI(string selKWID = null)
        {
            if (ParentItems == null)
            {
                this.gvVariables.DataSource = null;
                this.spltBtnAddImport.Enabled = false;
                this.btDelete.Enabled = false;
                return;
            }

            initActive = true;

            if (_Mode == VarMode.Element)
            {
                // Setting the data source to null first forces a full rebind even when the same
                // list instance is assigned again; the unit list gets the same treatment with a
                // fresh ordered query.
                this.gvVariables.DataSource = null;
                this.gvVariables.DataSource = this._Variables;
                this.ddUnit.DataSource = null;
                this.ddUnit.DataSource = this._ParentProject.Units.OrderBy(u => u.UnitString);
                this.ddUnit.DisplayMember = "UnitString";
            }
            else if (_Mode == VarMode.Project)
            {
                this.gvVariables.DataSource = null;
                this.gvVariables.DataSource = _Variables;
                this.ddUnit.DataSource = null;
                this.ddUnit.DataSource = this._ParentProject.Units.OrderBy(u => u.UnitString);
                this.ddUnit.DisplayMember = "UnitString";
            }


            // SelectVar runs while initActive is still raised, so the selection handler it calls
            // returns early; the handler call at the end is the one that fills the editors.
            if (selKWID != null)
            {
                this.SelectVar(selKWID);
            }

            this.gvVariables.AutoExpandGroups = true;
            initActive = false;

            // The saved search string is restored and the filter applied explicitly, because
            // assigning the same text again would raise no TextChanged; element mode keeps its own
            // search text.
            if (_Mode == VarMode.Project)
            {
                this.tbSearch.Text = Properties.QuickCalcSettings.Default.VarCtrlSearchString;
                this.tbSearch_TextChanged(tbSearch, new EventArgs());
            }



            this.gvVariables_SelectionChanged(gvVariables, new EventArgs());
        }


        /// <summary>
        /// Scans all grid rows and compares names with case-sensitive Equals, so "len" does not
        /// find "Len"; when several match, the last one becomes current. If nothing matches,
        /// including a null name, the previous current row stays as it was.
        /// </summary>
        public void SelectVar(string varID)
        {
            foreach (var row in gvVariables.Rows)
            {
                if ((row.DataBoundItem as Variable).VariableName.Equals(varID))
                {
                    gvVariables.CurrentRow = row;
                }
            }

            if (gvVariables.CurrentRow != null)
            {
                gvVariables.CurrentRow.EnsureVisible();
                this.CurrentVariable = gvVariables.CurrentRow.DataBoundItem as Variable;
            }

            this.gvVariables_SelectionChanged(gvVariables, new EventArgs());
        }

        private void miEditValue_Click(object sender, EventArgs e)
        {
            EditCurrentVariable();
        }

        /// <summary>
        /// A boolean variable is flipped directly; a numeric one opens the calculation dialog of
        /// the value box, whose result reaches tbValue_PropertyChanged. The editors are then
        /// reloaded from the variable.
        /// </summary>
        public void EditCurrentVariable()
        {
            if (CurrentVariable == null)
            {
                return;
            }

            if (CurrentVariable.IsBooleanVariable)
            {
                ToogleBooleanStatus(!CurrentVariable.ValueBoolean);
            }
            else
            {
                tbValue.OpenCalculation();
            }

            this.gvVariables_SelectionChanged(null, null);
        }

        /// <summary>
        /// CalcText.TextBox got "OK" got ValueTxt from CalcDlg.
        /// </summary>
        private void tbValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Ignores changes made while loading and any change before a variable and CurrentData
            // exist.
            if (CurrentVariable == null || initActive || CurrentData == null)
            {
                return;
            }

            // Keeps the variable so it can be reselected by name after the list is rebuilt.
            Variable var = CurrentVariable;
            // Read again below in project mode: the factors are recalculated only when the stored
            // value really changed.
            double oldValue = CurrentVariable.Value;

            if (ParentItems != null)
            {
                if (_Mode == VarMode.Project)
                {
                    // Project mode edits only the selected variable, stores it and refreshes the
                    // project's lookup before the change event is raised.
                    this.CurrentVariable.Value = tbValue.Value;
                    this.CurrentVariable.ValueString = tbValue.CalcString;
                    CurrentData.UpdateEntityInDb<Variable>(this.CurrentVariable, _ParentProject);
                    _ParentProject.RefreshVariableList();
                    VarChanged(var);
                }
                else if (_Mode == VarMode.Element)
                {
                    // Element mode writes the new value into the matching variable of every
                    // selected element, raising a change event for each, and stores them together;
                    // GetEditVariables is called again for the save and returns the same objects.
                    foreach (var variable in GetEditVariables())
                    {
                        variable.Value = tbValue.Value;
                        variable.ValueString = tbValue.CalcString;
                        VarChanged(variable);
                    }
                    CurrentData.UpdateEntitiesInDb(GetEditVariables(), null);

                    // Each element that references a selected element updates the reference names
                    // in its calculation string.
                    foreach (Element ele in ParentItems)
                    {
                        foreach (Element referencingElement in ele.ReferencingElements)
                        {
                            referencingElement.UpdateReferenceNameInCalcString(CurrentData);
                        }
                    }
                }
            }
            else
            {
                return;
            }

            if (_Mode == VarMode.Project)
            {
                // Recomputes the factor of each element whose calculation uses this variable and
                // writes it with a direct UPDATE. The decimal comma is replaced by a dot so the
                // SQL number parses in any culture, e.g. 2,5 becomes 2.5.
                if (oldValue != CurrentVariable.Value)
                {
                    List<Element> calcElements = _ParentProject.VariableInUse(this.CurrentVariable);
                    if (calcElements.Count > 0)
                    {
                        Cursor = Globals.QCWaitCursor;                      
                        foreach (Element ele in calcElements)
                        {
                            ele.CalculateFactor(true);
                            string cmd = String.Format("UPDATE Elements SET Factor={0} WHERE ProjectID='{1}' AND ElementID='{2}'", ele.Factor.ToString().Replace(",", "."), ele.ProjectID, ele.ElementID);
                            CurrentData.ExecuteSQL(cmd, ele.Project);
                            // Elements referencing a recalculated element are written with the
                            // Factor they hold at this point; this loop does not recompute them.
                            foreach (Element refElement in ele.ReferencingElements)
                            {
                                cmd = String.Format("UPDATE Elements SET Factor={0} WHERE ProjectID='{1}' AND ElementID='{2}'", refElement.Factor.ToString().Replace(",", "."), refElement.ProjectID, refElement.ElementID);
                                CurrentData.ExecuteSQL(cmd, refElement.Project);
                            }
                        }                        
                        Cursor = Cursors.Default;
                    }
                    // In project mode with a changed value, the data-changed notification is
                    // raised here and again after the reselect below.
                    CurrentData.RaiseDataChanged(_ParentProject);
                }
            }
            else if (_Mode == VarMode.Element)
            {
                // Each selected element recalculates its positions that use the variable.
                foreach (var parentItem in ParentItems)
                {
                    RecalculateElementPositions((parentItem as Element));
                }
            }

            // Rebuilds the lists and rebinds the grid, then restores the selection by name, since
            // rebinding moves the current row.
            this.RefreshVariableList();

            this.SelectVar(var.VariableName);
            if (_ParentProject != null)
            {
                CurrentData.RaiseDataChanged(_ParentProject);
            }
            this.gvVariables.InvalidateVisibleRows();

            return;
        }

        /// <summary>
        /// Refreshes the element's lookup first so RpnCalc evaluates each position's factor string
        /// with the new value; only positions that use the current variable's name are recalculated
        /// and written, with a dot as decimal separator.
        /// </summary>
        private void RecalculateElementPositions(Element ele)
        {
            Cursor = Globals.QCWaitCursor;
            ele.RefreshVariableList();
            List<ElementHasPosition> vip = ele.VariableInUse(CurrentVariable.VariableName);
            foreach (ElementHasPosition ep in vip)
            {
                ep.Factor = RpnCalc.Evaluate(ep.FactorString, ele.VariableList);
                string cmd = String.Format("UPDATE ElementHasPositions SET Factor={0} WHERE ProjectID='{1}' AND ElementHasPositionID='{2}'", ep.Factor.ToString().Replace(",", "."), ep.ProjectID, ep.ElementHasPositionID);
                CurrentData.ExecuteSQL(cmd);
            }
            Cursor = Cursors.Default;
        }



        private void btAdd_Click(object sender, EventArgs e)
        {
            // refresh variablelist (duplicate check)         
            this.RefreshVariableList();

            // New names are limited to 10 characters and checked case-insensitively against
            // VariableList; a duplicate ends the command before anything is created.
            int maxLength = 10;
            var inputDlg = new InputDialog(Properties.Resources.Title_Variable, String.Format(Properties.Resources.Text_InputName, maxLength), "", "", maxLength);
            if (inputDlg.ShowDialog() == DialogResult.OK)
            {
                string name = inputDlg.Value;
                if (this.VariableList.ContainsKey(name.ToLower()))
                {
                    RadMessageBox.Show(Properties.Resources.Text_NameDuplicate);
                    return;
                }

                maxLength = 60;
                // Descriptions are limited to 60 characters; cancelling this dialog or the value
                // dialog creates nothing.
                inputDlg = new InputDialog(Properties.Resources.Title_Variable, String.Format(Properties.Resources.Text_InputDescription, maxLength), "", "", maxLength);
                if (inputDlg.ShowDialog() == DialogResult.OK)
                {
                    string desc = inputDlg.Value;

                    // hack fixed unit
                    var dlg = new CalcMassDlg(null, "1") { InfoString = name + " - " + desc, CalcUnit = "*" };

                    // Project mode creates one variable without a unit owned by the project.
                    // Element mode creates one per selected element that does not yet hold the
                    // name, using that element's own lookup, and skips the others without a
                    // message; every copy is also added to the project's Variables list and the
                    // database.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (_Mode == VarMode.Project)
                        {
                            var newVar = new Variable();
                            newVar.SetProject(_ParentProject);
                            newVar.SetUnit(null);
                            newVar.SetParentItem(_ParentProject);
                            newVar.VariableName = name;
                            newVar.Description = desc;
                            newVar.Value = dlg.ResultValue;
                            newVar.ValueString = dlg.CalcString;

                            _ParentProject.Variables.Add(newVar);
                            CurrentData.AddEntityToDb(newVar, _ParentProject);

                            this.RefreshVariableList();
                            this.SelectVar(newVar.VariableName);
                        }
                        else if (_Mode == VarMode.Element)
                        {
                            foreach (Element ele in _ParentItems)
                            {
                                ele.RefreshVariableList();
                                if (!ele.VariableList.ContainsKey(name.ToLower()))
                                {
                                    var newVar = new Variable();
                                    newVar.SetProject(_ParentProject);
                                    newVar.SetUnit(null);
                                    newVar.SetParentItem(ele);
                                    newVar.VariableName = name;
                                    newVar.Description = desc;
                                    newVar.Value = dlg.ResultValue;
                                    newVar.ValueString = dlg.CalcString;

                                    _ParentProject.Variables.Add(newVar);
                                    CurrentData.AddEntityToDb(newVar, _ParentProject);

                                    ele.RefreshVariableList();
                                }
                            }

                            this.RefreshVariableList();
                            this.SelectVar(name);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Renames the selected variable of a single parent, with a 25-character limit. The
        /// duplicate check includes the variable's own name, so changing only the case, such as
        /// "Len" to "len", is rejected.
        /// </summary>
        private void btRename_Click(object sender, EventArgs e)
        {
            if (CurrentVariable == null) return;

            if (_ParentItems.Count > 1) return;  // more than one... would mean ->rename all across selection... but that reduces usablitiy...


            int maxLength = 25;
            var inputDlg = new InputDialog(Properties.Resources.Title_Variable, String.Format(Properties.Resources.Text_InputName, maxLength), CurrentVariable.VariableName, "", maxLength);

            if (inputDlg.ShowDialog() == DialogResult.OK)
            {              
                string oldKWID = CurrentVariable.VariableName;
                string newKWID = inputDlg.Value;
                if (this.VariableList.ContainsKey(newKWID.ToLower()))
                {
                    RadMessageBox.Show(Properties.Resources.Text_NameDuplicate);
                    return;
                }

                Cursor = Globals.QCWaitCursor;

                // Only the variable's own name is changed and stored; subscribers learn the old
                // name through VarRenamed after the grid has been rebuilt and the new name
                // reselected.
                CurrentVariable.VariableName = newKWID;

                this.CurrentData.UpdateEntityInDb<Variable>(CurrentVariable, _ParentProject);

                this.RefreshVariableList();

                initActive = false;
                this.UpdateUI(newKWID);

                this.gvVariables.InvalidateVisibleRows();
                Cursor = Cursors.Default;
                VarRenamed(CurrentVariable, oldKWID);
            }
        }

        /// <summary>
        /// Deletes only for a single parent and refuses while the variable is in use: in project
        /// mode by an element's factor, in element mode by a position. The list of users is built
        /// for the message.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            if (CurrentVariable == null) return;  // Hack, if change _prj without change of the edit box... also: why dose this code get triggered !?!?!?
            if (initActive) return;
            if (_ParentItems.Count != 1) return;

            List<string> elementsInUse = new List<string>();

            if (_Mode == VarMode.Project)
            {
                elementsInUse = (ParentItems[0] as Project).VariableInUse(this.CurrentVariable).Select(el => el.Name).ToList();
            }
            else if (_Mode == VarMode.Element)
            {
                elementsInUse = (ParentItems[0] as Element).VariableInUse(this.CurrentVariable, true).Select(ep => ep.Position.Name).ToList();
            }
            else
            {
                return;
            }

            if (elementsInUse.Count > 0)
            {
                string elestr = Environment.NewLine;
                int elecount = 0;
                // The count check runs after each name is added, so 26 names are listed before the
                // ellipsis; the message still reports the full count, e.g. 40 users list 26 names
                // and say 40.
                foreach (var item in elementsInUse)
                {
                    elestr += item + Environment.NewLine;
                    elecount++;
                    if (elecount > 25)
                    {
                        elestr += "..." + Environment.NewLine + Environment.NewLine;
                        break;
                    }
                }

                RadMessageBox.Show(String.Format(Properties.Resources.Text_VariableIsInUse, this.CurrentVariable.VariableName, elementsInUse.Count, elestr),
                    Properties.Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            // Element mode also refuses when any selected element uses the variable in its text.
            if (_Mode == VarMode.Element)
            {
                elementsInUse.Clear();
                elementsInUse.AddRange((from p in _ParentItems where (p as Element).VariableUsedInText(CurrentVariable) select (p as Element).Name));

                if (elementsInUse.Count > 0)
                {
                    RadMessageBox.Show(String.Format(Properties.Resources.Text_VariableIsInUse, this.CurrentVariable.VariableName, elementsInUse.Count, String.Join(Environment.NewLine, elementsInUse)),
                        Properties.Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    return;
                }
            }

            if (RadMessageBox.Show(this, String.Format(Properties.Resources.Text_ReallyDelete, this.CurrentVariable.VariableName), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Picks the next selection before deleting: among non-system variables ordered by
                // ID, the one after the current one. With IDs 3, 5 and 8, deleting 5 selects 8;
                // deleting 8, or deleting a system variable, which SkipWhile never matches, gives
                // null here.
                string nextVar = (from v in _Variables where !v.IsSystemVariable orderby v.VariableID select v).SkipWhile(v => v.VariableID != this.CurrentVariable.VariableID).Skip(1).FirstOrDefault()?.VariableName;

                // The in-memory list is changed and reloaded only when the database removal
                // succeeds; otherwise the list stays as it was and the selection step below still
                // runs.
                if (this.CurrentData.RemoveEntityFromDb(CurrentVariable, _ParentProject))
                {
                    if (_Mode == VarMode.Project)
                    {
                        (ParentItems[0] as Project).Variables.Remove(this.CurrentVariable);
                    }
                    else if (_Mode == VarMode.Element)
                    {
                        (ParentItems[0] as Element).Project.Variables.Remove(this.CurrentVariable);
                    }

                    this.RefreshVariableList();
                    // A null variable tells subscribers that a variable was removed.
                    OnVarChanged?.Invoke(this, new VarEventArgs(null));
                }

                // With no following variable, the last remaining non-system variable by ID is
                // chosen, e.g. 5 after deleting 8 from 3, 5, 8.
                if (nextVar == null)
                {
                    nextVar = (from v in _Variables where !v.IsSystemVariable orderby v.VariableID select v).LastOrDefault()?.VariableName;
                }
                this.SelectVar(nextVar);
                // If no row or only a group row ends up current, the deleted variable must not
                // stay current.
                if (gvVariables.CurrentRow?.DataBoundItem as Variable == null)
                {
                    this.CurrentVariable = null;
                }
            }
        }


        /// <summary>
        /// Every keystroke stores the description of each edited variable and raises the
        /// description event, so there is no separate save step; the equality check skips the
        /// TextChanged that comes from loading a selection.
        /// </summary>
        private void tbVarDesc_TextChanged(object sender, EventArgs e)
        {
            if (CurrentVariable == null)
            {
                return;
            }

            if (initActive) return;
            if (CurrentVariable.Description == tbVarDesc.Text) return;

            Cursor = Globals.QCWaitCursor;
            foreach (var variable in GetEditVariables())
            {
                string oldDesc = variable.Description;
                variable.Description = tbVarDesc.Text;
                this.CurrentData.UpdateEntityInDb<Variable>(variable, null);
                VarDescriptionChanged(variable, oldDesc);
            }
            gvVariables.InvalidateSelectedRows();
            Cursor = Cursors.Default;
            tbVarDesc.Focus();          
        }

        /// <summary>
        /// Takes the current row's variable and, with initActive raised, fills the editors: the
        /// true/false buttons for a boolean variable, otherwise unit, value, info, calculation
        /// string and unit text for the value box.
        /// </summary>
        private void gvVariables_SelectionChanged(object sender, EventArgs e)
        {
            if (gvVariables.CurrentRow == null || initActive)
            {
                return;
            }

            this.CurrentVariable = gvVariables.CurrentRow.DataBoundItem as Variable;
            if (CurrentVariable == null)
            {
                this.VarSelectionChanged(null);
                return;
            }

            initActive = true;
            if (CurrentVariable.IsBooleanVariable)
            {
                // Setting the checkbox raises its toggle handler, which switches the visible
                // editors but returns before storing anything because initActive is raised.
                cbIsBoolean.Checked = true;
                rbBooleanTrue.IsChecked = CurrentVariable.ValueBoolean;
                rbBooleanFalse.IsChecked = !rbBooleanTrue.IsChecked;
            }
            else
            {
                cbIsBoolean.Checked = false;
                ddUnit.SelectedValue = CurrentVariable.UnitRow;

                tbValue.Value = CurrentVariable.Value;          
                tbValue.InfoString = this.CurrentVariable.VariableName + " - " + this.CurrentVariable.Description;
                tbValue.CalcString = this.CurrentVariable.ValueString;
                tbValue.CalcUnit = CurrentVariable.Unit;
            }


            tbVarDesc.Text = this.CurrentVariable.Description;

            // The category list holds every distinct category of the project's variables in order;
            // the first item with blank text is removed, and the variable's own category is shown
            // as text.
            ddCategory.Items.Clear();
            ddCategory.Items.AddRange(CurrentVariable.Project.Variables.OrderBy(v => v.Category).Select(v => v.Category).Distinct());
            ddCategory.Items.Remove(ddCategory.Items.FirstOrDefault(i=>string.IsNullOrWhiteSpace(i.Text)));
            ddCategory.Text = CurrentVariable.Category;
            initActive = false;


            // Delete, rename and the boolean checkbox need the su setting or a non-system
            // variable, an editable control and a single parent. Unit and category drop the
            // single-parent condition, and the description is read-only exactly when the unit
            // would be disabled.
            var grant = (Properties.QuickCalcSettings.Default.su || !this.CurrentVariable.IsSystemVariable) && !ReadOnly && _ParentItems.Count == 1;
            this.btDelete.Enabled = grant;
            this.btRename.Enabled = grant;
            this.cbIsBoolean.Enabled = grant;
            ddUnit.Enabled = (Properties.QuickCalcSettings.Default.su || !this.CurrentVariable.IsSystemVariable) && !ReadOnly;
            ddCategory.Enabled = (Properties.QuickCalcSettings.Default.su || !this.CurrentVariable.IsSystemVariable) && !ReadOnly;
            tbVarDesc.IsReadOnly = ( !Properties.QuickCalcSettings.Default.su && this.CurrentVariable.IsSystemVariable) || ReadOnly;

            VarSelectionChanged(this.CurrentVariable);
        }

        /// <summary>
        /// Passes the bound item of the current row, which is null for a group row.
        /// </summary>
        private void gvVariables_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (gvVariables.CurrentRow != null)
            {
                VarDoubleClick(gvVariables.CurrentRow.DataBoundItem as Variable);
            }
        }

        /// <summary>
        /// Runs for every visible cell, setting the font size from the global grid setting. Columns
        /// are matched by name ignoring case.
        /// </summary>
        private void gvVariables_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
            if (e.CellElement.ColumnInfo.Name.ToLower().Equals("value"))
            {
                Variable var = e.CellElement.RowInfo.DataBoundItem as Variable;
                if (var != null)
                {
                    // Boolean variables show the true or false text in the value column and an
                    // empty unit, instead of the stored 1.0 or 0.0.
                    if (var.IsBooleanVariable)
                    {
                        e.CellElement.Text = var.ValueBoolean ? Properties.Resources.String_True : Properties.Resources.String_False;
                    }
                }

            }

            if (e.CellElement.ColumnInfo.Name.ToLower().Equals("unit"))
            {
                Variable var = e.CellElement.RowInfo.DataBoundItem as Variable;
                if (var != null)
                {
                    if (var.IsBooleanVariable)
                    {
                        e.CellElement.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// ParentItems must be set before the control is shown; otherwise only the error message
        /// appears and no columns, menu or data are set up.
        /// </summary>
        private void VarMgmtCtrl_Load(object sender, EventArgs e)
        {
            if (ParentItems == null)
            {
                RadMessageBox.Show(this, "CurrentData not set. This should *NOT* happen. Please contact support!", Properties.Resources.Title_Error, MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // Columns come first so the grouping and sorting exist before the first bind; the menu
            // copies button states that are current at this point.
            this.SetColumns();
            this.SetContextMenu();
            this.RefreshVariableList();

            string srch = Properties.QuickCalcSettings.Default.VarCtrlSearchString;
            // Element mode starts with an empty search, and its later searches are not saved,
            // because tbSearch_TextChanged saves the text only in project mode.
            if (_Mode == VarMode.Element)            
            {
                srch = "";
            }
            this.tbSearch.Text = srch;


            tbValue.Focus();
        }


        /// <summary>
        /// Only a selection the user makes in the focused list is stored; changes while loading,
        /// reselecting the variable's current unit and items without a Unit are ignored.
        /// </summary>
        private void ddUnit_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (CurrentVariable == null)
            {
                return;
            }

            if (this.initActive || CurrentVariable.UnitRow == ddUnit.SelectedItem.DataBoundItem as Unit || !ddUnit.Focused) return;

            if (ddUnit.SelectedItem.DataBoundItem as Unit != null)
            {
                Cursor = Globals.QCWaitCursor;
                // Every edited variable gets the same unit, is stored and raises a change event of
                // its own.
                foreach (var variable in GetEditVariables())
                {
                    var newUnit = ddUnit.SelectedItem.DataBoundItem as Unit;
                    variable.SetUnit(newUnit);

                    this.CurrentData.UpdateEntityInDb<Variable>(variable, _ParentProject);

                    OnVarChanged?.Invoke(variable, new VarEventArgs(variable));
                    Cursor = Cursors.Default;
                }
                gvVariables.InvalidateVisibleRows();
                Cursor = Cursors.Default;
            }
        }


        private void btSaveDefault_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// System variables get the color from the settings. Other rows have their local fore color
        /// reset because the grid reuses row elements while scrolling, and a color set for a system
        /// row would otherwise show on a user row.
        /// </summary>
        private void gvVariables_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            Variable var = e.RowElement.RowInfo.DataBoundItem as Variable;
            if (var == null)
            {
                return;
            }

            if (var.IsSystemVariable)
            {
                e.RowElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorSysVariables;
                return;
            }
            e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            return;
        }

        /// <summary>
        /// Lists the users of the variable with their factor strings, elements in project mode and
        /// positions in element mode, or shows "0" when there are none; single parent only.
        /// </summary>
        private void btInfo_Click(object sender, EventArgs e)
        {
            if (CurrentVariable == null) return;  // Hack, if change _prj without change of the edit box... also: why dose this code get triggered !?!?!?
            if (initActive) return;
            if (_ParentItems.Count != 1) return;

            if (_Mode == VarMode.Project)
            {
                List<Element> calcEles = (ParentItems[0] as Project).VariableInUse(this.CurrentVariable);

                if (calcEles.Count > 0)
                {
                    string str = Environment.NewLine;
                    foreach (Element ele in calcEles)
                    {
                        str += ele.Name + " (" + ele.FactorString + ")" + Environment.NewLine;
                    }
                    RadMessageBox.Show(str, Properties.Resources.Title_Variable);
                    return;
                }
                RadMessageBox.Show("0", Properties.Resources.Title_Variable);
            }
            else if (_Mode == VarMode.Element)
            {
                List<ElementHasPosition> calcEiP = (ParentItems[0] as Element).VariableInUse(CurrentVariable, true);
                if (calcEiP.Count > 0)
                {
                    string str = Environment.NewLine;
                    foreach (var ep in calcEiP)
                    {
                        str += ep.Position.Name + " (" + ep.FactorString + ")" + Environment.NewLine;
                    }
                    RadMessageBox.Show(str, Properties.Resources.Title_Variable);
                    return;
                }
                RadMessageBox.Show("0", Properties.Resources.Title_Variable);
            }
        }

        private void tbVarDesc_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Return without modifiers calls the Leave handler; the description has already been
        /// stored on each keystroke.
        /// </summary>
        private void tbVarDesc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                tbVarDesc_Leave(null, null);
            }
        }

        /// <summary>
        /// Level 0 groups by the system flag, whose value is cast to bool to pick the System or
        /// User caption. Category groups show only the group value, and a blank category is
        /// captioned as General.
        /// </summary>
        private void gvVariables_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            if (e.Group.Level == 0)
            {
                if ((bool)e.Value)
                {
                    e.FormatString = Properties.Resources.Title_System;
                    return;
                }
                e.FormatString = Properties.Resources.Title_User;
                return;
            }
            e.FormatString = "{1}";
            if (String.IsNullOrWhiteSpace(e.Value?.ToString()))
            {
                e.Value = Properties.Resources.Title_General;
            }
        }

        /// <summary>
        /// Splits the search text at spaces; each non-blank term must appear in the name, the
        /// description or the value, and all terms must match. "len m" keeps rows that contain
        /// "len" somewhere and also "m" somewhere; double spaces yield empty terms, which are
        /// skipped.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            var strsToFind = this.tbSearch.Text.Split(' ');
            this.gvVariables.FilterDescriptors.Clear();

            CompositeFilterDescriptor andFilter = new CompositeFilterDescriptor();
            andFilter.LogicalOperator = FilterLogicalOperator.And;

            foreach (string strElement in strsToFind)
            {
                if (!String.IsNullOrWhiteSpace(strElement))
                {
                    CompositeFilterDescriptor orFilter = new CompositeFilterDescriptor { LogicalOperator = FilterLogicalOperator.Or };
                    orFilter.FilterDescriptors.Add(new FilterDescriptor("VariableName", Telerik.WinControls.Data.FilterOperator.Contains, strElement));
                    orFilter.FilterDescriptors.Add(new FilterDescriptor("Description", Telerik.WinControls.Data.FilterOperator.Contains, strElement));
                    orFilter.FilterDescriptors.Add(new FilterDescriptor("Value", Telerik.WinControls.Data.FilterOperator.Contains, strElement));
                    andFilter.FilterDescriptors.Add(orFilter);
                }
            }
            this.gvVariables.FilterDescriptors.Add(andFilter);
            // Only project mode remembers the search for the next time the control is filled.
            if (_Mode == VarMode.Project)
            {
                Properties.QuickCalcSettings.Default.VarCtrlSearchString = tbSearch.Text;
            }
        }

        private void btClearSearch_Click(object sender, EventArgs e)
        {
            this.tbSearch.Clear();
        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.tbSearch.Clear();
            }
        }

        /// <summary>
        /// Saves which top-level groups are open as bits, 1 for the first and 2 for the second,
        /// e.g. 3 when both are expanded; nothing is saved while loading or while a search filters
        /// the groups.
        /// </summary>
        private void gvVariables_GroupExpanded(object sender, GroupExpandedEventArgs e)
        {
            if (initActive || !String.IsNullOrEmpty(tbSearch.Text)) return;

            int res = 0;
            if (gvVariables.Groups[0].IsExpanded)
            {
                res = 1;
            }
            if (this.gvVariables.Groups.Count > 1)
            {
                if (gvVariables.Groups[1].IsExpanded)
                {
                    res += 2;
                }
            }
            Properties.QuickCalcSettings.Default.VarCtrlExpandStatus = res;
        }

        private void VarMgmtCtrl_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Imports variables from the first sheet of an Excel file with exactly four columns: name,
        /// value, unit and description. Project mode only; Cancel in the question aborts, Yes first
        /// deletes every non-system variable from the database.
        /// </summary>
        private void btImportVar_Click(object sender, EventArgs e)
        {
            if (_Mode != VarMode.Project)
                return;

            OpenFileDialog od = new OpenFileDialog();

            od.Filter = "Microsoft Excel (*.xls, *.xlsx)|*.xls;*.xlsx";

            if (od.ShowDialog() != DialogResult.OK)
                return;

            string path = od.FileName;

            var choice = RadMessageBox.Show(Properties.Resources.Text_DeleteUserVarsBeforeImport, "Import", MessageBoxButtons.YesNoCancel, RadMessageIcon.Question, MessageBoxDefaultButton.Button2);

            if (choice == DialogResult.Cancel)
                return;

            if (choice == DialogResult.Yes)
            {
                List<Variable> delVars = (from v in _Variables where !v.IsSystemVariable select v).ToList();
                CurrentData.RemoveEntitiesFromDb(delVars);
            }


            FileStream stream;

            try
            {
                // An unreadable file ends the import with its message; the variables deleted above
                // stay deleted.
                stream = File.Open(path, FileMode.Open, FileAccess.Read);
            }
            catch (IOException IOEx)
            {
                RadMessageBox.Show(IOEx.Message);
                return;
            }

            try
            {
                IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream);
                DataSet result = excelReader.AsDataSet(false);

                if (result == null || result.Tables.Count < 1)
                {
                    RadMessageBox.Show("No Tables found in file");
                    return;
                }

                System.Data.DataTable dtdata = result.Tables[0];
                
                if (dtdata.Columns.Count != 4)
                {
                    RadMessageBox.Show("Table must comprise of 4 columns");
                    return;
                }


                int counter = 0;
                foreach (DataRow row in dtdata.Rows)
                {
                    // Rows with a blank first cell are skipped. Name is cut to 10 characters, unit
                    // and description to 60; a value that does not parse in the current culture
                    // becomes 0.
                    if (!String.IsNullOrWhiteSpace(row[0].ToString()))
                    {
                        string name = row[0].ToString();
                        if (name.Length > 10)
                        {
                            name = name.Substring(0, 10);
                        }
                        double value;
                        Double.TryParse(row[1].ToString(), out value);
                        string unit = row[2].ToString();
                        if (unit.Length > 60)
                        {
                            unit = unit.Substring(0, 60);
                        }
                        string desc = row[3].ToString();
                        if (desc.Length > 60)
                        {
                            desc = desc.Substring(0, 60);
                        }
                        // if a system variable with the same name already exists DONT overwrite it :)                                            
                        Variable newVar = (ParentItems[0] as Project).AddVariable(name, value, out bool isUserVar);

                        if (newVar != null)
                        {
                            // Descriptions are taken for user variables only, so an existing
                            // system variable keeps its own description.
                            if ((!newVar.IsSystemVariable) | isUserVar)
                            {
                                newVar.Description = desc;
                            }
                            if (!String.IsNullOrWhiteSpace(unit))
                            {                             
                                // A unit the project does not yet know is created and stored
                                // before the variable is saved with it.
                                Unit newUnit = this._ParentProject.AddUnit(unit, out bool isUserUnit);
                                newVar.SetUnit(newUnit);
                                if (isUserUnit)
                                {
                                    CurrentData.AddEntityToDb(newUnit);
                                }
                            }

                            // New variables are inserted, existing ones updated with the imported
                            // value and unit.
                            if (isUserVar)
                            {
                                CurrentData.AddEntityToDb(newVar);
                            }
                            else
                            {
                                CurrentData.UpdateEntityInDb(newVar);
                            }

                            counter++;
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // The finally block also runs on the early returns and on errors, so the stream is
                // closed and the grid rebound in every case; the grid is rebound from _Variables
                // before the project's list is refreshed.
                stream.Close();
                this.UpdateUI();
                (ParentItems[0] as Project).RefreshVariableList();
            }
        }

        /// <summary>
        /// Stores the boolean state with Value 1.0 or 0.0 and its text, then raises a change event.
        /// </summary>
        private void ToogleBooleanStatus(bool isTrue)
        {
            double previousValue = CurrentVariable.Value;
            CurrentVariable.ValueBoolean = isTrue;
            CurrentVariable.Value = CurrentVariable.ValueBoolean ? 1.0 : 0.0;
            CurrentVariable.ValueString = CurrentVariable.Value.ToString();
            CurrentData.UpdateEntityInDb<Variable>(CurrentVariable, null);
            OnVarChanged?.Invoke(CurrentVariable, new VarEventArgs(CurrentVariable));

            // finally make sure no other var in same category is set TRUE too
            if (_Mode == VarMode.Element && isTrue)
            {
                // Collects every other boolean variable in the same category from all selected
                // elements, whatever its current value; on Yes all of them are set to false and
                // stored.
                List<Variable> otherTrueBooles = new List<Variable>();
                foreach (Element ele in ParentItems)
                {
                    foreach (var otherVar in ele.GetVariables().Where(vv=>vv.Category==CurrentVariable.Category && vv.VariableID!=CurrentVariable.VariableID && vv.IsBooleanVariable))
                    {
                        otherTrueBooles.Add(otherVar);
                    }
                }               

                if (otherTrueBooles.Count>0)
                {
                    if (RadMessageBox.Show(String.Format(Properties.Resources.Text_ChangeOtherVarsInCategoryToFalse, CurrentVariable.Category),
                                    Properties.Resources.Title_Variable, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                    {
                        foreach (var otherVar in otherTrueBooles)
                        {
                            otherVar.ValueBoolean = false;
                            otherVar.Value = 0.0;
                            otherVar.ValueString = otherVar.Value.ToString();
                            CurrentData.UpdateEntityInDb<Variable>(otherVar, null);
                            OnVarChanged?.Invoke(otherVar, new VarEventArgs(otherVar));
                        }
                    }
                }
            }

            this.gvVariables.InvalidateVisibleRows();
            // Runs the value-changed path so dependent factors and positions are recalculated with
            // the new 1.0/0.0 value. The handler reads neither sender nor e, so a null e is fine.
            // The text box is loaded with the new value first, because the handler reads from it.
            bool wasInitActive = initActive;
            initActive = true;
            tbValue.Value = CurrentVariable.Value;
            tbValue.CalcString = CurrentVariable.ValueString;
            initActive = wasInitActive;
            // In project mode the handler recalculates the factors only when the text box differs
            // from the variable's value, so the value from before the toggle is put back for it.
            CurrentVariable.Value = previousValue;
            tbValue_PropertyChanged(tbValue, null);
            // The handler returns without writing while initActive is raised, so the toggled value
            // is written back here in every case.
            CurrentVariable.Value = tbValue.Value;
        }



        /// <summary>
        /// The visible editors always follow the checkbox, also while loading; storing happens only
        /// when the user toggles the focused checkbox.
        /// </summary>
        private void cbIsBoolean_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            rbBooleanFalse.Visible = rbBooleanTrue.Visible = cbIsBoolean.Checked;
            tbValue.Visible = ddUnit.Visible = lUnit.Visible = !cbIsBoolean.Checked;

            if (CurrentVariable == null)
            {
                return;
            }

            if (initActive || !cbIsBoolean.Focused)
            {
                return;
            }            

            CurrentVariable.IsBooleanVariable=cbIsBoolean.Checked;
            // The boolean state is taken from the numeric value: 0.0 becomes false, any other
            // value such as 2.5 becomes true.
            CurrentVariable.ValueBoolean = CurrentVariable.Value == 0.0 ? false : true;
            CurrentData.UpdateEntityInDb<Variable>(CurrentVariable, null);
            OnVarChanged?.Invoke(CurrentVariable, new VarEventArgs(CurrentVariable));
            gvVariables.InvalidateVisibleRows();
            // Reloads the editors for the new kind, then runs the value path so dependents are
            // recalculated from the value the value box holds.
            gvVariables_SelectionChanged(gvVariables, null);
            tbValue_PropertyChanged(tbValue, null);            
        }

        /// <summary>
        /// Checking the false button unchecks this one and raises this handler too, which is why a
        /// focused false button is accepted as a user action.
        /// </summary>
        private void rbBooleanTrue_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (CurrentVariable == null || initActive || (!rbBooleanTrue.Focused && !rbBooleanFalse.Focused))
            {
                return;
            }
            ToogleBooleanStatus(rbBooleanTrue.IsChecked);
        }

        private void ddCategory_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CurrentVariable != null && !initActive)
                {
                    // Return stores the typed category, with empty text stored as null, then
                    // rebuilds the grid so the row moves to its new category group.
                    CurrentVariable.Category = ddCategory.Text.Length > 0 ? ddCategory.Text : null;
                    this.CurrentData.UpdateEntityInDb<Variable>(CurrentVariable, null);
                    this.OnVarChanged?.Invoke(CurrentVariable, new VarEventArgs(CurrentVariable));
                    UpdateUI(CurrentVariable.VariableName);
                }
            }
        }

        private void ddCategory_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (CurrentVariable == null || initActive)
            {
                return;
            }
            // A category picked from the list is stored as its text, without turning empty text
            // into null, and the grid is rebuilt and the variable reselected.
            CurrentVariable.Category = ddCategory.Text;
            this.CurrentData.UpdateEntityInDb<Variable>(CurrentVariable, null);
            this.OnVarChanged?.Invoke(CurrentVariable, new VarEventArgs(CurrentVariable));
            UpdateUI(CurrentVariable.VariableName);
        }
    }
}
