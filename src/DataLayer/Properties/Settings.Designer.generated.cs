/*
 * Gives typed access to application-scoped settings through one shared Settings instance. It
 * exposes a single database connection string, read by key from the configuration store. The
 * default in the attribute is used when configuration supplies no value.
 */
namespace DataLayer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so its property access is synchronized across threads,
        /// and the static initializer builds it once.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Password=YOUR_PASSWORD;User ID=appuser;Initial Catalog=belvovo;Data Source=sqlhost.example" +
            "\\sql2008")]
        public string BelvovoConnectionString {
            get {
                // The indexer key must match the property name exactly. The stored value is cast
                // to string.
                return ((string)(this["BelvovoConnectionString"]));
            }
        }
    }
}
