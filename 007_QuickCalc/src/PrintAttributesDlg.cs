using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;

namespace QuickCalc
{
    /// <summary>
    /// The current project's print attributes: the values its reports take for their parameters.
    /// The templates' parameters are taken into the project first, as the preview does, so every
    /// parameter a report asks for is listed. Values are kept as text, the way
    /// QCReportHelper.ImportReportParametersInDb reads them back; each is edited with the editor
    /// of its type, and all are saved when the dialog closes.
    /// </summary>
    public partial class PrintAttributesDlg : RadForm
    {
        private QCCurrentData _CurData;
        private PrintParameter _CurParameter;

        public PrintAttributesDlg(QCCurrentData curData)
        {
            InitializeComponent();
            this.LoadToolTips(false);

            _CurData = curData;
            QCReportHelper.ImportAllReportParameters(_CurData, false);
            SetColumns();
            BindParameters();
        }

        private void SetColumns()
        {
            var col = new GridViewTextBoxColumn(Properties.Resources.Title_Name);
            col.FieldName = "Text";
            col.Width = 200;
            gvParameters.Columns.Add(col);

            col = new GridViewTextBoxColumn(Properties.Resources.Title_Value);
            col.FieldName = "Value";
            gvParameters.Columns.Add(col);

            gvParameters.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        }

        private void BindParameters()
        {
            _CurParameter = null;
            gvParameters.DataSource = null;
            gvParameters.DataSource = _CurData.CurrentProject.PrintParameters.OrderBy(p => p.PrintParameterID).ToList();
            gvParameters_SelectionChanged(null, null);
        }

        private void gvParameters_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // A parameter without a caption is shown by its name.
            if (e.Column.FieldName == "Text" && e.Row.DataBoundItem is PrintParameter par && string.IsNullOrWhiteSpace(par.Text))
                e.CellElement.Text = par.PrintParameterID;
        }

        private void gvParameters_SelectionChanged(object sender, EventArgs e)
        {
            // The editors are filled before the parameter is set, so their change handlers do not
            // write the values back.
            _CurParameter = null;
            var par = gvParameters.CurrentRow?.DataBoundItem as PrintParameter;
            edValueBool.Visible = edValueDateTime.Visible = edValueNumber.Visible = edValueString.Visible = false;
            if (par == null)
                return;

            switch (par.ParameterType)
            {
                case ProjectAttributeType.Boolean:
                    edValueBool.Visible = true;
                    bool.TryParse(par.Value, out bool boolValue);
                    edValueBool.Checked = boolValue;
                    break;

                case ProjectAttributeType.DateTime:
                    edValueDateTime.Visible = true;
                    edValueDateTime.Value = DateTime.TryParse(par.Value, out DateTime dateValue) ? dateValue : DateTime.Now;
                    break;

                case ProjectAttributeType.Double:
                case ProjectAttributeType.Integer:
                    edValueNumber.Visible = true;
                    edValueNumber.DecimalPlaces = par.ParameterType == ProjectAttributeType.Double ? 3 : 0;
                    double.TryParse(par.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out double numberValue);
                    edValueNumber.Value = (decimal)numberValue;
                    break;

                default:
                    edValueString.Visible = true;
                    edValueString.Text = par.Value ?? "";
                    break;
            }
            _CurParameter = par;
        }

        private void SetValue(string value)
        {
            if (_CurParameter == null)
                return;
            _CurParameter.Value = value;
            gvParameters.MasterTemplate.Refresh();
        }

        private void edValueBool_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            SetValue(edValueBool.Checked.ToString());
        }

        private void edValueDateTime_ValueChanged(object sender, EventArgs e)
        {
            SetValue(edValueDateTime.Value.ToString());
        }

        /// <summary>
        /// An integer is stored without decimals: 3.9 becomes 3.
        /// </summary>
        private void edValueNumber_ValueChanged(object sender, EventArgs e)
        {
            if (_CurParameter?.ParameterType == ProjectAttributeType.Integer)
                SetValue(((int)edValueNumber.Value).ToString());
            else
                SetValue(((double)edValueNumber.Value).ToString());
        }

        private void edValueString_TextChanged(object sender, EventArgs e)
        {
            SetValue(edValueString.Text);
        }

        /// <summary>
        /// Deletes the project's print attributes and takes the templates' defaults again.
        /// </summary>
        private void btReset_Click(object sender, EventArgs e)
        {
            QCReportHelper.ImportAllReportParameters(_CurData, true);
            BindParameters();
        }

        private void PrintAttributesDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            _CurData.UpdateEntitiesInDb(_CurData.CurrentProject.PrintParameters.ToList());
        }
    }
}
