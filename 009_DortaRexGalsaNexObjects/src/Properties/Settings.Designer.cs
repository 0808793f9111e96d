#pragma warning disable 1591

namespace DortaRex.GalsaNex.Objects.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.3.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://partners-dev.h2hdigitalrx.com:443/services/v4/PartnerIntegrationService")]
        public string GalsaNex_Objects_DigitalRxWebService_DigitalRxIntegrationServicesV4Service {
            get {
                return ((string)(this["GalsaNex_Objects_DigitalRxWebService_DigitalRxIntegrationServicesV4Service"]));
            }
        }
    }
}

#pragma warning restore 1591
