/*
 * Models one user together with the roles and teams assigned to that user, built from rows that
 * join user columns with role columns. UserRoleDetailsList creates one UserRoleDetails from the
 * first row for a user and appends a RoleDetails for each row. Roles are ordered by
 * CompareTwoTuple, which puts the built-in role names ALCAdmin, ALCSupervisor, Caregiver and
 * Read-Only ahead of others in that order and compares the rest by title. CompareTo orders users
 * by walking their sorted role lists in step. Both classes register their fields for mobile
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class UserRoleDetails : ReadOnlyBase<UserRoleDetails>, IComparable<UserRoleDetails>
    {
        private Guid _userId;
        private int _contactId;
        private string _title;
        private string _userName;
        private int _orgId;
        private string _firstName;

        private string _lastName;

        private DateTime? _terminationDate;
        private string _emailAddress;

        /// <summary>
        /// Comes from splitting a comma-separated column, so it is never null after the reader
        /// constructor runs.
        /// </summary>
        private string[] _restricList;

        private string _restrictionCode;

        /// <summary>
        /// A fresh random Guid per instance serves as the identity, so two objects for the same
        /// user are still distinct. It is serialized so the identity survives a round trip.
        /// </summary>
        private Guid _id = Guid.NewGuid();

        /// <summary>
        /// MobileList lets the role collection be registered through GetOrSet like the scalar
        /// fields.
        /// </summary>
        private MobileList<RoleDetails> _rolesDetails = new MobileList<RoleDetails>();

        private UserRoleDetails()
        { }

        /// <summary>
        /// Reads only the user columns of the current row; RoleDetails reads the role columns of
        /// the same row.
        /// </summary>
        public UserRoleDetails(SafeDataReader dr)
        {
            _userId = dr.GetGuid("UserId");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _emailAddress = dr.GetString("EmailAddress");
            _terminationDate = dr.IsDBNull("TerminationDate")
                               ? (DateTime?)null
                               : dr.GetDateTime("TerminationDate");
            _contactId = dr.GetInt32("ContactId");
            _title = dr.GetString("UserTitle");
            _orgId = dr.GetInt32("OrgId");
            _userName = dr.GetString("UserName");
            _restrictionCode = dr.GetString("RestrictionTypeCode");
            // A null RestrictionList becomes "" and splits to a single empty entry; "A,B" gives
            // ["A","B"].
            _restricList = (dr.GetString("RestrictionList") ?? "").Split(',');
        }

        public Guid UserId
        {
            get { return _userId; }
        }

        public int ContactId
        {
            get { return _contactId; }
        }

        public String Title
        {
            get { return _title; }
        }

        public String UserName
        {
            get { return _userName; }
        }

        public int OrgId
        {
            get { return _orgId; }
        }

        public String FirstName
        {
            get { return _firstName; }
        }

        public String LastName
        {
            get { return _lastName; }
        }


        public DateTime? TerminationDate
        {
            get { return _terminationDate; }
        }

        /// <summary>
        /// A termination date still in the future counts as active: for example, a date of tomorrow
        /// gives true and yesterday gives false, compared with local DateTime.Now.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (TerminationDate.HasValue)
                {
                    return TerminationDate.Value > DateTime.Now;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it change this object's roles.
        /// </summary>
        public List<RoleDetails> RolesDetails
        {
            get { return _rolesDetails; }
        }

        public String LastNameAndFirst
        {
            get {
                // Null names become empty: "Lee" and "Ann" give "Lee,Ann", with no space.
                // UserRoleDetailsList sorts on this value.
                return string.Join(",", new string[] { LastName ?? "",FirstName ?? "" });
            }
        }

        public String EmailAddress
        {
            get { return _emailAddress; }
        }

        public void Add(RoleDetails roleDetails)
        {
            _rolesDetails.Add(roleDetails);
        }

        /// <summary>
        /// Sorts in place by role name and title with CompareTwoTuple, and CompareTo depends on
        /// both users' lists already being in this order.
        /// </summary>
        public void SortRoles()
        {
            _rolesDetails.Sort(delegate(RoleDetails x, RoleDetails y)
            {
                return CompareTwoTuple(new Tuple<string, string>(x.RoleName, x.RoleTitle),
                                       new Tuple<string, string>(y.RoleName, y.RoleTitle));
            });
        }
        public String[] RestricList
        {
            get { return _restricList; }
        }

        public string RestrictionCode
        {
            get { return _restrictionCode; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }


        /// <summary>
        /// A null tuple sorts after a non-null one. Item1 is the role name and Item2 the title, and
        /// both are compared case-insensitively.
        /// </summary>
        private static int CompareTwoTuple(Tuple<string, string> x, Tuple<string, string> y)
        {
            if (x == null && y == null)
            {
                return 0;
            }

            if (x == null)
            {
                return 1;
            }

            if (y == null)
            {
                return -1;
            }
            int result = 0;
            // The delegate writes its verdict into the captured result and returns true once
            // either name matches, which stops the checks that follow.
            Func<string, bool> compareBuiltIn = delegate(string role)
                {
                    bool xBuiltin = String.Compare(x.Item1, role, StringComparison.CurrentCultureIgnoreCase) == 0;
                    bool yBuiltin = String.Compare(y.Item1, role, StringComparison.CurrentCultureIgnoreCase) == 0;
                    if (xBuiltin || yBuiltin)
                    {
                        // If both match the same built-in name the result is 0 and titles are not
                        // compared; if only x matches it is -1; if only y matches it is 1.
                        result = xBuiltin ? (yBuiltin ? 0 : -1) : 1;
                        return true;
                    }
                    return false;
                };
            // Names are tested in priority order. For example, with x Caregiver and y
            // ALCSupervisor, the ALCAdmin test misses, the ALCSupervisor test matches y and
            // returns 1, so x sorts after y.
            if (compareBuiltIn("ALCAdmin"))
                return result;
            if (compareBuiltIn("ALCSupervisor"))
                return result;
            if (compareBuiltIn("Caregiver"))
                return result;
            if (compareBuiltIn("Read-Only"))
                return result;
         
            // Reached only when neither name is built-in; the two titles then decide the order.
            return String.Compare(x.Item2, y.Item2, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Compares the two role lists position by position, and the first pair that differs
        /// decides the result.
        /// </summary>
        public int CompareTo(UserRoleDetails userRoleDetails)
        {
            try
            {
                if (userRoleDetails == null)
                {
                    return 1;
                }

                int index = 0;
                for (; index < _rolesDetails.Count && index < userRoleDetails._rolesDetails.Count; index++)
                {
                    RoleDetails first = _rolesDetails[index];
                    RoleDetails second = userRoleDetails._rolesDetails[index];
                    int result = CompareTwoTuple(
                        new Tuple<string, string>(first.RoleName, first.RoleTitle),
                        new Tuple<string, string>(second.RoleName, second.RoleTitle));
                    if (result != 0)
                    {
                        return result;
                    }
                }

                if (_rolesDetails.Count == userRoleDetails._rolesDetails.Count)
                {
                    return 0;
                }
                // With an equal prefix the longer list sorts later: if this user has 3 roles and
                // the other has 2 matching ones, index ends at 2, which is less than 3, so the
                // result is 1.
                return index < _rolesDetails.Count ? 1 : -1;
            }
            catch (Exception)
            {
                // Any exception during the comparison is treated as equal.
                return 0;
            }

        }

        #region Mobile Object

        /// <summary>
        /// _rolesDetails is registered with the scalar fields, so the nested RoleDetails objects
        /// travel with the user.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_rolesDetails", ref _rolesDetails, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_contactId", ref _contactId, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);

            GetOrSet(info, "_terminationDate", ref _terminationDate, getState);
            GetOrSet(info, "_emailAddress", ref _emailAddress, getState);
            GetOrSet(info, "_restricList", ref _restricList, getState);
            GetOrSet(info, "_restrictionCode", ref _restrictionCode, getState);
        } 
        #endregion
    }

    /// <summary>
    /// One role or team row attached to a user, holding its type code, built-in flag, title, name
    /// and permission and report settings.
    /// </summary>
    [Serializable]
    public class RoleDetails : MobileObject
    {
        private string _roleTypeCode;
        private Guid _roleId;
        private bool _isBuiltIn;
        private string _roleTitle;
        private string _permissionsMask;
        private string _reportsPermissionsMask;
        private string _allowReportGroups;
        private bool _allowAllReports;

        private string _roleName;

        private RoleDetails()
        { }

        public RoleDetails(SafeDataReader dr)
        {
            _roleId = dr.GetGuid("RoleId");
            _roleTypeCode = dr.GetString("RoleTypeCode");
            _roleName = dr.GetString("RoleName");
            _roleTitle = dr.GetString("RoleTitle");
            // Built-in only when the column holds exactly 1.
            _isBuiltIn = dr.GetInt32("IsBuiltIn") == 1;
            _permissionsMask = dr.GetString("PermissionsMask");
            _reportsPermissionsMask = dr.GetString("ReportsPermissionsMask");
            _allowReportGroups = dr.GetString("AllowReportGroups");
            // Any nonzero value enables all reports.
            _allowAllReports = dr.GetInt32("AllowAllReports") != 0;
        }

        public Guid RoleId
        {
            get { return _roleId; }
        }

        public bool IsRole
        {
            // The type code is upper-cased first, so "r" and "R" both count as a role and "t" or
            // "T" as a team.
            get { return (_roleTypeCode.ToUpper() == "R"); }
        }

        public bool IsTeam
        {
            get { return (_roleTypeCode.ToUpper() == "T"); }
        }

        public bool IsBuiltIn
        {
            get { return _isBuiltIn; }
        }

        public string RoleTitle
        {
            get { return _roleTitle; }
        }

        public string PermissionsMask
        {
            get { return _permissionsMask; }
        }

        public string ReportsPermissionsMask
        {
            get { return _reportsPermissionsMask; }
        }

        public string AllowReportGroups
        {
            get { return _allowReportGroups; }
        }

        public bool AllowAllReports
        {
            get { return _allowAllReports; }
        }

        public string RoleName
        {
            get { return _roleName; }
        }

        #region Mobile Object

        /// <summary>
        /// All nine fields are registered under their field names.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_roleTypeCode", ref _roleTypeCode, getState);
            GetOrSet(info, "_roleId", ref _roleId, getState);
            GetOrSet(info, "_isBuiltIn", ref _isBuiltIn, getState);
            GetOrSet(info, "_roleTitle", ref _roleTitle, getState);
            GetOrSet(info, "_permissionsMask", ref _permissionsMask, getState);
            GetOrSet(info, "_reportsPermissionsMask", ref _reportsPermissionsMask, getState);
            GetOrSet(info, "_allowReportGroups", ref _allowReportGroups, getState);
            GetOrSet(info, "_allowAllReports", ref _allowAllReports, getState);
            GetOrSet(info, "_roleName", ref _roleName, getState);
        } 
        #endregion
    }
}
