/*
 * Checks that a formula which cannot be calculated turns the box red and leaves the previous value
 * in place.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class CalcTextBoxTests
    {
        [Fact]
        public void FormulaThatDoesNotCalculateTurnsTheBoxRedAndKeepsTheValue()
        {
            using (var form = new Form())
            {
                var box = new CalcTextBox { Value = 4 };
                form.Controls.Add(box);
                form.Show();
                var input = (RadTextBox)box.Controls.Find("tbInput", true)[0];
                // The RadTextBox wraps a native TextBox; the key handling and the colour are on
                // that inner control.
                TextBox native = input.TextBoxElement.TextBoxItem.TextBoxControl;
                input.Text = "3+*";
                // Enter in the box takes the formula.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(native, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal(Color.Red, native.BackColor);
                // The value set before, 4, survives the failed entry "3+*".
                Assert.Equal(4, box.Value);
            }
        }
    }
}
