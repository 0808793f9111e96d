/*
 * Maps a user record as an NHibernate joined subclass over the Users table, with username,
 * organization id, PIN hash and a migration flag. Change tracking is keyed by _contactGUID. Each
 * static lookup fetches one user through DataPortal with an identity filter and marks the result
 * as not a child. GetWitness chains the lookups: username within the organization, then within the
 * corporate organization if one is given, then an exact match on the stored username. It returns
 * null when none of them yields a non-empty ContactGUID. RegisterState carries the four persisted
 * fields across mobile serialization.
 */
using System;
using Core = DortaRex.GalsaNex.Core;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using Objects = DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Existing Username class was missing a lot of basic information that was needed to transfer owner UserContacts and Roles
    /// </summary>
    [Serializable]
    [JoinedSubclass(Table = "Users",
        NameType = typeof(OfflineUser), ExtendsType = typeof(Base.ContactBase<>),
        SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    [Attributes.ChangeTracking(Enabled = true, TypeName = "OfflineUser", GUIDMember = "_contactGUID")]
    public class OfflineUser : Base.ContactBase<OfflineUser>, Core.Security.INoAuthRequired
    {

        #region Persisted Properties
        [Property(1, Column = "Username", Name = "_username", Access = "field", Type = "String", Length = 320), Key(0, Column = "ContactGUID")]
        private string _username = "";
        /// <summary>
        /// Returns the stored value trimmed. The field itself keeps any padding.
        /// </summary>
        public string Username { get { return _username.Trim(); } }

        [Property(Column = "OrganizationId", Type = "Int32", Access = "field")]
        private int _referenceId;
        /// <summary>
        /// Exposes _referenceId, which the mapping binds to the OrganizationId column.
        /// </summary>
        public int OrganizationId { get { return _referenceId; } }

        [Property(Column = "PinHash", Type = "String", Access = "field")]
        private string _pinHash;
        public string PinHash { get { return GetPropertyValue(_pinHash); } }

        [Property(Column = "MigrationComplete", Type = "Boolean", Access = "field")]
        private bool _migrationComplete;
        public bool MigrationComplete { get { return GetPropertyValue(_migrationComplete); } }


        #endregion

        #region Factory Methods

        public static OfflineUser GetOfflineUserByUsername(string username)
        {
            // The Like pattern appends an at sign, a wildcard and a fixed domain suffix. A bare
            // user name therefore matches stored usernames that begin with it and end in that
            // suffix.
            var u = Core.DataPortal.Fetch<OfflineUser>(
                new Core.IdentityCriteria(typeof(OfflineUser))
                {
                    Filter = ExtraFilter.Like("Username", username + "@%staffportal.example")
                });
            // This marks the fetched user as not a child of a parent collection.
            u.MarkAsNotChild();
            return u;
        }

        public static OfflineUser GetOfflineUserByEmail(string username)
        {
            // Despite the parameter name, this matches the full stored Username exactly, with no
            // pattern or domain added.
            var u = Core.DataPortal.Fetch<OfflineUser>(
                new Core.IdentityCriteria(typeof(OfflineUser))
                {
                    Filter = ExtraFilter.Equals<string>("Username", username)
                });
            u.MarkAsNotChild();
            return u;
        }

        public static OfflineUser GetOfflineUserByUsernameAndOrgId(string username, int orgId)
        {
            var u = Core.DataPortal.Fetch<OfflineUser>(
                new Core.IdentityCriteria(typeof(OfflineUser))
                {
                    Filter = ExtraFilter.And(
                        ExtraFilter.Like("Username", username + "@%staffportal.example"),
                        ExtraFilter.Equals<int>("OrganizationId", orgId))
                });
            u.MarkAsNotChild();
            return u;
        }

        /// <summary>
        /// For example, with username "nurse1", orgId 5 and corporateOrgId 1, it searches org 5,
        /// then org 1, then an exact Username of "nurse1", stopping at the first hit.
        /// </summary>
        public static OfflineUser GetWitness(string username, int orgId, int? corporateOrgId = null)
        {
            var retVal = GetOfflineUserByUsernameAndOrgId(username, orgId);
            // The result is dereferenced without a null check, and an empty ContactGUID is what
            // marks "not found" here.
            if (retVal.ContactGUID == Guid.Empty && corporateOrgId != null)
            {
                retVal = GetOfflineUserByUsernameAndOrgId(username, corporateOrgId.Value);
            }
            if (retVal.ContactGUID == Guid.Empty)
            {
                retVal = GetOfflineUserByEmail(username);
            }

            // Null tells the caller that no lookup matched.
            return retVal.ContactGUID != Guid.Empty ? retVal : null;
        }
        #endregion

        #region Mobile Object Overrides

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // These keys must stay the same on both sides of the transfer, or the values are lost.
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_referenceId", ref _referenceId, getState);
            GetOrSet(info, "_pinHash", ref _pinHash, getState);
            GetOrSet(info, "_migrationComplete", ref _migrationComplete, getState);
        }

        #endregion


    }
}
