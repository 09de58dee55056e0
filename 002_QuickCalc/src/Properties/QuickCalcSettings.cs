using System.Configuration;

namespace QuickCalc.Properties
{
    public sealed partial class QuickCalcSettings
    {
        /// <summary>
        /// Settings still at their default are written with the default's text. Mono's file
        /// provider writes them empty, and the next start would read the empty text back.
        /// </summary>
        public override void Save()
        {
            // Reading PropertyValue first loads the value, after which UsingDefaultValue is known.
            foreach (SettingsPropertyValue value in PropertyValues)
                if (value.PropertyValue != null && value.UsingDefaultValue)
                    value.SerializedValue = value.Property.DefaultValue;
            base.Save();
        }
    }
}
