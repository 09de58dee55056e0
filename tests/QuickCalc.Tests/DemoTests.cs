/*
 * Checks the demo and activation paths: an operation refused with an information box, and the
 * activation page's answer to a serial number that is not accepted. CloseMessageBoxOf lets a test
 * run code that blocks in a modal box by closing that box from a timer tick and reporting its
 * caption.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuickCalc.Tests
{
    public class DemoTests
    {
        // Closes the first modal window that opens while the action runs and returns its caption.
        private static string CloseMessageBoxOf(System.Action action)
        {
            string caption = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    timer.Stop();
                    caption = box.Text;
                    box.Close();
                };
                timer.Start();
                action();
            }
            return caption;
        }

        [Fact]
        public void DemoMessageIsShownAndTheOperationRefused()
        {
            var allowed = true;
            // allowed starts true, so the assert shows that IsActivatedWithDemoMessage returned
            // false.
            var caption = CloseMessageBoxOf(() => allowed = Globals.TheInstance.IsActivatedWithDemoMessage());

            Assert.False(allowed);
            Assert.Equal(Properties.Resources.Title_Info, caption);
        }

        [Fact]
        public void ActivationPageShowsTheServersRefusal()
        {
            using (var form = new Form())
            {
                var page = new ActivationCtrl();
                form.Controls.Add(page);
                form.Show();
                page.Controls.Find("tbSerialNumber", true)[0].Text = "QC30-1234-5678-9ABC";
                ((IButtonControl)page.Controls.Find("btActivate", true)[0]).PerformClick();

                // The page must show the no-license text, and Activation must stay not activated.
                Assert.Equal(Properties.Resources.Text_Activation_NoLicense, page.Controls.Find("lActivationResult", true)[0].Text);
                Assert.False(Globals.TheInstance.Activation.IsActivated);
            }
        }
    }
}
