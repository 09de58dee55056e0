/*
 * Checks the text editor. RTF passed through two editors keeps its plain text and its bold run,
 * and a size typed into the private font-size box resizes the selected text.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class TextEditControlTests
    {
        [Fact]
        public void FormattedRtfComesBackWithItsTextAndBold()
        {
            var editor = new TextEditControl { RtfText = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs24 plain \b bold\b0\par second\par}" };
            // The second editor is fed the first editor's output, so the test covers a full round
            // trip and not only the first load.
            var again = new TextEditControl { RtfText = editor.RtfText };

            Assert.Equal("plain bold\nsecond", again.PlainText);
            using (var box = new RichTextBox { Rtf = again.RtfText })
            {
                // Going by the plain text asserted above, characters 6 to 9 are "bold" and
                // characters 0 to 4 are "plain".
                box.Select(6, 4);
                Assert.True(box.SelectionFont.Bold);
                box.Select(0, 5);
                Assert.False(box.SelectionFont.Bold);
            }
        }

        /// <summary>A font size typed into the size box is applied to the selected text.</summary>
        [Fact]
        public void TypedFontSizeIsAppliedToTheSelection()
        {
            var editor = new TextEditControl { RtfText = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs24 text\par}" };
            var box = ((RadRichTextEditor)editor.Controls.Find("rtBox", true).Single()).RichTextBoxElement.TextBox;
            box.SelectAll();
            // ddFontSize is private, so it is reached by reflection. Setting its Text stands in
            // for typing a size.
            var size = (CommandBarDropDownList)typeof(TextEditControl).GetField("ddFontSize", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            size.Text = "20";
            Assert.Equal(20f, box.SelectionFont.SizeInPoints);
        }
    }
}
