using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;

namespace QuickCalc
{
    /// <summary>
    /// Sets the relation between the prices of all positions and their formulas at once, in the
    /// current catalogue and/or project: either every price is calculated again from its formula,
    /// or every formula is replaced by its price as a plain number. With price groups in use this
    /// can be limited to the price set each position currently shows.
    /// </summary>
    public partial class CalcStringValueRelationDlg : RadForm
    {
        private QCCurrentData _CurData;

        public CalcStringValueRelationDlg(QCCurrentData curData)
        {
            InitializeComponent();
            this.LoadToolTips(false);

            _CurData = curData;
            cbCatalogue.Enabled = cbCatalogue.Checked = _CurData.CurrentCatalogue != null;
            cbProject.Enabled = cbProject.Checked = _CurData.CurrentProject != null;
            cbOnlyCurrentPriceSet.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            rbValuesFromCalcStrings.IsChecked = true;
        }

        private void Selection_Changed(object sender, EventArgs e)
        {
            btOK.Enabled = cbCatalogue.Checked || cbProject.Checked;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Cursor = Globals.QCWaitCursor;
            if (cbCatalogue.Checked)
                ApplyToPositions(_CurData.CurrentCatalogue);
            if (cbProject.Checked)
                ApplyToPositions(_CurData.CurrentProject);
            Cursor = Cursors.Default;
        }

        private void ApplyToPositions(Project prj)
        {
            bool onlyCurrentPriceSet = cbOnlyCurrentPriceSet.Visible && cbOnlyCurrentPriceSet.Checked;
            foreach (Position pos in prj.Positions)
            {
                if (rbValuesFromCalcStrings.IsChecked)
                    pos.RecalculatePricesFromCalcStrings(onlyCurrentPriceSet);
                else
                    pos.OverwritePriceCalcStringsWithValues(onlyCurrentPriceSet);
            }
            // The price sets are rows of their own, so they are saved beside the positions.
            _CurData.UpdateEntitiesInDb(prj.Positions.ToList(), prj);
            _CurData.UpdateEntitiesInDb(prj.Positions.SelectMany(p => p.PositionsPrices).ToList(), prj);
        }
    }
}
