/*
 * Records that a release was issued to an organization, as an editable NHibernate entity on the
 * ClientAppOrganizationReleaseLog table. Every property except Id is set through SetPropertyValue,
 * and nothing in the class fills the release user or time, so callers must set them. CreateChild
 * is the only factory; it creates the object through the DataPortal and marks it as a child.
 * RegisterState carries the six mapped fields.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Class(0, Table = "ClientAppOrganizationReleaseLog", Lazy = false)]
	[Serializable]
	public class OrganizationReleaseLog : BusinessBase<OrganizationReleaseLog>
	{
		#region Properties

		#region ClientAppReleaseId

		[Property(Column = "ClientAppReleaseId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _clientAppReleaseId;

		public Guid ClientAppReleaseId
		{
			get { return GetPropertyValue(_clientAppReleaseId); }
			set { SetPropertyValue(ref _clientAppReleaseId, value); }
		}

		#endregion

		#region Id

		/// <summary>
		/// NHibernate creates the Id with its guid.comb generator when the row is inserted; there
		/// is no setter.
		/// </summary>
		[Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		private Guid _id;

		public Guid Id
		{
			get { return _id; }
		}

		#endregion

        #region Notes
        /// <summary>
        /// Length = 1000 caps the column, so longer notes fail at the database, not here.
        /// </summary>
        [Property(Column = "Notes", Type = "String", Access = "field", Length = 1000)]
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

        #region ReleasedByUserId
		/// <summary>
		/// NotNull in the mapping, but with no Save override nothing fills it automatically: it
		/// must be set before the row is saved.
		/// </summary>
		[Property(Column = "ReleasedByUserId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _releasedByUserId;

		public Guid ReleasedByUserId
		{
            get { return GetPropertyValue(_releasedByUserId); }
            set { SetPropertyValue(ref _releasedByUserId, value); }
		}
        #endregion

		#region ReleasedDateTime
		/// <summary>
		/// Like ReleasedByUserId, this has to be assigned by the caller; no current time is filled
		/// in by the class.
		/// </summary>
		[Property(Column = "ReleasedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
		private DateTime _releasedDateTime;

		public DateTime ReleasedDateTime
		{
            get { return GetPropertyValue(_releasedDateTime); }
            set { SetPropertyValue(ref _releasedDateTime, value); }
		}
		#endregion

		#endregion

		#region Factory Methods

		/// <summary>
		/// Internal, so only code in the same assembly can create log entries. MarkAsChild tags the
		/// new object as a child of its parent.
		/// </summary>
		internal static OrganizationReleaseLog CreateChild()
		{
			OrganizationReleaseLog c = DataPortal.Create<OrganizationReleaseLog>();
			c.MarkAsChild();
			return c;
		}

		#endregion

		protected override object GetIdValue()
		{
			return _id;
		}

		/// <summary>
		/// The key strings must stay the same as the ones used when the state was written.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_clientAppReleaseId", ref _clientAppReleaseId, getState);
			GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_releasedByUserId", ref _releasedByUserId, getState);
			GetOrSet(info, "_releasedDateTime", ref _releasedDateTime, getState);
		}
	}
}
