/*
 * Declares shared QuickCalc enumerations: item change states, comparison operators with their
 * display symbols, and combinable feature flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QuickCalc
{
    public enum ItemChange
    {
        Error = -99,
        None = 0,
        Created = 1,
        Updated = 2,
        Deleted = 9
    }

    public enum Comparator
    {
        [Description("Error")]
        Error = -1,
        /// <summary>
        /// Each operator's symbol text is held in its Description attribute.
        /// </summary>
        [Description("=")]
        Equals = 0,
        [Description(">")]
        GreaterThan = 1,
        [Description(">=")]
        GreaterOrEqual = 2,
        [Description("<")]
        LessThan = 3,
        [Description("<=")]
        LessOrEqual = 4,
        [Description("<>")]
        NotEqual = 5
    }

    [Flags()]
    public enum QuickCalcFeatures
    {
        None = 0,
        BlueBeam = 1,
        /// <summary>
        /// Each value is a distinct bit, so BlueBeam | ARCHline gives 3, and None means no feature
        /// is set.
        /// </summary>
        ARCHline = 1 << 1
    }
}
