/*
 * Holds one user's workspace account record: contact and workspace IDs, login name and email,
 * authentication type, creation and update times, migration flags, role and active state. Every
 * property is a plain public get/set over a field. All fields are marked NonSerialized, so
 * RegisterState is the only path by which their values are carried with the object.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class WorkspaceUserItem : ReadOnlyBase<WorkspaceUserItem>
    {
        #region State Fields

        /// <summary>
        /// This field is the value GetIdValue reports as the item's identity.
        /// </summary>
        [NonSerialized]
        private Guid userContactGUID;
        [NonSerialized]
        private Guid workspaceUserId;
        [NonSerialized]
        private string workspaceEmail;
        [NonSerialized]
        private string workspaceUsername;
        [NonSerialized]
        private int authentificationType;
        /// <summary>
        /// CreationDate is non-nullable, so an item whose date was never set holds
        /// DateTime.MinValue.
        /// </summary>
        [NonSerialized]
        private DateTime creationDate;
        [NonSerialized]
        private DateTime? updateDate;
        [NonSerialized]
        private bool migrationComplete;
        [NonSerialized]
        private bool migratedViaWorkspace;
        [NonSerialized]
        private string role;
        [NonSerialized]
        private bool active;

        #endregion

        #region Consolidated Properties

        /// <summary>
        /// Although the base class is read-only, every property here has a public setter, so any
        /// holder of the item can change its values.
        /// </summary>
        public Guid UserContactGUID
        {
            get
            {
                return userContactGUID;
            }
            set
            {
                userContactGUID = value;
            }
        }

        public Guid WorkspaceUserId
        {
            get
            {
                return workspaceUserId;
            }
            set
            {
                workspaceUserId = value;
            }
        }

        public string WorkspaceEmail
        {
            get
            {
                return workspaceEmail;
            }
            set
            {
                workspaceEmail = value;
            }
        }

        public string WorkspaceUsername
        {
            get
            {
                return workspaceUsername;
            }
            set
            {
                workspaceUsername = value;
            }
        }

        /// <summary>
        /// Kept as a raw int; this class applies no mapping to named types.
        /// </summary>
        public int AuthentificationType
        {
            get
            {
                return authentificationType;
            }
            set
            {
                authentificationType = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return creationDate;
            }
            set
            {
                creationDate = value;
            }
        }

        /// <summary>
        /// Unlike CreationDate this is nullable, so the absence of an update time can be
        /// represented as null.
        /// </summary>
        public DateTime? UpdateDate
        {
            get
            {
                return updateDate;
            }
            set
            {
                updateDate = value;
            }
        }
        public bool MigrationComplete
        {
            get
            {
                return migrationComplete;
            }
            set
            {
                migrationComplete = value;
            }
        }
        public bool MigratedViaWorkspace
        {
            get
            {
                return migratedViaWorkspace;
            }
            set
            {
                migratedViaWorkspace = value;
            }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public string Role
        {
            get { return role; }
            set { role = value; }
        }
        #endregion

        #region Overrides
        protected override Object GetIdValue()
        {
            // Two items with the same contact GUID report the same identity whatever their other
            // fields hold; an unset item reports Guid.Empty.
            return UserContactGUID;
        }

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			// Keys match the field names, and each field added to the class needs its own line
			// here to be carried with the object's state.
			base.RegisterState(info, getState);

			GetOrSet(info, "userContactGUID", ref userContactGUID, getState);
			GetOrSet(info, "workspaceUserId", ref workspaceUserId, getState);
			GetOrSet(info, "workspaceEmail", ref workspaceEmail, getState);
			GetOrSet(info, "workspaceUsername", ref workspaceUsername, getState);
			GetOrSet(info, "authentificationType", ref authentificationType, getState);
			GetOrSet(info, "creationDate", ref creationDate, getState);
			GetOrSet(info, "updateDate", ref updateDate, getState);
			GetOrSet(info, "migrationComplete", ref migrationComplete, getState);
			GetOrSet(info, "migratedViaWorkspace", ref migratedViaWorkspace, getState);
			GetOrSet(info, "role", ref role, getState);
			GetOrSet(info, "active", ref active, getState);
		}
		#endregion
    }
}
