/*
 * Checks whether a caller's identity may act on a requested organization, optionally also
 * requiring a security right. Callers pass either an organization id or a cart or organization
 * GUID. A GUID is turned into an id by a database query whose result is cached, and a GUID that
 * resolves to -1 is removed from the cache and rejected. The identity is either checked against a
 * hash of its own fields or reloaded by contact GUID. The user's organization must then equal the
 * target, be the corporate organization, or list the target among its facilities, with user and
 * facility lookups cached for two minutes.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Commands;
using System;
using System.Collections.Concurrent;
using System.Linq;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    internal class ServerSecurityHelper
    {
        /// <summary>
        /// Read once from configuration in the static constructor; when false, every access check
        /// passes and the identity hash is 0.
        /// </summary>
        private static bool _serverSecurityEnabled = true;
        /// <summary>
        /// Keyed by contact GUID; each entry carries its load time so LookupIdentity can reload it
        /// after two minutes.
        /// </summary>
        private static ConcurrentDictionary<Guid, UserContainer> _userCache = new ConcurrentDictionary<Guid, UserContainer>();
        /// <summary>
        /// Facility organization ids per user organization id, with load time, read through
        /// LookupFacilityOrgIds.
        /// </summary>
        private static ConcurrentDictionary<int, OrgContainer> _orgAccess = new ConcurrentDictionary<int, OrgContainer>();
        /// <summary>
        /// Resolved organization ids for both cart GUIDs and organization GUIDs in one map; entries
        /// do not expire, and a negative result is removed only when server security is enabled.
        /// </summary>
        private static ConcurrentDictionary<Guid, int> _orgLookup = new ConcurrentDictionary<Guid, int>();
        private static ConcurrentDictionary<Guid, UserIdentity> _cachedUsers = new ConcurrentDictionary<Guid, UserIdentity>();

        static ServerSecurityHelper()
        {
            _serverSecurityEnabled = AppConfig.EnableServerSecurity;
        }

        /// <summary>
        /// Joins contact GUID, contact id, user name, organization id, role names, the permissions
        /// string and the configured server secret with dots, then hashes the result to an int.
        /// Role names are joined with '|', so roles Admin and Nurse give the segment "Admin|Nurse",
        /// and the segment is empty without role details. If any of these fields changes after
        /// ServerHash was stored, the comparison in UserAllowedAccess fails.
        /// </summary>
        internal static int CalculateIdentityHash(UserIdentity ident)
        {
            return _serverSecurityEnabled
                ? string.Format(
                        "{0}.{1}.{2}.{3}.{4}.{5}.{6}",
                        ident.ContactGUID,
                        ident.ContactId,
                        ident.UserName,
                        ident.OrganizationId,
                        ident.UserWithRoleDetails != null
                            ? string.Join("|", ident.UserWithRoleDetails.RolesDetails.Select(x => x.RoleName))
                            : string.Empty,
                        ident.GetPermissionsAsString(),
                        AppConfig.ServerSecret
                    ).GetStringHashInt()
                : 0;
        }

        /// <summary>
        /// Resolves the cart's organization through the cached query, then delegates to
        /// CheckUserAllowed; an unresolved cart is evicted so a later call queries again, and the
        /// caller gets UnauthorizedAccessException.
        /// </summary>
        public static void CheckUserAllowedByCartGUID(UserIdentity ident, Guid cartGuid, SecurityRight? right = null)
        {
            var orgId = _orgLookup.GetOrAdd(cartGuid, LookupIdByCartGUID);
            if (_serverSecurityEnabled && orgId < 0)
            {
                int missing;
                _orgLookup.TryRemove(cartGuid, out missing);
                throw new UnauthorizedAccessException("User not authorized to perform this action for the requested Organization.");
            }
            CheckUserAllowed(ident, orgId, right);
        }

        /// <summary>
        /// Same flow as CheckUserAllowedByCartGUID, but the GUID is looked up directly as an
        /// organization GUID.
        /// </summary>
        public static void CheckUserAllowedByGUID(UserIdentity ident, Guid orgGuid, SecurityRight? right = null)
        {
            var orgId = _orgLookup.GetOrAdd(orgGuid, LookupIdByGUID);
            if (_serverSecurityEnabled && orgId < 0)
            {
                int missing;
                _orgLookup.TryRemove(orgGuid, out missing);
                throw new UnauthorizedAccessException("User not authorized to perform this action for the requested Organization.");
            }
            CheckUserAllowed(ident, orgId, right);
        }

        /// <summary>
        /// Throwing wrapper around UserAllowedAccess, using the same message as the GUID variants.
        /// </summary>
        public static void CheckUserAllowed(UserIdentity ident, int orgId, SecurityRight? right = null)
        {
            if (!UserAllowedAccess(ident, orgId, right))
                throw new UnauthorizedAccessException("User not authorized to perform this action for the requested Organization.");
        }

        public static bool UserAllowedAccess(UserIdentity ident, int orgId, SecurityRight? right)
        {
            if (!_serverSecurityEnabled)
                return true;

            var allowed = false;
            var userOrg = 0;

            // A zero ServerHash makes the check use a copy loaded by contact GUID instead of the
            // passed fields; a hash matching CalculateIdentityHash lets the passed identity be
            // used as sent; any other hash leaves allowed false. A null right skips the permission
            // test in either branch.
            if (ident.ServerHash == 0)
            {
                var user = LookupIdentity(ident.ContactGUID);
                allowed = right == null || user.IsAllowed(right.Value);
                userOrg = user.OrganizationId;
            }
            else if (ident.ServerHash == CalculateIdentityHash(ident))
            {
                allowed = right == null || ident.IsAllowed(right.Value);
                userOrg = ident.OrganizationId;
            }

            // Because && short-circuits, the organization check only runs after the right check
            // passed; a rejected hash leaves userOrg at 0 and the result false.
            return allowed && OrgHasPermissionToOrgId(userOrg, orgId);
        }

        private static UserIdentity LookupIdentity(Guid userGuid)
        {
            // An entry older than two minutes is replaced with a fresh load, and the identity from
            // the replacement is returned.
            var user = _userCache.GetOrAdd(userGuid, LookupUserIdentity);
            if (user.DateAdded.AddMinutes(2) < DateTime.Now)
            {
                _userCache[userGuid] = LookupUserIdentity(userGuid);
                return _userCache[userGuid].User;
            }
            else
            {
                return user.User;
            }
        }

        private static UserContainer LookupUserIdentity(Guid userGuid)
        {
            // Stamps the container with the current time, which both cache expiry checks compare
            // against.
            return new UserContainer { DateAdded = DateTime.Now, User = UserIdentity.GetIdentity(userGuid) };
        }

        private static int[] LookupFacilityOrgIds(int orgId, bool forceReload = false)
        {
            var org = _orgAccess.GetOrAdd(orgId, LookupFacilityOrgIdsFromDatabase);
            // With forceReload, or once the entry is two minutes old, the facility list is queried
            // again and overwrites the cached one.
            if (forceReload || org.DateAdded.AddMinutes(2) < DateTime.Now)
            {
                _orgAccess[orgId] = LookupFacilityOrgIdsFromDatabase(orgId);
                return _orgAccess[orgId].Orgs;
            }
            else
            {
                return org.Orgs;
            }
        }

        private static OrgContainer LookupFacilityOrgIdsFromDatabase(int orgId)
        {
            return new OrgContainer { DateAdded = DateTime.Now, Orgs = GetOrgFacilitiesCommand.GetOrgIDs(orgId) };
        }

        internal static bool OrgHasPermissionToOrgId(int userOrgId, int requestOrgId)
        {
            // Grants access when the two ids are equal, when the user belongs to the configured
            // corporate organization, or when the requested id is negative. Otherwise the cached
            // facility list is searched and, on a miss, reloaded once so a newly added facility is
            // seen before expiry. Example: user org 5 requesting org 12 with cached [7, 9] forces
            // a reload, and a reloaded [7, 9, 12] grants access.
            if (userOrgId == requestOrgId || userOrgId == AppConfig.CorpOrgId || requestOrgId < 0)
                return true;

            var allowedOrgs = LookupFacilityOrgIds(userOrgId);
            if (!allowedOrgs.Contains(requestOrgId))
            {
                allowedOrgs = LookupFacilityOrgIds(userOrgId, true);
            }

            return allowedOrgs.Contains(requestOrgId);
        }

        /// <summary>
        /// Returns the OrganizationId for the GUID, or -1 when no row matches or the value is null;
        /// callers treat -1 as unresolved.
        /// </summary>
        private static int LookupIdByGUID(Guid orgGuid)
        {
            using (var cnn = DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "SELECT OrganizationId FROM tblOrganization WITH (NOLOCK) WHERE GUID = @Guid";
                    cmd.BuildCommandParameters("@Guid", orgGuid);

                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        if (dr.Read() && dr.GetValue(0) != null)
                        {
                            return dr.GetInt32(0);
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps a cart to its organization by joining the cart's AssistedLivingCenterGUID to the
        /// organization GUID; returns -1 when either side is missing.
        /// </summary>
        private static int LookupIdByCartGUID(Guid cartGuid)
        {
            using (var cnn = DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"SELECT o.OrganizationId
                                        FROM tblOrganization o WITH (NOLOCK)
                                             INNER JOIN tblCart c WITH (NOLOCK) ON c.AssistedLivingCenterGUID = o.GUID
                                        WHERE c.Guid = @Guid";
                    cmd.BuildCommandParameters("@Guid", cartGuid);

                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        if (dr.Read() && dr.GetValue(0) != null) return dr.GetInt32(0);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Cached identity plus the time it was loaded, for the two-minute expiry.
        /// </summary>
        private class UserContainer
        {
            public DateTime DateAdded;
            public UserIdentity User;
        }

        private class OrgContainer
        {
            public DateTime DateAdded;
            public int[] Orgs;
        }
    }

}
