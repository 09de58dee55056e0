using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Xunit;

namespace QuickCalc.Tests
{
    public class ElementFormulaTests
    {
        [Fact]
        public void FactorIsComputedFromTheFormulaWithProjectVariablesUnderGermanCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var prj = new Project();
                var hoehe = new Variable { VariableName = "Hoehe", Value = 2.5 };
                hoehe.SetProject(prj);
                hoehe.SetParentItem(prj);
                prj.Variables.Add(hoehe);
                var ele = new Element(prj);
                ele.SetProject(prj);

                // A 15 % raise of the value 4, keeping the old formula as a comment.
                ele.FactorString = Globals.GetFactorStringFromFactorPercentageString("!1,15|%|0!", "2*{Hoehe} [Wand [innen]]", 4);
                Assert.Equal(4.6, ele.CalculateFactor(), 10);
                Assert.Equal(355, ele.CalculateFactor(true, "35,5*10[BL]"), 10);
                ele.FactorString = "(1 - 2) * {hoehe}";
                ele.CalculateFactor();
                Assert.Equal(-2.5, ele.Factor, 10);

                // An unknown variable is refused by the element's formula dialog.
                using (var dlg = new CalcMassDlg(ele, prj, null, "2*{Breite}", true))
                {
                    Assert.False(dlg.Controls.Find("btOK", true)[0].Enabled);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>Removing the unused variables of an element keeps a variable its note shows and removes one nothing uses.</summary>
        [Fact]
        public void VariableUsedOnlyInTheNoteIsKept()
        {
            var prj = new Project();
            var ele = new Element(prj) { NoteColumn = "Length {Len:N2}" };
            var len = new Variable { VariableName = "Len", Value = 3 };
            var spare = new Variable { VariableName = "Spare", Value = 1 };
            foreach (var v in new[] { len, spare })
            {
                v.SetProject(prj);
                v.SetParentItem(ele);
                prj.Variables.Add(v);
            }

            ele.RemoveUnusedVariables();
            Assert.Equal(new[] { len }, ele.GetVariables());
        }

        /// <summary>Setting a project variable again, under any case of its name, changes its one value and the lookup cache.</summary>
        [Fact]
        public void AddVariableSetsTheValueOfAnExistingProjectVariable()
        {
            var prj = new Project();
            prj.AddVariable("NFL", 100);
            prj.AddVariable("NFL", 250);
            Assert.Equal(250, prj.VariableList["nfl"]);
            prj.AddVariable("nfl", 300);
            Assert.Single(prj.GetVariables());
            Assert.Equal(300, prj.VariableList["nfl"]);
        }

        /// <summary>A lower-case unit placeholder shows the number with the given decimals.</summary>
        [Fact]
        public void LowerCaseUnitFormatShowsTheNumber()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var len = new Variable { VariableName = "Len", Value = 12.5 };
                Assert.Equal("12.50", "{Len:u2}".FormatWithVariables(new Dictionary<string, Variable> { ["len"] = len }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
