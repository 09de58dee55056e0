/*
 * Converts between metric length, area and volume units by looking up scaling factors in a single
 * table. Every table entry links a base unit (m, m2, m3) to one derived unit. GetMultiplicator
 * normalizes both unit strings, then tries a direct entry, then the reversed entry, and finally a
 * path through the shared base unit, returning the first match. The table is built on the first
 * read of ConverterList and reused after that.
 */
using System;
using System.Linq;

namespace QuickCalc
{
    /// <summary>
    /// Holds the conversion table for length, area and volume and looks up the factor between two
    /// units; a unit not in the table or a pair of different dimensions gives 1, so the value passes
    /// through unchanged.
    /// </summary>
    public static class CalcHelper
	{
        /// <summary>
        /// Stays null until the ConverterList getter fills it on first access.
        /// </summary>
        private static System.Collections.Generic.List<UnitConverter> _converterList;
        public static System.Collections.Generic.List<UnitConverter> ConverterList
        {
            get
            {
                if (_converterList == null)
                {
                    _converterList = new System.Collections.Generic.List<UnitConverter>
                    {
                        // Längenmaße
                        new UnitConverter("m", "m", 1),
                        new UnitConverter("m", "dm", 10),
                        new UnitConverter("m", "cm", 100),
                        new UnitConverter("m", "mm", 1000),
                        new UnitConverter("m", "km", 0.001),

                        // Flächenmaße
                        new UnitConverter("m2", "m2", 1),
                        new UnitConverter("m2", "dm2", 100),
                        new UnitConverter("m2", "cm2", 10000),
                        new UnitConverter("m2", "mm2", 1000000),
                        new UnitConverter("m2", "km2", 0.000001),

                        // Volumenmaße
                        new UnitConverter("m3", "m3", 1),
                        new UnitConverter("m3", "dm3", 1000),
                        new UnitConverter("m3", "cm3", 1000000),
                        new UnitConverter("m3", "mm3", 1000000000),
                        new UnitConverter("m3", "km3", 0.000000001)
                    };
                }
                
                return _converterList;
            }
        }

        public static double GetMultiplicator(string sourceUnit, string targetUnit)
        {
            // Lower-casing and mapping superscript digits lets "M²" match the table key "m2". A
            // null unit throws here.
            sourceUnit = sourceUnit.ToLower().Replace('²', '2').Replace('³', '3');
            targetUnit = targetUnit.ToLower().Replace('²', '2').Replace('³', '3');

            // A direct hit returns the factor as stored, e.g. "m2" to "cm2" gives 10000.
            UnitConverter conv = ConverterList.FirstOrDefault(c => c.SourceUnit == sourceUnit && c.TargetUnit == targetUnit);

            if (conv != null)
            {
                return conv.Multiplicator;
            }

            // A reversed hit inverts the factor: "km" to "m" finds ("m","km",0.001) and returns
            // 1/0.001 = 1000.
            conv = ConverterList.FirstOrDefault(c => c.SourceUnit == targetUnit && c.TargetUnit == sourceUnit);

            if (conv != null)
            {
                return 1/conv.Multiplicator;
            }

            // Pairs such as "cm" to "mm" go through their shared base unit: 1000/100 = 10.
            UnitConverter src = ConverterList.FirstOrDefault(c => c.TargetUnit == sourceUnit);
            // src is the first entry whose target is the source unit, so its base unit fixes the
            // dimension. "cm" to "cm" also lands here, since no ("cm","cm") entry exists, and
            // gives 100/100 = 1.
            UnitConverter tgt = src == null ? null : ConverterList.FirstOrDefault(c => c.SourceUnit == src.SourceUnit && c.TargetUnit == targetUnit);

            if (tgt != null)
            {
                return tgt.Multiplicator / src.Multiplicator;
            }

            // Mixed dimensions share no base unit and return 1.
            return 1;
        }
    }

    public class UnitConverter
    {
        public string SourceUnit { get; set; }
        public string TargetUnit { get; set; }
        /// <summary>
        /// Number of target units in one source unit.
        /// </summary>
        public double Multiplicator { get; set; }

        public UnitConverter(string sUnit, string tUnit, double multiplicator)
        {
            SourceUnit = sUnit;
            TargetUnit = tUnit;
            Multiplicator = multiplicator;
        }
	}
}
