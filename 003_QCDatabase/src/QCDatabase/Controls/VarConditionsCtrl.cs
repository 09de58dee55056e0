/*
 * A user control that edits the list of variable conditions on the current parent item, which only
 * takes effect when that item is an ElementHasPosition. The grid lists the conditions, and the
 * editors below it (variable, operator, value, or True/False radios for boolean variables) show
 * the selected row. Each user edit is written into that condition, pushed through UpdateCondition,
 * and then persisted by SaveData. SaveData also rebinds the grid, reselects the same condition by
 * ID and refreshes the active/inactive labels. The variable, operator, checkbox and radio handlers
 * act only when their control has focus, so filling the editors from code does not write values
 * back through them.
 */
using QCDatabase.Entities;
using QuickCalc;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI;

namespace QCDatabase.Controls
{
    public partial class VarConditionsCtrl : UserControl
    {
        /// <summary>
        /// Any QCDbItem can be assigned, but loading, adding and saving conditions only happen when
        /// it is an ElementHasPosition.
        /// </summary>
        QCDbItem _ParentItem;

        public QCDbItem ParentItem
        {
            get
            {
                return _ParentItem;
            }
            // Pending state is saved to the old item without notification before the swap, because
            // SaveData reads _ParentItem. The dropdown and grid are then rebuilt for the new item,
            // in that order, since both read the new value.
            set
            {
                if (_ParentItem != null)
                {
                    SaveData(false);
                }
                _ParentItem = value;
                FillVariableDropDown();
                FillGridView();
            }
        }
        public VarConditionsCtrl()
        {
            InitializeComponent();

            this.LoadToolTips("VarConditionsCtrl");

            ddOperator.Items.Clear();
            // Only enum members with a non-negative numeric value are offered as operators; each
            // is shown by its description and carries the enum value as its data.
            foreach (Comparator cmp in Enum.GetValues(typeof(Comparator)))
            {
                if ((int)cmp >= 0)
                    ddOperator.Items.Add(new RadListDataItem(cmp.GetDescription(), cmp));
            }
            ddOperator.SelectedIndex = 0;

            gvConditions.SelectionChanged += GvConditions_SelectionChanged;
            gvConditions.CellFormatting += GvConditions_CellFormatting;
            gvConditions.RowFormatting += GvConditions_RowFormatting;
            cValue.KeyUp += CValue_KeyUp;

            // The True/False radios stay hidden until a boolean variable is chosen, and then they
            // replace the operator list and value box.
            rbBooleanTrue.Visible = rbBooleanFalse.Visible = false;
            rbBooleanFalse.Text = QuickCalc.Properties.Resources.String_False;
            rbBooleanTrue.Text = QuickCalc.Properties.Resources.String_True;
        }

        /// <summary>
        /// Colors each row by evaluating its condition now: light green when CheckConditionIsTrue
        /// holds, otherwise the inactive color from the QuickCalc settings.
        /// </summary>
        private void GvConditions_RowFormatting(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e)
        {
            var item = e.RowElement.RowInfo.DataBoundItem as QCVariableCondition;
            if (item != null)
            {
                if (item.CheckConditionIsTrue())
                    e.RowElement.ForeColor = Color.LightGreen;
                else
                    e.RowElement.ForeColor = QuickCalc.Properties.QuickCalcSettings.Default.MainFormColorInactiveElementPosition;
            }
        }

