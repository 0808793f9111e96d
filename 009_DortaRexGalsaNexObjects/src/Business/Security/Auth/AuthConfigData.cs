/*
 * Picks and builds the external sign-in provider. Controller.ClientConfig reads Auth.xml from the
 * application directory into AuthConfigData once and caches the result. GetProvider builds an Okta
 * provider from that file when it has an Id. Otherwise it reads the settings from the CustomAuth
 * section of the application configuration, keyed by provider id. ExternalUserInfo is the shape
 * the provider's Login returns.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.Security.Auth
{
    /// <summary>
    /// XmlSerializer maps these public fields to XML elements of the same names. Exists is
    /// overwritten after loading, so any value for it in the file is ignored.
    /// </summary>
    public class AuthConfigData
    {
        public string Id;
        public string Vendor;
        public string Url;
        public string ApiKey;
        public string FacilityTag;
        public bool Exists;
    }


    public static class Controller
    {
        private static AuthConfigData _data;

        public static AuthConfigData ClientConfig
        {
            get
            {
                // Once _data is non-null, later calls skip the file. Changes to Auth.xml made
                // after first use are not seen for the rest of the process.
                if (_data == null)
                {
                    try
                    {
                        var xmlPath = Path.Combine(AppConfig.ApplicationDirectory, "Auth.xml");
                        if (File.Exists(xmlPath))
                        {
                            var xmlSer = new XmlSerializer(typeof(AuthConfigData));
                            using (var reader = new FileStream(xmlPath, FileMode.Open, FileAccess.Read))
                            {
                                var loaded = (AuthConfigData)xmlSer.Deserialize(reader);
                                // A file whose Id is missing or empty counts as absent, which
                                // sends GetProvider to the application settings instead.
                                loaded.Exists = !string.IsNullOrEmpty(loaded.Id);
                                System.Threading.Volatile.Write(ref _data, loaded);
                            }
                        }
                        else
                        {
                            // A missing file and any exception while opening or parsing it both
                            // cache an empty config with Exists false. The file is then not read
                            // again.
                            _data = new AuthConfigData();
                        }
                    }
                    catch (Exception)
                    {
                        _data = new AuthConfigData();
                    }
                }
                
                return _data;
            }
        }

        internal static IExternalAuthProvider GetProvider(string providerId, string providerType)
        {
            IExternalAuthProvider provider = null;
            // Example: if Auth.xml has an Id and Vendor OKTA, the provider takes the file's ApiKey
            // and Url and providerId is not consulted. With no file and providerId X, Vendor,
            // ApiKey and Url are read from the CustomAuth/X settings.
            if (ClientConfig.Exists)
            {
                provider = LoadProviderFromClientConfig(ClientConfig.Vendor);
            }
            else
            {
                provider = LoadProviderFromAppConfig(providerId);
            }

            // Any vendor other than OKTA, from either source, leaves provider null and ends here
            // with NotSupportedException.
            if (provider == null)
            {
                throw new NotSupportedException(string.Format("Provider '{0}' not found for vendor '{1}'", 
                    providerId, providerType));
            }

            return provider;
        }

        private static IExternalAuthProvider LoadProviderFromClientConfig(string providerType)
        {
            // Exact, case-sensitive comparison, so a value such as okta does not match.
            if (providerType == "OKTA")
            {
                return new OKTA.OktaAuthProvider()
                {
                    ApiKey = ClientConfig.ApiKey,
                    CustomerPath = ClientConfig.Url
                };
            }
            return null;
        }

        private static IExternalAuthProvider LoadProviderFromAppConfig(string providerId)
        {
            if (GetAuthSetting(providerId, "Vendor", "") == "OKTA")
            {
                return new OKTA.OktaAuthProvider()
                {
                    ApiKey = GetAuthSetting(providerId, "ApiKey", ""),
                    CustomerPath = GetAuthSetting(providerId, "Url", ""), 
                };
            }
            return null;
        }

        internal static string GetAuthSetting(string authId, string settingName, string defaultVal)
        {
            // The section name is CustomAuth/ followed by the auth id. When the setting is absent,
            // defaultVal comes back, which here is always an empty string.
            return AppConfig.GetConfigValue("CustomAuth/" + authId, settingName, defaultVal, false);
        }
    }



    /// <summary>
    /// In the Okta provider, IsPasswordExpired is true only when IsAuthenticated is also true.
    /// </summary>
    class ExternalUserInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UniqueId { get; set; }
        public bool IsAuthenticated { get; set; }
        public bool IsPasswordExpired { get; set; }
        public string RealmName { get; set; }
        public string UserData { get; set; }
        public int FacilityId { get; set; }
    }
}
