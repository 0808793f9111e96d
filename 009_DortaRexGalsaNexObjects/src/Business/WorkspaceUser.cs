/*
 * Read-only business object for a row of ws.WorkspaceUsers, keyed by UserContactGUID. It holds the
 * workspace login identity, authentication type, creation and update dates, migration flags, role
 * and active state. The lookups build an IdentityCriteria with an ExtraFilter condition, fetch
 * through DataPortal, and clear the child flag before returning. The IsUserMigrated overloads wrap
 * those lookups and test MigrationComplete. Every public property has a getter only. Values arrive
 * through NHibernate field access or mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
    [MapToDatabase(DBConnectionGroup.Default)]
    [Class(0, Table = "WorkspaceUsers", Schema = "ws", Lazy = false, SelectBeforeUpdate = true)]
    [Serializable]
    public class WorkspaceUser : ContactBase<WorkspaceUser>, INoAuthRequired
    {
        /// <summary>
        /// A plain mapped column, separate from the key.
        /// </summary>
        [Property(Column = "WorkspaceUserId", Access = "field", Type = "Guid")]
        private Guid _workspaceUserId;

        /// <summary>
        /// The identity column. NHibernate generates its value with the guid.comb generator.
        /// </summary>
        [Id(Name = "_userContactGUID", Column = "UserContactGUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _userContactGUID;

        public Guid UserContactGUID
        {
            get { return _userContactGUID; }
        }

        public Guid WorkspaceUserId
        {
            get { return _workspaceUserId; }
        }

        [Property(Column = "WorkspaceEmail", Access = "field", Type = "String", Length = 320)]
        private string _workspaceEmail = string.Empty;

        [Property(Column = "WorkspaceUsername", Access = "field", Type = "String", Length = 320)]
        private string _workspaceUsername = string.Empty;

        /// <summary>
        /// GetByUsernameOrEmail compares email when this is 0 and username when it is 1.
        /// </summary>
        [Property(Column = "AuthentificationType", Access = "field", Type = "Int32")]
        private int _authentificationType;

        [Property(Column = "CreationDate", Access = "field", Type = "DateTime")]
        private DateTime _creationDate;

        /// <summary>
        /// Nullable, so a row that has never been updated reports null.
        /// </summary>
        [Property(Column = "UpdateDate", Access = "field", Type = "DateTime")]
        private DateTime? _updateDate;

        [Property(Column = "MigrationComplete", Access = "field", Type = "Boolean")]
        private bool _migrationComplete;

        [Property(Column = "MigratedViaWorkspace", Access = "field", Type = "Boolean")]
        private bool _migratedViaWorkspace;
     
        [Property(Column = "Role", Access = "field", Type = "String", Length = 50)]
        private string _role;

        [Property(Column = "Active", Access = "field", Type = "Boolean")]
        private bool _active;

        public string WorkspaceEmail
        {
            get
            {
                return _workspaceEmail;
            }
        }

        public string WorkspaceUsername
        {
            get
            {
                return _workspaceUsername;
            }
        }

        public int AuthentificationType
        {
            get
            {
                return _authentificationType;
            }
        }
     

        public DateTime CreationDate
        {
            get
            {
                return _creationDate;
            }
        }

        public DateTime? UpdateDate
        {
            get
            {
                return _updateDate;
            }
        }

        public bool MigrationComplete
        {
            get
            {
                return _migrationComplete;
            }
        }

        public bool MigratedViaWorkspace
        {
            get
            {
                return _migratedViaWorkspace;
            }
        }

        public string Role
        {
            get
            {
                return _role;
            }
        }

        public bool Active
        {
            get
            {
                return _active;
            }
        }

        #region Factory Methods

        protected WorkspaceUser() { } // require use of factory method

        /// <summary>
        /// The filter is (email equals input AND type 0) OR (username equals input AND type 1).
        /// Example: input matching only the username of a type-0 row finds nothing.
        /// </summary>
        public static WorkspaceUser GetByUsernameOrEmail(string usernameOrEmail)
        {
            var result = DataPortal.Fetch<WorkspaceUser>(new IdentityCriteria(typeof(WorkspaceUser))
            {
                Filter = ExtraFilter.Or(
                    ExtraFilter.And(
                        ExtraFilter.Equals(nameof(WorkspaceEmail), usernameOrEmail),
                        ExtraFilter.Equals(nameof(AuthentificationType), 0)),
                    ExtraFilter.And(
                        ExtraFilter.Equals(nameof(WorkspaceUsername), usernameOrEmail),
                        ExtraFilter.Equals(nameof(AuthentificationType), 1)))
            });
            // Clears the child flag on the fetched object before handing it to the caller.
            result.MarkAsNotChild();
            return result;
        }

        /// <summary>
        /// Matches on email alone, for any authentication type.
        /// </summary>
        public static WorkspaceUser GetByEmail(string email)
        {
            var result = DataPortal.Fetch<WorkspaceUser>(new IdentityCriteria(typeof(WorkspaceUser))
            {
                Filter = ExtraFilter.Equals(nameof(WorkspaceEmail), email)
            });
            result.MarkAsNotChild();
            return result;
        }

        public static WorkspaceUser GetByUserContactGuid(Guid userContactGuid)
        {
            // The filter names the column by the literal "UserContactGuid" rather than by nameof.
            var result = DataPortal.Fetch<WorkspaceUser>(new IdentityCriteria (typeof(WorkspaceUser))
            {
                Filter = ExtraFilter.Equals("UserContactGuid", userContactGuid)
            });
            result.MarkAsNotChild();
            return result;
        }

        #endregion

        #region Static Helpers

        /// <summary>
        /// True only when a user is found and MigrationComplete is set.
        /// </summary>
        public static bool IsUserMigrated(string usernameOrEmail)
        {
            var user = GetByUsernameOrEmail(usernameOrEmail);
            return user != null && user.MigrationComplete;
        }

        /// <summary>
        /// Same test, with the lookup done by contact guid.
        /// </summary>
        public static bool IsUserMigrated(Guid contactGuid)
        {
            var user = GetByUserContactGuid(contactGuid);
            return user != null && user.MigrationComplete;
        }

        #endregion

        /// <summary>
        /// Identity equals the mapped key, UserContactGUID.
        /// </summary>
        protected override object GetIdValue()
        {
            return UserContactGUID;
        }

        /// <summary>
        /// Registers the base ContactBase state first, then every mapped field of this class by its
        /// nameof name.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_userContactGUID), ref _userContactGUID, getState);
            GetOrSet(info, nameof(_workspaceUserId), ref _workspaceUserId, getState);
            GetOrSet(info, nameof(_workspaceEmail), ref _workspaceEmail, getState);
            GetOrSet(info, nameof(_workspaceUsername), ref _workspaceUsername, getState);
            GetOrSet(info, nameof(_authentificationType), ref _authentificationType, getState);
            GetOrSet(info, nameof(_creationDate), ref _creationDate, getState);
            GetOrSet(info, nameof(_updateDate), ref _updateDate, getState);
            GetOrSet(info, nameof(_migrationComplete), ref _migrationComplete, getState);
            GetOrSet(info, nameof(_migratedViaWorkspace), ref _migratedViaWorkspace, getState);
            GetOrSet(info, nameof(_role), ref _role, getState);
            GetOrSet(info, nameof(_active), ref _active, getState);
        }
    }
}
