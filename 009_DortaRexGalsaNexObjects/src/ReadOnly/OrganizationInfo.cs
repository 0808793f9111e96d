/*
 * Holds one organization row read from a SafeDataReader and exposes it through read-only
 * properties. The base class identifies instances by the GUID, while the IKeyValueItem key is the
 * integer OrganizationId as text and the display title is the name. RegisterState copies every
 * field so an instance survives mobile serialization.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class OrganizationInfo : ReadOnlyBase<OrganizationInfo>, IKeyValueItem
    {
        private Guid _guid;
        private string _OrganizationName;
        private string _OrganizationType;
        private int _OrganizationId;
        private string _status;
        private int? _corporateOrganizationId;
        private Guid? _corporateDivisionGuid;
        private string _roleScopeCode;
        private bool _disableBuiltInRoles;
        private int? _pharmacyId;

        public Guid OrganizationGuid { get { return _guid; } }
        public string OrganizationName { get { return _OrganizationName; } }
        public string OrganizationType { get { return _OrganizationType; } }
        public int OrganizationId { get { return _OrganizationId; } }

        /// <summary>
        /// Defaults to true until the reader constructor overwrites it.
        /// </summary>
        public bool IsActive { get { return _isActive; } }

        public OrganizationStatus Status
        {
            // Parses the stored status text on each call, passing New as the default.
            get { return _status.TryParse(OrganizationStatus.New); }
        }

        /// <summary>
        /// Looks up contacts by the integer organization id, not the GUID, on every call, with true
        /// passed as the second argument.
        /// </summary>
        public ContactList GetUserContacts()
        {
            return ContactList.GetListForOrganization(_OrganizationId, true);
        }

        public string PharmacyReference { get { return _pharmacyReference; } }

        private string _pharmacyReference = string.Empty;
        private bool _isActive = true;


        #region Constructor

        private OrganizationInfo() { }  // require use of factory methods

        #endregion

        #region Serialization info

        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>
        /// Example: OrganizationId 42 gives the key "42".
        /// </summary>
        public string Key { get { return _OrganizationId.ToString(); } }
        public string DisplayTitle { get { return _OrganizationName; } }

        public string OrganizationNameAndId
        {
            // Example: name "Elm House" with id 42 gives "Elm House 42"; a null name leaves " 42".
            get { return string.Format("{0} {1}", _OrganizationName, _OrganizationId); }
        }

        /// <summary>
        /// Only the three nullable columns are checked for DBNull; every other column is read
        /// directly, so the query behind the reader must supply all of them. OrganizationType comes
        /// from the OrganizationClassType column and RoleScopeCode from Scope.
        /// </summary>
        internal OrganizationInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _OrganizationId = dr.GetInt32("OrganizationId");
            _OrganizationName = dr.GetString("OrganizationName");
            _OrganizationType = dr.GetString("OrganizationClassType");
            _pharmacyReference = dr.GetString("PharmacyReference");
            _isActive = dr.GetBoolean("IsActive");
            _status = dr.GetString("Status");
            _corporateOrganizationId = !dr.IsDBNull("CorporateOrganizationId") ? dr.GetInt32("CorporateOrganizationId")
                                           : new int?();
            _corporateDivisionGuid = !dr.IsDBNull("CorporateDivisionGuid") ? dr.GetGuid("CorporateDivisionGuid")
                                           : new Guid?();
            _roleScopeCode = dr.GetString("Scope");
            _disableBuiltInRoles = dr.GetBoolean("DisableBuiltInRoles");
            _pharmacyId = !dr.IsDBNull("PharmacyId") ? dr.GetInt32("PharmacyId") : new int?();
        }


        public int? CorporateOrganizationId { get { return _corporateOrganizationId; } }
        public Guid? CorporateDivisionGuid { get { return _corporateDivisionGuid; } }
        public string RoleScopeCode { get { return _roleScopeCode; } }
        public bool DisableBuiltInRoles { get { return _disableBuiltInRoles; } }
        public int? PharmacyId { get { return _pharmacyId; } }

        /// <summary>
        /// Registers all twelve fields under their field names; a field added to the class but not
        /// listed here would be lost when the object is serialized and restored.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_OrganizationName", ref _OrganizationName, getState);
            GetOrSet(info, "_OrganizationType", ref _OrganizationType, getState);
            GetOrSet(info, "_OrganizationId", ref _OrganizationId, getState);
            GetOrSet(info, "_pharmacyReference", ref _pharmacyReference, getState);
            GetOrSet(info, "_isActive", ref _isActive, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_corporateOrganizationId", ref _corporateOrganizationId, getState);
            GetOrSet(info, "_corporateDivisionGuid", ref _corporateDivisionGuid, getState);
            GetOrSet(info, "_roleScopeCode", ref _roleScopeCode, getState);
            GetOrSet(info, "_disableBuiltInRoles", ref _disableBuiltInRoles, getState);
            GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
        }
        #endregion
    }
}
