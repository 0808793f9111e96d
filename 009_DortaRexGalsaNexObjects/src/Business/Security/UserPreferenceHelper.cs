/*
 * Loads every preference row for one contact into a dictionary keyed by organization GUID and
 * name. Lookups try an organization-specific value first, then a shared one, then a caller
 * default. The constructor loads the rows immediately, and RegisterState carries the dictionary
 * through mobile serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    [Serializable]
    public class UserPreferenceHelper : MobileObject
    {
        private Guid _contactGUID;
        private MobileDictionary<string, string> _userPrefs;

        public const string IGNORE_RESET_DATE = "IgnoreResetDate";

        private UserPreferenceHelper()
        { }

        /// <summary>
        /// With ignoreErrors true, a failed load is swallowed; if the failure comes before the
        /// dictionary is created, _userPrefs stays null and every lookup returns its default.
        /// </summary>
        public UserPreferenceHelper(Guid contactGuid, bool ignoreErrors = true)
        {
            _contactGUID = contactGuid;

            try
            {
                LoadUserPreferences();
            }
            catch (Exception)
            {
                if (!ignoreErrors)
                    throw;
            }
        }

        private void LoadUserPreferences()
        {
            System.Collections.Generic.List<IFilterParameter> parms = new System.Collections.Generic.List<IFilterParameter>();

            var sql = "SELECT * FROM dbo.UserPreference WHERE " + ExtraFilter.Equals("ContactGuid", _contactGUID).CompileToMsSqlQuery(parms);
            
            _userPrefs = new MobileDictionary<string, string>();

            foreach (var row in Database.GetSqlData(DBConnectionGroup.Default, sql, parms))
            {
                // A null AssistedLivingCenterGUID becomes a null org, which GetPrefKey stores
                // under Guid.Empty as a shared preference; when two rows produce the same key, the
                // last row read wins.
                var orgId = (row.GetValue("AssistedLivingCenterGUID") as DBNull) == null? (Guid?)row.GetGuid("AssistedLivingCenterGUID") : null;
                _userPrefs[GetPrefKey(orgId, row.GetString("Name"))] = row.GetString("Value");
            }
                

        }

        private string GetPrefKey(Guid? orgId, string name)
        {
            // Key format is "<org guid>|<name>", so a null org and Guid.Empty produce the same
            // key.
            return (orgId ?? Guid.Empty).ToString() + "|" + name;
        }

        public string GetUserPreference(Guid? orgId, string name, string defaultVal)
        {
            if (_userPrefs == null)
                return defaultVal;

            var prefKey = GetPrefKey(orgId, name);
            var sharedPrefKey = GetPrefKey(null, name);

            // Tries the organization key, then the shared key, then defaultVal; with a null orgId
            // both keys are identical, so only the shared value is consulted.
            return !_userPrefs.ContainsKey(prefKey) ? (!_userPrefs.ContainsKey(sharedPrefKey) ? defaultVal : _userPrefs[sharedPrefKey]) : _userPrefs[prefKey];

        }

        public System.DateTime IgnoreResetDate
        {
            get
            {
                // Reads the shared IgnoreResetDate preference; a missing or unparseable value
                // falls back to the same fixed date as the default string.
                var dt = GetUserPreference(null, IGNORE_RESET_DATE, "1900-01-01");
                var defVal = new System.DateTime(1900, 01, 01);
                System.DateTime parsed;
                if (System.DateTime.TryParse(dt, out parsed))
                    defVal = parsed;
                return defVal;
            }
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            this.GetOrSet(info, "_userPrefs", ref _userPrefs, getState);
        }

    }
}
