/*
 * Tests an element variable against a number using a comparator, and converts the test to and from
 * a pipe-separated text form. A condition is built from its parts, as an empty Error placeholder,
 * or by parsing the text that Serialize writes. When parsing, the variable ID is looked up in the
 * owning Element. CheckConditionIsTrue compares against the variable's current value. Boolean
 * variables ignore the comparator and are compared with whether Value is positive.
 */
using System;
using System.Globalization;
using System.Linq;
using QuickCalc;
using QCDatabase.Entities;

namespace QCDatabase
{
    public class QCVariableCondition
    {
        private QCDbItem _ParentItem;
        private Variable _Variable;
        private string _VariableName;
        private Comparator _Comparator;
        private double _Value;
        private string _ValueString;

        public Guid VarConditionID { get; private set; }
        public Variable Variable { get { return _Variable; } set { _Variable = value; } }
        public string VariableName { get { return _VariableName; } private set { _VariableName = value; } }

        public Comparator Comparator { get { return _Comparator; } set { _Comparator = value; } }
        public double Value { get { return _Value; } set { _Value = value; } }
        public string ValueString { get { return _ValueString; } set { _ValueString = value; } }
        public QCVariableCondition(Element element, string condString)
        {
            _ParentItem = element;
            // If parsing fails, the fields are reset to the placeholder state with a new ID. This
            // discards any ID or name already read before the failure.
            if (!ParseConditionString(condString))
            {
                this.VarConditionID = Guid.NewGuid();
                this._Variable = null;
                this._VariableName = "";
                this._Comparator = Comparator.Error;
                this._Value = 0;
                this._ValueString = "0";
            }
        }
        public QCVariableCondition(Variable var, Comparator comparator, double value, string valueString = "")
        {
            this.VarConditionID = Guid.NewGuid();
            this._Variable = var;
            this._VariableName = var.VariableName;
            this._Comparator = comparator;
            this._Value = value;
            // A blank valueString falls back to value.ToString() in the current culture, so 2.5
            // becomes "2.5" or "2,5" depending on the culture.
            this._ValueString = string.IsNullOrWhiteSpace(valueString) ? value.ToString() : valueString;
        }
        public QCVariableCondition()
        {
            this.VarConditionID = Guid.NewGuid();
            this._Variable = null;
            this._VariableName = "";
            this._Comparator = Comparator.Error;
            this._Value = 0;
            this._ValueString = "0";
        }
        
        public bool CheckConditionIsTrue()
        {
            // A condition with no resolved variable is never true, whatever the comparator.
            if (_Variable == null) return false;
            if (_Variable.IsBooleanVariable)
            {
                // A Value above zero means "expect true": Value 1 matches a true variable and
                // Value 0 matches a false one.
                return _Variable.ValueBoolean == (_Value > 0);
            }
            switch (_Comparator)
            {
                // Error, the placeholder comparator, always evaluates to false.
                case Comparator.Error:
                    return false;
                case Comparator.Equals:
                    return _Variable.Value == _Value;
                case Comparator.GreaterThan:
                    return _Variable.Value > _Value;
                case Comparator.GreaterOrEqual:
                    return _Variable.Value >= _Value;
                case Comparator.LessThan:
                    return _Variable.Value < _Value;
                case Comparator.LessOrEqual:
                    return _Variable.Value <= _Value;
                case Comparator.NotEqual:
                    return _Variable.Value != _Value;
            }
            return false;
        }
        public override string ToString()
        {
            if (_Variable != null && _Variable.IsBooleanVariable)
            {
                return string.Format("{0} {1} {2}", _Variable?.VariableName, "=", _Value > 0 ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False);
            }
            // Non-boolean text shows the comparator's description and the value with two decimals
            // in the current culture, so 3 prints as 3.00.
            return string.Format("{0} {1} {2}", _Variable?.VariableName, _Comparator.GetDescription(), _Value.ToString("N2"));
        }
        public string Serialize()
        {
            // The fields, in order, are: condition ID, variable ID (empty when there is no
            // variable), comparator as an integer, value in the invariant culture, value text, and
            // variable name. ParseConditionString reads them back in this same order. A name
            // containing '|' produces more than six parts, so the name is not read back.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", VarConditionID, _Variable?.VariableID, (int)_Comparator, _Value.ToString(CultureInfo.InvariantCulture), _ValueString, _VariableName);
        }
        private bool ParseConditionString(string condString)
        {
            // split string
            string[] csplit = condString.Split('|');
            // Five parts is the minimum. The sixth part, the variable name, is optional, so text
            // written without it still parses.
            if (csplit.Length < 5) return false;

            // parse variables
            Guid conditionID;
            if (!Guid.TryParse(csplit[0], out conditionID)) return false;
            this.VarConditionID = conditionID;
            if (!Guid.TryParse(csplit[1], out Guid varID)) return false;
            if (csplit.Length == 6)
                this._VariableName = csplit[5];

            // check if Variable exists in parent item
            if (_ParentItem is Element ele)
            {
                // Only an Element parent can resolve the variable. The ID must appear in its
                // VariableListByID, otherwise parsing fails.
                if (!ele.VariableListByID.ContainsKey(varID)) return false;
                this._Variable = ele.GetVariables().First(v => v.VariableID == varID);
                if (this._Variable == null)
                {
                    // try to do the assignment by variable name instead
                    if (!string.IsNullOrWhiteSpace(_VariableName))
                        this._Variable = ele.GetVariables().First(v => v.VariableName == _VariableName);
                }
                else
                {
                    // The stored name is refreshed from the resolved variable and overrides the
                    // name found in the text.
                    this._VariableName = _Variable.VariableName;
                }

            }
            else
            {
                return false;
            }

            int comp;
            if (!int.TryParse(csplit[2], out comp)) return false;
            // Integers that match no Comparator member are rejected rather than cast.
            if (!Enum.IsDefined(typeof (Comparator), comp)) return false;
            this._Comparator = (Comparator) comp;

            // The value is parsed with the invariant culture to match Serialize, so "2.5" reads as
            // 2.5 in any culture. The value text is kept verbatim.
            if (!double.TryParse(csplit[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _Value)) return false;
            this._ValueString = csplit[4];

            // done
            return true;
        }
    }
}
