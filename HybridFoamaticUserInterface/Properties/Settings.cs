/*
 * Keeps the user's settings for this application in a class built on ApplicationSettingsBase. A
 * single synchronized instance is reached through Default. Each property reads or writes the
 * base-class indexer under its own key string and casts the result to the declared type. When no
 * user value has been stored, the value in the DefaultSettingValue attribute is used. Changes stay
 * in memory until the ApplicationSettingsBase Save method is called.
 */
namespace HybridFoamaticUserInterface.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that indexer reads and writes through Default can be
        /// shared across threads, and every caller gets this one shared object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.1.10")]
        public string LastUsedIPAddress {
            get {
                // The key string must match a defined settings property; an unknown key makes the
                // indexer throw, and the cast assumes the stored value has this property's type.
                return ((string)(this["LastUsedIPAddress"]));
            }
            set {
                this["LastUsedIPAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\")]
        public string DefaultFileLocation {
            get {
                return ((string)(this["DefaultFileLocation"]));
            }
            set {
                this["DefaultFileLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WeltarixLogo {
            get {
                return ((bool)(this["WeltarixLogo"]));
            }
            set {
                this["WeltarixLogo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowIPaddress {
            get {
                return ((bool)(this["ShowIPaddress"]));
            }
            set {
                this["ShowIPaddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ActiveLanguage {
            // The value is kept as a plain integer, and the DefaultSettingValue attribute makes 0
            // its default.
            get {
                return ((int)(this["ActiveLanguage"]));
            }
            set {
                this["ActiveLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PlcFirmwareIdx {
            // The wash-program loader reads this value: at 0 it stops reading area names once
            // Declarations.AreaNo of them have been taken, and any other value reads all stored
            // areas.
            get {
                return ((int)(this["PlcFirmwareIdx"]));
            }
            set {
                this["PlcFirmwareIdx"] = value;
            }
        }

        /// <summary>
        /// Although the default looks numeric, the value is stored and returned as a string, so any
        /// caller that needs a number must parse it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public string MaxSatPresIdx {
            get {
                return ((string)(this["MaxSatPresIdx"]));
            }
            set {
                this["MaxSatPresIdx"] = value;
            }
        }
    }
}
