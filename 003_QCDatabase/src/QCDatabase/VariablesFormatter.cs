/*
 * Supplies custom format codes for Variable arguments in composite formatting, such as
 * string.Format(new VariablesFormatter(), "{0:U2}", v). The first letter of the format selects the
 * output: the value, the value with its unit, the unit, the description, or text gated on a true
 * boolean. Arguments that are not Variables go through their normal IFormattable formatting. A
 * "*factor" suffix scales the value before it is formatted as a number.
 */
using System;
using System.Globalization;
using System.Linq;
using QCDatabase.Entities;

namespace QCDatabase
{
    public class VariablesFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            // Returning itself only for ICustomFormatter is what makes String.Format route every
            // argument through Format.
            if (formatType == typeof(ICustomFormatter))
                return this;

            return null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Only the first character picks the case; a null or empty format falls to the default
            // case, which gives general number formatting.
            string fstart = string.Empty;
            if (!string.IsNullOrEmpty(format))
                fstart = format.Length > 1 ? format.Substring(0, 1) : format;

            Variable variable = arg as Variable;
            if (variable == null)
                return HandleOtherFormats(format, arg);
            
            double value = variable.Value;
            // check for multiplicator
            if ((format != null) && format.Contains('*'))
            {
                // split and check
                string[] formatSplit = format.Split('*');
                // Only a single '*' is handled. "N2*100" becomes the format "N2" with the value
                // multiplied by 100. A comma in the factor is read as a decimal point, so "*0,5"
                // halves the value. A factor that cannot be parsed leaves the value unscaled, but
                // it is still removed from the format.
                if (formatSplit.Length == 2)
                {
                    format = formatSplit[0];
                    if (double.TryParse(formatSplit[1].Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var mult))
                        value *= mult;
                }
            }
            // fstart was taken before the split, so the multiplier never changes which case runs.
            switch (fstart.ToUpper())
            {
                // Return number/value
                case "N":
                    // Boolean variables print the localized true or false text instead of a
                    // number.
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False;
                    return HandleOtherFormats(format, value);

                // Return number + unit
                case "U":
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False;
                    // U is swapped for N, so "U1" prints like "N1" followed directly by the unit
                    // with no space. For example, 2.5 with unit "m" gives "2.5m" in an English
                    // culture.
                    return HandleOtherFormats("N" + format.Substring(1), value) + variable.Unit;

                // Return "True" text when boolean is true, otherwise empty
                case "V":
                    // V and M behave the same way: they return the localized true text for a true
                    // boolean and empty text otherwise, including for variables that are not
                    // boolean.
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? QuickCalc.Properties.Resources.String_True : "";
                    return "";

                // Return "True" text when boolean is true, otherwise empty
                case "M":
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? QuickCalc.Properties.Resources.String_True : "";
                    return "";

                // Return Unit Only
                case "A":
                    return variable.Unit;

                // Return Unit Only when boolean is true, otherwise empty
                case "X":
                    // X and Y show the unit or the description only when a boolean is true;
                    // variables that are not boolean give empty text.
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? variable.Unit : "";
                    return "";

                // Return Description
                case "B":
                    return variable.Description;

                // Return Description when boolean is true, otherwise empty
                case "Y":
                    if (variable.IsBooleanVariable)
                        return variable.ValueBoolean ? variable.Description : "";
                    return "";

                // Otherwise return object according to format specifications
                default:
                    string res;
                    try
                    {
                        // Any other letter, such as F or E, goes to double formatting. A
                        // FormatException for an invalid code is rethrown with the format quoted,
                        // and the original is kept as the inner exception.
                        res = HandleOtherFormats(format, value);
                    }
                    catch (FormatException e)
                    {
                        throw new FormatException($"The format of '{format}' is invalid.", e);
                    }
                    return res;
            }
        }

        private string HandleOtherFormats(string format, object arg)
        {
            if (arg is IFormattable formattableArg)
            {
                return formattableArg.ToString(format, CultureInfo.CurrentCulture);
            }

            // A null argument gives an empty string.
            return arg != null ? arg.ToString() : string.Empty;
        }
    }
}
