using System.Configuration;

namespace QuickCalc.Properties
{
    public sealed partial class QuickCalcSettings
    {
        /// <summary>
        /// Settings still at their default are written with the default's text. Mono's file
        /// provider writes them empty, and the next start would read the empty text back.
        /// Saves run one at a time: the finalizers of Globals and QCCurrentData save too, on their
        /// own thread, and two writers of the settings file at once fail with a sharing violation.
        /// </summary>
        public override void Save()
        {
            lock (_saveLock)
            {
                // Reading PropertyValue first loads the value, after which UsingDefaultValue is known.
                foreach (SettingsPropertyValue value in PropertyValues)
                    if (value.PropertyValue != null && value.UsingDefaultValue)
                        value.SerializedValue = value.Property.DefaultValue;
                base.Save();
            }
        }

        private static readonly object _saveLock = new object();
    }
}
