/*
 * Packages a Variable as event data, copying its name, description and value at construction
 * together with caller-supplied previous name and description, so handlers can compare old and
 * new.
 */
using System;
using QCDatabase.Entities;

namespace QuickCalc 
{
    public class VarEventArgs : EventArgs
    {
        public VarEventArgs(Variable variable, string oldName = "", string oldDescription = "")
        {
            Variable = variable;
            VarName = variable?.VariableName;
            VarDescription = variable?.Description;
            // With a null variable, name and description stay null and the value becomes NaN.
            if (variable != null) { VarValue = variable.Value; }
            else { VarValue = Double.NaN; }

            // Old name and description default to empty strings, not null.
            VarOldName = oldName;
            VarOldDescription = oldDescription;
        }

        public Variable Variable { get; private set; }
        public string VarOldName { get; private set; }
        public string VarName { get; private set; }
        public string VarOldDescription { get; private set; }
        public string VarDescription { get; private set; }
        public Double VarValue { get; private set; }

    }
}
