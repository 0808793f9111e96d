/*
 * Holds one organization hold on a client application as a read-only row, built only from a
 * SafeDataReader whose column names match the aliases in OrganizationHoldInfoList's query. The
 * constructor turns the raw organization type through
 * OrganizationBase.GetOrganizationClassTypeName and copies every other column unchanged.
 * IsHoldLessThanVersion compares the hold's release version with another version string, and
 * RegisterState carries all eleven fields across mobile serialization.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Serializable]
	public class OrganizationHoldInfo : ReadOnlyBase<OrganizationHoldInfo>
	{
		#region Properties

		private DateTime _added;
		private Guid _clientAppId;
		private Guid _id;
		private bool _isDeleted;
		private string _notes;
		private Guid _organizationId;
		/// <summary>
		/// Integer organization key taken from the organization table, kept alongside the Guid
		/// OrganizationId from the hold row.
		/// </summary>
		private int _organizationIntId;
		private string _organizationType;
        private string _organizationName;
		private string _releaseVersion;
		private string _userName;

		public DateTime Added
		{
			get { return _added; }
		}

		public Guid ClientAppId
		{
			get { return _clientAppId; }
		}

		public Guid Id
		{
			get { return _id; }
		}

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

		public string Notes
		{
			get { return _notes; }
		}

		public Guid OrganizationId
		{
			get { return _organizationId; }
		}

		public int OrganizationIntId
		{
			get { return _organizationIntId; }
		}

		public string OrganizationType
		{
			get { return _organizationType; }
		}

        public string OrganizationName
        {
            get { return _organizationName; }
        }

		public string ReleaseVersion
		{
			get { return _releaseVersion; }
		}

		public string UserName
		{
			get { return _userName; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Private, so outside code can create instances only from a data reader.
		/// </summary>
		private OrganizationHoldInfo()
		{
		}

		/// <summary>
		/// Column names here are the aliases of the list query (OrganizationIntId,
		/// OrganizationType, Added, ReleaseVersion, UserName), so renaming an alias there breaks
		/// this read.
		/// </summary>
		public OrganizationHoldInfo(SafeDataReader dr)
		{
			_id = dr.GetGuid("Id");
			_clientAppId = dr.GetGuid("ClientAppId");
			_organizationId = dr.GetGuid("OrganizationId");
			_organizationIntId = dr.GetInt32("OrganizationIntId");
			// Stores the converted class type name, not the raw column value.
			_organizationType = OrganizationBase.GetOrganizationClassTypeName(dr.GetString("OrganizationType"));
            _organizationName = dr.GetString("OrganizationName");
			// Added is the last-modified time, or the created time when there is none, as computed
			// in the query.
			_added = dr.GetDateTime("Added");
			_releaseVersion = dr.GetString("ReleaseVersion");
			_userName = dr.GetString("UserName");
			_isDeleted = dr.GetBoolean("IsDeleted");
			_notes = dr.GetString("Notes");
		}

		#endregion

		#region Base Overrides

		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Compares with System.Version, so parts are compared as numbers: "1.2.10" against "1.3"
		/// gives true, and "1.10" against "1.9" gives false, where a plain string comparison would
		/// say the reverse. If either string fails to parse, such as null or "beta", the method
		/// returns true rather than throwing.
		/// </summary>
		public bool IsHoldLessThanVersion(string otherVersion)
		{
			Version checkVersion;
			Version otherCheckVersion;
			if (Version.TryParse(ReleaseVersion, out checkVersion) && Version.TryParse(otherVersion, out otherCheckVersion))
			{
				return checkVersion < otherCheckVersion;
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Keys match the field names; a field added to the class must also be added here or it is
		/// lost when the object is deserialized.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_added", ref _added, getState);
			GetOrSet(info, "_clientAppId", ref _clientAppId, getState);
			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
			GetOrSet(info, "_notes", ref _notes, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_organizationIntId", ref _organizationIntId, getState);
			GetOrSet(info, "_organizationType", ref _organizationType, getState);
            GetOrSet(info, "_organizationName", ref _organizationName, getState);
			GetOrSet(info, "_releaseVersion", ref _releaseVersion, getState);
			GetOrSet(info, "_userName", ref _userName, getState);
		}
	}
}
