/*
 * Holds a signed-in user's identity and authorization profile and answers permission checks
 * against it. The static factories build a UserCriteria and call DataPortal.Fetch.
 * DataPortal_Fetch picks a login route (contact GUID, offline PIN, or username and password with
 * optional external system). It can provision an external user through an auth provider, then
 * fills contact fields and turns every role's masks into flat bool arrays. IsAllowed,
 * CheckAllowed, IsReportAllowed and the document checks read those arrays through a fresh
 * UserProfile, while a system identity passes every check. ExcludeRight marks a revoke array,
 * RefreshSecurityProfile refetches by contact GUID, and RegisterState lists the fields that
 * survive mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Security;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Windows.Forms;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Security.Auth;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Commands;

using SecurityInfo = GalsaNex.Security.SecurityInfo;
using SecurityRight = GalsaNex.Security.SecurityRight;
using ReportInfo = DortaRex.GalsaNex.Objects.ReadOnly.ReportInfo;
using ApplicationContext = DortaRex.GalsaNex.Core.ApplicationContext;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    /// <summary>
    /// Instances come only from the static factory methods, since the constructor is private.
    /// </summary>
    [Serializable]
	public class UserIdentity : ReadOnlyBase<UserIdentity>, IIdentity, INoAuthRequired
	{
        #region Fields
        /// <summary>
        /// When true, IsAllowed and IsReportAllowed return true without reading any array; only
        /// GetSystemIdentity sets it.
        /// </summary>
        private bool _isSystemIdentity;
        private bool _isAuthenticated; //serializable
        private int _organizationId;
        private bool _isUserMigrated;
        private int _contactId;
        private Guid _contactGUID;
        private DateTime? _terminationDate;
        private DateTime? _serverUTCDateTime;
        private string _physicalID;
        private bool _forcePasswordChange;
        private DateTime _lastPasswordChangeDate;
        private bool _lackOfSecurityInformation;
        private bool _isPasswordExpired;
        /// <summary>
        /// Permission flags indexed by the integer value of SecurityRight, built from every role's
        /// mask in DataPortal_Fetch; a zero-length array for a user whose termination date has
        /// passed.
        /// </summary>
        private bool[] _permissionArray;
        /// <summary>
        /// Null until the first ExcludeRight call, then sized like _permissionArray; handed to
        /// UserProfile as RevokeArray on every check.
        /// </summary>
        private bool[] _revokeArray;
        /// <summary>
        /// Indexed by ReportInfo.SecurityIndex; IsReportAllowed tolerates indexes past its end.
        /// </summary>
        private bool[] _reportPermissionArray;
        /// <summary>
        /// IsReportAllowed compares entries exactly against the upper-cased report group name, so
        /// only upper-case entries can match; an entry of "*" grants reports that have no group.
        /// </summary>
        private string[] _reportGroupArray;
        private bool _allowAllReports;
        private string _restrictionCode;
        private string[] _restrictionList;
        private string _npi;
        /// <summary>
        /// Set by ServerSecurityHelper.CalculateIdentityHash at the end of a successful fetch and
        /// copied as-is by RefreshSecurityProfile; read through ServerHash.
        /// </summary>
        private int _hashCheck;
        private string _externalUsername;
        private Guid? _divisionGuid;

        /// <summary>
        /// Lazily filled by GetCartXref; excluded from RegisterState as well, so a deserialized
        /// copy rebuilds it on first use.
        /// </summary>
        [NonSerialized]
        private ICartXref _cartXref;
        private string _name = string.Empty;
        private string _username = string.Empty;
        private string _computerName = string.Empty;
        private string _iPAddress = string.Empty;
        private string _organizationType = string.Empty;
        private string _firstName = string.Empty;
        private string _fullName = string.Empty;
        /// <summary>
        /// Assigned at the end of DataPortal_Fetch and otherwise created on demand by Preferences.
        /// </summary>
        private UserPreferenceHelper _userPrefs;
        private UserRoleDetails _userWithRoleDetails;

        #endregion
        private UserIdentity()
        { /* Prevent direct creation */ }

        #region Properties

        public bool IsAuthenticated
	    {
			get { return this._isAuthenticated; }
	    }

	    public bool IsCorporateUser
	    {
			// A substring test, so any organization type containing the word matches; the three
			// Is...User checks are independent and more than one could be true for one value.
			get { return OrganizationType.Contains("Corporate"); }
	    }

	    public bool IsFacilityUser
	    {
			get { return OrganizationType.Contains("AssistedLivingCenter"); }
		}

        public bool IsPharmacyUser
        {
			get { return OrganizationType.Contains("Pharmacy"); }
		}

	    public DateTime? ServerUTCTime
	    {
		    get { return _serverUTCDateTime; }
	    }

	    public bool IsActive
	    {
	        get
	        {
	            // With no termination date the user is active; otherwise only while that date is
	            // later than local now, so a termination date of yesterday gives false.
	            if (_terminationDate.HasValue)
	                return _terminationDate > DateTime.Now;
	            
	            return true;
	        }
	    }

	    public Guid? DivisionGuid
	    {
	        get { return _divisionGuid; }
	    }
		#endregion
		
		#region IIdentity Members

        public string AuthenticationType
		{
			get { return "Csla"; }
		}

		public string Name
		{
			get { return _name; }
		}

        public string UserName
        {
            get { return _username; }
        }

        public UserRoleDetails UserWithRoleDetails
        {
            get { return _userWithRoleDetails; }
        }

        public bool IsUserLinkedToAnyRoles(IEnumerable<Guid> roles)
        {
            // Builds a set of the user's role ids and returns true if any requested id is in it;
            // an empty roles sequence gives false. Needs UserWithRoleDetails, which
            // DataPortal_Fetch loads only for users whose termination date has not passed.
            var userRoles = UserWithRoleDetails.RolesDetails.Select(rd => rd.RoleId).ToSet();
            return roles.Any(r => userRoles.Contains(r));
        }

        public string FirstName
        {
            get { return _firstName; }
        }

        public string FullName
        {
            get { return _fullName; }
        }

        public bool IsUserMigrated
        {
            get { return _isUserMigrated; }
        }
        #endregion
		
        #region Core Overrides

        /// <summary>
        /// After a fetch _name holds the same trimmed username as _username.
        /// </summary>
        protected override object GetIdValue()
        {
            return _name;
        }

        #endregion
 
 		#region CSLA Properties

        public string ComputerName
        {
            get { return _computerName; }
        }

        public string ExternalIPAddress
        {
            get { return _iPAddress; }
        }
        
        public bool IsSystemIdentity
        {
            get { return _isSystemIdentity; }
        }

        public int OrganizationId
        {
            get { return _organizationId; }
        }

        public string OrganizationType
        {
            get { return _organizationType; }
        }

        public int ContactId
        {
            get { return _contactId; }
        }

        public Guid ContactGUID
        {
            get { return _contactGUID; }
        }

        public string PhysicalId
        {
            get { return _physicalID; }
        }

        public string NPI
        {
            get { return _npi; }
        }

	    internal int ServerHash
	    {
		    get { return _hashCheck; }
	    }

        public bool ForcePasswordChange
        {
            get { return _forcePasswordChange; }
        }

        public DateTime LastPasswordChangeDate
        {
            get { return _lastPasswordChangeDate; }
        }

        public bool LackOfSecurityInformation
        {
            get { return _lackOfSecurityInformation; }
        }

        public string ExternalUsername { get { return _externalUsername; } }

        public bool IsExternalUser { get { return !string.IsNullOrEmpty(_externalUsername); } }

        public bool IsPasswordExpired { get { return _isPasswordExpired; } set { _isPasswordExpired = value; } }
        #endregion

	    internal string GetPermissionsAsString()
		{
		    // One character per right in index order, e.g. flags true, false, true give "101".
		    return String.Join("", _permissionArray.Select(x => x ? "1" : "0"));
		}

        public bool IsReportAllowed(ReportInfo report)
	    {
	        // Grants are tried in order: system or all-reports flag, then the report's own index,
	        // then its group, then the "*" wildcard for ungrouped reports.
	        if (_isSystemIdentity || _allowAllReports)
	            return true;

            // An index past the end of the array is not an error; the check just falls through to
            // the group rules.
            if (_reportPermissionArray.Length > report.SecurityIndex)
            {
            	if (_reportPermissionArray[report.SecurityIndex])
					return true;
            }

            // A null group name becomes "" before upper-casing, so it matches only an empty entry
            // in the group array.
            if (Array.IndexOf(_reportGroupArray, (report.GroupName ?? "").ToUpper()) >= 0)
				return true;

            if (string.IsNullOrEmpty(report.GroupName)
                && Array.IndexOf(_reportGroupArray, "*") >= 0)
                return true;

	        return false;
	    }

	    public void ExcludeEditRights()
        {
            // Every SecurityRight value is visited; rights with no lookup info or flagged as view
            // rights stay, and all others are revoked.
            foreach (SecurityRight sr in Enum.GetValues(typeof(SecurityRight)))
            {
                var sinfo = SecurityHelper.LookupInfo(sr);
                if (sinfo == null || sinfo.IsViewRight) 
                    continue;

                ExcludeRight(sr);
            }
        }
        public void ExcludeMedPassRights()
        {
            ExcludeRight(SecurityRight.RecordMedications);
            ExcludeRight(SecurityRight.RecordTreatments);
            ExcludeRight(SecurityRight.RecordBehaviors);
            ExcludeRight(SecurityRight.RecordADLs);
        }

        /// <summary>
        /// Takes away the right to add, change or remove residents' documents.
        /// </summary>
        public void ExcludeDocumentEditRights()
        {
            ExcludeRight(SecurityRight.ManageResidentDocuments);
        }

        /// <summary>
        /// Revocation is recorded separately instead of clearing _permissionArray, so
        /// RefreshSecurityProfile, which replaces the permission array but not _revokeArray, keeps
        /// the exclusions in force.
        /// </summary>
        private void ExcludeRight(SecurityRight right)
        {
            // Requires _permissionArray to be set, which a fetch does for authenticated users.
            if (_revokeArray == null) 
                _revokeArray = new bool[_permissionArray.Length];

            // Rights whose index is past the end of the array are ignored.
            if (_revokeArray.Length > (int)right)
                _revokeArray[(int)right] = true;
        }

        public bool IsAllowedAny(SecurityGroup group)
        {
            // Result is true if any right in the group is allowed; once true, the short-circuit
            // skips further IsAllowed calls, and an empty group gives false.
            bool allowed = false;
            foreach (var sr in SecurityHelper.GetGroupRights(group))
            {
                allowed = allowed || IsAllowed(sr);
            }

            return allowed;
        }

        public bool IsAllowed(SecurityRight right)
        {
            // No patient, cart or record, so the check is made without patient context.
            return IsAllowed(right, null, null, null);
        }

        public bool IsAllowed(Guid patientGuid)
        {
            if (_isSystemIdentity)
                return true;

            // Patient-only check against the cart cross-reference of every patient in the current
            // facility.
            return CreateRightsContainer().IsAllowed(patientGuid, GetCartXref());
        }

        public bool IsAllowed(SecurityRight right, Patient patient)
        {
            if (patient == null) 
                throw new ArgumentNullException("patient");

            // The patient itself is passed as the cart record, so the check uses that record
            // instead of loading the facility patient list.
            return IsAllowed(right, patient.GUID, patient.CartGuid, patient);
        }

        public bool IsAllowed(SecurityRight right, PatientInfo patient)
        {
            if (patient == null)
                throw new ArgumentNullException("patient");

            return IsAllowed(right, patient.PatientGUID, patient.CartGuid, patient);
        }

		public bool IsAllowed(SecurityRight right, Guid? patientGuid)
		{
			return IsAllowed(right, patientGuid, null, null);
		}

		public bool IsAllowed(SecurityRight right, Guid? patientGuid, Guid? cartGuid, ICartXrefRecord cartRecord)
		{
			if (_isSystemIdentity)
				return true;
			
			// The facility list is loaded only when a patient GUID is given without a record. For
			// example, IsAllowed(right) wraps a single null record, IsAllowed(right, guid) loads
			// the list, and IsAllowed(right, patient) wraps the patient.
			ICartXref cartXref = !patientGuid.HasValue || cartRecord != null
			                     	? new CartXref(new ICartXrefRecord[] { cartRecord })
			                     	: GetCartXref();

			return CreateRightsContainer().IsAllowed(right, cartGuid, patientGuid, cartXref);
	    }

        public bool IsDocViewAllowed(IDocumentReferenceType docRefType)
        {
            // The integer permissions on the document type are cast straight to SecurityRight;
            // view is granted by any of the view, add or edit rights.
            return docRefType != null && 
                  (IsAllowed((SecurityRight)docRefType.ViewPermission)
                  || IsAllowed((SecurityRight)docRefType.AddPermission)
                  || IsAllowed((SecurityRight)docRefType.EditPermission));
        }

	    public bool IsDocAddAllowed(IDocumentReferenceType docRefType)
	    {
            // Adding needs the add or the edit right; the view right alone is not enough.
            return docRefType != null && 
                  (IsAllowed((SecurityRight)docRefType.AddPermission)
                  || IsAllowed((SecurityRight)docRefType.EditPermission));
	    }

	    public bool IsDocEditAllowed(IDocumentReferenceType docRefType, Guid? docCreator = null)
	    {
	        if (docRefType == null)
	            return false;

	        // The add right allows editing only the user's own documents: ContactGUID must equal
	        // docCreator, and a null docCreator never matches. The edit right alone allows editing
	        // any document.
	        return (IsAllowed((SecurityRight) docRefType.AddPermission) && ContactGUID == docCreator)
               || IsAllowed((SecurityRight) docRefType.EditPermission);
        }

        public bool IsDocDeleteAllowed(IDocumentReferenceType docRefType)
        {
            // Only the edit right permits deletion.
            return docRefType != null && IsAllowed((SecurityRight)docRefType.EditPermission);
        }

        private UserProfile CreateRightsContainer()
		{
            // A new UserProfile is built on every check from the current fields, so changes made
            // by ExcludeRight or RefreshSecurityProfile apply to the next check.
            return new UserProfile(this._isSystemIdentity, this._permissionArray)
            { 
				RestrictionCode = _restrictionCode,
				RestrictionList = _restrictionList,
				AllowAllReports = _allowAllReports,
				ReportPermissions = _reportPermissionArray,
				AllowReportGroups = _reportGroupArray,
				RevokeArray = _revokeArray
            };
		}

	    private ICartXref GetCartXref()
	    {
            // Built once from all patients of EnvironmentInfo.CurrentFacility and reused for the
            // life of this instance; nothing in this class clears it.
            return _cartXref ?? (_cartXref = new CartXref(EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.All)));
		}

		public void CheckAllowed(SecurityRight right)
		{
			// Throws NotAuthorizedException instead of returning false when the right is denied.
			CheckAllowed(right, null, null, null);
		}

        public void CheckAllowed(SecurityRight right, PatientInfo patient)
        {
            if (patient == null) 
                throw new ArgumentNullException("patient");

            if (!IsAllowed(right, patient.PatientGUID, patient.CartGuid, patient))
                throw new NotAuthorizedException(right);
        }

        private void CheckAllowed(SecurityRight right, Guid? patientId, Guid? cartId, ICartXrefRecord xrefRecord)
        {
            if (!IsAllowed(right, patientId, cartId, xrefRecord))
                throw new NotAuthorizedException(right);
        }
		
        public UserPreferenceHelper Preferences
        {
            // Created on first access from the contact GUID when the fetch did not already set it.
            get { return _userPrefs ?? (_userPrefs = new UserPreferenceHelper(_contactGUID, true)); }
        }

        #region Factory Methods

        internal static UserIdentity UnauthenticatedIdentity()
        {
            // All fields keep their defaults, so IsAuthenticated is false and string properties
            // are empty.
            return new UserIdentity();  
        }

        internal static UserIdentity GetSystemIdentity(UserIdentity userIdentity)
        {
            // Only identity and contact fields are copied, not permission or report arrays, since
            // a system identity skips them. An unauthenticated source yields a blank,
            // unauthenticated identity.
            UserIdentity uI = new UserIdentity();
            if (userIdentity.IsAuthenticated)
            {
                uI._isSystemIdentity = true;
                uI._username = userIdentity.UserName;
                uI._iPAddress = userIdentity.ExternalIPAddress;
                uI._computerName = userIdentity.ComputerName;
                uI._name = userIdentity.Name;
                uI._isAuthenticated = true;
                uI._organizationId = userIdentity.OrganizationId;
                uI._organizationType = userIdentity.OrganizationType;
                uI._contactId = userIdentity.ContactId;
                uI._contactGUID = userIdentity._contactGUID;
                uI._terminationDate = userIdentity._terminationDate;
                uI._divisionGuid = userIdentity._divisionGuid;
                uI._npi = userIdentity.NPI;
            }

            return uI;
        }

        internal static UserIdentity GetIdentity(String userName, String password, int timeoutSeconds, bool forceRemote)
        {
			// The timeout is given in seconds and stored in milliseconds, e.g. 30 becomes 30000;
			// the null PIN sends DataPortal_Fetch down the password route.
			UserCriteria crit = new UserCriteria(typeof(UserIdentity), userName, password, (string)null) { Timeout = timeoutSeconds * 1000, ForceRemote = forceRemote };

            return FetchIdentity(userName, crit);
        }

        internal static UserIdentity GetIdentity(String userName, String password, string extSystem, string extRealm, int timeoutSeconds, bool forceRemote, int? belongToOrgId)
        {
            // Carries the external system, realm and optional organization id used by the password
            // login route.
            UserCriteria crit = new UserCriteria(typeof(UserIdentity), userName, password, extSystem, extRealm) { Timeout = timeoutSeconds * 1000, ForceRemote = forceRemote, BelongToOrgId = belongToOrgId };

            return FetchIdentity(userName, crit);
        }

        internal static UserIdentity GetIdentity(String userName, String offlinePin)
        {
            // A null password with a PIN sends DataPortal_Fetch down the offline PIN route.
            return FetchIdentity(userName, new UserCriteria(typeof(UserIdentity), userName, (string)null, offlinePin));
        }

        private static UserIdentity FetchIdentity(string userName, UserCriteria crit)
        {
            UserIdentity uI = (DataPortal.Fetch<UserIdentity>(crit));
            // A failed login still records the attempted username so callers can show who tried.
            if (!uI.IsAuthenticated)
                uI._username = userName;

            try
            {
                // Records the name of the machine running this code after the fetch returns; any
                // exception reading it is ignored.
                uI._computerName = SystemInformation.ComputerName;
            }
            catch { }

            return uI;
        }

        internal static UserIdentity GetCustomAuthIdentity(string userName, string password, string authSystemId, string authUserData, int timeoutSeconds, bool forceRemote, bool isPasswordExpired = false)
        {
			try
			{
				UserIdentity uI = (
					DataPortal.Fetch<UserIdentity>(new UserCriteria(typeof(UserIdentity), userName, password, authSystemId, "", authSystemId, authUserData, null)
					{
						Timeout = timeoutSeconds * 1000,
						ForceRemote = forceRemote
					})
				);

				// The caller's expiry flag overrides the fetched value only on this path.
				uI._isPasswordExpired = isPasswordExpired;

				return uI;
			}
			catch (Exception)
			{
				// If the fetch throws for any reason, the plain external-system login is tried
				// with authSystemId as the system and an empty realm; that path does not apply
				// isPasswordExpired.
				return GetIdentity(userName, password, authSystemId, "", timeoutSeconds, forceRemote, null);
			}
        }

        internal static UserIdentity GetIdentity(Guid contactGuid)
        {
            // Contact-GUID route, used by RefreshSecurityProfile; no password or PIN is checked.
            UserIdentity uI = (DataPortal.Fetch<UserIdentity>(new UserCriteria(typeof(UserIdentity), contactGuid)));
            try
            {
                uI._computerName = SystemInformation.ComputerName;
            }
            catch { }

            return uI;
        }

        public static UserIdentity LoggedInUser
        {
            get 
            { 
                var identity = ApplicationContext.User;
                if (identity == null) 
                    return null;

                // Returns null when there is no principal or it is not a UserPrincipal; the
                // explicit cast throws if that principal's Identity is not a UserIdentity.
                return identity as UserPrincipal != null
                    ? (UserIdentity)ApplicationContext.User.Identity 
                    : null; 
            }
        }

        public bool IsRestrictedUser
        {
            // A null, empty or whitespace-only code counts as unrestricted.
            get { return !String.IsNullOrWhiteSpace(_restrictionCode); }
        }

        public void RefreshSecurityProfile()
        {
            // Any failure is only traced, and the current permissions stay as they were.
            try
            {
	            // Only authorization state and the hash are copied; contact details, termination
	            // date, _revokeArray and the cached cart cross-reference stay untouched, so
	            // earlier exclusions remain in force.
	            UserIdentity refreshedIdentity = GetIdentity(ContactGUID);

                _reportPermissionArray = refreshedIdentity._reportPermissionArray;
                _reportGroupArray = refreshedIdentity._reportGroupArray;
                _allowAllReports = refreshedIdentity._allowAllReports;

                _restrictionList = refreshedIdentity._restrictionList;
                _restrictionCode = refreshedIdentity._restrictionCode;

                _permissionArray = refreshedIdentity._permissionArray;
                _userWithRoleDetails = refreshedIdentity._userWithRoleDetails;
                _hashCheck = refreshedIdentity._hashCheck;
            }
            catch (Exception ex)
            {
                Trace.Write("Unable to refresh user: " + ex.Message);
            }
        }

        #endregion

        #region Data Access
        protected override void DataPortal_Fetch(object criteria)
        {
            UserCriteria crit = (UserCriteria)criteria;

	        User.LoginUserData loginData = null;
	        // Route priority: a non-empty contact GUID first, then a non-blank PIN, then username
	        // and password with external system, realm and organization id.
	        if (crit.ContactGuid != null && crit.ContactGuid != Guid.Empty)
	        {
		        loginData = User.UserLogin(crit.ContactGuid.Value);
	        }
	        else
	        {
		        if (!String.IsNullOrWhiteSpace(crit.Pin))
		        {
			        loginData = User.UserLogin(crit.Username, crit.Pin);
		        }
		        else
		        {
			        loginData = User.UserLogin(crit.Username, crit.Password, crit.ExternalSystem, crit.ExternalRealm, crit.BelongToOrgId);
		        }
	        }

	        // With an auth system id the provider login always runs. A local user is provisioned
	        // only when no local login was found or its organization differs from the provider's
	        // facility, and the provider authenticated the user.
	        if (!String.IsNullOrEmpty(crit.AuthSystemId))
	        {
		        var result = Controller.GetProvider(crit.AuthSystemId, "").Login(crit.Username, crit.Password);

		        if (loginData == null || result.FacilityId != loginData.OrganizationId)
		        {
			        if (result.IsAuthenticated)
			        {
				        // A fresh 20-byte random salt is hashed with the password through SHA-256,
				        // and the helper's Base64 result is decoded back to bytes for storage.
				        byte[] salt = new byte[20];
				        using (var rng = RandomNumberGenerator.Create())
					        rng.GetBytes(salt);
				        byte[] passwordHash = Convert.FromBase64String(Crypto.GetSha256Hash(crit.Password, Convert.ToBase64String(salt)));
				        // Auth system id, a dash, the username and a random number from 1000 to
				        // 9999, e.g. system "X" and user "jdoe" give "X-jdoe" followed by four
				        // digits.
				        var externalExtensionName = crit.AuthSystemId + "-" + crit.Username + (new Random(DateTime.Now.Millisecond).Next(1000, 10000)).ToString();

				        CreateExternalUserCommand.UpsertExternalUser(result.FirstName, result.LastName, "SHA256", result.UniqueId, crit.ExternalSystem, crit.ExternalRealm, crit.Username, result.FacilityId, "AssistedLivingCenter", externalExtensionName, salt,
					        passwordHash, "Caregiver");
				        // Reloads the login as the first user with this name, system and realm
				        // whose termination date is absent or later than now; if none matches, the
				        // identity stays unauthenticated.
				        loginData = User.GetUsers(crit.Username, true, DBConnectionGroup.Default).FirstOrDefault(x => x.ExternalSystemName == crit.ExternalSystem && x.ExternalRealm == crit.ExternalRealm && (!x.TerminationDate.HasValue || x.TerminationDate.Value > DateTime.Now));
			        }
		        }
	        }

            if (loginData != null)
            {
				// Basic Login Data
                _username = loginData.Username.Trim();
                _name = loginData.Username.Trim();
                
                _isAuthenticated = true;
                _organizationType = loginData.OrganizationType;
                _organizationId = loginData.OrganizationId;
                _firstName = loginData.FirstName;
                _fullName = loginData.FullName;
                _contactId = loginData.ContactId;
                _contactGUID = loginData.ContactGUID;
                _terminationDate = loginData.TerminationDate;
                _divisionGuid = loginData.DivisionGuid;
                _physicalID = loginData.PhysicalId;
                _forcePasswordChange = loginData.ForcePasswordChange;
                // A missing last change date is replaced by 1 January 1900, so it always reads as
                // far in the past.
                _lastPasswordChangeDate = loginData.LastPasswordChangeDate ?? new DateTime(1900, 1, 1);
                _npi = loginData.NPI;
                _lackOfSecurityInformation = loginData.DontHaveQuestionOrAnswer;
                _externalUsername = loginData.ExternalUserName;
                _isUserMigrated = loginData.MigrationComplete;

                // A terminated user stays authenticated but gets zero-length permission and report
                // arrays, and no role details or restriction code are loaded.
                if (_terminationDate != null && _terminationDate < DateTime.Now)
                {
                    _restrictionList = new string[0];
                    _permissionArray = new bool[0];
                    _reportPermissionArray = new bool[0];
                    _reportGroupArray = new string[0];
                    _allowAllReports = false;
                }
                else
                {
                    //Roles and Permissions
                    _userWithRoleDetails = UserRoleDetailsList.GetForUser(_contactGUID).FirstOrDefault();
					// The SecurityException leaves the fetch, so a user with no roles cannot get
					// an identity at all.
					if (_userWithRoleDetails == null)
						throw new System.Security.SecurityException("User has no security roles assigned.");

                    // Comma-separated, e.g. "A,B" gives two entries, while an empty string gives
                    // one empty entry.
                    _restrictionList = loginData.RestrictionList.Split(',');
                    _restrictionCode = loginData.RestrictionCode;

                    var permissionArrays = new List<string>();
                    var reportPermissionArrays = new List<string>();
                    var permittedReportGroups = new List<string>();

                    // Each role contributes one permission mask, one report mask and one group
                    // list; the all-reports flag becomes true if any role has it.
                    foreach(var rd in _userWithRoleDetails.RolesDetails)
                    {
                        permissionArrays.Add(rd.PermissionsMask);
                        reportPermissionArrays.Add(rd.ReportsPermissionsMask);
                        permittedReportGroups.Add(rd.AllowReportGroups);
                        _allowAllReports = _allowAllReports || rd.AllowAllReports;
                    }

                    // SecurityHelper turns the per-role lists into the single arrays that the
                    // checks index.
                    _permissionArray = SecurityHelper.GetSecurityProfile(permissionArrays.ToArray());
                    _reportPermissionArray = SecurityHelper.GetReportSecurityProfile(reportPermissionArrays.ToArray());
                    _reportGroupArray = SecurityHelper.GetAllowedReportGroups(permittedReportGroups.ToArray());
                }

				// Validation Check
                _hashCheck = ServerSecurityHelper.CalculateIdentityHash(this);
            }
            else
            {
                _isAuthenticated = false;
            }

            // Taken on the machine running the fetch, and set for failed logins as well.
            _serverUTCDateTime = DateTime.Now.ToUniversalTime();
            // Created even for a failed login, which then uses an all-default contact GUID.
            _userPrefs = new UserPreferenceHelper(_contactGUID, true);
        }
        #endregion

        #region CSLA Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Each field is written or read under its name depending on getState, so both sides
            // must use the same keys. A new field has to be added here to survive the round trip;
            // _cartXref is left out on purpose and rebuilt lazily.
            base.RegisterState(info, getState);

            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_isSystemIdentity", ref _isSystemIdentity, getState);
            GetOrSet(info, "_computerName", ref _computerName, getState);
            GetOrSet(info, "_iPAddress", ref _iPAddress, getState);
            GetOrSet(info, "_isAuthenticated", ref _isAuthenticated, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_organizationType", ref _organizationType, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_fullName", ref _fullName, getState);
            GetOrSet(info, "_isUserMigrated", ref _isUserMigrated, getState);
            GetOrSet(info, "_contactId", ref _contactId, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_terminationDate", ref _terminationDate, getState);
            GetOrSet(info, "_serverUTCDateTime", ref _serverUTCDateTime, getState);
            GetOrSet(info, "_physicalID", ref _physicalID, getState);
            GetOrSet(info, "_forcePasswordChange", ref _forcePasswordChange, getState);
            GetOrSet(info, "_lastPasswordChangeDate", ref _lastPasswordChangeDate, getState);
            GetOrSet(info, "_lackOfSecurityInformation", ref _lackOfSecurityInformation, getState);
            GetOrSet(info, "_isPasswordExpired", ref _isPasswordExpired, getState);
            GetOrSet(info, "_permissionArray", ref _permissionArray, getState);
            GetOrSet(info, "_revokeArray", ref _revokeArray, getState);
            GetOrSet(info, "_reportPermissionArray", ref _reportPermissionArray, getState);
            GetOrSet(info, "_reportGroupArray", ref _reportGroupArray, getState);
            GetOrSet(info, "_allowAllReports", ref _allowAllReports, getState);
            GetOrSet(info, "_restrictionCode", ref _restrictionCode, getState);
            GetOrSet(info, "_restrictionList", ref _restrictionList, getState);
            GetOrSet(info, "_npi", ref _npi, getState);
            GetOrSet(info, "_hashCheck", ref _hashCheck, getState);
            GetOrSet(info, "_externalUsername", ref _externalUsername, getState);
            GetOrSet(info, "_divisionGuid", ref _divisionGuid, getState);
            GetOrSet(info, "_userPrefs", ref _userPrefs, getState);
            GetOrSet(info, "_userWithRoleDetails", ref _userWithRoleDetails, getState);
        }
	    #endregion
	}
}
