namespace ElbeVan.Properties {
    
    
    public sealed partial class ElbeVanSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static ElbeVanSettings defaultInstance = ((ElbeVanSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ElbeVanSettings())));
        
        public static ElbeVanSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_ShowBetaUpdates {
            get {
                return ((bool)(this["App_ShowBetaUpdates"]));
            }
            set {
                this["App_ShowBetaUpdates"] = value;
            }
        }
    }
}
