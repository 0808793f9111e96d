/*
 * Holds a read-only snapshot of one contact, built in one of two ways. The data-reader constructor
 * copies only identity, name, title, e-mail, organization and termination date from a result row.
 * The UserRoleDetails constructor also folds every role's permission masks, report masks and
 * report groups into combined arrays and marks the security data as loaded. Both IsAllowed
 * overloads rebuild a GalsaNex.Security.UserProfile from those arrays on each call, so they work
 * only on instances built from UserRoleDetails. RegisterState carries every field, the security
 * arrays included, so a transferred copy can still answer IsAllowed.
 */
using System;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Provides information (without the children) for an individual contact.
    /// </summary>
    [Serializable]
    public class ContactInfo : DortaRex.GalsaNex.Core.ReadOnlyBase<ContactInfo>
    {

        int _contactId;
        System.Guid _contactGUID;
        DateTime? _termDate;
        int _orgId;
        /// <summary>
        /// Starts false and becomes true if any role allows all reports; a contact with no roles
        /// keeps false.
        /// </summary>
        bool _allowAllReports = false;
        /// <summary>
        /// The security fields below stay null unless the UserRoleDetails constructor ran.
        /// </summary>
        bool[] _permissionArray = null;
        bool[] _reportPermissionArray = null;
        string[] _reportGroupArray = null;
        string[] _restricList = null;
        string _restrictionCode = null;
        /// <summary>
        /// Set only at the end of the UserRoleDetails constructor; both IsAllowed overloads throw
        /// while it is false.
        /// </summary>
        bool _hasSecurityInfo = false;
        string _userName = string.Empty;
        string _lastName = string.Empty;
        string _firstName = string.Empty;
        string _title = string.Empty;
        string _eMail = string.Empty;

        /// <summary>
        /// Gets the internal identifier (primary key) for the contact.
        /// </summary>
        public int ContactId
        {
            get { return _contactId; }
        }
        /// <summary>
        /// Gets the internal identifier (primary key) for the contact.
        /// </summary>
        public System.Guid ContactGUID
        {
            get { return _contactGUID; }
        }
        /// <summary>
        /// Gets the concatenated contact name (First Name + " " + Last Name).
        /// </summary>
        public string ContactName
        {
            // Built on every read, so "Ann" and "Lee" give "Ann Lee", and two empty names give a
            // single space.
            get { return FirstName + " " + LastName; }
        }

        /// <summary>
        /// Gets the last name.
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
        }
        /// <summary>
        /// Gets the first name.
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
        }
        /// <summary>
        /// Gets the UsernName.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
        }

        //private to prevent public construction
        ContactInfo()
        {
            
        }

        /// <summary>
        /// Leaves the security fields null and _hasSecurityInfo false, so calling IsAllowed on a
        /// contact loaded this way throws.
        /// </summary>
        internal ContactInfo(SafeDataReader dr)
        {
            _contactId = dr.GetInt32("ContactId");
            try
            {
                //makes this work with existing DB's which don't have the GUID column yet
                _contactGUID = dr.GetGuid("GUID");
            }
            catch { }//fail silently
            _lastName = dr.GetString("LastName");
            _firstName = dr.GetString("FirstName");
            _userName = dr.GetString("Username");
            // A DBNull termination date becomes null, which IsActive treats as active.
            _termDate  = dr.IsDBNull(dr.GetOrdinal("TerminationDate")) ? (DateTime?)null : dr.GetDateTime("TerminationDate");
            _title = dr.GetString("Title");
            _eMail = dr.GetString("EMailAddress");
            _orgId = dr.GetInt32("OrganizationId");
        }

        /// <summary>
        /// Copies the user fields, then merges the role lists into security arrays; this is the
        /// only path that enables IsAllowed.
        /// </summary>
        public ContactInfo(UserRoleDetails userDetails)
        {
            _contactGUID = userDetails.UserId;
            _contactId = userDetails.ContactId;
            _lastName = userDetails.LastName;
            _firstName = userDetails.FirstName;
            _userName = userDetails.UserName;
            _termDate = userDetails.TerminationDate;
            _title = userDetails.Title;
            _eMail = userDetails.EmailAddress;
            _orgId = userDetails.OrgId;
            _restricList = userDetails.RestricList;
            _restrictionCode = userDetails.RestrictionCode;
            // Each role adds exactly one entry to each of the three lists, so all three lists have
            // one entry per role, in role order.
            var permissionMasks = new System.Collections.Generic.List<string>();
            var reportsGroupIds = new System.Collections.Generic.List<string>();
            var reportsPermissionMask = new System.Collections.Generic.List<string>();
            foreach (var roleXref in userDetails.RolesDetails)
            {
                permissionMasks.Add(roleXref.PermissionsMask);
                reportsPermissionMask.Add(roleXref.ReportsPermissionsMask);
                reportsGroupIds.Add(roleXref.AllowReportGroups);
                // OR-accumulation: one role with AllowAllReports is enough, and later roles cannot
                // clear it.
                _allowAllReports = _allowAllReports || roleXref.AllowAllReports;
            }
            // SecurityHelper combines all the collected masks, so the resulting profile reflects
            // every role together.
            _permissionArray = SecurityHelper.GetSecurityProfile(permissionMasks.ToArray());
            _reportPermissionArray = SecurityHelper.GetReportSecurityProfile(reportsPermissionMask.ToArray());
            _reportGroupArray = SecurityHelper.GetAllowedReportGroups(reportsGroupIds.ToArray());
            // Set last, after all arrays are filled, so the flag is true only once the profile
            // data is complete.
            _hasSecurityInfo = true;
        }

        /// <summary>
        /// Checks a right with no cart, patient or cart-link context by passing nulls for all
        /// three.
        /// </summary>
        internal bool IsAllowed(SecurityRight rightToCheck)
        {
            if (!_hasSecurityInfo)
                throw new Exception("The security data wasn't loaded.");

            // A fresh profile is built per call from the stored arrays; nothing is cached between
            // checks.
            var userProfile = new global::GalsaNex.Security.UserProfile(false, _permissionArray)
            {
                RestrictionCode = _restrictionCode,
                RestrictionList = _restricList,
                AllowReportGroups = _reportGroupArray,
                ReportPermissions = _reportPermissionArray,
                AllowAllReports = _allowAllReports
            };
            return userProfile.IsAllowed(rightToCheck, null, null, null);
        }

        /// <summary>
        /// Same profile as the other overload, but the check is made against a specific cart,
        /// patient and cart link.
        /// </summary>
        internal bool IsAllowed(ICartXref cartXref, SecurityRight right, Guid cartId, Guid patientId)
        {
            if (!_hasSecurityInfo)
                throw new Exception("The security data wasn't loaded.");

            var userProfile = new global::GalsaNex.Security.UserProfile(false, _permissionArray)
            {
                RestrictionCode = _restrictionCode,
                RestrictionList = _restricList,
                AllowAllReports = _allowAllReports,
                ReportPermissions = _reportPermissionArray,
                AllowReportGroups = _reportGroupArray
            };
            return userProfile.IsAllowed(right, cartId, patientId, cartXref);
        }

        /// <summary>
        /// The same key list serves both directions, chosen by getState, so each key string must
        /// stay unchanged for serialized data to round-trip.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, Boolean getState = false)
        {
            base.RegisterState(info, getState);
            base.GetOrSet(info, "_contactId", ref _contactId, getState);
            base.GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            base.GetOrSet(info, "_userName", ref _userName, getState);
            base.GetOrSet(info, "_lastName", ref _lastName, getState);
            base.GetOrSet(info, "_firstName", ref _firstName, getState);
            base.GetOrSet(info, "_termDate", ref _termDate, getState);
            base.GetOrSet(info, "_title", ref _title, getState);
            base.GetOrSet(info, "_eMail", ref _eMail, getState);
            base.GetOrSet(info, "_orgId", ref _orgId, getState);
            base.GetOrSet(info, "_allowAllReports", ref _allowAllReports, getState);
            base.GetOrSet(info, "_permissionArray", ref _permissionArray, getState);
            base.GetOrSet(info, "_reportPermissionArray", ref _reportPermissionArray, getState);
            base.GetOrSet(info, "_reportGroupArray", ref _reportGroupArray, getState);
            base.GetOrSet(info, "_restricList", ref _restricList, getState);
            base.GetOrSet(info, "_restrictionCode", ref _restrictionCode, getState);
            // Carrying this flag keeps IsAllowed usable on a copy that was restored from
            // serialized state.
            base.GetOrSet(info, "_hasSecurityInfo", ref _hasSecurityInfo, getState);
        }

        /// <summary>
        /// Gets the Indentity Value.
        /// </summary>
        protected override object GetIdValue()
        {
            // Uses the integer ContactId as the identity, whereas ContactInfoBase uses the GUID.
            return _contactId;
        }

        /// <summary>
        /// Returns the list of roles that this contact is assigned to.
        /// </summary>
        public string[] Roles
        {
            // Always returns a new empty array, whatever roles were loaded.
            get { return new string [0];}
        }

        /// <summary>
        /// Gets whether the contact is active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                // A null date means no termination; otherwise a contact whose date was yesterday
                // is inactive, and one whose date is tomorrow is still active.
                if (_termDate == null)
                    return true;
                else
                    return _termDate > System.DateTime.Now;
            }
        }

        /// <summary>
        /// Gets the termination date for the contact.
        /// </summary>
        public DateTime? TerminationDate
        {
            get { return _termDate; }
        }

        public string Title
        {
            get { return _title; }
        }

        public string EMail
        {
            get { return _eMail; }
        }

        public int OrganizationId
        {
            get { return _orgId; }
        }
    }
}
