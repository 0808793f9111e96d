/*
 * Turns role profile strings into permission arrays and checks rights, reports and patient or cart
 * restrictions for an IUserProfile. Right metadata comes from the static SecurityRights
 * collection, which the static constructor fills once before any other use. In a profile string,
 * character n stands for right n: 'A' allows and 'P' prevents. GetSecurityProfile lets a '.', a
 * short string or a null string fall back to the right named by InheritFromRight. The merged bool
 * arrays feed HasPermission, which adds the revoke array and, when a restriction code is set, the
 * restriction list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Security
{
    public class SecurityHelper
    {
        /// <summary>
        /// Builds SecurityRights before any member runs, with the permission mask length as its
        /// upper bound, and passes it to BaseSecurityConfig.RegisterRights.
        /// </summary>
        static SecurityHelper()
        {
            SecurityRights = new SecurityInfoCollection(SecurityGroupRange.PermissionMaskLength);
            BaseSecurityConfig.RegisterRights(SecurityRights);
        }

        public static SecurityInfoCollection SecurityRights { get; protected set; }

        /// <summary>
        /// Returns true when RestrictionCode is null or blank, or when the patient id is listed;
        /// otherwise it is true only if one of the patient's carts is listed, and false when
        /// cartXref is null.
        /// </summary>
        public static bool CheckIfNotRestricted(IUserProfile user, Guid patientGuid, ICartXref cartXref = null)
        {
            if (!string.IsNullOrWhiteSpace(user.RestrictionCode) && (!CheckRestrictionList(user, patientGuid)))
            {
                return CheckRestrictionList(user, cartXref?.GetPatientCarts(patientGuid));
            }
            return true;
        }

        /// <summary>
        /// First reads the permission bit, with inheritance, then the revoke bit if RevokeArray
        /// reaches this right. A denial, an empty restriction code or no ids returns that result;
        /// otherwise the cart id, the patient id or one of the patient's carts must be in
        /// RestrictionList. Example: a granted right, a code set, an unlisted cart and a null
        /// patient give false.
        /// </summary>
        public static bool HasPermission(
            IUserProfile user, SecurityRight right,
            Guid? cartGuid = null, Guid? patientGuid = null, ICartXref cartXref = null)
        {
            var result = HasPermission(user.PermissionArray, right);
            if (user.RevokeArray != null && user.RevokeArray.Length > (int)right)
                result = result && !user.RevokeArray[(int)right];
            if (!result || string.IsNullOrEmpty(user.RestrictionCode) || (cartGuid == null && patientGuid == null)) return result;
            if (CheckRestrictionList(user, cartGuid)) return true;

            if (patientGuid != null)
            {
                if (CheckRestrictionList(user, patientGuid)) return true;
                if (CheckRestrictionList(user, cartXref?.GetPatientCarts(patientGuid.Value))) return true;
            }
            return false;
        }

        /// <summary>
        /// When the array is too short for right, the answer comes from InheritFromRight,
        /// recursively, so a short array still answers for higher rights. Throws SecurityException
        /// for a null array or for an out-of-range right without a parent.
        /// </summary>
        public static bool HasPermission(bool[] permissionsArray, SecurityRight right)
        {
            if (permissionsArray == null) throw new System.Security.SecurityException("Permissions Array unexpectedly empty");
            bool result;
            if (permissionsArray.Length <= (int)right)
            {
                var info = LookupInfo(right);
                if (!info.InheritFromRight.HasValue)
                    throw new System.Security.SecurityException($"Right '{right}' unexpectedly not defined");
                result = HasPermission(permissionsArray, info.InheritFromRight.Value);
            }
            else
                result = permissionsArray[(int)right];
            return result;
        }

        /// <summary>
        /// Checks the all-reports flag first, then the report's group in AllowReportGroups by exact
        /// case-sensitive match, then the bit at SecurityIndex; a missing or too-short
        /// ReportPermissions array denies.
        /// </summary>
        public static bool HasReportPermission(IUserProfile user, ReportInfo report)
        {
            if (user.AllowAllReports) return true;
            if (user.AllowReportGroups != null && user.AllowReportGroups.Length > 0)
                if (user.AllowReportGroups.Contains(report.ReportGroup)) return true;
            if (user.ReportPermissions == null || user.ReportPermissions.Length == 0) return false;
            if (report.SecurityIndex >= user.ReportPermissions.Length) return false;
            return user.ReportPermissions[report.SecurityIndex];
        }

        /// <summary>
        /// Linear scan that returns null for a right that was never registered.
        /// </summary>
        public static SecurityInfo LookupInfo(SecurityRight right)
        {
            return SecurityRights.FirstOrDefault(securityInfo => securityInfo.Right == right);
        }

        public static SecurityRight[] GetGroupRights(SecurityGroup securityGroup)
        {
            return SecurityRights.Where(info => info.Group == securityGroup).Select(info => info.Right).ToArray();
        }

        /// <summary>
        /// Returns a new dictionary on each call and leaves PharmacyAdmin, CorporateAdmin and
        /// VendorAdmin to the three methods below.
        /// </summary>
        public static Dictionary<SecurityGroup, string> GetFacilityGroups()
        {
            return new Dictionary<SecurityGroup, string>
            {
                [SecurityGroup.FacilityAdmin] = "$(Facility) Admin",
                [SecurityGroup.SecurityAdmin] = "Security Admin",
                [SecurityGroup.ResidentManagement] = "Resident Management",
                [SecurityGroup.OrderManagement] = "Order Management",
                [SecurityGroup.RecordingResults] = "Recording Results",
                [SecurityGroup.TaskManagement] = "User Tasks",
                [SecurityGroup.LabManagement] = "Lab Management",
                [SecurityGroup.WoundManagement] = "Wound Management",
                [SecurityGroup.Other] = "Other",
                [SecurityGroup.Assessments] = "Assessments",
                [SecurityGroup.Analytics] = "Analytics",
                [SecurityGroup.Billing] = "Billing",
                [SecurityGroup.LeadsTracking] = "LeadsTracking",
                [SecurityGroup.IncidentReports] = "IncidentReports",
                [SecurityGroup.TeltaLorManager] = "TeltaLor Manager"
            };
        }

        public static Dictionary<SecurityGroup, string> GetPharmacyGroups()
        {
            return new Dictionary<SecurityGroup, string>
            {
                [SecurityGroup.PharmacyAdmin] = "Pharmacy Admin"
            };
        }

        public static Dictionary<SecurityGroup, string> GetCorporateGroups()
        {
            return new Dictionary<SecurityGroup, string>
            {
                [SecurityGroup.CorporateAdmin] = "Corporate Admin"
            };
        }

        public static Dictionary<SecurityGroup, string> GetVendorGroups()
        {
            return new Dictionary<SecurityGroup, string>
            {
                [SecurityGroup.VendorAdmin] = "OBDAVIA Admin"
            };
        }


        /// <summary>
        /// The collection holds one entry per right value, so ToDictionary never meets a duplicate
        /// key.
        /// </summary>
        public static Dictionary<SecurityRight, string> GetSecurityRightTitles(SecurityGroup securityGroup)
        {
            return SecurityRights.Where(info => info.Group == securityGroup)
                .ToDictionary(info => info.Right, info => info.Title);
        }

        /// <summary>
        /// Splits each non-null string on '|', drops empty parts, upper-cases each group and keeps
        /// first-seen order without repeats. Example: {"ab|CD", null, "Ab|"} gives {"AB", "CD"}.
        /// </summary>
        public static string[] GetAllowedReportGroups(string[] securityStrings)
        {
            var result = new List<string>();
            foreach (var securityString in securityStrings)
            {
                if (securityString == null) continue;
                var groups = securityString.Split('|');
                foreach (var group in groups)
                {
                    if (string.IsNullOrEmpty(group)) continue;
                    var groupUpper = group.ToUpper();
                    if (!result.Contains(groupUpper))
                        result.Add(groupUpper);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Walks positions 0 to 200 and stops at the first position no string reaches, which is
        /// still added as false, so strings of at most three characters give four entries. No
        /// inheritance applies here.
        /// </summary>
        public static bool[] GetReportSecurityProfile(string[] securityStrings)
        {
            var profile = new List<bool>();

            for (var pos = 0; pos <= 200; pos++)
            {
                profile.Add(false);
                bool allow = false;
                bool prevent = false;
                var notUsed = true;
                // Every string that is long enough contributes: any 'A' allows, and any 'P' vetoes.
                // A later '.' does not clear an earlier 'A'.
                foreach (var securityString in securityStrings)
                    if (securityString != null && securityString.Length > pos)
                    {
                        allow = allow || (securityString[pos] == 'A');
                        prevent = prevent || (securityString[pos] == 'P');
                        notUsed = false;
                    }
                if (notUsed) break;
                profile[pos] = allow && !prevent;
            }
            return profile.ToArray();
        }

        /// <summary>
        /// Builds one entry per position up to the mask length. A string votes with its own
        /// character unless it is null, too short or '.', in which case CheckInheritedRight reads
        /// the parent right instead. Any 'P' vetoes every 'A'. Example: "AA" and "AP" give true at
        /// 0 and false at 1.
        /// </summary>
        public static bool[] GetSecurityProfile(string[] securityStrings)
        {
            var profile = new List<bool>();

            //Create union of allowed and prevented
            for (var pos = 0; pos < SecurityGroupRange.PermissionMaskLength; pos++)
            {
                //take fixed copy of the current check position
                var checkPos = pos;
                while (profile.Count <= checkPos)
                    profile.Add(false);
                var allow = false;
                var prevent = false;
                foreach (var securityString in securityStrings)
                    if (securityString != null && securityString.Length > checkPos && (securityString[checkPos] != '.'))
                    {
                        allow = allow || (securityString[checkPos] == 'A');
                        prevent = prevent || (securityString[checkPos] == 'P');
                    }
                    else
                        CheckInheritedRight(securityString, checkPos, allow, prevent, out allow, out prevent);
                profile[checkPos] = allow && !prevent;
            }

            //Look for alternative permissions and overwrite results:
            foreach (SecurityRight right in Enum.GetValues(typeof(SecurityRight)))
            {
                // Runs after all base bits are set: a right becomes true if any of its
                // AlternativeRights is true. Rights are visited in ascending enum value, so an
                // alternative raised earlier in this pass counts.
                var info = LookupInfo(right);
                if (info?.AlternativeRights == null) continue;
                foreach (var altRight in info.AlternativeRights)
                    profile[(int)right] = profile[(int)right] || profile[(int)altRight];
            }

            return profile.ToArray();
        }

        /// <summary>
        /// Follows InheritFromRight until it finds a character other than '.', then ORs that
        /// character's 'A' or 'P' into the passed values. Nothing changes for an unregistered
        /// right, a right with no parent or a null string. Recursion passes the caller's original
        /// values, so only the nearest defined ancestor counts. Example: with '.' at 5 and 'A' at
        /// its parent 3, allowOut becomes true.
        /// </summary>
        private static void CheckInheritedRight(string securityString, int pos,
            bool allow, bool prevent, out bool allowOut, out bool preventOut)
        {
            allowOut = allow;
            preventOut = prevent;

            var info = LookupInfo((SecurityRight)pos);
            if (info == null) return;
            if (info.InheritFromRight == null) return;
            int inheritPos = (int)info.InheritFromRight;
            if (securityString == null) return;

            if (securityString.Length > inheritPos && securityString[inheritPos] != '.')
            {
                allowOut |= securityString[inheritPos] == 'A';
                preventOut |= securityString[inheritPos] == 'P';
                return;
            }

            CheckInheritedRight(securityString, inheritPos, allow, prevent, out allowOut, out preventOut);
        }

        /// <summary>
        /// Writes 'A' for true, ' ' for a false defined right and '.' for a false value with no
        /// right. Example: {false, true, false} gives ".A " because 0 is no right while 1 and 2
        /// are.
        /// </summary>
        public static string GetSecurityProfileAsString(bool[] profile)
        {
            var charArray = new char[profile.Length];
            var rights = new List<int>();
            foreach (SecurityRight right in Enum.GetValues(typeof(SecurityRight)))
            {
                rights.Add((int)right);
            }

            for (var i = 0; i < charArray.Length; i++)
            {
                charArray[i] = profile[i] ? 'A' : rights.Contains(i) ? ' ' : '.';
            }

            return new string(charArray);
        }

        /// <summary>
        /// Compares the Guid's default lowercase hyphenated text to the RestrictionList entries by
        /// exact string equality; a null id matches nothing.
        /// </summary>
        private static bool CheckRestrictionList(IUserProfile user, Guid? guid)
        {
            if (guid != null)
            {
                var index = Array.IndexOf(user.RestrictionList, guid.Value.ToString());
                return index >= 0;
            }
            return false;
        }

        /// <summary>
        /// A null sequence, such as one from a null cartXref, gives false.
        /// </summary>
        private static bool CheckRestrictionList(IUserProfile user, IEnumerable<Guid> guids)
        {
            if (guids == null) return false;
            return guids.Any(x => CheckRestrictionList(user, x));
        }
    }
}
