/*
 * Checks that parsing clipboard text with two measured values opens the paste dialog, and that the
 * value picked there becomes a formula.
 */
using System.Linq;
using System.Windows.Forms;
using QCExternals;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class RevuTests
    {
        [Fact]
        public void ValueChosenInThePasteDialogBecomesTheFormula()
        {
            // string.Format uses the current culture for the decimals, and so does the expected
            // result below, so the test holds with any decimal separator.
            string clipboard = string.Format("CD = {0} m\r\nBL = {1} cm", 89.271, 35.5);
            using (var timer = new Timer { Interval = 100 })
            {
                // While the dialog is up: the second value (in cm, so its multiplier is 0.01), a comment, OK.
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<RevuPasteDlg>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    var grid = (RadGridView)dlg.Controls.Find("gvValues", true)[0];
                    grid.CurrentRow = grid.Rows[1];
                    dlg.Controls.Find("tbComment", true)[0].Text = "BL";
                    ((RadButton)dlg.Controls.Find("btOK", true)[0]).PerformClick();
                };
                timer.Start();

                // The parse call opens the dialog, and the timer started before it is what answers
                // it.
                Assert.True(Revu.ParseClipboardTextForCalcMassDlg(clipboard, "m", out string result));
                // With a '.' separator the expected text is 35.5*0.01[BL]: the value, times its
                // unit's multiplier, with the comment in brackets.
                Assert.Equal(string.Format("{0}*{1}[BL]", 35.5, 0.01), result);
            }
        }
    }
}
