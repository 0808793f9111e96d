/*
 * Holds a user's permission data and answers access checks by delegating to SecurityHelper. A
 * system identity passes every right check, but the patient-only IsAllowed overload still applies
 * restrictions through CheckIfNotRestricted. PermissionArray and IsSystemIdentity are set only by
 * the constructor, and the other properties are assigned afterwards.
 */
using System;

namespace GalsaNex.Security
{
    public class UserProfile : IUserProfile
    {
        public UserProfile(bool isSystemIdentity, bool[] permissionArray)
        {
            this.IsSystemIdentity = isSystemIdentity;
            this.PermissionArray = permissionArray;
        }

        public bool IsSystemIdentity { get; protected set; }
        public bool[] PermissionArray { get; protected set; }
        public string RestrictionCode { get; set; }
        public string[] RestrictionList { get; set; }
        public bool AllowAllReports { get; set; }
        public string[] AllowReportGroups { get; set; }
        public bool[] ReportPermissions { get; set; }
        public bool[] RevokeArray { get; set; }

        /// <summary>
        /// True if the user holds any right of the group. No ids are passed, so restrictions do not
        /// affect the result, and a group with no registered rights gives false.
        /// </summary>
        public bool IsAllowedAny(SecurityGroup group)
        {
            bool allow = false;
            foreach (SecurityRight right in SecurityHelper.GetGroupRights(group))
            {
                allow = allow || IsAllowed(right);
            }
            return allow;
        }

        public bool IsAllowed(Guid patientGuid, ICartXref cartXref = null)
        {
            return SecurityHelper.CheckIfNotRestricted(this, patientGuid, cartXref);
        }
        
        public bool IsAllowed(SecurityRight right, ICartXref cartXref = null)
        {
            return IsAllowed(right, null, null, cartXref);
        }

        public bool IsAllowed(SecurityRight right, Guid? cartGuid, Guid? patientGuid, ICartXref cartXref = null)
        {
            if (IsSystemIdentity)
                return true;

            return SecurityHelper.HasPermission(this, right, cartGuid, patientGuid, cartXref);
        }
    }
}
