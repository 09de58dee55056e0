/*
 * Shows the parsed values in a read-only, single-select grid and restores the last multiplier and
 * comment from the settings. Each time the selection changes, it shows the row's unit, a
 * conversion factor from CalcHelper.GetMultiplicator and the converted value. After OK, Revu reads
 * SelectedValue, tbComment and ddMultiplicator to build its result.
 */
using System;
using System.Collections.Generic;

namespace QCExternals
{
    /// <summary>
    /// Form to present the external values and let the user select one of them
    /// </summary>
    public partial class RevuPasteDlg : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Get the selected RevuValue
        /// </summary>
        public RevuValue SelectedValue
        {
            // Returns null when no row is current or the bound item is not a RevuValue.
            get
            {
                if (gvValues.CurrentRow == null || gvValues.CurrentRow.DataBoundItem == null ||
                    !(gvValues.CurrentRow.DataBoundItem is RevuValue))
                    return null;
                else
                    return gvValues.CurrentRow.DataBoundItem as RevuValue;
            }
        }
        /// <summary>
        ///  Ctor for RevuPasteDlg
        /// </summary>
        /// <param name="vals"></param>
        /// <param name="calcUnit"></param>
        public RevuPasteDlg(List<RevuValue> vals, string calcUnit)
        {
            InitializeComponent();

            QuickCalc.FormExtenstions.LoadToolTips(this, false);

            gvValues.DataSource = vals;
            gvValues.ReadOnly = true;
            gvValues.MultiSelect = false;
            gvValues.EnableGrouping = false;
            // The headers are set by position, so the generated columns must follow the property
            // order of RevuValue: Description, Value, Unit.
            gvValues.Columns[0].HeaderText = QuickCalc.Properties.Resources.Title_Name;
            gvValues.Columns[1].HeaderText = QuickCalc.Properties.Resources.Title_Factor;
            gvValues.Columns[2].HeaderText = QuickCalc.Properties.Resources.Title_Unit;
            gvValues.AllowAutoSizeColumns = true;
            gvValues.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            lCalcUnitValue.Text = lResultUnit.Text = calcUnit;
            // These entries use a comma as the decimal separator, and Revu later parses the chosen
            // text under the current culture.
            ddMultiplicator.Items.Add("0,001");
            ddMultiplicator.Items.Add("0,01");
            ddMultiplicator.Items.Add("0,1");
            ddMultiplicator.Items.Add("1");
            ddMultiplicator.Items.Add("10");
            ddMultiplicator.Items.Add("100");
            ddMultiplicator.Items.Add("1000");
            ddMultiplicator.Text = QuickCalc.Properties.QuickCalcSettings.Default.App_LU_External_Multiplicator;
            tbComment.Text = QuickCalc.Properties.QuickCalcSettings.Default.App_LU_External_Comment;

            // Runs the handler once for the row that starts out current. When that row exists, the
            // computed factor replaces the multiplier restored just above.
            gvValues_SelectionChanged(null, null);
        }

        private void gvValues_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedValue == null)
                return;

            lMeasurementUnitValue.Text = SelectedValue.Unit;
            double mult = QuickCalc.CalcHelper.GetMultiplicator(SelectedValue.Unit, lCalcUnitValue.Text);
            // The factor is written with the current culture, the same culture that Revu later
            // uses to parse it.
            ddMultiplicator.Text = mult.ToString();
            // For example, Value 2.5 with a factor of 1000 shows 2500 here.
            lResultValue.Text = (SelectedValue.Value * mult).ToString();
        }
    }
}
