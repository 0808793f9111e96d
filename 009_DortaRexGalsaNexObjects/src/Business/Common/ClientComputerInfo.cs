/*
 * Builds one shared description of the client computer and its usage counters, kept as a
 * serializable snapshot. The static constructor creates the only instance. Its private constructor
 * reads the BIOS manufacturer and model from the registry, then the processor id, the highest .NET
 * version, a serial number and the offline sync state; any exception stops the filling and is
 * swallowed. Callers add to the counters with IncreaseStatistics and read them with GetSnapshot,
 * which first refreshes the sync fields from OfflineMonitor. Every access to the snapshot takes
 * _dataLock.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Common
{
    /// <summary>
    /// Each value is stored and read back under its string key in RegisterState, so a new field
    /// needs a matching GetOrSet line there or it is not carried.
    /// </summary>
    [Serializable]
    public class ClientComputerInfoSnapshot : DortaRex.GalsaNex.Core.Serialization.Mobile.MobileObject
    {
        private string _computerId;
        private string _mfrName;
        private string _mfrModel;
        private bool _ralteNixEnabled;
        private bool _emergencyMAREnabled;

        /// <summary>
        /// Lifetime totals since the instance was built; IncreaseStatistics adds to these and to
        /// the session counts together.
        /// </summary>
        private int _itemsPassedCount;
        private int _itemsScannedCount;

        /// <summary>
        /// Session counts, zeroed by ResetPendingStats while the lifetime totals above keep
        /// growing.
        /// </summary>
        private int _itemsPassedInSessionCount;
        private int _itemsScannedInSessionCount;

        /// <summary>
        /// Overwritten from OfflineMonitor on each refresh only when offline mode is enabled;
        /// otherwise they keep their last or default values.
        /// </summary>
        private DateTime _lastSyncTime;
        private string _lastSyncStatus;
        private DateTime _lastSyncSuccessTime;

        private int _pendingUploadCount;

        /// <summary>
        /// Nullable, unlike the other times, so "never set" stays distinct from a real time.
        /// </summary>
        private DateTime? _emergencyMARDownloadTime;
        private string _dotNetVersion;
        private string _serialNumber;

        public string ComputerId
        {
            get { return _computerId; }
            set { _computerId = value; }
        }

        public string MfrName
        {
            get { return _mfrName; }
            set { _mfrName = value; }
        }

        public string MfrModel
        {
            get { return _mfrModel; }
            set { _mfrModel = value; }
        }

        
        public bool RalteNixEnabled
        {
            get { return _ralteNixEnabled; }
            set { _ralteNixEnabled = value; }
        }

        public bool EmergencyMAREnabled
        {
            get { return _emergencyMAREnabled; }
            set { _emergencyMAREnabled = value; }
        }

        public int ItemsPassedCount
        {
            get { return _itemsPassedCount; }
            set { _itemsPassedCount = value; }
        }

        public int ItemsScannedCount
        {
            get { return _itemsScannedCount; }
            set { _itemsScannedCount = value; }
        }

        public int ItemsPassedInSessionCount
        {
            get { return _itemsPassedInSessionCount; }
            set { _itemsPassedInSessionCount = value; }
        }

        public int ItemsScannedInSessionCount
        {
            get { return _itemsScannedInSessionCount; }
            set { _itemsScannedInSessionCount = value; }
        }

        public DateTime LastSyncTime
        {
            get { return _lastSyncTime; }
            set { _lastSyncTime = value; }
        }

        public string LastSyncStatus
        {
            get { return _lastSyncStatus; }
            set { _lastSyncStatus = value; }
        }

        public DateTime LastSyncSuccessTime
        {
            get { return _lastSyncSuccessTime; }
            set { _lastSyncSuccessTime = value; }
        }

        public int PendingUploadCount
        {
            get { return _pendingUploadCount; }
            set { _pendingUploadCount = value; }
        }


        public DateTime? EmergencyMARDownloadTime
        {
            get { return _emergencyMARDownloadTime; }
            set { _emergencyMARDownloadTime = value; }
        }

        public string DotNetVersion
        {
            get { return _dotNetVersion; }
            set { _dotNetVersion = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber;}
            set { _serialNumber = value; }
        }

        /// <summary>
        /// One method serves both directions, chosen by getState, so each field appears here once;
        /// the base class state is registered first.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_computerId", ref _computerId, getState);
            GetOrSet(info, "_mfrName", ref _mfrName, getState);
            GetOrSet(info, "_mfrModel", ref _mfrModel, getState);
            GetOrSet(info, "_ralteNixEnabled", ref _ralteNixEnabled, getState);
            GetOrSet(info, "_emergencyMAREnabled", ref _emergencyMAREnabled, getState);
            GetOrSet(info, "_itemsPassedCount", ref _itemsPassedCount, getState);
            GetOrSet(info, "_itemsScannedCount", ref _itemsScannedCount, getState);
            GetOrSet(info, "_itemsPassedInSessionCount", ref _itemsPassedInSessionCount, getState);
            GetOrSet(info, "_itemsScannedInSessionCount", ref _itemsScannedInSessionCount, getState);
            GetOrSet(info, "_lastSyncTime", ref _lastSyncTime, getState);
            GetOrSet(info, "_lastSyncStatus", ref _lastSyncStatus, getState);
            GetOrSet(info, "_lastSyncSuccessTime", ref _lastSyncSuccessTime, getState);
            GetOrSet(info, "_pendingUploadCount", ref _pendingUploadCount, getState);
            GetOrSet(info, "_emergencyMARDownloadTime", ref _emergencyMARDownloadTime, getState);
            GetOrSet(info, "_dotNetVersion", ref _dotNetVersion, getState);
            GetOrSet(info, "_serialNumber", ref _serialNumber, getState);
        }
    }

    [Serializable]
    public class ClientComputerInfo
    {
        /// <summary>
        /// Created once by the static constructor, before Instance is first read.
        /// </summary>
        private static ClientComputerInfo _instance ;
        /// <summary>
        /// The one snapshot object this instance changes and hands out; guarded by _dataLock.
        /// </summary>
        private ClientComputerInfoSnapshot _data = new ClientComputerInfoSnapshot();
        private object _dataLock = new object();

        private ClientComputerInfo()
        {
            lock (_dataLock)
            {
                // Fields are filled in order, so a throw leaves the rest at their defaults: an
                // exception while reading ComputerId leaves DotNetVersion and SerialNumber null
                // and skips the sync data.
                try
                {
                    _data.MfrName = GetRegValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", "SystemManufacturer", "<unknown>");
                    _data.MfrModel = GetRegValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", "SystemProductName", "<unknown>");
                    _data.ComputerId = GalsaNex.Objects.Utils.ProcessorInfo.ProcessorId;
                    _data.DotNetVersion = GetHighestInstalledVersionOfDotNet();
                    _data.SerialNumber = GalsaNex.Objects.Utils.SerialNumberGenerator.SerialNumber;
                    
                    CollectRalteNixData();


                }
                catch (Exception)
                {
                } //exception may be because of security policy
            }
        }

        /// <summary>
        /// Runs once, before the type is first used, so the registry and hardware reads happen at
        /// that moment.
        /// </summary>
        static ClientComputerInfo()
        {
            _instance = new ClientComputerInfo();
        }

        public static ClientComputerInfo Instance
        {
            get
            {
                return _instance;
            }
        }

        public ClientComputerInfoSnapshot GetSnapshot(bool withResetingPendingStats)
        {
            lock (_dataLock)
            {
                RefreshStats();
                // ds is the same object as _data, not a copy, so later changes to the instance
                // show through the returned snapshot.
                ClientComputerInfoSnapshot ds = _data;
                if (withResetingPendingStats)
                {
                    ResetPendingStats();
                }
                return ds;
            }
        }

        /// <summary>
        /// Only the session counts are zeroed; the lifetime totals, and so HasPassedItem, are
        /// unaffected.
        /// </summary>
        public void ResetPendingStats()
        {
            lock (_dataLock)
            {
                _data.ItemsPassedInSessionCount = 0;
                _data.ItemsScannedInSessionCount = 0;
            }
        }

        public void RefreshStats()
        {
            lock (_dataLock)
            {
                CollectRalteNixData();
            }
        }

        /// <summary>
        /// Example: starting from zero, IncreaseStatistics(3, 5) called twice gives
        /// ItemsPassedCount 6 and ItemsScannedCount 10, with the session counts also at 6 and 10
        /// until the next ResetPendingStats.
        /// </summary>
        public void IncreaseStatistics(int saveCount, int scanCount)
        {
            lock (_dataLock)
            {
                _data.ItemsPassedCount += saveCount;
                _data.ItemsPassedInSessionCount += saveCount;

                _data.ItemsScannedCount += scanCount;
                _data.ItemsScannedInSessionCount += scanCount;
            }
        }

        /// <summary>
        /// Tests the lifetime count, so the result stays true after the session counts are reset.
        /// </summary>
        public bool HasPassedItem()
        {
            lock (_dataLock)
            {
                return _data.ItemsPassedCount > 0;
            }
        }

        /// <summary>
        /// These wrappers lock so that their reads and writes do not interleave with a refresh or a
        /// reset of the snapshot.
        /// </summary>
        public bool EmergencyMAREnabled
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.EmergencyMAREnabled;
                }
            }
            set
            {
                lock (_dataLock)
                {
                    _data.EmergencyMAREnabled = value;
                }
            }
        }

        public bool RalteNixEnabled
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.RalteNixEnabled;
                }
            }
            set
            {
                lock (_dataLock)
                {
                    _data.RalteNixEnabled = value;
                }
            }
        }

        public DateTime? EmergencyMARDownloadTime
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.EmergencyMARDownloadTime;
                }
            }
            set
            {
                lock (_dataLock)
                {
                    _data.EmergencyMARDownloadTime = value;
                }
            }
        }

        public DateTime LastSyncSuccessTime
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.LastSyncSuccessTime;
                }
            }
            set
            {
                lock (_dataLock)
                {
                    _data.LastSyncSuccessTime = value;
                }
            }
        }

        /// <summary>
        /// The caller must hold _dataLock, as the constructor and RefreshStats do. An exception
        /// from the monitor is swallowed, so fields not yet copied keep their earlier values.
        /// </summary>
        private void CollectRalteNixData()
        {
            try
            {
                if (GalsaNex.Objects.Offline.OfflineMonitor.OfflineEnabled)
                {
                    _data.LastSyncTime = GalsaNex.Objects.Offline.OfflineMonitor.CurrentMonitor.LastSyncStartDateTime;
                    _data.LastSyncStatus = GalsaNex.Objects.Offline.OfflineMonitor.CurrentMonitor.LastSyncResult;
                    _data.LastSyncSuccessTime = GalsaNex.Objects.Offline.OfflineMonitor.CurrentMonitor.LastSyncDateTime;
                    _data.PendingUploadCount = GalsaNex.Objects.Offline.OfflineMonitor.CurrentMonitor.PendingUpdatesCount;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registry.GetValue gives defaultVal when the value name is missing and null when the key
        /// itself is missing; a non-string value such as a DWORD fails the cast, and the catch also
        /// returns defaultVal.
        /// </summary>
        private string GetRegValue(string keyName, string valueName, string defaultVal) {
            try
            {
                return (string)Registry.GetValue(keyName, valueName, defaultVal);
            }
            catch (Exception) { return defaultVal; }
        }

        /// <summary>
        /// Builds a new AppConfigFile on every read; nothing is cached.
        /// </summary>
        public static string ProductCode
        {
            get
            {
                return new AppUpdaterObjects.AppConfigFile().ProductID;
            }
        }

        /// <summary>
        /// Returns the first entry of the descending list, an empty string when the list is empty,
        /// and "UNKNOWN" if the lookup throws.
        /// </summary>
        public string GetHighestInstalledVersionOfDotNet()
        {
            string ret = String.Empty;
            try
            {
                List<string> versions = GetInstalledDotNetVersions();
                if (versions.Count > 0) ret = versions[0];
            }
            catch { return "UNKNOWN"; }
            return ret;
        }

        /// <summary>
        /// Collects .NET Framework entries from two registry reads and returns them sorted in
        /// descending order by string.
        /// </summary>
        public List<string> GetInstalledDotNetVersions()
        {
            List<string> installedVersions = new List<string>();

            // Reads the v4\Full Release value from the 32-bit registry view and maps it to a
            // version name; if the key or the value is missing, this step adds nothing.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    string result = CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                    if (!string.IsNullOrEmpty(result)) installedVersions.Add(result);
                }
            }
            // OpenRemoteBaseKey with an empty machine name opens the local machine. If NDP is
            // absent, ndpKey is null and the loop throws, which GetHighestInstalledVersionOfDotNet
            // reports as UNKNOWN.
            using (RegistryKey ndpKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // A version key with Install 1 and an SP value is listed as key, version
                        // and service pack, for example "v3.5  3.5.30729.4926  SP1".
                        if (!String.IsNullOrEmpty(install) && sp != "" && install == "1")
                        {
                            installedVersions.Add(versionKeyName + "  " + name + "  SP" + sp);
                        }

                        // A key with its own Version is treated as complete; only keys without one
                        // are searched through their subkeys.
                        if (name != "") continue;
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            name = (string)subKey.GetValue("Version", "");
                            // sp is refreshed only when the subkey has a Version; otherwise it
                            // keeps the parent key's value.
                            if (name != "") sp = subKey.GetValue("SP", "").ToString();
                            install = subKey.GetValue("Install", "").ToString();
                            if (install == "") //no install info, must be later
                                installedVersions.Add(versionKeyName + "  " + name);
                            else
                            {
                                // Install 1 with an SP gives an indented entry; Install 1 without
                                // an SP adds the bare version once, skipping duplicates.
                                if (sp != "" && install == "1")
                                {
                                    installedVersions.Add("  " + subKeyName + "  " + name + "  SP" + sp);
                                }
                                else if (install == "1")
                                {
                                    if (!installedVersions.Contains(name)) installedVersions.Add(name);
                                }
                            }
                        }
                    }
                }
            }
            // Strips one leading "v" and sorts in descending order with the default string
            // comparer, so the order follows the text, not the numeric version: "4.7.2" sorts
            // above "3.5  3.5.30729.4926  SP1".
            return installedVersions.Select(r => r.StartsWith("v")?r.Substring(1):r).OrderByDescending(a => a).ToList();
        }

        /// <summary>
        /// Maps a v4 Release value to a version name by testing thresholds from the highest down,
        /// so the first match wins. 461814 fails the first test and passes &gt;= 461808, giving
        /// "4.7.2"; 462100 gives "4.x Release 462100"; anything below 378389 gets the fallback
        /// text.
        /// </summary>
        private string CheckFor45PlusVersion(int releaseKey)
        {
            if (releaseKey > 462000)
                return "4.x Release " + releaseKey.ToString();
            if (releaseKey >= 461808)
                return "4.7.2";
            if (releaseKey >= 461308)
                return "4.7.1";
            if (releaseKey >= 460798)
                return "4.7";
            if (releaseKey >= 394802)
                return "4.6.2";
            if (releaseKey >= 394254)
                return "4.6.1";
            if (releaseKey >= 393295)
                return "4.6";
            if (releaseKey >= 379893)
                return "4.5.2";
            if (releaseKey >= 378675)
                return "4.5.1";
            if (releaseKey >= 378389)
                return "4.5";
            return "4.5 or earlier version detected";
        }

    }
}