        /// <summary>
        /// Persists the parent's conditions through SaveEntityValueChange. The factory passes a new
        /// ElementHasPosition holding only Conditions and UseConditions, or only UseConditions when
        /// Conditions is null, and notify is forwarded unchanged. It then refreshes the active
        /// labels and restores the grid.
        /// </summary>
        private void SaveData(bool notify = true)
        {
            ElementHasPosition elePos = _ParentItem as ElementHasPosition;
            if (elePos != null)
            {
                if (elePos.Conditions != null)
                {
                    elePos.Project.CurrentData.SaveEntityValueChange(elePos, elePos.Project, (c) => new ElementHasPosition() { Conditions = elePos.Conditions, UseConditions = elePos.UseConditions }, notify);
                }
                else
                {
                    elePos.Project.CurrentData.SaveEntityValueChange(elePos, elePos.Project, (c) => new ElementHasPosition() { UseConditions = elePos.UseConditions }, notify);
                }
                lActive.Visible = elePos.IsActive;
                lInActive.Visible = !elePos.IsActive;
            }
            // The selected condition's ID is taken before DataSource is reassigned, so the loop
            // below can make that same condition the current row again. If no row was selected,
            // currentID is null and nothing is reselected.
            Guid? currentID = (gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition)?.VarConditionID;
            ElementHasPosition pos = _ParentItem as ElementHasPosition;
            if (pos != null)
                gvConditions.DataSource = pos.ConditionsList;
            foreach (GridViewRowInfo gvRow in gvConditions.Rows)
            {
                Guid iD = (gvRow.DataBoundItem as QCVariableCondition).VarConditionID;
                if (currentID != null && iD == currentID)
                {
                    gvConditions.CurrentRow = gvRow;
                    break;
                }
            }
        }

        /// <summary>
        /// Return moves focus to the grid. Up and Down also move focus there and resend the key, so
        /// the grid selection moves one row while the user is typing a value.
        /// </summary>
        private void CValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                gvConditions.Focus();

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                gvConditions.Focus();
                string key = "{UP}";
                if (e.KeyCode == Keys.Down)
                    key = "{DOWN}";
                SendKeys.Send(key);
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Each cell's font size comes from the global grid setting. Boolean variables get special
        /// text: the comparator column shows "=", and the value column shows True when Value &gt;
        /// 0. For example, 1 shows True and 0 shows False. The numeric value is not changed.
        /// </summary>
        private void GvConditions_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.Font = new Font(e.CellElement.Font.Name, QuickCalc.Globals.TheInstance.GridView_FontSize);

            if (e.Column.Name.ToLower().Equals("comparator"))
            {
                var comp = e.Row.DataBoundItem as QCVariableCondition;
                if (comp != null)
                {
                    e.CellElement.Text = comp.Comparator.GetDescription();

                    var var = comp.Variable;
                    if (var != null && var.IsBooleanVariable)
                        e.CellElement.Text = "=";
                }
            }
            if (e.Column.Name.ToLower().Equals("value"))
            {
                var val = e.Row.DataBoundItem as QCVariableCondition;
                if (val != null)
                {
                    var var = val.Variable;
                    if (var != null && var.IsBooleanVariable)
                        e.CellElement.Text = val.Value > 0 ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False;
                }
            }
        }

