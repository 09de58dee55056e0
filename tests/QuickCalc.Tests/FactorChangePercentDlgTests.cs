/*
 * Drives the percent-change dialog for the factor "2*x" from a timer while ShowDialog blocks. It
 * then checks that the result string and the example label both hold the old factor in brackets
 * times the new multiplier.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class FactorChangePercentDlgTests
    {
        [Fact]
        public void PercentChangeEnteredInTheDialogGivesTheNewFactor()
        {
            using (var dlg = new FactorChangePercentDlg("2*x"))
            using (var timer = new Timer { Interval = 100 })
            {
                // While the dialog is up: 15 %, the old factor dropped, OK.
                timer.Tick += (s, e) =>
                {
                    // Stopping first keeps the tick from firing a second time while the OK click
                    // is closing the dialog.
                    timer.Stop();
                    ((RadDropDownList)dlg.Controls.Find("ddKeepOldFactor", true)[0]).SelectedIndex = 2;
                    ((RadSpinEditor)dlg.Controls.Find("seValue", true)[0]).Value = 15;
                    ((RadButton)dlg.Controls.Find("btOK", true)[0]).PerformClick();
                };
                timer.Start();

                // ShowDialog runs a modal message loop, and that loop is what lets the timer's
                // tick run while this line waits.
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                // 15 % becomes the multiplier 1.15 (1 + 15/100), appended after the bracketed old
                // factor.
                Assert.Equal("(2*x) * " + 1.15M, dlg.ResultString);
                Assert.Equal(dlg.ResultString, dlg.Controls.Find("lExample", true)[0].Text);
            }
        }
    }
}
