/*
 * Represents one release of a client application as a row of the ClientAppRelease table, mapped
 * field by field through NHibernate attributes with field access. Public properties read and write
 * the private fields through the base class's GetPropertyValue and SetPropertyValue. The audit
 * fields have no public setters and are stamped inside Save. The owning ClientApp is kept as an id
 * plus a lazily filled cache, which the id setter clears and Init sets together. RegisterState
 * copies each persisted field to or from a SerializationInfo under its own field name and leaves
 * out the cached ClientApp.
 */
using System;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Properties;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    /// <summary>
    /// The GUIDMember and ParentGUIDMember strings name the _id and _clientAppId fields, so
    /// renaming either field leaves these strings out of step.
    /// </summary>
    [Serializable]
    [Class(Table = "ClientAppRelease", Lazy = false)]
    [ChangeTracking(Enabled = true, TypeName = "ClientAppRelease", GUIDMember = "_id", ParentGUIDMember = "_clientAppId")]
    public class ClientAppRelease : BusinessBase<ClientAppRelease>
    {

        [Property(Column = "BugsFixedText",
            Type = "String",
            Access = "field"
            )]
        private string _bugsFixedText;

        [Property(Column = "ClientAppId",
            Type = "Guid",
            Access = "field",
            NotNull = true
            )]
        private Guid _clientAppId;

        [Property(Column = "Comments",
            Type = "String",
            Access = "field"
            )]
        private string _comments;

        /// <summary>
        /// Stays null until Save stamps it on the first save; no public setter writes it.
        /// </summary>
        [Property(Column = "CreatedByUserId",
            Type = "Guid",
            Access = "field",
            NotNull = true
            )]
        private Guid? _createdByUserId;

        [Property(Column = "CreatedDateTime",
            Type = "DateTime",
            Access = "field",
            NotNull = true
            )]
        private DateTime? _createdDateTime;

        /// <summary>
        /// Primary key, generated with NHibernate's guid.comb generator; it is exposed read-only
        /// through Id and GetIdValue.
        /// </summary>
        [Id(Name = "_id",
            Column = "Id", Type = "Guid", Access = "field",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        [Property(Column = "IsAutoReleaseEnabled",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isAutoReleaseEnabled;

        [Property(Column = "IsDeleted",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isDeleted;

        [Property(Column = "IsMajorRelease",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isMajorRelease;

        [Property(Column = "IsPaused",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isPaused;

        [Property(Column = "IsPublic",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isPublic;

        [Property(Column = "LastModifiedDateTime",
            Type = "DateTime",
            Access = "field",
            NotNull = true
            )]
        private DateTime? _lastModifiedDateTime;

        [Property(Column = "LastModifiedUserId",
            Type = "Guid",
            Access = "field",
            NotNull = true
            )]
        private Guid? _lastModifiedUserId;

        [Property(Column = "MaxPharmFacilCount",
            Type = "Int32",
            Access = "field"
            )]
        private int? _maxPharmFacilCount;

        [Property(Column = "NewFeaturesText",
            Type = "String",
            Access = "field"
            )]
        private string _newFeaturesText;

        [Property(Column = "ReleaseRate",
            Type = "Int32",
            Access = "field"
            )]
        private int? _releaseRate;

        /// <summary>
        /// Holds a Sequencing enum name as text of up to 100 characters, not the enum itself; the
        /// SortOrder property converts in both directions.
        /// </summary>
        [Property(Column = "SortOrder",
            Type = "String",
            Access = "field",
            Length = 100
            )]
        private string _sortOrder;

        [Property(Column = "StartDate",
            Type = "DateTime",
            Access = "field"
            )]
        private DateTime? _startDate;

        /// <summary>
        /// Written directly by the IsPublic setter as well as through UpdateDeadline; its name is
        /// also the key used for it in RegisterState.
        /// </summary>
        [Property(Column = "UpdateDeadline",
            Type = "DateTime",
            Access = "field"
            )]
        private DateTime? _UpdateDeadline;

        [Property(Column = "UpdateFileName",
            Type = "String",
            Access = "field",
            Length = 100
            )]
        private string _updateFileName;

        /// <summary>
        /// Required and at most 20 characters; it is also what ToString returns.
        /// </summary>
        [Property(Column = "Version",
            Type = "String",
            Access = "field",
            Length = 20,
            NotNull = true
            )]
        private string _version;

		/// <summary>
		/// Optional version bounds of up to 20 characters, kept as plain strings; nothing in this
		/// class compares them with Version.
		/// </summary>
		[Property(Column = "MinClientVersion",
            Type = "String",
            Access = "field",
            Length = 20,
            NotNull = false
            )]
		private string _minClientVersion;

        [Property(Column = "MaxClientVersion",
            Type = "String",
            Access = "field",
            Length = 20,
            NotNull = false
            )]
        private string _maxClientVersion;

        /// <summary>
        /// Cache of the owning app, not mapped to a column and excluded from mobile serialization,
        /// so the ClientApp getter refills it from _clientAppId.
        /// </summary>
        [NonMobileSerialized]
        private ClientApp _clientApp;

        public string BugsFixedText
        {
            get { return GetPropertyValue(_bugsFixedText); }
            set { SetPropertyValue(ref _bugsFixedText, value); }
        }

        public ClientApp ClientApp
        {
            get
            {
                // Returns the cached app if there is one; otherwise it loads the app by id with
                // ClientApps.Get and stores the result. A null lookup result is stored as null, so
                // the next read queries again.
                if (_clientApp != null)
                    return _clientApp;
                if (_clientAppId != Guid.Empty)
                    return _clientApp = ClientApps.Get(_clientAppId);
                return null;
            }
        }

        public Guid ClientAppId
        {
            get { return GetPropertyValue(_clientAppId); }
            set
            {
                // Clears the cached app only when the id really changes, so the next ClientApp
                // read loads the app for the new id; setting the same id keeps the cache.
                if (value != _clientAppId)
                    _clientApp = null;
                SetPropertyValue(ref _clientAppId, value);
            }
        }

        public string Comments
        {
            get { return GetPropertyValue(_comments); }
            set { SetPropertyValue(ref _comments, value); }
        }

        /// <summary>
        /// Audit values are get-only here; only Save assigns them.
        /// </summary>
        public Guid? CreatedByUserId => GetPropertyValue(_createdByUserId);

        public DateTime? CreatedDateTime => GetPropertyValue(_createdDateTime);

        public Guid Id => _id;

        public bool IsAutoReleaseEnabled
        {
            get { return GetPropertyValue(_isAutoReleaseEnabled); }
            set { SetPropertyValue(ref _isAutoReleaseEnabled, value); }
        }

        public bool IsDeleted
        {
            get { return GetPropertyValue(_isDeleted); }
            set { SetPropertyValue(ref _isDeleted, value); }
        }

        public bool IsMajorRelease
        {
            get { return GetPropertyValue(_isMajorRelease); }
            set { SetPropertyValue(ref _isMajorRelease, value); }
        }

        public bool IsPaused
        {
            get { return GetPropertyValue(_isPaused); }
            set { SetPropertyValue(ref _isPaused, value); }
        }

        public bool IsPublic
        {
            get { return GetPropertyValue(_isPublic); }
            set
            {
			    // Only a change from false to true moves the deadline: it becomes today's midnight
			    // plus 31 days. Setting true while already true, or setting false, leaves it as it
			    // is. The field is assigned directly, not through the UpdateDeadline setter.
			    if (value && value != _isPublic)
                    this._UpdateDeadline = DateTime.Today.AddDays(31);
                SetPropertyValue(ref _isPublic, value);
            }
        }

        public DateTime? LastModifiedDateTime => GetPropertyValue(_lastModifiedDateTime);

        public Guid? LastModifiedUserId => GetPropertyValue(_lastModifiedUserId);

        public int? MaxPharmFacilCount
        {
            get { return GetPropertyValue(_maxPharmFacilCount); }
            set { SetPropertyValue(ref _maxPharmFacilCount, value); }
        }

        public string NewFeaturesText
        {
            get { return GetPropertyValue(_newFeaturesText); }
            set { SetPropertyValue(ref _newFeaturesText, value); }
        }

        public int? ReleaseRate
        {
            get { return GetPropertyValue(_releaseRate); }
            set { SetPropertyValue(ref _releaseRate, value); }
        }

        /// <summary>
        /// Gets or sets the sort type, as a <see cref="Sequencing"/> value.
        /// </summary>
        public Sequencing? SortOrder
        {
            // Null text gives null; any other text is parsed with Enum.Parse, which throws
            // ArgumentException if the stored text is not a Sequencing name. This getter reads the
            // field without GetPropertyValue.
            get { return _sortOrder == null ? (Sequencing?)null : (Sequencing)Enum.Parse(typeof(Sequencing), _sortOrder); }
            // Stores the enum's name via ToString, or null when there is no value, so the getter
            // can parse it back.
            set { SetPropertyValue(ref _sortOrder, value.HasValue ? value.ToString() : null); }
        }

        public DateTime? StartDate
        {
            get { return GetPropertyValue(_startDate); }
            set { SetPropertyValue(ref _startDate, value); }
        }

        
        public DateTime? UpdateDeadline
        {
            get { return GetPropertyValue(_UpdateDeadline); }
            set { SetPropertyValue(ref _UpdateDeadline, value); }
        }

        public string UpdateFileName
        {
            get { return GetPropertyValue(_updateFileName); }
            set { SetPropertyValue(ref _updateFileName, value); }
        }

        public string Version
        {
            get { return GetPropertyValue(_version); }
            set { SetPropertyValue(ref _version, value); }
        }

		public string MinClientVersion
		{
		    get { return GetPropertyValue(_minClientVersion); }
			set { SetPropertyValue(ref _minClientVersion, value); }
		}

        public string MaxClientVersion
        {
            get { return GetPropertyValue(_maxClientVersion); }
            set { SetPropertyValue(ref _maxClientVersion, value); }
        }

        /// <summary>
        /// Supplies the generated key to the base class as this object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Sets the cache and the id together without going through the ClientAppId setter; a null
        /// app stores Guid.Empty as the id. ClientAppReleases.Add calls it right after AddNew.
        /// </summary>
        internal void Init(ClientApp clientApp)
        {
            _clientApp = clientApp;
            _clientAppId = _clientApp?.Id ?? Guid.Empty;
        }

        public override void Save(NHibernate.ISession session)
        {
                // Created fields are stamped only while no creation time exists, so they are set
                // once per object; the modified fields are restamped on every save. All are set
                // before base.Save so they are part of what gets saved. AcceptChanges runs only if
                // base.Save returns without throwing.
                if (!_createdDateTime.HasValue)
                {
                    _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
                    _createdDateTime = DateTime.Now;
                }
                _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
                _lastModifiedDateTime = DateTime.Now;

                base.Save(session);
                AcceptChanges();
        }

        #region Equality Override Methods

        /// <summary>
        /// Shows the Version text, which is null until a version is set.
        /// </summary>
        public override string ToString()
        {
            return Version;
        }

        #endregion

        #region Mobile Object Overrides


        /// <summary>
        /// Registers every persisted field, after the base class's state, under its own field name
        /// in both directions. Renaming a key here stops it matching state written under the old
        /// name. _clientApp is not among them.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_bugsFixedText", ref _bugsFixedText, getState);
            GetOrSet(info, "_clientAppId", ref _clientAppId, getState);
            GetOrSet(info, "_comments", ref _comments, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_isAutoReleaseEnabled", ref _isAutoReleaseEnabled, getState);
            GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
            GetOrSet(info, "_isMajorRelease", ref _isMajorRelease, getState);
            GetOrSet(info, "_isPaused", ref _isPaused, getState);
            GetOrSet(info, "_isPublic", ref _isPublic, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_maxPharmFacilCount", ref _maxPharmFacilCount, getState);
            GetOrSet(info, "_newFeaturesText", ref _newFeaturesText, getState);
            GetOrSet(info, "_releaseRate", ref _releaseRate, getState);
            GetOrSet(info, "_sortOrder", ref _sortOrder, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_UpdateDeadline", ref _UpdateDeadline, getState);
            GetOrSet(info, "_updateFileName", ref _updateFileName, getState);
            GetOrSet(info, "_version", ref _version, getState);
			GetOrSet(info, "_minClientVersion", ref _minClientVersion, getState);
            GetOrSet(info, "_maxClientVersion", ref _maxClientVersion, getState);
        }
        #endregion
    }
}
