using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// The application's settings, read from its .config file. The "GalsaNex" section holds a
    /// &lt;Settings&gt; element for every environment and one &lt;Environment name=".."&gt; element
    /// each (title, public, configUrl attributes); each holds top-level &lt;add key value&gt;
    /// entries and named sections (NHibernate, Offline, Reporting, ...) of &lt;add&gt; entries, and
    /// may hold &lt;ServerGroup name=".."&gt; elements of the same shape. A value is looked up in the
    /// remote settings of the environment (when it names a configUrl), then the thread's server
    /// group, the current server group, the environment, the shared settings, and last the
    /// appSettings.
    /// </summary>
    public static class AppConfig
    {
        private static readonly object _lock = new object();
        private static XmlNode _root;
        private static bool _rootLoaded;
        private static string _currentEnvironment;
        private static string _currentServerGroup;
        private static string _appVersion;
        private static bool? _offlineEnabled;
        private static AppConfigRemoteFetch _remote;
        [ThreadStatic]
        private static string _threadServerGroup;

        public static event EventHandler EnvironmentChangedPriorityHandler;
        public static event EventHandler EnvironmentChanged;

        #region Section

        private static XmlNode Root
        {
            get
            {
                lock (_lock)
                {
                    if (!_rootLoaded)
                    {
                        _root = ConfigurationManager.GetSection("GalsaNex") as XmlNode;
                        _rootLoaded = true;
                    }
                    return _root;
                }
            }
        }

        private static IEnumerable<XmlElement> Elements(XmlNode parent, string name)
        {
            if (parent == null) return Enumerable.Empty<XmlElement>();
            return parent.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
        }

        private static XmlElement EnvironmentNode(string name)
        {
            return Elements(Root, "Environment").FirstOrDefault(e => e.GetAttribute("name") == name);
        }

        private static XmlElement ServerGroupNode(XmlNode environment, string group)
        {
            return string.IsNullOrEmpty(group) ? null :
                Elements(environment, "ServerGroup").FirstOrDefault(e => e.GetAttribute("name") == group);
        }

        /// <summary>
        /// The nodes a value is looked up in, most specific first.
        /// </summary>
        private static List<XmlNode> Scopes()
        {
            var scopes = new List<XmlNode>();
            var remote = _remote;
            if (remote != null) scopes.Add(remote.GetConfigRoot());
            XmlNode env = EnvironmentNode(CurrentEnvironment);
            scopes.Add(ServerGroupNode(env, _threadServerGroup));
            scopes.Add(ServerGroupNode(env, _currentServerGroup));
            scopes.Add(env);
            scopes.Add(Elements(Root, "Settings").FirstOrDefault());
            scopes.RemoveAll(s => s == null);
            return scopes;
        }

        private static XmlNode SectionNode(XmlNode scope, string section)
        {
            if (string.IsNullOrEmpty(section)) return scope;
            XmlNode node = scope;
            foreach (string part in section.Split('/'))
            {
                node = Elements(node, part).FirstOrDefault();
                if (node == null) return null;
            }
            return node;
        }

        private static bool TryGetValue(string section, string key, out string value)
        {
            foreach (XmlNode scope in Scopes())
            {
                XmlElement add = Elements(SectionNode(scope, section), "add").LastOrDefault(e => e.GetAttribute("key") == key);
                if (add != null)
                {
                    value = add.GetAttribute("value");
                    return true;
                }
            }
            value = ConfigurationManager.AppSettings[string.IsNullOrEmpty(section) ? key : section + "." + key];
            return value != null;
        }

        #endregion

        #region Values

        public static string GetConfigValue(string key, string defaultValue)
        {
            return GetConfigValue(null, key, defaultValue, false);
        }

        public static string GetConfigValue(string section, string key, string defaultValue)
        {
            return GetConfigValue(section, key, defaultValue, false);
        }

        /// <summary>
        /// A required value that is missing throws ConfigurationErrorsException.
        /// </summary>
        public static string GetConfigValue(string section, string key, string defaultValue, bool required)
        {
            string value;
            if (TryGetValue(section, key, out value)) return value;
            if (required)
                throw new ConfigurationErrorsException(string.Format("Setting '{0}' of section '{1}' is missing for environment '{2}'.", key, section, CurrentEnvironment));
            return defaultValue;
        }

        /// <summary>
        /// Every key/value of a section, the more specific scopes overriding the others; without
        /// includeShared only the environment and its server groups count.
        /// </summary>
        public static Dictionary<string, string> GetAllValues(string section, bool required, bool includeShared)
        {
            var result = new Dictionary<string, string>();
            List<XmlNode> scopes = Scopes();
            if (!includeShared) scopes.Remove(Elements(Root, "Settings").FirstOrDefault());
            scopes.Reverse();
            foreach (XmlNode scope in scopes)
                foreach (XmlElement add in Elements(SectionNode(scope, section), "add"))
                    result[add.GetAttribute("key")] = add.GetAttribute("value");
            if (required && result.Count == 0)
                throw new ConfigurationErrorsException(string.Format("Section '{0}' is missing for environment '{1}'.", section, CurrentEnvironment));
            return result;
        }

        private static bool GetBool(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetConfigValue(key, defaultValue.ToString()), out value) ? value : defaultValue;
        }

        private static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetConfigValue(key, defaultValue.ToString()), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The data portal runs the business objects in this process when set, or when no data
        /// portal URL is configured.
        /// </summary>
        public static bool RunLocal
        {
            get { return GetBool("RunLocal", string.IsNullOrEmpty(DataPortalURL)); }
        }

        public static string DataPortalURL
        {
            get { return GetConfigValue("DataPortalUrl", null); }
        }

        public static PortalType DataPortalType
        {
            get
            {
                PortalType type;
                return Enum.TryParse(GetConfigValue("DataPortalType", "WebService"), true, out type) ? type : PortalType.WebService;
            }
        }

        public static bool UseChannelWithCompression
        {
            get { return GetBool("UseChannelWithCompression", false); }
        }

        public static bool OfflineEnabled
        {
            get { return _offlineEnabled ?? GetBool("OfflineEnabled", false); }
            set { _offlineEnabled = value; }
        }

        public static bool SyncDebugMode
        {
            get { return GetBool("SyncDebugMode", false); }
        }

        public static bool EnableServerSecurity
        {
            get { return GetBool("EnableServerSecurity", false); }
        }

        public static string ServerSecret
        {
            get { return GetConfigValue("ServerSecret", string.Empty); }
        }

        public static string PassPhrase
        {
            get { return GetConfigValue("PassPhrase", string.Empty); }
        }

        public static int CorpOrgId
        {
            get { return GetInt("CorpOrgId", 0); }
        }

        public static string InterfaceMode
        {
            get { return GetConfigValue("InterfaceMode", string.Empty); }
        }

        public static string TeltaLorHostName
        {
            get { return GetConfigValue("TeltaLorHostName", string.Empty); }
        }

        public static string OktaDebugUser
        {
            get { return GetConfigValue("OktaDebugUser", null); }
        }

        public static string OktaDebugPwd
        {
            get { return GetConfigValue("OktaDebugPwd", null); }
        }

        public static int OktaDebugOrgId
        {
            get { return GetInt("OktaDebugOrgId", 0); }
        }

        /// <summary>
        /// The assemblies whose mapping attributes DBMgr hands to NHibernate: the NHibernateConfig
        /// section's NHibernateAssembly entries, else the comma-separated "NHibernateAssemblies"
        /// setting.
        /// </summary>
        public static IList<string> NHibernateAssemblies
        {
            get
            {
                var settings = ConfigurationManager.GetSection("NHibernateConfig") as NHibernateConfigSettings;
                if (settings != null && settings.NHibernateAssemblies != null && settings.NHibernateAssemblies.Count > 0)
                    return settings.NHibernateAssemblies.Select(a => a.AssemblyName).ToList();
                return GetConfigValue("NHibernateAssemblies", string.Empty)
                    .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
            }
        }

        #endregion

        #region Directories

        public static string ApplicationDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string ConfigDirectory
        {
            get { return GetDirectory("ConfigDirectory", ApplicationDirectory); }
        }

        private static string _dataDirectory;

        /// <summary>
        /// The configured data directory, or the one the program sets (the user's profile, for
        /// one), which then holds for the rest of the run.
        /// </summary>
        public static string DataDirectory
        {
            get
            {
                if (_dataDirectory == null)
                    return GetDirectory("DataDirectory",
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalsaNex"));
                Directory.CreateDirectory(_dataDirectory);
                return _dataDirectory;
            }
            set { _dataDirectory = value; }
        }

        /// <summary>The configured log directory, or null: its callers then log to ImportLog beside the program.</summary>
        public static string LogDirectory
        {
            get { return GetConfigValue("LogDirectory", null) == null ? null : GetDirectory("LogDirectory", null); }
        }

        /// <summary>
        /// A relative setting is taken from the application directory; the directory is created.
        /// </summary>
        private static string GetDirectory(string key, string defaultValue)
        {
            string dir = Path.Combine(ApplicationDirectory, GetConfigValue(key, defaultValue));
            Directory.CreateDirectory(dir);
            return dir;
        }

        #endregion

        #region Environments

        public static string CurrentEnvironment
        {
            get
            {
                if (_currentEnvironment == null)
                {
                    string env = ConfigurationManager.AppSettings["Environment"];
                    if (string.IsNullOrEmpty(env) && Root != null)
                        env = ((XmlElement)Root).GetAttribute("defaultEnvironment");
                    if (string.IsNullOrEmpty(env))
                        env = Elements(Root, "Environment").Select(e => e.GetAttribute("name")).FirstOrDefault();
                    _currentEnvironment = env ?? string.Empty;
                }
                return _currentEnvironment;
            }
        }

        public static bool EnvironmentExists(string environment)
        {
            return EnvironmentNode(environment) != null;
        }

        /// <summary>
        /// Environment name to title, for those not marked public="false".
        /// </summary>
        public static Dictionary<string, string> GetAllPublicEnvironments()
        {
            return Elements(Root, "Environment")
                .Where(e => e.GetAttribute("public") != "false")
                .ToDictionary(e => e.GetAttribute("name"),
                              e => string.IsNullOrEmpty(e.GetAttribute("title")) ? e.GetAttribute("name") : e.GetAttribute("title"));
        }

        /// <summary>
        /// Switches to another environment: its server group is cleared, its remote settings (if
        /// it names a configUrl) are fetched, then the priority handlers and the others are told.
        /// </summary>
        public static void SetCurrentEnvironment(string environment, string appVersion)
        {
            if (!EnvironmentExists(environment))
                throw new ConfigurationErrorsException("Unknown environment: " + environment);
            SetAppVersion(appVersion);
            _currentEnvironment = environment;
            _currentServerGroup = null;
            _remote = null;
            string url = EnvironmentNode(environment).GetAttribute("configUrl");
            if (!string.IsNullOrEmpty(url))
            {
                var remote = new AppConfigRemoteFetch(url, Path.Combine(ConfigDirectory, environment + ".settings.xml"));
                remote.BeginFetch();
                _remote = remote;
            }
            EnvironmentChangedPriorityHandler?.Invoke(null, EventArgs.Empty);
            EnvironmentChanged?.Invoke(null, EventArgs.Empty);
        }

        public static string CurrentServerGroup
        {
            get { return _currentServerGroup; }
        }

        public static string CurrentThreadServerGroup
        {
            get { return _threadServerGroup; }
            set { _threadServerGroup = value; }
        }

        public static int OrganizationId { get; private set; }

        public static int PharmacyId { get; private set; }

        public static void SetEnvironmentParameters(string serverGroup, int organizationId, int pharmacyId)
        {
            _currentServerGroup = string.IsNullOrEmpty(serverGroup) ? null : serverGroup;
            OrganizationId = organizationId;
            PharmacyId = pharmacyId;
        }

        #endregion

        #region Versions and trace

        public static void SetAppVersion(string version)
        {
            if (!string.IsNullOrEmpty(version)) _appVersion = version;
        }

        /// <summary>
        /// The version the program set, else the version of the program's assembly.
        /// </summary>
        public static string GetAppVersion()
        {
            return _appVersion ?? GetAssemblyVersion().ToString();
        }

        public static Version GetAssemblyVersion()
        {
            return (Assembly.GetEntryAssembly() ?? typeof(AppConfig).Assembly).GetName().Version;
        }

        public static void Trace(int level, string message)
        {
            Trace((TraceLevel)level, message);
        }

        /// <summary>
        /// Writes the message to the trace listeners when its level is within the "TraceLevel"
        /// setting (Warning by default).
        /// </summary>
        public static void Trace(TraceLevel level, string message)
        {
            TraceLevel configured;
            if (!Enum.TryParse(GetConfigValue("TraceLevel", "Warning"), true, out configured))
                configured = TraceLevel.Warning;
            if (level <= configured)
                System.Diagnostics.Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}",
                    DateTime.Now, Thread.CurrentThread.ManagedThreadId, level, message));
        }

        #endregion
    }

    /// <summary>
    /// Hands the "GalsaNex" section of the .config file to AppConfig as it stands.
    /// </summary>
    public class AppConfigSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}
