/*
 * Holds the inputs of a user lookup or login and carries them across the data portal. Each
 * constructor fills one combination of fields and leaves the rest null. Only ContactGuid and
 * BelongToOrgId can change after construction, and RegisterState writes and reads all nine fields
 * under their field names.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    /// <summary>
    /// Criteria of a user or login fetch: by contact GUID, or by username with a password, an
    /// offline PIN, or an external (custom authentication) system.
    /// </summary>
    [Serializable]
    public class UserCriteria : CriteriaBase
    {
        private string _username;
        private string _password;
        private string _pin;
        private Guid? _contactGuid;
        private string _externalSystem;
        private string _externalRealm;
        private string _authSystemId;
        private string _authUserData;
        private int? _belongToOrgId;

        /// <summary>
        /// Builds an empty criteria; every field stays null until RegisterState fills it.
        /// </summary>
        protected UserCriteria() { }

        public UserCriteria(Type type, string username) : base(type)
        {
            _username = username;
        }

        /// <summary>
        /// Looks up by contact only, so Username and Password stay null.
        /// </summary>
        public UserCriteria(Type type, Guid contactGuid) : base(type)
        {
            _contactGuid = contactGuid;
        }

        /// <summary>
        /// The PIN travels with the password, and either may be null. The external-system fields
        /// stay null.
        /// </summary>
        public UserCriteria(Type type, string username, string password, string pin) : base(type)
        {
            _username = username;
            _password = password;
            _pin = pin;
        }

        public UserCriteria(Type type, string username, string password, string externalSystem, string externalRealm)
            : base(type)
        {
            _username = username;
            _password = password;
            _externalSystem = externalSystem;
            _externalRealm = externalRealm;
        }

        /// <summary>
        /// Chains to the external-system constructor first, then adds the authentication system,
        /// its user data and the PIN, so all eight login fields are set.
        /// </summary>
        public UserCriteria(Type type, string username, string password, string externalSystem, string externalRealm,
            string authSystemId, string authUserData, string pin)
            : this(type, username, password, externalSystem, externalRealm)
        {
            _authSystemId = authSystemId;
            _authUserData = authUserData;
            _pin = pin;
        }

        public string Username { get { return _username; } }
        public string Password { get { return _password; } }
        public string Pin { get { return _pin; } }
        public string ExternalSystem { get { return _externalSystem; } }
        public string ExternalRealm { get { return _externalRealm; } }
        public string AuthSystemId { get { return _authSystemId; } }
        public string AuthUserData { get { return _authUserData; } }

        /// <summary>
        /// Null unless the contact constructor was used or a caller sets it later.
        /// </summary>
        public Guid? ContactGuid
        {
            get { return _contactGuid; }
            set { _contactGuid = value; }
        }

        /// <summary>
        /// When set, the login only matches a user of this organization.
        /// </summary>
        public int? BelongToOrgId
        {
            get { return _belongToOrgId; }
            set { _belongToOrgId = value; }
        }

        /// <summary>
        /// The keys are the field names. A new field must be added here under the same key in both
        /// directions, or it does not cross the data portal.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_password", ref _password, getState);
            GetOrSet(info, "_pin", ref _pin, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_externalSystem", ref _externalSystem, getState);
            GetOrSet(info, "_externalRealm", ref _externalRealm, getState);
            GetOrSet(info, "_authSystemId", ref _authSystemId, getState);
            GetOrSet(info, "_authUserData", ref _authUserData, getState);
            GetOrSet(info, "_belongToOrgId", ref _belongToOrgId, getState);
        }
    }
}
