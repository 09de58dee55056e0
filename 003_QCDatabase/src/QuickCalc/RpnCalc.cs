using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuickCalc
{
    /// <summary>
    /// Formula engine behind every quantity and price. The syntax is what the program writes:
    /// - numbers in the current culture, as double.ToString and decimal.ToString give them
    ///   ("35.5*10[BL]" in Revu, "(x) * 1,15" in FactorChangePercentDlg, Price1.ToString() in
    ///   Position), also with an exponent ("1E-05");
    /// - + - * / and parentheses ("(old) * (x)" in the main form), a sign before a value
    ///   ("10--3" when ReplaceVariablesInFactorWithValues puts in a negative value);
    /// - comments in [...], which may nest ("0 [" + old formula + "]" in the main form), among them
    ///   the labels "[=description]" written after a variable (Element, Project);
    /// - variables as {Name} (Element.ChangeVariableName, Project.VariableInUse), looked up
    ///   lower-cased, as VariableList keys are ("{RefEle}" finds "refele" in Element.CalculateFactor).
    /// A formula with nothing to compute gives 0 (a new Position holds "" for each price). Any other
    /// error throws, as IOExcelPos, Position and the legacy code expect when they catch it.
    /// </summary>
    public static class RpnCalc
    {
        [Flags]
        public enum RpnOptions
        {
            /// <summary>InfixToRpn removes comments itself (it does unless the next flag is set).</summary>
            PreprocessVariables = 1,
            /// <summary>The formula comes from PreProcess and is taken as it is.</summary>
            FlagPreProcessingAlreadyDone = 2,
            /// <summary>Named by the legacy element code, which hands over PreProcess output; nothing is left for it.</summary>
            DiscardPrefix = 4,
            /// <summary>Variables got their values from the dictionary given to PreProcess.</summary>
            UseDictionary = 8,
            /// <summary>Every variable is accepted; one that has no value here counts 0.</summary>
            AllVariables = 16,
            /// <summary>A division by zero gives an infinite value instead of an error. CalcEditor checks
            /// typed formulas with this and AllVariables, having no variable list at hand.</summary>
            InfinityValueAllowed = 32,
            /// <summary>Named by the legacy element code; nothing is left for it.</summary>
            OptimizeFactor = 64
        }

        /// <summary>
        /// Value of the formula with the given variables (keys lower-cased, may be null).
        /// </summary>
        public static double Evaluate(string formula, Dictionary<string, double> variables = null)
        {
            return PreProcess(formula, variables).InfixToRpn(RpnOptions.FlagPreProcessingAlreadyDone).Calculate();
        }

        /// <summary>
        /// Removes the comments and puts each known variable's value, in parentheses, in place of
        /// {Name}. Unknown variables stay for InfixToRpn to judge.
        /// </summary>
        public static string PreProcess(string formula, Dictionary<string, double> variables)
        {
            return Substitute(formula, false, variables, v => "(" + v.ToString("R", CultureInfo.CurrentCulture) + ")");
        }

        /// <summary>
        /// The formula as shown or stored with values instead of variables: each known {Name}
        /// becomes its value in the given format ("N2" for display); comments stay.
        /// </summary>
        public static string PreProcSubstituteVariables(string formula, Dictionary<string, double> variables, string format)
        {
            return Substitute(formula, true, variables, v => v.ToString(format, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Turns an infix formula into RPN: tokens separated by blanks, "~" for a unary minus.
        /// Comments are removed first unless the formula comes from PreProcess; a variable left
        /// without a value is an error unless AllVariables is set.
        /// </summary>
        public static string InfixToRpn(this string formula, RpnOptions options)
        {
            if ((options & RpnOptions.FlagPreProcessingAlreadyDone) == 0)
                formula = PreProcess(formula, null);

            string dec = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            var output = new List<string>();
            var ops = new Stack<string>();
            bool operandExpected = true;
            int i = 0;
            while (i < formula.Length)
            {
                char c = formula[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (char.IsDigit(c) || string.CompareOrdinal(formula, i, dec, 0, dec.Length) == 0)
                {
                    if (!operandExpected) throw new FormatException("Operator expected at position " + (i + 1));
                    output.Add(ReadNumber(formula, ref i, dec));
                    operandExpected = false;
                }
                else if (c == '{')
                {
                    int end = formula.IndexOf('}', i);
                    if (end < 0) throw new FormatException("Missing } at position " + (i + 1));
                    string name = formula.Substring(i + 1, end - i - 1);
                    if (!operandExpected) throw new FormatException("Operator expected at position " + (i + 1));
                    if ((options & RpnOptions.AllVariables) == 0) throw new FormatException("Unknown variable {" + name + "}");
                    output.Add("0");
                    operandExpected = false;
                    i = end + 1;
                }
                else if (c == '(')
                {
                    if (!operandExpected) throw new FormatException("Operator expected at position " + (i + 1));
                    ops.Push("(");
                    i++;
                }
                else if (c == ')')
                {
                    if (operandExpected) throw new FormatException("Value expected at position " + (i + 1));
                    while (ops.Count > 0 && ops.Peek() != "(")
                        output.Add(ops.Pop());
                    if (ops.Count == 0) throw new FormatException("Missing ( for ) at position " + (i + 1));
                    ops.Pop();
                    i++;
                }
                else if ("+-*/".IndexOf(c) >= 0)
                {
                    if (operandExpected)
                    {
                        // A sign: "-" negates what follows, "+" changes nothing.
                        if (c == '*' || c == '/') throw new FormatException("Value expected at position " + (i + 1));
                        if (c == '-') ops.Push("~");
                    }
                    else
                    {
                        // Left-associative: operators of the same or higher rank go first.
                        while (ops.Count > 0 && ops.Peek() != "(" && Rank(ops.Peek()) >= Rank(c.ToString()))
                            output.Add(ops.Pop());
                        ops.Push(c.ToString());
                        operandExpected = true;
                    }
                    i++;
                }
                else
                {
                    throw new FormatException("Unexpected '" + c + "' at position " + (i + 1));
                }
            }
            if (operandExpected && (output.Count > 0 || ops.Count > 0))
                throw new FormatException("Value expected at the end");
            while (ops.Count > 0)
            {
                string op = ops.Pop();
                if (op == "(") throw new FormatException("Missing )");
                output.Add(op);
            }
            // Calculate sees only the RPN, so a leading "inf" tells it that division by zero is allowed.
            if ((options & RpnOptions.InfinityValueAllowed) != 0 && output.Count > 0)
                output.Insert(0, "inf");
            return string.Join(" ", output);
        }

        /// <summary>
        /// Value of an RPN string from InfixToRpn (a plain number is one too). An empty one gives 0.
        /// </summary>
        public static double Calculate(this string rpn)
        {
            var stack = new Stack<double>();
            bool infinityAllowed = false;
            foreach (string token in rpn.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (token == "inf")
                {
                    infinityAllowed = true;
                    continue;
                }
                if (token == "~")
                {
                    if (stack.Count < 1) throw new FormatException("Value expected");
                    stack.Push(-stack.Pop());
                    continue;
                }
                if (token.Length == 1 && "+-*/".IndexOf(token[0]) >= 0)
                {
                    if (stack.Count < 2) throw new FormatException("Value expected");
                    double b = stack.Pop(), a = stack.Pop();
                    switch (token[0])
                    {
                        case '+': stack.Push(a + b); break;
                        case '-': stack.Push(a - b); break;
                        case '*': stack.Push(a * b); break;
                        default:
                            if (b == 0 && !infinityAllowed)
                                throw new DivideByZeroException();
                            stack.Push(a / b);
                            break;
                    }
                    continue;
                }
                stack.Push(double.Parse(token, NumberStyles.Float, CultureInfo.CurrentCulture));
            }
            if (stack.Count > 1) throw new FormatException("Operator expected");
            return stack.Count == 0 ? 0 : stack.Pop();
        }

        private static int Rank(string op)
        {
            return op == "~" ? 3 : (op == "*" || op == "/") ? 2 : 1;
        }

        /// <summary>
        /// Digits with one decimal separator of the current culture and an exponent such as
        /// "1E-05", which double.ToString writes for small values.
        /// </summary>
        private static string ReadNumber(string s, ref int i, string dec)
        {
            int start = i;
            bool seenDec = false;
            while (i < s.Length)
            {
                if (char.IsDigit(s[i]))
                    i++;
                else if (!seenDec && string.CompareOrdinal(s, i, dec, 0, dec.Length) == 0)
                {
                    seenDec = true;
                    i += dec.Length;
                }
                else
                    break;
            }
            if (i < s.Length && (s[i] == 'E' || s[i] == 'e'))
            {
                int j = i + 1;
                if (j < s.Length && (s[j] == '+' || s[j] == '-')) j++;
                if (j < s.Length && char.IsDigit(s[j]))
                {
                    i = j;
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                }
            }
            string number = s.Substring(start, i - start);
            if (!double.TryParse(number, NumberStyles.Float, CultureInfo.CurrentCulture, out _))
                throw new FormatException("Invalid number '" + number + "'");
            return number;
        }

        /// <summary>
        /// Walks the formula once: text in [...] (nesting allowed) is a comment, kept or dropped;
        /// {Name} outside a comment is replaced by its value when the dictionary has the name.
        /// Unbalanced brackets are an error only when the comments are dropped for calculation.
        /// </summary>
        private static string Substitute(string formula, bool keepComments, Dictionary<string, double> variables, Func<double, string> value)
        {
            if (formula == null) return "";
            var sb = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < formula.Length; i++)
            {
                char c = formula[i];
                if (c == '{' && depth == 0)
                {
                    int end = formula.IndexOf('}', i);
                    if (end > 0 && variables != null && variables.TryGetValue(formula.Substring(i + 1, end - i - 1).ToLower(), out double v))
                    {
                        sb.Append(value(v));
                        i = end;
                        continue;
                    }
                }
                if (c == '[') depth++;
                bool inComment = depth > 0;
                if (c == ']')
                {
                    if (depth > 0) depth--;
                    else if (!keepComments) throw new FormatException("Missing [ for ] at position " + (i + 1));
                }
                if (keepComments || !inComment) sb.Append(c);
            }
            if (depth > 0 && !keepComments)
                throw new FormatException("Missing ]");
            return sb.ToString();
        }
    }
}
