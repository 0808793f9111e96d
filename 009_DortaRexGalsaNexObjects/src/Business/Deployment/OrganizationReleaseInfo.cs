/*
 * Holds one release record for an organization as a read-only row built from a SafeDataReader,
 * with the last modifier and release notes as plain strings. OrganizationId here is an int, unlike
 * the Guid organization key on OrganizationRelease. RegisterState carries all six fields across
 * mobile serialization.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Serializable]
	public class OrganizationReleaseInfo : ReadOnlyBase<OrganizationReleaseInfo>
	{
		#region Properties
		private Guid _id;
		private DateTime _lastModifiedDateTime;
		private string _lastModifiedUser;
		private int _organizationId;
		private string _organizationName;
		private string _releaseNotes;

		public Guid Id
		{
			get { return _id; }
		}

		public DateTime LastModifiedDateTime
		{
			get { return _lastModifiedDateTime; }
		}

		public string LastModifiedUser
		{
			get { return _lastModifiedUser; }
		}

		public int OrganizationId
		{
			get { return _organizationId; }
		}

		public string OrganizationName
		{
			get { return _organizationName; }
		}

		public string ReleaseNotes
		{
			get { return _releaseNotes; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Private, so outside code creates instances only from a data reader.
		/// </summary>
		private OrganizationReleaseInfo()
		{
		}

		/// <summary>
		/// Column names must match those of the query that feeds the reader; OrganizationId is read
		/// as Int32, so that column must be an integer.
		/// </summary>
		public OrganizationReleaseInfo(SafeDataReader dr)
		{
			_id = dr.GetGuid("Id");
			_organizationId = dr.GetInt32("OrganizationId");
			_organizationName = dr.GetString("OrganizationName");
			_releaseNotes = dr.GetString("ReleaseNotes");
			_lastModifiedUser = dr.GetString("LastModifiedUser");
			_lastModifiedDateTime = dr.GetDateTime("LastModifiedDateTime");
		}
		#endregion

		#region Base Overrides
		/// <summary>
		/// Uses the row Id as identity, not the organization number.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
			GetOrSet(info, "_lastModifiedUser", ref _lastModifiedUser, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_organizationName", ref _organizationName, getState);
			GetOrSet(info, "_releaseNotes", ref _releaseNotes, getState);
		}
		#endregion
	}
}
