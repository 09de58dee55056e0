using System.Configuration;

namespace QCLegacy.Properties
{
    /// <summary>
    /// Settings of the legacy layer. ABKDBConnect stores the connection string of the open Jet
    /// file here, and the table adapters open that file when they are given no connection.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("")]
        public string abkvaConnectionString
        {
            get { return (string)this["abkvaConnectionString"]; }
        }
    }
}