        /// <summary>
        /// Copies the selected condition into the editors. The variable and operator handlers
        /// return when their control lacks focus, so this copy does not write back through them.
        /// For a boolean variable, the radios replace the value box and operator list, and True is
        /// checked when Value &gt; 0.
        /// </summary>
        private void GvConditions_SelectionChanged(object sender, EventArgs e)
        {
            QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
            if (comp != null)
            {
                ddVariable.SelectedValue = comp.Variable;
                ddOperator.SelectedValue = comp.Comparator;
                cValue.Value = comp.Value;
                cValue.CalcString = comp.ValueString;
                Variable var = comp.Variable;
                if (var != null)
                {
                    rbBooleanTrue.Visible = rbBooleanFalse.Visible = var.IsBooleanVariable;
                    cValue.Visible = ddOperator.Visible = !var.IsBooleanVariable;
                    if (var.IsBooleanVariable)
                    {
                        rbBooleanTrue.IsChecked = comp.Value > 0;
                        rbBooleanFalse.IsChecked = !rbBooleanTrue.IsChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the variable list from the element's variables, each item carrying the Variable
        /// object as its value. It also syncs the use-conditions checkbox and the active/inactive
        /// labels with the element.
        /// </summary>
        private void FillVariableDropDown()
        {
            ddVariable.Items.Clear();
            ElementHasPosition ele = ParentItem as ElementHasPosition;
            if (ele != null)
            {
                foreach (Variable var in ele.Element.GetVariables())
                {
                    ddVariable.Items.Add(new RadListDataItem(var.ToString(), var));
                }
                cbUseConditions.Checked = ele.UseConditions;

                lActive.Visible = ele.IsActive;
                lInActive.Visible = !ele.IsActive;

            }
            ddVariable.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the three columns. Their FieldName strings bind to QCVariableCondition
        /// properties, and the formatting handler matches column names "comparator" and "value" in
        /// lowercase. The comparator and value columns have fixed widths of 25 and 75, values show
        /// three decimals, and the variable column fills the remaining width.
        /// </summary>
        private void FillGridView()
        {
            gvConditions.DataSource = null;
            gvConditions.Columns.Clear();

            GridViewDataColumn col;
            col = new GridViewTextBoxColumn()
            {
                FieldName = "Variable",
                HeaderText = QuickCalc.Properties.Resources.Title_Variable
            };
            gvConditions.Columns.Add(col);
            col = new GridViewTextBoxColumn()
            {
                FieldName = "Comparator",
                HeaderText = "?",
                MinWidth = 25,
                MaxWidth = 25
            };
            gvConditions.Columns.Add(col);
            col = new GridViewDecimalColumn()
            {
                FieldName = "Value",
                FormatString = "{0:N3}",
                HeaderText = QuickCalc.Properties.Resources.Title_Value,
                MinWidth = 75,
                MaxWidth = 75
            };
            gvConditions.Columns.Add(col);
            gvConditions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            ElementHasPosition pos = _ParentItem as ElementHasPosition;
            if (pos != null)
                gvConditions.DataSource = pos.ConditionsList;
        }

        /// <summary>
        /// Adds an Equals condition seeded with the variable's current value. A boolean variable
        /// uses 1 or 0 from ValueBoolean, so a boolean that is currently true yields "= 1". Adding
        /// a condition also turns UseConditions on for the element and ticks the checkbox.
        /// </summary>
        public void AddCondition(Variable var)
        {
            var newCond = new QCVariableCondition(var, Comparator.Equals, var.IsBooleanVariable
                ? (var.ValueBoolean ? 1 : 0) : var.Value, var.ValueString);

            ElementHasPosition elePos = _ParentItem as ElementHasPosition;
            if (elePos != null)
            {
                elePos.AddCondition(newCond);
                elePos.UseConditions = true;
            }
            // When the grid shows no rows it is rebuilt first; SaveData then rebinds it to the
            // updated list.
            if (gvConditions.RowCount == 0)
                FillGridView();
            cbUseConditions.Checked = true;
            SaveData();
        }

        /// <summary>
        /// Builds a condition from the current editor values: selected variable, operator, value
        /// and its calc string.
        /// </summary>
        private void btAddCondition_Click(object sender, EventArgs e)
        {
            Variable var = ddVariable.SelectedValue as Variable;
            if (var != null)
            {
                if (ddOperator.SelectedValue is Comparator cmp)
                {
                    QCVariableCondition newCond = new QCVariableCondition(var, cmp, cValue.Value, cValue.CalcString);

                    ElementHasPosition pos = _ParentItem as ElementHasPosition;
                    if (pos != null)
                    {
                        pos.AddCondition(newCond);
                        pos.UseConditions = true;
                    }
                    if (gvConditions.RowCount == 0)
                        FillGridView();
                    cbUseConditions.Checked = true;
                    SaveData();
                    return;
                }
            }
            // Reached whenever no Variable is selected or the operator value is not a Comparator,
            // and it shows the no-variables message in both cases.
            RadMessageBox.Show(QuickCalc.Properties.Resources.Text_NoVariablesDefinedInElement);
        }

        /// <summary>
        /// The editor visibility follows every selection change, including ones made in code.
        /// Writing the variable into the selected condition happens only for user changes.
        /// </summary>
        private void ddVariable_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            Variable var = ddVariable.SelectedValue as Variable;
            if (var != null)
            {
                rbBooleanTrue.Visible = rbBooleanFalse.Visible = var.IsBooleanVariable;
                cValue.Visible = ddOperator.Visible = !var.IsBooleanVariable;
                if (var.IsBooleanVariable)
                {
                    rbBooleanTrue.IsChecked = cValue.Value > 0;
                    rbBooleanFalse.IsChecked = !rbBooleanTrue.IsChecked;
                }
            }

            // Without focus the change came from code (filling or syncing), so nothing is written
            // back.
            if (!ddVariable.ContainsFocus)
                return;

            QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
            if (comp != null)
            {
                comp.Variable = (Variable)ddVariable.SelectedValue;
                ElementHasPosition pos = _ParentItem as ElementHasPosition;
                if (pos != null)
                    pos.UpdateCondition(comp, true);
            }
            SaveData();
        }
        /// <summary>
        /// Only a user change of the operator updates the selected condition; changes made in code
        /// stop here.
        /// </summary>
        private void ddOperator_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (!ddOperator.ContainsFocus)
                return;

            QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
            if (comp != null)
            {
                comp.Comparator = (Comparator)ddOperator.SelectedValue;
                ElementHasPosition pos = _ParentItem as ElementHasPosition;
                if (pos != null)
                    pos.UpdateCondition(comp, true);
            }
            SaveData();
        }

        /// <summary>
        /// Unlike the other editors this has no focus check. Any property change copies Value and
        /// CalcString into the selected condition, and SaveData runs even when no row is selected.
        /// </summary>
        private void cValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
            if (comp != null)
            {
                comp.Value = cValue.Value;
                comp.ValueString = cValue.CalcString;
                ElementHasPosition pos = _ParentItem as ElementHasPosition;
                if (pos != null)
                    pos.UpdateCondition(comp, true);
            }
            SaveData();
        }

        /// <summary>
        /// Removes the selected condition. Once the list reaches zero entries, conditions are
        /// switched off on both the element and the checkbox. A null list does not count as empty
        /// here.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
            if (comp != null)
            {
                ElementHasPosition pos = _ParentItem as ElementHasPosition;
                if (pos != null)
                {
                    pos.RemoveCondition(comp);
                    if (pos.ConditionsList?.Count == 0)
                    {
                        pos.UseConditions = false;
                        cbUseConditions.Checked = false;
                    }
                }
            }
            SaveData();
        }

        /// <summary>
        /// Acting only when the checkbox has focus keeps the code-driven Checked assignments
        /// elsewhere from saving through this handler.
        /// </summary>
        private void cbUseConditions_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (cbUseConditions.Focused)
            {
                ElementHasPosition pos = _ParentItem as ElementHasPosition;
                if (pos != null)
                    pos.UseConditions = cbUseConditions.Checked;
                SaveData();
            }
        }

        /// <summary>
        /// Only rbBooleanTrue raises this event, but focus on either radio is accepted, so clicking
        /// False, which turns True off, is handled too. The condition stores 1 or 0, and
        /// ValueString becomes "1" or "0".
        /// </summary>
        private void rbBooleanTrue_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (rbBooleanFalse.Focused || rbBooleanTrue.Focused)
            {
                QCVariableCondition comp = gvConditions.CurrentRow?.DataBoundItem as QCVariableCondition;
                if (comp != null)
                {
                    comp.Value = rbBooleanTrue.IsChecked ? 1 : 0;
                    comp.ValueString = comp.Value.ToString();
                    ElementHasPosition pos = _ParentItem as ElementHasPosition;
                    if (pos != null)
                        pos.UpdateCondition(comp, true);
                }
                SaveData();
            }
        }
    }
}
