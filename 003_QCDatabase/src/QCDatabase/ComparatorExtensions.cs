/*
 * Returns the Description attribute text of the enum field a Comparator value names; an undefined
 * value, which has no field, or a field without the attribute gives the value's name instead.
 */
using System.ComponentModel;

namespace QuickCalc
{
    public static class ComparatorExtensions
    {
        /// <summary>
        /// The operator's display symbol, from its Description attribute.
        /// </summary>
        public static string GetDescription(this Comparator comparator)
        {
            var field = typeof(Comparator).GetField(comparator.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute?.Description ?? comparator.ToString();
        }
    }
}
