/*
 * Stores which client application release an organization is set to receive, as an editable
 * NHibernate entity on the ClientAppOrganizationRelease table. Init fills the client app and
 * release ids from a ClientAppRelease. The ClientAppRelease property loads the release by id on
 * first read and keeps it, and changing ClientAppReleaseId drops that cached copy. Save stamps
 * creation data on the first save and modification data on every save before handing off to the
 * base, and RegisterState serializes every mapped field but not the cached release.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Class(0, Table = "ClientAppOrganizationRelease", Lazy = false)]
	[Serializable]
	public class OrganizationRelease : BusinessBase<OrganizationRelease>
	{
		#region Properties

        #region ClientAppId
        /// <summary>
        /// No setter: the value is set only by Init, NHibernate, or deserialization.
        /// </summary>
        [Property(Column = "ClientAppId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _clientAppId;

        public Guid ClientAppId
		{
			get { return GetPropertyValue(_clientAppId); }
		}
        #endregion

		#region ClientAppReleaseId

        [Property(Column = "ClientAppReleaseId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _clientAppReleaseId;

		public Guid ClientAppReleaseId
		{
			get { return GetPropertyValue(_clientAppReleaseId); }
			// Only a real change clears the cached release, so the next read of ClientAppRelease
			// loads the release for the new id; setting the same id keeps the cache.
			set
			{
				if (_clientAppReleaseId != value)
				{
					_clientAppRelease = null;
					SetPropertyValue(ref _clientAppReleaseId, value);
				}
			}
		}

        /// <summary>
        /// Left out of mobile serialization and RegisterState, so after deserialization the release
        /// is loaded again from the id on first access.
        /// </summary>
        [NonMobileSerialized]
        private ClientAppRelease _clientAppRelease;

        public ClientAppRelease ClientAppRelease
        {
            get
            {
                // Returns the cached release first; with no id it returns null without a lookup,
                // and otherwise it loads the release through ClientAppReleases.Get and keeps it.
                if(_clientAppRelease != null) return _clientAppRelease;

                if(_clientAppReleaseId != Guid.Empty)
                {
                    return _clientAppRelease = ClientAppReleases.Get(_clientAppReleaseId);
                }

                return null;
            }
        }
        #endregion

		#region CreatedByUserId

        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _createdByUserId;

		public Guid CreatedByUserId
		{
			get { return GetPropertyValue(_createdByUserId); }
		}
        #endregion

		#region CreatedDateTime

        /// <summary>
        /// Held as nullable although the column is NotNull: null here marks an object not yet
        /// saved, which is what Save checks.
        /// </summary>
        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime? _createdDateTime;

        public DateTime? CreatedDateTime
		{
            get { return GetPropertyValue(_createdDateTime); }
		}
		#endregion

        #region Id
        [Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
        private Guid _id;

        public Guid Id
		{
			get { return _id; }
		}
        #endregion

        #region IsDowngradeForced
        [Property(Column = "IsDowngradeForced", Type = "Boolean", Access = "field", NotNull = true)]
		private bool _isDowngradeForced;

		public bool IsDowngradeForced
		{
			get { return GetPropertyValue(_isDowngradeForced); }
			set { SetPropertyValue(ref _isDowngradeForced, value); }
        }
        #endregion

        #region LastModifiedDateTime
        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime? _lastModifiedDateTime;

        public DateTime? LastModifiedDateTime
		{
            get { return GetPropertyValue(_lastModifiedDateTime); }
		}
        #endregion

        #region LastModifiedUserId
        /// <summary>
        /// Null until the first Save, which always sets it.
        /// </summary>
        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid? _lastModifiedUserId;

        public Guid? LastModifiedUserId
		{
            get { return GetPropertyValue(_lastModifiedUserId); }
		}

        #endregion

        #region Notes
        [Property(Column = "Notes", Type = "String", Access = "field")]
        private string _notes;

        public string Notes
		{
			get { return GetPropertyValue(_notes); }
			set { SetPropertyValue(ref _notes, value); }
		}
        #endregion

		#region OrganizationId

        [Property(Column = "OrganizationId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _organizationId;

		public Guid OrganizationId
		{
			get { return GetPropertyValue(_organizationId); }
			set { SetPropertyValue(ref _organizationId, value); }
		}
        #endregion
		#endregion

		protected override object GetIdValue()
		{
			return _id;
		}

		/// <summary>
		/// Writes the fields directly and caches the given release, so ClientAppRelease needs no
		/// lookup afterward. A null release sets both ids to Guid.Empty.
		/// </summary>
		public void Init(ClientAppRelease clientAppRelease)
		{
			_clientAppRelease = clientAppRelease;
			_clientAppId = (clientAppRelease != null) ? clientAppRelease.ClientAppId : Guid.Empty;
			_clientAppReleaseId = (clientAppRelease != null) ? clientAppRelease.Id : Guid.Empty;
		}

		/// <summary>
		/// On the first save (CreatedDateTime still null), the creator and created time are set
		/// once; later saves leave them alone. Every save overwrites the last-modified user and
		/// time with the logged-in contact and local DateTime.Now. For example, saving a new object
		/// twice keeps the first save's created values and leaves the second save's time as last
		/// modified. The stamps are set before base.Save so the persisted row includes them.
		/// </summary>
		public override void Save(ISession session)
		{
			if(_createdDateTime == null)
			{
				_createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
				_createdDateTime = DateTime.Now;
			}

			_lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			_lastModifiedDateTime = DateTime.Now;

			base.Save(session);
		}

		/// <summary>
		/// The cached _clientAppRelease is not written here, in keeping with its
		/// NonMobileSerialized mark.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_clientAppId", ref _clientAppId, getState);
			GetOrSet(info, "_clientAppReleaseId", ref _clientAppReleaseId, getState);
			GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
			GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_isDowngradeForced", ref _isDowngradeForced, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
			GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			GetOrSet(info, "_notes", ref _notes, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
		}
	}
}
