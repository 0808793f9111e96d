namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The ZENVORIA server's SOAP address; the provider sets each proxy's address from its own
        /// server and port settings.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:4280/SOAP/HBSWS")]
        public string GalsaNex_Pharmacy_DataProvider_ZENVORIA_NHWeb_NHWEB_Service {
            get {
                return ((string)(this["GalsaNex_Pharmacy_DataProvider_ZENVORIA_NHWeb_NHWEB_Service"]));
            }
        }
    }
}
