/*
 * Checks that a QCRadForm opened again under the same Name takes the bounds it had when it was
 * last closed. The first form is placed at one rectangle, moved and resized, then closed; the
 * second gets no bounds and must take the last ones. WindowPositions is restored and saved
 * afterwards, whatever the asserts do.
 */
using System.Drawing;
using System.Windows.Forms;
using QuickCalc.Properties;
using Xunit;

namespace QuickCalc.Tests
{
    public class DialogPositionTests
    {
        [Fact]
        public void DialogOpensAgainWhereItWasClosed()
        {
            var settings = QuickCalcSettings.Default;
            var oldPositions = settings.WindowPositions;
            try
            {
                using (var dlg = new QCRadForm { Name = "PositionTestDlg", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(30, 40, 300, 200) })
                {
                    dlg.Show();
                    dlg.Bounds = new Rectangle(60, 70, 320, 210);
                    dlg.Close();
                }
                using (var dlg = new QCRadForm { Name = "PositionTestDlg" })
                {
                    dlg.Show();
                    Assert.Equal(new Rectangle(60, 70, 320, 210), dlg.Bounds);
                    dlg.Close();
                }
            }
            finally
            {
                settings.WindowPositions = oldPositions;
                settings.Save();
            }
        }
    }
}
