/*
 * Loads roles through the data portal from filtered ListCriteria and merges built-in and
 * organization-owned roles. GetForOrg fetches an organization's non-deleted roles, optionally
 * narrowed to one division and sorted by title, then may append the built-in roles for a scope.
 * When asked for visible roles only and not offline, it drops built-ins the organization has
 * hidden. GetRolesForOrg and GetTeamsForOrg narrow that result by type code. The BuiltInRoles and
 * CustomRoles properties split an already loaded list on OrganizationId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Core.Sql.Filtration;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Business;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Name/value pair list of roles.
    /// </summary>
    [Serializable()]
    public class RoleList : ValmenexHibernateROBusinessListBase<RoleList, RoleInfo>
    {
        private RoleList()
        { }

        /// <summary>
        /// Built-in means a null OrganizationId and a matching RoleScope. No sorting is set, so the
        /// rows come back in whatever order the fetch gives.
        /// </summary>
        public static RoleList GetBuiltIn(string scope)
        {
            return DataPortal.Fetch<RoleList>(
                new ListCriteria(typeof(RoleList))
                {
                    Filter = ExtraFilter.And(
                    ExtraFilter.Equals("RoleScope", scope),
                    ExtraFilter.IsNull("OrganizationId"))
                });
        }

        /// <summary>
        /// Retrieve the list of all roles for an organization based on the organization/division.
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="division"></param>
        /// <param name="scope"></param>
        /// <param name="includeBuiltIn">Which built in roles to include.</param>
        /// <returns></returns>
        public static List<RoleInfo> GetRolesForOrg(int orgId, Guid? division, string scope, BuiltInFlag includeBuiltIn)
        {
            return GetForOrg(orgId, division, scope, includeBuiltIn).Where(x => x.IsRole).ToList();
        }

        public static List<RoleInfo> GetTeamsForOrg(int orgId, Guid? division, string scope, BuiltInFlag includeBuiltIn)
        {
            return GetForOrg(orgId, division, scope, includeBuiltIn).Where(x => x.IsTeam).ToList();
        }

        /// <summary>
        /// Organization rows come first, sorted by title. Built-ins are appended after them
        /// unsorted, so the returned list is not sorted as a whole.
        /// </summary>
        public static List<RoleInfo> GetForOrg(int orgId, Guid? division, string scope, BuiltInFlag includeBuiltIn)
        {
            ListCriteria filter = new ListCriteria(typeof(RoleList))
            {
                Filter = ExtraFilter.Equals("OrganizationId", orgId),
                Sorting = ExtraFilter.SortBy(Columns.Title),
            };

            // A null division or Guid.Empty leaves the division out of the filter, so roles of
            // every division in the organization are returned.
            if (division.HasValue && division.Value != Guid.Empty)
                filter.Filter = ExtraFilter.And(filter.Filter, ExtraFilter.Equals("DivisionGuid", division.Value));

            // Deleted rows are excluded only from the organization part. GetBuiltIn applies no
            // IsDeleted filter.
            filter.Filter = ExtraFilter.And(filter.Filter, ExtraFilter.Equals("IsDeleted", 0));

            List<RoleInfo> result = new List<RoleInfo>(DataPortal.Fetch<RoleList>(filter));
            if (includeBuiltIn != BuiltInFlag.None)
            {
                List<RoleInfo> builtInRoles = GetBuiltIn(scope).ToList();
                // Hidden roles are filtered only while online. Offline, IncludeOnlyVisible returns
                // every built-in, just as IncludeAll does.
                if (includeBuiltIn == BuiltInFlag.IncludeOnlyVisible && !OfflineMonitor.CurrentlyOffline)
                {
                    OrganizationHideRoleList listToHide = OrganizationHideRoleList.GetHiddenRolesAndTeams(orgId);
                    // Keeps a built-in role only if no hidden entry has a RoleId equal to its Id.
                    // This is a nested scan over the hidden list.
                    builtInRoles = builtInRoles.Where(x => listToHide.FirstOrDefault(y => y.RoleId == x.Id) == null).ToList();
                }
                result.AddRange(builtInRoles);
            }
            return result;
        }

        public static IEnumerable<RoleInfo> GetForOrg(OrganizationInfoForRoles org)
        {
            // DisableBuiltInRoles maps to BuiltInFlag.None and otherwise to IncludeAll, so this
            // overload never applies the hidden-role filter.
            return GetForOrg(org.OrganizationId, org.DivisionId, org.Scope, org.DisableBuiltInRoles ? BuiltInFlag.None : BuiltInFlag.IncludeAll);
        }
        
        /// <summary>
        /// Returns the first row whose ROLE column matches, or null when the fetch gives null or no
        /// rows. No order is set, so with duplicate names the choice of row is not fixed here.
        /// </summary>
        public static RoleInfo GetByRoleName(string roleName)
        {
            ListCriteria filter = new ListCriteria(typeof(RoleList));
            filter.Filter = ExtraFilter.Equals("ROLE", roleName);

            RoleList roles = DataPortal.Fetch<RoleList>(filter);
            if (roles == null || roles.Count == 0)
                return null;
            
            return roles[0];
        }

        public RoleInfo[] BuiltInRoles
        {
            get
            {
                List<RoleInfo> result = new List<RoleInfo>();
                foreach (RoleInfo role in this)
                {
                    // Here an OrganizationId of 0 also counts as built-in, which is wider than
                    // RoleInfo.IsBuiltIn. CustomRoles uses the exact opposite test, so every role
                    // lands in exactly one of the two arrays.
                    if (!role.OrganizationId.HasValue || role.OrganizationId.Value == 0)
                        result.Add(role);
                }

                return result.ToArray();
            }
        }

        public RoleInfo[] CustomRoles
        {
            get
            {
                List<RoleInfo> result = new List<RoleInfo>();
                foreach (RoleInfo role in this)
                {
                    if (role.OrganizationId.HasValue && role.OrganizationId.Value != 0)
                        result.Add(role);
                }

                return result.ToArray();
            }
        }
    }
}
