/*
 * Checks the formula dialog: typed text is evaluated on OK while its bracketed note is kept, and
 * project variables count only while AllowVariables is on.
 */
using System.Windows.Forms;
using QCDatabase.Entities;
using Xunit;

namespace QuickCalc.Tests
{
    public class CalcMassDlgTests
    {
        [Fact]
        public void FormulaTypedInGivesItsValueOnOK()
        {
            using (var dlg = new CalcMassDlg(null, "1"))
            {
                dlg.Show();
                // The bracketed part is a note: 2*(3+4) gives 14, yet CalcString keeps the whole
                // text.
                dlg.Controls.Find("tbCalcString", true)[0].Text = "2*(3+4) [two rooms]";
                ((IButtonControl)dlg.Controls.Find("btOK", true)[0]).PerformClick();

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(14, dlg.ResultValue);
                Assert.Equal("2*(3+4) [two rooms]", dlg.CalcString);
            }
        }

        [Fact]
        public void ProjectVariablesCountOnlyWhereAllowed()
        {
            var prj = new Project();
            var nfl = new Variable { Value = 12.5 };
            nfl.SetProject(prj);
            nfl.SetParentItem(prj);
            nfl.VariableName = "NFL";
            prj.Variables.Add(nfl);

            // With NFL at 12.5, "{NFL}*2" gives 25 at construction, before any OK.
            using (var dlg = new CalcMassDlg(prj, prj, null, "{NFL}*2", true))
            {
                Assert.Equal(25, dlg.ResultValue);
                // With variables off, the same formula cannot be taken, so OK is disabled.
                dlg.AllowVariables = false;
                Assert.False(dlg.Controls.Find("btOK", true)[0].Enabled);
            }
        }
    }
}
