/*
 * Keeps application settings in three stores: reminder dates in an XML file beside the program,
 * per-user preferences under HKEY_CURRENT_USER in the registry, and an older ClientConfig XML
 * file. AppUserPreferences reads every preference as a string through one GetValue. On the first
 * read of a name, that method copies the value from an older registry root into the current one.
 * Typed overloads parse the string and fall back to the caller's default. On an unmigrated
 * machine, the static constructor seeds cart and med-pass values from ClientConfig.CurrentConfig
 * once. Cart GUIDs are cached per process and stored under facility-scoped value names.
 */
using System;
using System.IO;
using Microsoft.Win32;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Controls.UserPreferences;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex {
    // ALERTS/REMINDERS SETTINGS
    // These are intentionally not facility specific.
    [Serializable]
    public class AppRemindersSettings {

        // file we store this in
        static readonly string FileName = Path.Combine(Core.AppConfig.ApplicationDirectory, "reminders.xml");
        // serialization helper
        private static System.Xml.Serialization.XmlSerializer serial = new System.Xml.Serialization.XmlSerializer(typeof(AppRemindersSettings));

        // singleton pattern
        private static AppRemindersSettings instance = null;
        private AppRemindersSettings(){}
        /// <summary>
        /// Lazy load on first access, not thread-safe. A missing file gives all reminder dates as
        /// DateTime.MinValue. The file lies beside the program, whatever folder it was started from.
        /// </summary>
        public static AppRemindersSettings Instance { get {if (instance != null)
                {
                return instance;
                }
                FileInfo fileInfo = new FileInfo(FileName);
                if (fileInfo.Exists)
                {
                    using (var fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                    // A deserialization error closes the stream and leaves instance null, so the
                    // next access retries.
                    instance = (AppRemindersSettings)serial.Deserialize(fileStream);
                    }
                }
                else
                {
                    // A fresh instance is kept only in memory; nothing is written until
                    // SaveSettings is called.
                    instance = new AppRemindersSettings();
                }
                return instance;
            }
        }

        // reminders
        public DateTime NextDateForCheckingContacts { get; set; }
        public DateTime NextDateForCheckingRalteNix { get; set; }
        public DateTime NextDateForCheckingEmergencyMARs { get; set; }


        // save the settings 
        public void SaveSettings()
        {
            StreamWriter sw = null;

            try {
                // This StreamWriter constructor creates or overwrites the file, so each save
                // replaces every stored reminder date. The finally block closes the writer even
                // when Serialize throws, and the exception still propagates.
                sw = new StreamWriter(FileName);
                serial.Serialize(sw, this);
            }
            finally {
                if (sw != null) sw.Close();
            }
        }
    }

    // USER PREFS
    internal static class AppUserPreferences
    {
        /// <summary>
        /// Values are stored under REG_ROOT plus the application short name; the second root is
        /// only read from, for migration.
        /// </summary>
        private const string REG_ROOT = @"HKEY_CURRENT_USER\Software\Sample Vendor Software";
        private static readonly string _registryAppRoot;
        private static readonly string _registryAppRoot_Old;

        /// <summary>
        /// Exposes the private string GetValue and SetValue through IUserPreferencesProvider, so
        /// callers elsewhere read and write the same registry root and get the same migration
        /// behaviour.
        /// </summary>
        private class AppUserPreferencesProvider : IUserPreferencesProvider
        {
            public string GetValue(string key, string defaultValue)
            {
                return AppUserPreferences.GetValue(key, defaultValue);
            }

            public void SetValue(string key, string value)
            {
                AppUserPreferences.SetValue(key, value);
            }
        }

        /// <summary>
        /// Null means the cart has not been read since start-up or the last Reset; the getter fills
        /// it from the registry.
        /// </summary>
        private static Guid? _currentCart = null;

        private static Guid? _currentTreatmentCart = null;

        private static Guid? _currentADLCart = null;

        static AppUserPreferences()
        {
            _registryAppRoot = REG_ROOT + "\\" + EnvironmentInfo.ApplicationShortName;
            _registryAppRoot_Old = REG_ROOT + (EnvironmentInfo.FeatureList.JalmeBexBranding ? @"\Medication Management" : @"\GalsaNex Pro");

            // The key's default value (empty name) works as a migration marker. It reads as null
            // only when neither the new nor the old root holds a non-empty default value. If the
            // old root has one, GetValue copies it across and the seeding below is skipped.
            if (GetValue(String.Empty, null) == null) {
                // We still write out the values UNLESS we have already migrated. This will write the registry using the new value
                CartGuid = ClientConfig.CurrentConfig.CartGuid;
                MedPassSortOrder = ClientConfig.CurrentConfig.MedPassSortOrder;
                MedPassSortIncompleteOnTop = ClientConfig.CurrentConfig.MedPassSortIncompleteOnTop;
                // The marker is written after the three seeded values, so seeding counts as done
                // only once they are stored.
                SetValue(String.Empty, "GalsaNex Application Settings");
            }

            // Assigned after migration, so provider calls always see the new root.
            UserPreferencesProvider = new AppUserPreferencesProvider();
        }

        /// <summary>
        /// Dropping the caches makes the next get re-read the registry using the cart key for
        /// whatever facility is current then.
        /// </summary>
        public static void Reset()
        {
            _currentTreatmentCart = null;
            _currentCart = null;
            _currentADLCart = null;
        }

        
        /// <summary>
        /// This cart guid will map to the TreatmentCart by default, but can be changed on user preferences.
        /// </summary>
        public static Guid CartGuid
        {
            // The value is cached after the first read; Reset clears the cache when the facility
            // or cart context changes. Reset also clears the ADL cache.
            get { return (Guid)(_currentCart ?? (_currentCart = GetCartGuid("CartGuid"))); }
            // Writes the registry first, then the cache, then tells OfflineMonitor. Only this Med
            // cart setter notifies the monitor; the treatment and ADL setters do not.
            set {
                SetCartGuid("CartGuid", value);
                _currentCart = value;

                OfflineMonitor.SetCart(_currentCart);
            }
        }

        public static Guid TreatmentCartGuid
        {
            // Same caching pattern as CartGuid, but stored under its own value name.
            get { return (Guid)(_currentTreatmentCart ?? (_currentTreatmentCart = GetCartGuid("TreatmentCartGuid"))); }
            set
            {
                SetCartGuid("TreatmentCartGuid", value);
                _currentTreatmentCart = value;
            }
        }

        public static Guid ADLCartGuid
        {
            get { return (Guid)(_currentADLCart ?? (_currentADLCart = GetCartGuid("ADLCartGuid"))); }
            set
            {
                SetCartGuid("ADLCartGuid", value);
                _currentADLCart = value;
            }
        }

        /// <summary>
        /// Any group not listed is ignored, so nothing is stored or cached for it.
        /// </summary>
        public static void SetCartGuidByGroup(CartGroup group, Guid cartGuid)
        {
            switch (group)
            {
                case CartGroup.Med:
                    CartGuid = cartGuid;
                    break;
                case CartGroup.ADL:
                    ADLCartGuid = cartGuid;
                    break;
                case CartGroup.Treatment:
                    TreatmentCartGuid = cartGuid;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Any group not listed reads as Guid.Empty without touching the registry.
        /// </summary>
        public static Guid GetCartGuidByGroup(CartGroup group)
        {
            switch (group)
            {
                case CartGroup.Med:
                    return CartGuid;
                case CartGroup.ADL:
                    return ADLCartGuid;
                case CartGroup.Treatment:
                    return TreatmentCartGuid;
                default:
                    return Guid.Empty;
            }
        }


        public static String LastSoftwareLicenceType
        {
            get
            {
                // The name includes the entry assembly key, so each copy of the program keeps its
                // own value. With nothing stored, it reads as EnvironmentInfo.ProductCode.
                return GetValue("SoftwareLicense_" + GetCurrentAssemblyKey(), EnvironmentInfo.ProductCode);
            }
            set
            {
                SetValue("SoftwareLicense_" + GetCurrentAssemblyKey(), value);
            }
        }

        /// <summary>Returns an identifying hash built from the current running assembly code base 
        /// -- this allows us to identify an assembly uniquely so that we can tell what version we used most recently.
        /// In the case of an error, simply returns "DEFAULT"</summary>
        /// <returns></returns>
        private static string GetCurrentAssemblyKey()
        {
            try
            {
                int hash = System.Reflection.Assembly.GetEntryAssembly().CodeBase.GetHashCode();
                // "X" gives uppercase hex. For example, 255 becomes "FF", and a negative hash such
                // as -1 becomes "FFFFFFFF".
                return hash.ToString("X");
            }
            catch (System.Exception )
            {
                // Covers a null entry assembly or a CodeBase that throws; all such copies then
                // share the "DEFAULT" value name.
                return "DEFAULT";
            }
        }

        private static Guid GetCartGuid(string name)
        {
            // The inner lookup always runs first and gives the fallback. For facility 42,
            // "ALC00042_CartGuid" is tried, then plain "CartGuid", then Guid.Empty.
            return GetValue(GetCartKey(name), GetValue(name, Guid.Empty));
        }

        
        private static void SetCartGuid(string name, Guid newGuid)
        {
            // Only the facility-scoped name is written; the plain name, if present, stays as the
            // fallback for other facilities.
            SetValue(GetCartKey(name), newGuid.ToString());
        }

        private static string GetCartKey(string name)
        {
            if (EnvironmentInfo.CurrentFacility != null)
            {
                // The id is zero-padded to at least five digits and never cut. For example, id 42
                // gives "ALC00042_CartGuid" and id 123456 gives "ALC123456_CartGuid".
                return string.Format("ALC{1:00000}_{0}", name, EnvironmentInfo.CurrentFacility.OrganizationId);
            }

            // With no current facility, all carts share the unscoped name.
            return name;
        }


        public static bool MaximizeWindow
        {
            get { return GetValue("MaximizeWindow", false); }
            // Stored as "True" or "False"; bool.TryParse ignores case, so either spelling reads
            // back.
            set { SetValue("MaximizeWindow", value.ToString()); }
        }

        public static bool OfflineEnabled
        {
            get { return GetValue("OfflineEnabled", true); }
            set { SetValue("OfflineEnabled", value.ToString()); }
        }

        public static bool UseUploadCache
        {
            get { return GetValue("UseUploadCache", false); }
            set { SetValue("UseUploadCache", value.ToString()); }
        }

        // Exit Dialog Confirmation Option
        public static bool DisableExitConfirmationPrompt
        {
            get
            {
                try
                {
                    // Registry access errors from this read are swallowed, and the prompt then
                    // stays enabled.
                    return GetValue("DisableExitConfirmationDialog", false);
                }
                catch (Exception)
                {
                    // Not worth popping dialog - letting this one silently fail
                }
                return false;
            }
        }

        public static bool DownloadEmergencyMARs
        {
            get
            {
                bool emergEnabled = GetValue("DownloadEmergencyMARs", false);
                // Each read also pushes the stored value into ClientComputerInfo, so the two stay
                // in step whenever this getter is used.
                ClientComputerInfo.Instance.EmergencyMAREnabled = emergEnabled;
                return emergEnabled;
            }
            set
            {
                ClientComputerInfo.Instance.EmergencyMAREnabled = value;
                SetValue("DownloadEmergencyMARs", value.ToString());
            }
        }

        public static bool SingleProgramInstance
        {
            get { return GetValue("SingleProgramInstance", true); }
            set { SetValue("SingleProgramInstance", value.ToString()); }
        }

        public static bool AutoShowAlerts
        {
            // Defaults to showing alerts only in UK operating mode.
            get { return GetValue("AutoShowAlerts", EnvironmentInfo.FeatureList.UKOperatingMode ? true : false); }
            set { SetValue("AutoShowAlerts", value.ToString()); }
        }

        public static String MedPassSortOrder
        {
            // GetValue treats an empty stored string as missing, so an empty sort order and a
            // missing one both read as "".
            get { return GetValue("MedPassSortOrder", ""); }
            set { SetValue("MedPassSortOrder", value); }
        }

        public static bool MedPassSortIncompleteOnTop
        {
            get { return GetValue("MedPassSortIncompleteOnTop", true); }
            set { SetValue("MedPassSortIncompleteOnTop", value.ToString()); }
        }

        public static int ShiftChangeSortType {
            get { return GetValue("ShiftChangeSortType", 0); }
            set { SetValue("ShiftChangeSortType", value.ToString()); }
        }

        public static String LastUsedUsername
        {
            get { return GetValue("LastUsedUsername", ""); }
            set { SetValue("LastUsedUsername", value); }
        }


        public static bool HasCompletedMedPassOperation
        {
            get { return GetValue("HasCompletedMedPassOperation", false); }
            set { SetValue("HasCompletedMedPassOperation", value.ToString()); }
        }

        public static bool UserDeclinedRalteNix
        {
            get { return GetValue("UserDeclinedRalteNix", false); }
            set { SetValue("UserDeclinedRalteNix", value.ToString()); }
        }

        public static System.Windows.Forms.SortOrder PatientListSortOrder
        {
            // Stored as the enum's integer. Non-numeric text falls back to Ascending, while any
            // integer is cast as it is, even one outside the enum.
            get { return (System.Windows.Forms.SortOrder)GetValue("PatientListSortOrder", (int)System.Windows.Forms.SortOrder.Ascending); }
            set { SetValue("PatientListSortOrder", ((int)value).ToString()); }
        }

        public static int PatientListSortColumn
        {
            get { return GetValue("PatientListSortColumn", 0); }
            set { SetValue("PatientListSortColumn", value.ToString()); }
        }

        public static BowelMovementFilter BowelMovementFilter
        {
            // The default combines both flags; the stored value is the integer of the whole flag
            // set.
            get { return (BowelMovementFilter)GetValue("BowelMovementFilter", (int)(BowelMovementFilter.BowelMovements | BowelMovementFilter.PRNMeds)); }
            set { SetValue("BowelMovementFilter", ((int)value).ToString()); }
        }

        public static IUserPreferencesProvider UserPreferencesProvider { get; private set;  }

        // PRIVATE METHODS
        private static void SetValue(String valueName, String newValue)
        {
            // Skips the write when the stored text already equals the new value. The comparison
            // read may itself migrate the value from the old root. A null value is written as an
            // empty string, which later reads back as the caller's default.
            if (GetValue(valueName, null) != newValue)
                Microsoft.Win32.Registry.SetValue(_registryAppRoot, valueName, newValue ?? string.Empty);
        }

        private static String GetValue(String valueName, String defaultValue)
        {
            // The cast expects a string value. Registry.GetValue gives null both for a missing key
            // and for a missing name here, and either case falls through to migration.
            String retval = (string)Microsoft.Win32.Registry.GetValue(_registryAppRoot, valueName, null);

            // 1st time, retval will still be null because we havent migrated this key yet
            if (retval == null)
            {
                // The old key may not exist, in which case GetValue gives null; "?? """ turns that
                // into the same empty result as a missing name.
                retval = (string)Microsoft.Win32.Registry.GetValue(_registryAppRoot_Old, valueName, "") ?? "";
                // Only non-empty old values are copied, and a failed copy is ignored because the
                // value is still returned for this read.
                if (retval != "")
                {
                    try
                    {
                        Microsoft.Win32.Registry.SetValue(_registryAppRoot, valueName, retval ?? string.Empty);
                    }
                    catch 
                    { }
                }
            }

            // Empty means "not set" everywhere, so a stored "" yields defaultValue rather than an
            // empty string.
            return retval == "" ? defaultValue : retval ;


        }



        private static int GetValue(String valueName, int defaultValue)
        {
            int retval;
            // Passing the default as text means a missing value parses back to it; text such as
            // "abc" also gives the default.
            if (!Int32.TryParse(GetValue(valueName, defaultValue.ToString()), out retval))
                return defaultValue;
            return retval;
        }

        private static Guid GetValue(string valueName, Guid defaultValue)
        {
            // The Guid constructor throws on malformed text, and the catch turns that into the
            // default.
            var str = GetValue(valueName, defaultValue.ToString());
            try
            {
                return new Guid(str);
            }
            catch
            {
                return defaultValue;
            }
        }


        private static bool GetValue(String valueName, bool defaultValue)
        {
            bool retval;
            // Booleans fall back to the default for any text bool.TryParse rejects, for example
            // "1".
            if (!bool.TryParse(GetValue(valueName, defaultValue.ToString()), out retval))
                return defaultValue;
            return retval;
        }

        private static DateTime GetValue(String valueName, DateTime defaultValue)
        {
            DateTime retval;
            // Both writing the default and parsing use the current culture, so a value stored
            // under another culture may fail to parse and give the default.
            if (!DateTime.TryParse(GetValue(valueName, defaultValue.ToString()), out retval))
                return defaultValue;
            return retval;
        }

    }

    /// <summary>
    /// XML-file settings that AppUserPreferences uses once, to seed registry values on an
    /// unmigrated machine.
    /// </summary>
    public class ClientConfig
    {
        private Guid _CartGuid;
        public Guid CartGuid
        {
            get { return _CartGuid; }
            set { _CartGuid = value; }
        }

        private string _medSort;
        public string MedPassSortOrder
        {
            get { return _medSort; }
            set { _medSort = value; }
        }
        
        /// <summary>
        /// Starts true so a fresh or unreadable config agrees with the registry default for this
        /// preference.
        /// </summary>
        private bool _medSortIncomplete = true;
        public bool MedPassSortIncompleteOnTop
        {
            get { return _medSortIncomplete; }
            set { _medSortIncomplete = value; }
        }

        private string _lastUsedUsername;
        public string LastUsedUsername
        {
            get { return _lastUsedUsername; }
            set { _lastUsedUsername = value; }
        }

        public void Save() {
            // Both reading and writing use the same file beside the program.
            string configFileName = GetConfigFilePath(true);
            System.Xml.Serialization.XmlSerializer serial
                = new System.Xml.Serialization.XmlSerializer(typeof(ClientConfig));
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(configFileName))
                serial.Serialize(file, this);
        }

        static ClientConfig LoadConfig()
        {
            string configFileName = GetConfigFilePath(false);
            // A missing file gives defaults: an empty cart Guid, a null sort order and
            // incomplete-on-top true.
            if (!System.IO.File.Exists(configFileName))
                return new ClientConfig();

            try {
                System.Xml.Serialization.XmlSerializer serial
                    = new System.Xml.Serialization.XmlSerializer(typeof(ClientConfig));
                // Any read or parse failure also falls back to defaults, so a corrupt file is
                // never repaired here; only Save overwrites it.
                using (System.IO.StreamReader file = new System.IO.StreamReader(configFileName))
                return (ClientConfig)serial.Deserialize(file);
            } catch (System.Exception ) {
                // dont really care what the cause of the exception is, file is corrupt, we dont want to block loading app
                return  new ClientConfig();
            }
     
        }

        private static String GetConfigFilePath(bool write)
        {
            return System.IO.Path.Combine(Core.AppConfig.ApplicationDirectory, "GalsaNexSettings.config");
       }

        private static ClientConfig _ClientConfig;

        /// <summary>
        /// Loaded lazily and not thread-safe; the setter replaces the cached instance without
        /// saving it.
        /// </summary>
        public static ClientConfig CurrentConfig { get {
                if (_ClientConfig == null) {
                    _ClientConfig = LoadConfig(); }

                return _ClientConfig;
            }
            set { _ClientConfig = value; }
        }
        
        public ClientConfig() {

        }
       
    
    }

    // HELPER FOR PATIENT PAGE BINDINGS
    class ListBindingHelper<T, C> where T : System.Collections.ObjectModel.Collection<C> where C : IAdminConfigItem
    {

        T _collection;
        System.Windows.Forms.ListBox _listBox;

        /// <summary>
        /// Keeps references to both the collection and the list box; later changes to the
        /// collection show only after Refresh.
        /// </summary>
        public ListBindingHelper(T sourceList, System.Windows.Forms.ListBox boundBox)
        {
            _listBox = boundBox;
            _collection = sourceList;
        }
      
        /// <summary>
        /// The selected item, of the item type C.
        /// </summary>
        public C SelectedItem { get { return (C)_listBox.SelectedItem;  } }


        public void Refresh()
        {
            // Clearing the items also clears the selection, so SelectedItem is empty after each
            // Refresh until the user picks again.
            _listBox.Items.Clear();
            foreach (C item in _collection)
                _listBox.Items.Add(item);
        }
    }


    /// <summary>
    /// Data holder that groups a registry type with an uninstall string and a key path.
    /// </summary>
    public class RegistryDto
    {
        public RegistryType RegistryType { get; set; }

        public string UninstallString { get; set; }
        
        public string RegistryKey { get; set; }
    }
}
