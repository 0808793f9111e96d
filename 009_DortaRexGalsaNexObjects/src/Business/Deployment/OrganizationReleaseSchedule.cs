/*
 * Read-only row describing one organization's schedule for a client app release, mapped to the
 * ClientAppOrganizationReleaseSchedule table and also built directly from a SafeDataReader. The
 * reader constructor fills only the id, organization details, current version, completion flag and
 * computer counts. On that path the release id, audit fields and schedule timestamps keep their
 * default values. RegisterState copies all fifteen fields, so a mobile copy carries the full
 * state.
 */
using System;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Properties;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    [Serializable]
    [Class(Table = "ClientAppOrganizationReleaseSchedule", Lazy = false)]
    public class OrganizationReleaseSchedule : ReadOnlyBase<OrganizationReleaseSchedule>
    {

        #region Public Properties

        /// <summary>
        /// Has no mapping attribute, so only the reader constructor or RegisterState fills it; the
        /// same holds for _organizationIntId, _organizationName, _totalComputersCount and
        /// _updatedComputersCount.
        /// </summary>
        private string _currentVersion;

        [Id(Name = "_id", Column = "Id",
            Type = "Guid",
            Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        [Property(Column = "IsCompleted",
            Type = "Boolean",
            Access = "field",
            NotNull = true)]
        private bool _isCompleted;

        [Property(Column = "OrganizationId",
            Type = "Guid",
            Access = "field", NotNull = true)]
        private Guid _organizationId;

        private int? _organizationIntId;

        private string _organizationName;

        private int? _totalComputersCount;

        private int? _updatedComputersCount;

        [Property(Column = "ClientAppReleaseId",
            Type = "Guid",
            Access = "field", NotNull = true)]
        private Guid _clientAppReleaseId;

        [Property(Column = "CreatedByUserId",
            Type = "Guid", Access = "field",
            NotNull = true)]
        private Guid _createdByUserId;

        /// <summary>
        /// Nullable, unlike the other audit fields, so it stays null on an object built from a
        /// reader.
        /// </summary>
        [Property(Column = "CreatedDateTime",
            Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime? _createdDateTime;

        [Property(Column = "LastModifiedDateTime",
            Type = "DateTime",
            Access = "field",
            NotNull = true)]
        private DateTime _lastModifiedDateTime;

        [Property(Column = "LastModifiedUserId",
            Type = "Guid", Access = "field",
            NotNull = true)]
        private Guid _lastModifiedUserId;

        /// <summary>
        /// Optional release and schedule times; the reader constructor reads neither.
        /// </summary>
        [Property(Column = "ReleasedDateTime",
            Type = "DateTime",
            Access = "field")]
        private DateTime? _releasedDateTime;

        [Property(Column = "ScheduledDateTime",
            Type = "DateTime",
            Access = "field")]
        private DateTime? _scheduledDateTime;

        public Guid ClientAppReleaseId => _clientAppReleaseId;

        public Guid CreatedByUserId => _createdByUserId;

        public DateTime? CreatedDateTime => _createdDateTime;

        public string CurrentVersion => _currentVersion;

        public Guid Id => _id;

        public bool IsCompleted => _isCompleted;

        public DateTime LastModifiedDateTime => _lastModifiedDateTime;

        public Guid LastModifiedUserId => _lastModifiedUserId;

        public Guid OrganizationId => _organizationId;

        public int? OrganizationIntId => _organizationIntId;

        public string OrganizationName => _organizationName;

        public DateTime? ReleasedDateTime => _releasedDateTime;

        public DateTime? ScheduledDateTime => _scheduledDateTime;

        public int? TotalComputersCount => _totalComputersCount;

        public int? UpdatedComputersCount => _updatedComputersCount;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come from the reader constructor or deserialization.
        /// </summary>
        private OrganizationReleaseSchedule()
        {
            //To force use of factory methods
        }

        #endregion

        #region Common Code

        /// <summary>
        /// Supplies the key as this object's identity to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Mobile Object Overrides

        /// <summary>
        /// Reads eight columns by name, so the query feeding it must return Id, OrganizationId,
        /// OrganizationIntId, OrganizationName, CurrentVersion, IsCompleted, TotalComputersCount
        /// and UpdatedComputersCount; every other field keeps its default.
        /// </summary>
        internal OrganizationReleaseSchedule(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _organizationId = dr.GetGuid("OrganizationId");
            _organizationIntId = dr.GetInt32("OrganizationIntId");
            _organizationName = dr.GetString("OrganizationName");
            _currentVersion = dr.GetString("CurrentVersion");
            _isCompleted = dr.GetBoolean("IsCompleted");
            _totalComputersCount = dr.GetInt32("TotalComputersCount");
            _updatedComputersCount = dr.GetInt32("UpdatedComputersCount");
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state first, then each field under its own name in both directions; a renamed
            // key no longer matches state written under the old name.
            base.RegisterState(info, getState);
            GetOrSet(info, "_currentVersion", ref _currentVersion, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_isCompleted", ref _isCompleted, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_organizationIntId", ref _organizationIntId, getState);
            GetOrSet(info, "_organizationName", ref _organizationName, getState);
            GetOrSet(info, "_totalComputersCount", ref _totalComputersCount, getState);
            GetOrSet(info, "_updatedComputersCount", ref _updatedComputersCount, getState);
            GetOrSet(info, "_clientAppReleaseId", ref _clientAppReleaseId, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_releasedDateTime", ref _releasedDateTime, getState);
            GetOrSet(info, "_scheduledDateTime", ref _scheduledDateTime, getState);
        }

        #endregion

    }

}
