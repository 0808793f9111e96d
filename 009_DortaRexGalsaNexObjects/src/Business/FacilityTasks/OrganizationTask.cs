/*
 * Holds a task definition for an organization, loaded through NHibernate field mappings or from a
 * SafeDataReader row, and exposes its fields as change-tracked properties. The schedule collection
 * is loaded lazily from the task id. Its first schedule is cached as the active one, and property
 * changes on that schedule can mark the task dirty. Save stamps the created or modified user and
 * time, clears the recorded-data fields when HasDataToRecord was explicitly set false, and saves
 * the task row. It then clears the schedules of a PRN task, or copies the task id and date range
 * onto each schedule, before saving the collection with the same session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DortaRex.GalsaNex.Core;
using Utils = DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using Database = DortaRex.GalsaNex.Objects.Utils.Database;
using NHibernate;
using NHAttrib = NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    /// <summary>
    /// SelectBeforeUpdate makes NHibernate read the row before an update to decide whether anything
    /// actually changed; the ChangeTracking attribute names _id and _version as the identity and
    /// version members.
    /// </summary>
    [global::NHibernate.Mapping.Attributes.Class(Lazy = false, Table = "OrganizationTask", SelectBeforeUpdate = true)]
    [Serializable]
    [ChangeTracking(TypeName = "OrganizationTask", Enabled = true, GUIDMember = "_id", VersionMember = "_version")]
    public class OrganizationTask : BusinessBase<OrganizationTask>
    {
        /// <summary>
        /// The identifier is written straight to the field, and the guid.comb generator assigns it
        /// when the row is first inserted.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Id(Name = "_id", Column = "Id", Type = "Guid",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [global::NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        private Guid _id;

        /// <summary>
        /// The version column gives NHibernate optimistic concurrency, and an unsaved value of 0
        /// marks the object as not yet inserted.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Version(Name = "_version", UnsavedValue = "0", Access = "field",
            Column = "Version", Type = "Int32")]
        private int _version;

        [global::NHibernate.Mapping.Attributes.Property(Column = "OrganizationId", Type = "Guid", Length = 250, Access = "field")]
        private Guid _organizationId;

        [global::NHibernate.Mapping.Attributes.Property(Column = "Title", Type = "String", Length = 100,
                Access = "field", NotNull = false)]
        private string _title;

        [global::NHibernate.Mapping.Attributes.Property(Column = "Description", Type = "String", Length = 1000,
            Access = "field", NotNull = false)]
        private string _description;

        /// <summary>
        /// The start date cannot be null; both factory methods set it to the start of today.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "StartDateTime", Type = "DateTime",
            Access = "field", NotNull = true)]
        private DateTime _startDateTime;

        /// <summary>
        /// The factory methods set the end date to ten years after the start, and Save copies it
        /// onto every non-PRN schedule.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "EndDateTime", Type = "DateTime",
            Access = "field", NotNull = true)]
        private DateTime _endDateTime;


        /// <summary>
        /// Save replaces this value with an empty string when HasDataToRecord was explicitly set to
        /// false.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "DataToRecord1", Type = "String", Length = 50,
            Access = "field", NotNull = false)]
        private string _dataToRecord1;

        [global::NHibernate.Mapping.Attributes.Property(Column = "DataToRecord1ValueType", Type = "String", Length = 200,
            Access = "field", NotNull = false)]
        private string _dataToRecord1ValueType;


        /// <summary>
        /// A PRN task has no schedule: IsRoutine is the inverse of this flag, Details shows "PRN",
        /// and Save clears the schedules.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "IsPRN", Type = "Boolean",
            Access = "field", NotNull = true)]
        private bool _isPRN;

        [global::NHibernate.Mapping.Attributes.Property(Column = "IsOneTime", Type = "Boolean",
            Access = "field", NotNull = true)]
        private bool _isOneTime;

        /// <summary>
        /// The completion fields are only mapped, read and exposed here; nothing in this class sets
        /// them.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "LastCompletedDateTime", Type = "DateTime",
            Access = "field", NotNull = false)]
        private DateTime? _lastCompletedDateTime;

        [global::NHibernate.Mapping.Attributes.Property(Column = "LastCompletedUserId", Type = "Guid",
            Access = "field", NotNull = false)]
        private Guid? _lastCompletedUserId;


        /// <summary>
        /// Save sets the modified fields, but only on saves after the first, once the created
        /// timestamp exists.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "LastModifiedDateTime", Type = "DateTime",
            Access = "field", NotNull = false)]
        private DateTime? _lastModifiedDateTime;

        [global::NHibernate.Mapping.Attributes.Property(Column = "LastModifiedUserId", Type = "Guid",
            Access = "field", NotNull = false)]
        private Guid? _lastModifiedUserId;

        /// <summary>
        /// A null created timestamp is what Save uses to detect the first save.
        /// </summary>
        [NHAttrib.Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _createdDateTime;

        [NHAttrib.Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _createdByUserId;


        [global::NHibernate.Mapping.Attributes.Property(Column = "IsDeleted", Type = "Boolean",
            Access = "field", NotNull = true)]
        private bool _isDeleted;

        [global::NHibernate.Mapping.Attributes.Property(Column = "RequireWitness", Type = "Boolean",
            Access = "field", NotNull = true)]
        private bool _requireWitness;

        /// <summary>
        /// The reader constructor reads a DBNull role list as null.
        /// </summary>
        [global::NHibernate.Mapping.Attributes.Property(Column = "RestrictedRoleList", Type = "String", Length = 1000,
            Access = "field")]
        private string _restrictedRoleList;

        /// <summary>
        /// This field is not mapped to a column. Null means "derive from _dataToRecord1"; an
        /// explicit false makes Save blank the recorded-data fields.
        /// </summary>
        private bool? _hasDataToRecord;

        #region Constructors
        /// <summary>
        /// DataPortal uses this constructor when it instantiates the object.
        /// </summary>
        protected OrganizationTask() :
            base()
        {
            /* Do not use 'new' operator to create this object or call base method 'CreateNew()' to create. DataPortal calls this
             * constructor to instantiate object when retrieving from database. */
        }

        /// <summary>
        /// Nullable columns are checked with IsDBNull before reading; the other columns are read
        /// directly and are expected to be non-null.
        /// </summary>
        public OrganizationTask(SafeDataReader dr)
        {
            // Retrieve data from database and build object w/in admin context.
            _id = dr.GetGuid("Id");
            _version = dr.GetInt32("Version");
            _organizationId = dr.GetGuid("OrganizationId");
            _title = dr.GetString("Title");
            _description = dr.GetString("Description");
            _startDateTime = dr.GetDateTime("StartDateTime");
            _endDateTime = dr.GetDateTime("EndDateTime");

            _dataToRecord1 = dr.GetString("DataToRecord1");
            _dataToRecord1ValueType = dr.GetString("DataToRecord1ValueType");

            _isPRN = dr.GetBoolean("IsPRN");
            _isOneTime = dr.GetBoolean("IsOneTime");

            _lastCompletedDateTime = dr.IsDBNull("LastCompletedDateTime") ? default(DateTime?) : dr.GetDateTime("LastCompletedDateTime");
            _lastCompletedUserId = dr.IsDBNull("LastCompletedUserId") ? default(Guid?) : dr.GetGuid("LastCompletedUserId");

            _lastModifiedDateTime = dr.IsDBNull("LastModifiedDateTime") ? default(DateTime?) : dr.GetDateTime("LastModifiedDateTime");
            _lastModifiedUserId = dr.IsDBNull("LastModifiedUserId") ? default(Guid?) : dr.GetGuid("LastModifiedUserId");

            _createdDateTime = dr.IsDBNull("CreatedDateTime") ? default(DateTime?) : dr.GetDateTime("CreatedDateTime");
            _createdByUserId = dr.IsDBNull("CreatedByUserId") ? default(Guid?) : dr.GetGuid("CreatedByUserId");

            _isDeleted = dr.GetBoolean("IsDeleted");
            _requireWitness = dr.GetBoolean("RequireWitness");
            _restrictedRoleList = dr.IsDBNull("RestrictedRoleList") ? null : dr.GetString("RestrictedRoleList");

            // Marking the object old means IsNew is false, so IsOld is true and the Schedules
            // getter fetches the stored schedules by _id.
            MarkOld();
        }
        #endregion

        #region [ Properties ]
        protected override object GetIdValue()
        {
            return this._id;
        }

        /// <summary>
        /// The setter writes the id directly, with no change notification or dirty marking.
        /// </summary>
        public Guid GUID
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid OrganizationId
        {
            get { return GetPropertyValue(_organizationId); }
            set { SetPropertyValue(ref _organizationId, value, "OrganizationId"); }
        }

        public string Title
        {
            get { return GetPropertyValue(_title); }
            set { SetPropertyValue(ref _title, value, "Title"); }
        }

        public string Description
        {
            get { return GetPropertyValue(_description); }
            set { SetPropertyValue(ref _description, value, "Description"); }
        }

        public DateTime StartDateTime
        {
            get { return GetPropertyValue(_startDateTime); }
            set { SetPropertyValue(ref _startDateTime, value, "StartDateTime"); }
        }

        public DateTime EndDateTime
        {
            get { return GetPropertyValue(_endDateTime); }
            set { SetPropertyValue(ref _endDateTime, value, "EndDateTime"); }
        }

        public string DataToRecord1
        {
            get { return GetPropertyValue(_dataToRecord1); }
            set { SetPropertyValue(ref _dataToRecord1, value, "DataToRecord1"); }
        }

        public bool HasDataToRecord
        {
            // An explicit value wins; otherwise the result is derived. For example, a
            // DataToRecord1 of "  " gives false, and "Temp" gives true unless the property was set
            // to false.
            get { return _hasDataToRecord ?? !string.IsNullOrWhiteSpace(_dataToRecord1); }
            // This setter does not compare the old and new values, so every assignment raises a
            // change notification.
            set { _hasDataToRecord = value; PropertyHasChanged("HasDataToRecord"); }
        }

        public string DataToRecord1ValueType
        {
            get { return GetPropertyValue(_dataToRecord1ValueType); }
            set { SetPropertyValue(ref _dataToRecord1ValueType, value, "DataToRecord1ValueType"); }
        }

        public bool IsPRN
        {
            get { return GetPropertyValue(_isPRN); }
            set
            {
                // The guard ensures the IsRoutine notification and MarkDirty happen only on a real
                // change.
                if (_isPRN != value)
                {
                    SetPropertyValue(ref _isPRN, value, "IsPRN");
                    // IsRoutine is derived from _isPRN, so its listeners must be told as well.
                    PropertyHasChanged("IsRoutine");
                    MarkDirty();
                }
            }
        }

        public bool IsRoutine
        {
            get { return !GetPropertyValue(_isPRN); }
            // The setter acts only when IsRoutine would actually change. For example, if IsPRN is
            // true and IsRoutine is set to true, then IsPRN becomes false.
            set { if (_isPRN == value) IsPRN = !value; }
        }

        public bool IsOneTime
        {
            get { return GetPropertyValue(_isOneTime); }
            set { SetPropertyValue(ref _isOneTime, value, "IsOneTime"); }
        }

        public DateTime? LastCompletedDateTime
        {
            get { return GetPropertyValue(_lastCompletedDateTime); }
            set { SetPropertyValue(ref _lastCompletedDateTime, value, "LastCompletedDateTime"); }
        }

        public Guid? LastCompletedUserId
        {
            get { return GetPropertyValue(_lastCompletedUserId); }
            set { SetPropertyValue(ref _lastCompletedUserId, value, "LastCompletedUserId"); }
        }

        public DateTime? LastModifiedDateTime
        {
            get { return GetPropertyValue(_lastModifiedDateTime); }
            set { SetPropertyValue(ref _lastModifiedDateTime, value, "LastModifiedDateTime"); }
        }

        public Guid? LastModifiedUserId
        {
            get { return GetPropertyValue(_lastModifiedUserId); }
            set { SetPropertyValue(ref _lastModifiedUserId, value, "LastModifiedUserId"); }
        }

        public DateTime? CreatedDateTime
        {
            get { return GetPropertyValue(_createdDateTime); }
            set { SetPropertyValue(ref _createdDateTime, value, "CreatedDateTime"); }
        }

        public Guid? CreatedByUserId
        {
            get { return GetPropertyValue(_createdByUserId); }
            set { SetPropertyValue(ref _createdByUserId, value, "CreatedByUserId"); }
        }

        public bool RequireWitness
        {
            get { return GetPropertyValue(_requireWitness); }
            set { SetPropertyValue(ref _requireWitness, value, "RequireWitness"); }
        }

        public string RestrictedRoleList
        {
            get { return GetPropertyValue(_restrictedRoleList); }
            set { SetPropertyValue(ref _restrictedRoleList, value, "RestrictedRoleList"); }
        }

        public bool IsOld
        {
            get { return !IsNew; }
        }

        public string Details
        {
            get
            {
                // Reading Details on a non-PRN task goes through Schedule, which may load or
                // create the schedule collection and an active schedule.
                return IsPRN ? "PRN" : Schedule.LongDetails;
            }
        }
        #region Schedules

        /// <summary>
        /// This stays null until Schedules is first read or LoadSchedules supplies a list; Save
        /// skips the schedule work while it is null.
        /// </summary>
        private OrganizationTaskSchedules _schedules;

        public OrganizationTaskSchedules Schedules
        {
            get
            {
                // A persisted task fetches its schedules by _id. A new task, or a fetch that
                // returns null, gets an empty collection. Once set, the collection is not fetched
                // again.
                if (_schedules == null)
                {
                    if (!IsNew)
                        _schedules = OrganizationTaskSchedules.Get(_id);

                    if (_schedules == null)
                        _schedules = OrganizationTaskSchedules.Create();

                }
                return _schedules;
            }
        }

        /// <summary>
        /// Only a non-empty list replaces the collection; an empty list leaves the current or
        /// lazily loaded collection in place.
        /// </summary>
        public void LoadSchedules(List<OrganizationTaskSchedule> list)
        {
            if (list.Count > 0)
            {
                _schedules = OrganizationTaskSchedules.ConvertFromList(list);
            }
        }

        /// <summary>
        /// The active schedule is cached, so the PropertyChanged handler below is attached once per
        /// cached instance.
        /// </summary>
        private OrganizationTaskSchedule _activeSchedule;

        public OrganizationTaskSchedule Schedule
        {
            get
            {
                if (_activeSchedule != null)
                    return _activeSchedule;

                // The collection returns its first schedule or creates one.
                _activeSchedule = Schedules.FindFirstOrCreate();
                _activeSchedule.PropertyChanged += _schedule_PropertyChanged;

                return _activeSchedule;
            }
        }

        /// <summary>
        /// The task is marked dirty only when it is clean and the schedule collection reports
        /// changes, so edits to the schedule make the task savable.
        /// </summary>
        void _schedule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsDirty && _schedules.IsDirty)
                MarkDirty();
        }

        /// <summary>
        /// The active schedule is cancelled before the task's own edit is undone.
        /// </summary>
        public void Cancel()
        {
            if (_activeSchedule != null)
                _activeSchedule.Cancel();

            CancelEdit();

            // A persisted task is marked old again after CancelEdit, keeping IsNew false.
            if (!IsNew)
                MarkOld();
        }
        #endregion
        #endregion // Properties.

        #region Validation Rules

        /// <summary>
        /// Both rules are checked against the named property; CreateChild runs them immediately.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.ValidationRules.AddRule<OrganizationTask>(TitleRequired, "Title");
            base.ValidationRules.AddRule<OrganizationTask>(DescriptionRequired, "Description");
        }

        /// <summary>
        /// The rule fails with an error when Title is null, empty or only whitespace.
        /// </summary>
        protected static bool TitleRequired(object sender, RuleArgs args)
        {
            var patient = sender as OrganizationTask;
            if (string.IsNullOrWhiteSpace(patient.Title))
            {
                args.Description = "Title must be specified.";
                args.Severity = RuleSeverity.Error;
                return false;
            }
            return true;
        }

        protected static bool DescriptionRequired(object sender, RuleArgs args)
        {
            var patient = sender as OrganizationTask;
            // The Description property is reported to users as the instruction.
            if (string.IsNullOrWhiteSpace(patient.Description))
            {
                args.Description = "Instruction must be specified.";
                args.Severity = RuleSeverity.Error;
                return false;
            }
            return true;
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// The new result is tied to this task's GUID, starts neither completed nor closed, and has
        /// no schedule. It is returned without being stored on the task.
        /// </summary>
        public OrganizationTaskResult AddResult()
        {
            OrganizationTaskResult result = OrganizationTaskResult.CreateResult();
            result.IsCompleted = false;
            result.IsClosed = false;
            result.TaskId = this.GUID;
            result.ScheduleId = null;

            return result;
        }

        /// <summary>
        /// The new task has the start of today as its start date and a date ten years later as its
        /// end date.
        /// </summary>
        internal static OrganizationTask Create(Guid organizationGuid)
        {
            OrganizationTask obj = DataPortal.Create<OrganizationTask>();

            obj._organizationId = organizationGuid;
            obj._startDateTime = DateTime.Today;
            obj._endDateTime = obj._startDateTime.AddYears(10);
            return obj;
        }

        /// <summary>
        /// This does the same as Create, but also marks the task as a child and checks the rules at
        /// once, so a blank Title and Description show as broken rules straight away.
        /// </summary>
        internal static OrganizationTask CreateChild(Guid organizationGuid)
        {
            OrganizationTask obj = DataPortal.Create<OrganizationTask>();

            obj.MarkAsChild();
            obj._organizationId = organizationGuid;
            obj._startDateTime = DateTime.Today;
            obj._endDateTime = obj._startDateTime.AddYears(10);
            obj.ValidationRules.CheckRules();

            return obj;
        }
        #endregion // Factory Methods

        #region Data Access
        public override void Save(ISession session)
        {
            // Local time is used. The first save records the creator; later saves record only the
            // modifier.
            if (!_createdDateTime.HasValue)
            {
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
                _createdDateTime = DateTime.Now;
            }
            else
            {
                _lastModifiedDateTime = DateTime.Now;
                _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            }

            // Only an explicit false clears the data; null leaves both fields as they are.
            if (_hasDataToRecord != null && !_hasDataToRecord.Value)
            {
                _dataToRecord1 = _dataToRecord1ValueType = string.Empty;
            }

            // The task is saved before its schedules so that _id, which the generator assigns on
            // insert, is available to copy into each schedule's TaskId.
            base.Save(session);

            // The schedule is irrelevant if the task is a PRN so delete any schedules
            if (_schedules != null)
            {
                // A PRN task's schedules are cleared and the collection is still saved, so the
                // removals are persisted with the same session.
                if (_isPRN)
                {
                    _schedules.Clear();
                }
                else
                {
                    // Go through and update the dates based on the start and end dates of the main task
                    foreach (OrganizationTaskSchedule taskSchedule in _schedules)
                    {
                        taskSchedule.TaskId = _id;
                        // A schedule keeps its own starting date when it has one; otherwise it
                        // starts with the task. For example, if ScheduleNStartingDate is null and
                        // the task starts today, the schedule starts today. Every schedule ends
                        // with the task.
                        taskSchedule.StartDateTime = taskSchedule.ScheduleNStartingDate.HasValue
                            ? taskSchedule.ScheduleNStartingDate.Value
                            : StartDateTime;
                        taskSchedule.EndDateTime = EndDateTime;
                    }
                }
                // SavedDateTime comes from the base class and is passed to the collection's save.
                _schedules.Save(session, SavedDateTime);
            }
        }


        /// <summary>
        /// The defaults are set by Create and CreateChild after DataPortal returns the object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // Nothing to do ..
        }
        #endregion // Data Access

        /// <summary>
        /// Register the current state of the law for this object.  This method (auto-generated for SAF) is only used for Silverlight.. ignore!
        /// </summary>
        /// <param name="getState"></param>
        /// <returns></returns>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // getState picks the direction of the copy. The keys must stay the same on both sides,
            // and the non-mapped _hasDataToRecord and the cached schedules are carried as well.
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_version", ref _version, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_dataToRecord1", ref _dataToRecord1, getState);
            GetOrSet(info, "_dataToRecord1ValueType", ref _dataToRecord1ValueType, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_isOneTime", ref _isOneTime, getState);
            GetOrSet(info, "_lastCompletedDateTime", ref _lastCompletedDateTime, getState);
            GetOrSet(info, "_lastCompletedUserId", ref _lastCompletedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
            GetOrSet(info, "_requireWitness", ref _requireWitness, getState);
            GetOrSet(info, "_restrictedRoleList", ref _restrictedRoleList, getState);
            GetOrSet(info, "_hasDataToRecord", ref _hasDataToRecord, getState);
            GetOrSet(info, "_schedules", ref _schedules, getState);
            GetOrSet(info, "_activeSchedule", ref _activeSchedule, getState);
        }
    }
}
