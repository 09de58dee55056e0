/*
 * Turns copied measurement text into a calculator expression. The text is split into lines, and
 * each line that parses becomes a RevuValue. RevuPasteDlg lists those values so the user can pick
 * one. On OK the result is "value*multiplier", with "[comment]" added when a comment is given. The
 * comment and multiplier text are saved to the app settings, which the dialog loads again the next
 * time it opens.
 */
using QuickCalc.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;


namespace QCExternals
{
    /// <summary>
    /// Contains logic to handle the paste of the clipboard value into Calculator from the Revu capture function
    /// Revu clipboard value: 
    /// CD = 89.271 m
    /// LK = 351.99 m
    /// BL = 35.5 m
    /// </summary>
    public static class Revu
    {
        public static bool ParseClipboardTextForCalcMassDlg(string text, string calcUnit, out string result)
        {
            result = "";
            // Splitting on '\r' and then trimming '\n' from each piece handles both CRLF and CR
            // line endings.
            var lines = text.Split('\r');

            var vals = new List<RevuValue>();
            if (lines.Length == 0)
                return false;
            foreach (var line in lines)
            {
                var tmp = line.Trim('\n').Trim('\r');
                var val = new RevuValue();
                if (ParseSingleLine(tmp, out val))
                    vals.Add(val);
            }


            if (vals.Count > 0)
            {

                var pasteWin = new RevuPasteDlg(vals, calcUnit);

                if (pasteWin.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    var selectedValue = pasteWin.SelectedValue;
                    // The chained assignment saves the dialog's comment text to the settings and
                    // also keeps it in a local variable.
                    var comment = QuickCalc.Properties.QuickCalcSettings.Default.App_LU_External_Comment = pasteWin.tbComment.Text;
                    var mult = QuickCalc.Properties.QuickCalcSettings.Default.App_LU_External_Multiplicator = pasteWin.ddMultiplicator.Text;

                    // When the multiplier text is blank, the factor stays at 1.
                    var multValue = 1.0;
                    if (!string.IsNullOrWhiteSpace(mult))
                        double.TryParse(mult, out multValue);

                    // Both numbers are formatted with the current culture. For example, value 12.5
                    // and multiplier 1000 give "12.5*1000" under a culture that uses a dot as the
                    // decimal separator.
                    result = string.Format("{0}*{1}", selectedValue.Value, multValue);

                    if (!string.IsNullOrWhiteSpace(comment))
                        result += "[" + comment + "]";
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Parses a single line of the form "Desc = number unit" or "number unit". For "CD = 89.271
        /// m", the description is "CD", the text "89.271" goes to double.TryParse under the current
        /// culture, and the unit is "m". It returns false for an empty line, for more or fewer than
        /// one '=', or when the number part does not parse.
        /// </summary>
        private static bool ParseSingleLine(string line, out RevuValue val)
        {
            val = new RevuValue();
            if (string.IsNullOrEmpty(line))
                return false;
            // The description part is only looked for when the line starts with a letter, so a
            // line such as "12 m" has no description.
            if (System.Char.IsLetter(line[0]))
            {
                var pos = line.Split('=');
                if (pos.Length != 2)
                    return false;

                val.Description = pos[0].Trim();
                line = pos[1];
            }
            else
                val.Description = "";

            var data = line.Trim().Split(' ');
            if (data.Length < 1)
                return false;
            var value = 0.0;
            if (double.TryParse(data[0].Trim(), out value))
                val.Value = value;
            else
                return false;

            // Only the first token after the number is kept as the unit, and any further text is
            // dropped.
            if (data.Length > 1)
                val.Unit = data[1].Trim();
            else
                val.Unit = "";

            return true;
        }


    }

    /// <summary>
    /// Class to handle a single external value
    /// </summary>
    public class RevuValue
    {
        public string Description { get; set; }
        public double Value { get; set; }
        public string Unit { get; set; }

        public RevuValue(string desc, double val, string unit)
        {
            Description = desc;
            Value = val;
            Unit = unit;
        }

        public RevuValue()
        {
            Description = "";
            Value = 0;
            Unit = "";
        }

    }
}
