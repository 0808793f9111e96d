/*
 * Keeps process-wide static state for the client application: the name and version read from the
 * entry assembly, a license-driven SoftwareFeatureList, the logged-in user's organization, the
 * selected facility and pharmacy, and report settings. The static constructor reads assembly
 * attributes first and then the config file, ignoring any failure from the config step.
 * Organization, pharmacy, feature list and report settings are loaded on first read and cached in
 * static fields. Setting CurrentFacility clears the cached pharmacy and report settings and then
 * raises CurrentFacilityChanged, so they are loaded again for the new facility.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Data.SqlClient;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using AppUpdaterObjects;

namespace DortaRex.GalsaNex.Objects
{
    public class EnvironmentInfo
    {
        private static string _appName;
        private static string _appProductName;
        private static string _appVersion;
        private static string _appBuildLabel;

        private static OrganizationBase _organization;
        private static SoftwareFeatureList _featureList;

        private static DateTime? _trialEndDate;

        private static AssistedLivingCenter _selectedALC;
        private static Pharmacy _selectedPharmacy;
        private static GetReportParametersCommand _reportSettings;

        private static bool? _isRunningOnServer;

        /// <summary>
        /// Any exception from reading the config file is swallowed, leaving _featureList and
        /// _appBuildLabel null. FeatureList then builds its list on first read.
        /// </summary>
        static EnvironmentInfo()
        {
            LoadAppAttributes();
            try{LoadVersionData();}catch(Exception){ }
        }
        public static bool IsRunningOnServer { get{
            // Checked once and cached. The executable path is upper-cased so the match ignores
            // case; for example a path ending in "w3wp.exe" gives true.
            if (!_isRunningOnServer.HasValue)
            {
                string processExe = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.ToUpper();
                _isRunningOnServer = processExe.Contains("W3WP") || processExe.Contains("W3SVC") || processExe.Contains("IISEXPRESS");
            }
            return _isRunningOnServer.Value;
        }}
	    	    
        private static void LoadVersionData()
        {
            AppConfigFile cfg = new AppConfigFile();
            // A null trial date is passed, so ApplicationProductName gets no trial suffix until
            // DefineSoftwareFeaturesForFacility is called again with a date.
            EnvironmentInfo.DefineSoftwareFeaturesForFacility(cfg.LicenseType, null);
            _appBuildLabel = cfg.BuildLabel;
        }
        public static string ApplicationName { get { return _appName; } }       
        public static string ApplicationVersion { get { return _appVersion; } }
        public static string ServerAssemblyVersion { get; set; }
        public static string ApplicationProductName {
            get { 
                string name = FeatureList.ApplicationFullName;
                // Any non-null trial end date marks a trial, whatever its value. For example,
                // "GalsaNex EMR" becomes "GalsaNex EMR (Trial Version)".
                if (_trialEndDate != null)
                {
                    name = name + " (Trial Version)";
                }
                return name;
            }
        }
        public static string ApplicationShortName { get { return FeatureList.ApplicationShortName; } }
        public static string SupportPhone { get { return FeatureList.SupportPhone; } }
        public static bool ShowSupportPhone { get { return FeatureList.ShowSupportPhone; } }
        public static void InitProductLicenseVersion() {
        }
        public static UserPrincipal CurrentPrincipal
        {
            get
            {
                // Returns null when the context user is missing or is a different principal type.
                if (ApplicationContext.User is UserPrincipal)
                {
                    return (UserPrincipal)ApplicationContext.User;
                }
                return null;
            }
        }
        public static OrganizationBase CurrentOrganization
        {
            get
            {
                // Throws for every caller inside an IIS worker or IIS Express process, before any
                // cache is read.
                if (IsRunningOnServer)
                {
                    throw new Exception("Class 'EnvironmentInfo' is not accessible on the GalsaNex remoting server.");
                }
                if (LoggedInUser != null)
                {
                    // Reloads only when nothing is cached or the user's organization id differs
                    // from the cached one. If the organization type matches none of the three
                    // branches, _organization is left as it was.
                    if (_organization == null || _organization.OrganizationId != LoggedInUser.OrganizationId)
                    {
                        // The facility check comes first, and the other two branches match by
                        // substring on the organization type.
                        if (LoggedInUser.IsFacilityUser)
                        {
                            _organization = OrganizationBase.Get<AssistedLivingCenter>(LoggedInUser.OrganizationId);
                        }
                        else if (LoggedInUser.OrganizationType.Contains("Pharmacy"))
                        {
                            _organization = OrganizationBase.Get<Pharmacy>(LoggedInUser.OrganizationId);
                        }
                        else if (LoggedInUser.OrganizationType.Contains("Corporate"))
                        {
                            _organization = OrganizationBase.Get<Corporate>(LoggedInUser.OrganizationId);
                        }
                    }
                    return _organization;
                }
                return null;
            }
        }
        /// <summary>
        /// Raised after another facility is selected, so what was kept for the previous one (the
        /// web API clients) is dropped.
        /// </summary>
        public static event Action CurrentFacilityChanged;

        public static AssistedLivingCenter CurrentFacility
        {
            get
            {
                // With no facility explicitly selected, a facility user's own organization serves
                // as the current facility; it is not stored in _selectedALC.
                if (_selectedALC == null && CurrentOrganization != null && CurrentOrganization is AssistedLivingCenter)
                {
                    return CurrentOrganization as AssistedLivingCenter;
                }
                return _selectedALC;
            }
            set
            {
                // Pharmacy and report settings are cleared before the event is raised, so handlers
                // read values derived from the new facility.
                _selectedALC = value;
                _selectedPharmacy = null;
                _reportSettings = null;
                CurrentFacilityChanged?.Invoke();
            }
        }
        public static Pharmacy CurrentPharmacy
        {
            get
            {
                // The pharmacy is resolved from the current facility's PharmacyId and cached. For
                // a pharmacy user with no facility, the organization is returned without caching.
                // Otherwise the result is null.
                if (_selectedPharmacy == null)
                {
                    if (CurrentFacility != null)
                    {
                        _selectedPharmacy = OrganizationBase.Get<Pharmacy>(CurrentFacility.PharmacyId);
                    }
                    else if (CurrentOrganization is Pharmacy)
                    {
                        return (Pharmacy)CurrentOrganization;
                    }
                }
                return _selectedPharmacy;
            }
            set{
                _selectedPharmacy = value;
            }
        }
        public static GetReportParametersCommand ReportSettings
        {
            get
            {
                // Fetched once and reused until CurrentFacility is set again, which resets it to
                // null.
                if (_reportSettings == null)
                {
                    _reportSettings = GetReportParametersCommand.GetParams();
                }
                return _reportSettings;
            }
        }

        public static bool EnforceOhioRestrictions
        {
            get
            {
                // False whenever no pharmacy can be resolved.
                return CurrentPharmacy != null && CurrentPharmacy.EnforceOhioRestrictions;
            }
        }

        /// <summary>
        /// Replaces the feature list and the trial date together; a null date means no trial.
        /// </summary>
        public static void DefineSoftwareFeaturesForFacility(string licenseType, DateTime? trialExpireDate)
        {
            _featureList = new SoftwareFeatureList(licenseType);
            _trialEndDate = trialExpireDate;
        }
        public static DateTime? TrialEndDate { get { return _trialEndDate; } }
        public static SoftwareFeatureList FeatureList { get { 
            // Reads the cached _organization field and not CurrentOrganization, so it never
            // triggers an organization load. If nothing is cached or the cache is not a facility,
            // the list is built with an empty license type.
            if (_featureList == null)
	        {
                if (_organization is AssistedLivingCenter)
                {
                    AssistedLivingCenter alc = (AssistedLivingCenter)_organization;
                    EnvironmentInfo.DefineSoftwareFeaturesForFacility(alc.SoftwareLicenseType, alc.TrialEndDate);
                }
                else
                {
                    _featureList = new SoftwareFeatureList("");
                }
            }
		    return _featureList;
        } }

        /// <summary>
        /// Null when there is no principal or its identity is not a UserIdentity; callers check for
        /// null before use.
        /// </summary>
        private static UserIdentity LoggedInUser
        {
            get
            {
                if (CurrentPrincipal != null && CurrentPrincipal.Identity is UserIdentity)
                {
                    return (UserIdentity)CurrentPrincipal.Identity;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when nobody is logged in.
        /// </summary>
        public static int OrganizationId
        {
            get
            {
                if (LoggedInUser != null)
                {
                    return LoggedInUser.OrganizationId;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Builds a query string from app name, version, and, when a user is logged in,
        /// organization and user ids and names. Keys appear in the order they were added.
        /// </summary>
        public static string BuildContactURL(string contactURL){
            Dictionary<string, string> parmPairs = new Dictionary<string, string>();
            parmPairs.Add("AppName", EnvironmentInfo.ApplicationProductName);
            parmPairs.Add("AppVersion", EnvironmentInfo.ApplicationVersion);
            if (LoggedInUser != null)
            {
                parmPairs.Add("OrgId", LoggedInUser.OrganizationId.ToString());
                parmPairs.Add("UserId", LoggedInUser.ContactId.ToString());
            }
            // CurrentOrganization throws on the server and is null without a user, so the name
            // lookups may fail. The catch drops them, keeping OrgName if it was added before the
            // failure.
            try{
                parmPairs.Add("OrgName", CurrentOrganization.Name);
                parmPairs.Add("UserFullName", LoggedInUser.FullName);
            }catch{}
            List<string> sb = new List<string>();
            // Each value is URL-encoded. For example, AppName "GalsaNex EMR" is encoded as
            // "GalsaNex+EMR".
            foreach (string key in parmPairs.Keys){
                sb.Add(key + "=" + HttpUtility.UrlEncode(parmPairs[key]));
            }
            // For example, with three pairs the result is the contact URL, then "?", then
            // "AppName=...&AppVersion=...&OrgId=...".
            return contactURL + "?" + string.Join("&", sb.ToArray());
        }
        #region Member Implementations

        /// <summary>
        /// When there is no entry assembly, all three fields stay null. The file version attribute
        /// takes precedence over the assembly version, and the product attribute over the assembly
        /// name.
        /// </summary>
        private static void LoadAppAttributes()
        {
            System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetEntryAssembly();
            if (exeAssembly != null)
            {
                System.Reflection.AssemblyName exeName = exeAssembly.GetName();
                object[] attributes;

                _appName = exeName.Name;

                attributes = exeAssembly.GetCustomAttributes(
                    typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                _appVersion = exeName.Version.ToString();
                if (attributes.Length > 0)
                {
                    _appVersion = ((System.Reflection.AssemblyFileVersionAttribute)attributes[0]).Version;
                }

                

                attributes = exeAssembly.GetCustomAttributes(
                    typeof(System.Reflection.AssemblyProductAttribute), false);
                _appProductName = _appName;
                if (attributes.Length > 0)
                {
                    _appProductName = ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
                }
            }
        }

        public static string ApplicationBuildTag { get { return _appBuildLabel; } }
        
        /// <summary>
        /// Creates a new AppConfigFile on every read instead of caching it; AppUpdatesEnabled below
        /// does the same.
        /// </summary>
        public static string ProductCode
        {
            get
            {
                return new AppConfigFile().ProductID;
            }
        }

        public static bool AppUpdatesEnabled
        {
            get
            {
               return new AppConfigFile().UpdatesEnabled;
            }
        }
        #endregion
    }
}
