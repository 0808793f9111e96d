/*
 * Holds one client application record as a read-only object, loaded by NHibernate from the
 * ClientApp table through the attributes on its private fields. Each column is written straight
 * into its field, which is why the properties have getters only. RegisterState handles the same
 * thirteen fields for mobile serialization, in both directions, in one method. GetIdValue gives
 * the base class the Id as the object's identity.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	/// <summary>
	/// Lazy = false makes NHibernate load the real object instead of a lazy proxy. Instances come
	/// from NHibernate or deserialization, never from a public constructor.
	/// </summary>
	[Class(0, Table = "ClientApp", Lazy = false)]
	[Serializable]
	public class ClientApp : ReadOnlyBase<ClientApp>
	{
		#region Properties
		#region CreatedByUserId
		/// <summary>
		/// Access = "field" lets NHibernate set the private field directly, so the read-only
		/// property needs no setter to be populated.
		/// </summary>
		[Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _createdByUserId;

		public Guid CreatedByUserId
		{
			get { return _createdByUserId; }
		}
		#endregion
		#region CreatedDateTime
		[Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
		private DateTime _createdDateTime;

		public DateTime CreatedDateTime
		{
			get { return _createdDateTime; }
		}
		#endregion
		#region CustomerTypeCodes
		/// <summary>
		/// NotNull and Length = 30 are mapping limits: a longer value or a null fails at the
		/// database, not in this class.
		/// </summary>
		[Property(Column = "CustomerTypeCodes", Type = "String", Access = "field", NotNull = true, Length = 30)]
		private string _customerTypeCodes;

		public string CustomerTypeCodes
		{
			get { return _customerTypeCodes; }
		}
		#endregion
		#region DefaultClientAppReleaseId
		/// <summary>
		/// Unlike the other Guid columns, this one has no NotNull and is held as Guid?, so a record
		/// may have no default release.
		/// </summary>
		[Property(Column = "DefaultClientAppReleaseId", Type = "Guid", Access = "field")]
		private Guid? _defaultClientAppReleaseId;

        public Guid? DefaultClientAppReleaseId
		{
			get { return _defaultClientAppReleaseId; }
		}
		#endregion
		#region FirstDownloadLocation
		[Property(Column = "FirstDownloadLocation", Type = "String", Access = "field", Length = 500)]
		private string _firstDownloadLocation;

		public string FirstDownloadLocation
		{
			get { return _firstDownloadLocation; }
		}
		#endregion
		#region Id
		/// <summary>
		/// NHibernate's guid.comb generator creates the Id when the row is inserted; the field is
		/// otherwise only written by NHibernate or RegisterState.
		/// </summary>
		[Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		private Guid _id;

		public Guid Id
		{
			get { return _id; }
		}
		#endregion
		#region InstallUrl
		[Property(Column = "InstallUrl", Type = "String", Access = "field", Length = 500)]
		private string _installUrl;

		public string InstallUrl
		{
			get { return _installUrl; }
		}
		#endregion
		#region LastModifiedDateTime
		[Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
		private DateTime _lastModifiedDateTime;

		public DateTime LastModifiedDateTime
		{
			get { return _lastModifiedDateTime; }
		}
		#endregion
		#region LastModifiedUserId
		[Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _lastModifiedUserId;

		public Guid LastModifiedUserId
		{
			get { return _lastModifiedUserId; }
		}
		#endregion
		#region ProductCode
		[Property(Column = "ProductCode", Type = "String", Access = "field", NotNull = true, Length = 50)]
		private string _productCode;

		public string ProductCode
		{
			get { return _productCode; }
		}
		#endregion
		#region ProductName
		[Property(Column = "ProductName", Type = "String", Access = "field", NotNull = true, Length = 100)]
		private string _productName;

		public string ProductName
		{
			get { return _productName; }
		}
		#endregion
		#region SecondDownloadLocation
		[Property(Column = "SecondDownloadLocation", Type = "String", Access = "field", Length = 500)]
		private string _secondDownloadLocation;

		public string SecondDownloadLocation
		{
			get { return _secondDownloadLocation; }
		}
		#endregion
		#region UpdateFileFormat
		[Property(Column = "UpdateFileFormat", Type = "String", Access = "field", Length = 100)]
		private string _updateFileFormat;

		public string UpdateFileFormat
		{
			get { return _updateFileFormat; }
		}
		#endregion
		#endregion

		#region Base Overrides
		/// <summary>
		/// Returns the NHibernate Id so base-class identity uses the same key as the table.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion

		/// <summary>
		/// The getState flag picks the direction of each GetOrSet call, so one list of calls serves
		/// both writing and reading. The base call comes first so inherited state travels too. The
		/// keys are string literals and do not change if a field is renamed, so writer and reader
		/// must keep using the same keys.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_customerTypeCodes", ref _customerTypeCodes, getState);
            GetOrSet(info, "_defaultClientAppReleaseId", ref _defaultClientAppReleaseId, getState);
            GetOrSet(info, "_firstDownloadLocation", ref _firstDownloadLocation, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_installUrl", ref _installUrl, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_productCode", ref _productCode, getState);
            GetOrSet(info, "_productName", ref _productName, getState);
            GetOrSet(info, "_secondDownloadLocation", ref _secondDownloadLocation, getState);
            GetOrSet(info, "_updateFileFormat", ref _updateFileFormat, getState);
        }
    }
}
