/*
 * Models one stored schedule of an organization task and the child list that holds a task's
 * schedules. Each schedule keeps its repeat rules twice: as the mapped RepeatCode and RepeatTimes
 * strings, and as parsed ScheduleRepeatCode and ScheduleRepeatTimes objects. Init and Cancel
 * rebuild the parsed objects from the strings, and the objects' setters write the strings back.
 * The list's Save writes update and delete change-log entries before the base save and insert
 * entries after it. Each entry compares against the ShortDescription text remembered at the last
 * load, reset or log. Saving an item first clears the floating flag when its repeat rules do not
 * allow it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    /// <summary>
    /// Persisted through NHibernate attributes on fields with field access, so mapped columns are
    /// read and written straight into the underscored fields without passing through the property
    /// setters or their change notifications.
    /// </summary>
    [Serializable]
    [Class(Table = "OrganizationTaskSchedule", Lazy = false, SelectBeforeUpdate = true)]
    public class OrganizationTaskSchedule : BusinessBase<OrganizationTaskSchedule>
    {
        /// <summary>
        /// Default minutes for MaxEarlyMinutes and PastDueMinutes, applied only by CreateChild, so
        /// objects built from a data reader keep whatever the row holds.
        /// </summary>
        public const int DEFAULT_EARLY_PERIOD = 60;
        public const int DEFAULT_LATE_PERIOD = 60;

        #region Business Properties

        [Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue="{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")] //We're using a comb generator because it is more efficient for a clustered index
        private Guid _id = Guid.Empty;
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// NHibernate version column; the change-log methods also pass it, as is for inserts and
        /// plus one for updates and deletes.
        /// </summary>
        [Version(Name = "_version", UnsavedValue = "0", Access = "field", Column = "Version", Type = "Int32")]
        private int _version;

        [Property(Column = "TaskId", Type = "Guid", Length = 250, Access = "field")]
        private Guid _taskId = Guid.Empty;

        [Property(Column = "RepeatCode", Type = "String", Length = 100, Access = "field", NotNull = false)]
        private string _repeatCode;

        [Property(Column = "RepeatTimes", Type = "String", Length = 100, Access = "field", NotNull = false)]
        private string _repeatTimes;

        [Property(Column = "MaxEarlyMinutes", Type = "Int32", Access = "field", NotNull = false)]
        private int _maxEarlyMinutes;

        [Property(Column = "PastDueMinutes", Type = "Int32", Access = "field", NotNull = false)]
        private int _pastDueMinutes;

        [Property(Column = "RequireEachTime", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _requireEachTime;

        [Property(Column = "IsFloatingSchedule", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _isFloatingSchedule;

        [Property(Column = "StartDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime _startDateTime;

        [Property(Column = "EndDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime _endDateTime;
        #endregion

        /// <summary>
        /// Parsed forms of _repeatCode and _repeatTimes; they are not mapped, so Init, Cancel and
        /// DataPortal_Create have to keep them in step with the string fields.
        /// </summary>
        private ScheduleRepeatCode _scheduleRepeatCode = new ScheduleRepeatCode();
        private ScheduleRepeatTime _scheduleRepeatTimes = new ScheduleRepeatTime();
        /// <summary>
        /// Holds ShortDescription as last loaded, reset, inserted or updated, so an update log can record
        /// the old value next to the new one.
        /// </summary>
        private string _origSchedDesc;
        private MobileList<OrganizationTaskResult> _results = new MobileList<OrganizationTaskResult>();
        public const int ScheduleValidThrough = 14;

        #region Public Properties

        /// <summary>
        /// Gets the GUID Global Id.
        /// </summary>
        /// <value>The GUID.</value>
        public Guid GUID
        {
            get { return GetPropertyValue(_id); }
        }

        public Guid TaskId
        {
            get { return GetPropertyValue(_taskId); }
            set { SetPropertyValue<Guid>(ref _taskId, value, "TaskId"); }
        }

        public string RepeatCode
        {
            get { return GetPropertyValue(_repeatCode); }
            set 
            { 
                // Only the string changes here; the parsed ScheduleRepeatCode object is not
                // rebuilt until Init or Cancel re-parse it, and the second notification lets
                // bindings on ScheduleRepeatCode refresh.
                SetPropertyValue<string>(ref _repeatCode, value, "RepeatCode");
                PropertyHasChanged("ScheduleRepeatCode");
            }
        }

        public string RepeatTimes
        {
            get { return GetPropertyValue(_repeatTimes); }
            set 
            { 
                SetPropertyValue<string>(ref _repeatTimes, value, "RepeatTimes");
                PropertyHasChanged("ScheduleRepeatTimes");
            }
        }

        public int MaxEarlyMinutes
        {
            get { return GetPropertyValue(_maxEarlyMinutes); }
            set { SetPropertyValue<int>(ref _maxEarlyMinutes, value, "MaxEarlyMinutes"); }
        }

        public int PastDueMinutes
        {
            get { return GetPropertyValue(_pastDueMinutes); }
            set { SetPropertyValue<int>(ref _pastDueMinutes, value, "PastDueMinutes"); }
        }

        public bool RequireEachTime
        {
            get { return GetPropertyValue(_requireEachTime); }
            set { SetPropertyValue<bool>(ref _requireEachTime, value, "RequireEachTime"); }
        }

        public bool IsFloatingSchedule
        {
            get { return GetPropertyValue(_isFloatingSchedule); }
            set { SetPropertyValue<bool>(ref _isFloatingSchedule, value, "IsFloatingSchedule"); }
        }

        public DateTime StartDateTime
        {
            get { return GetPropertyValue(_startDateTime); }
            set { SetPropertyValue<DateTime>(ref _startDateTime, value, "StartDateTime"); }
        }

        public DateTime EndDateTime
        {
            get { return GetPropertyValue(_endDateTime); }
            set { SetPropertyValue<DateTime>(ref _endDateTime, value, "EndDateTime"); }
        }

        public ScheduleRepeatCode ScheduleRepeatCode
        {
            get { return GetPropertyValue(_scheduleRepeatCode); }
            set 
            { 
                // Formatting the new object through RepeatCode keeps the mapped column in step,
                // but editing properties of the object returned by the getter does not, which is
                // why DataPortal_Create re-assigns RepeatCode after editing in place.
                _scheduleRepeatCode = value; 
                this.RepeatCode = _scheduleRepeatCode.ToString();
                PropertyHasChanged("ScheduleRepeatCode");
            }
        }

        public ScheduleRepeatTime ScheduleRepeatTimes
        {
            get { return GetPropertyValue(_scheduleRepeatTimes); }
            set 
            { 
                // Same pattern as ScheduleRepeatCode: the RepeatTimes column text comes from this
                // object's ToString.
                _scheduleRepeatTimes = value; 
                this.RepeatTimes = _scheduleRepeatTimes.ToString();
                PropertyHasChanged("ScheduleRepeatTimes");
            }
        }

        /// <summary>
        /// In Q8D format, N is the number of day starting at.
        /// </summary>
        public DateTime? ScheduleNStartingDate
        {
            // Passes through the parsed code, so it is null for every schedule type other than
            // EveryNDays even if a start date was parsed.
            get { return this.ScheduleRepeatCode.NStartingDate; }
        }
        #endregion

        #region Change Log Methods

        /// <summary>
        /// Insert entry, attributed to the logged-in user's contact, with no old value and the
        /// current version; the list's Save builds it only after the base save so _id holds the
        /// value assigned while saving. Remembering the description makes it the old value for the
        /// next update entry.
        /// </summary>
        internal LogChangesCommand CreateInsertChangeLogData(DateTime asOfDate)
        {
            LogChangesCommand command = new LogChangesCommand(this._id, this._version, "OrgTaskSchedule", "I", this._taskId, UserIdentity.LoggedInUser.ContactGUID, null, asOfDate, null, null);
            command.AddItem("Schedule", null, this.ShortDescription);
            _origSchedDesc = this.ShortDescription;
            return command;
        }

        internal LogChangesCommand CreateUpdateChangeLogData(DateTime asOfDate)
        {
            // Update and delete entries are built before the base save, so they record the loaded
            // version plus one; the old value is the description remembered at load, reset or the
            // previous log.
            LogChangesCommand command = new LogChangesCommand(this._id, this._version + 1, "OrgTaskSchedule", "U", this._taskId, UserIdentity.LoggedInUser.ContactGUID, null, asOfDate, null, null);
            command.AddItem("Schedule", this._origSchedDesc, this.ShortDescription);
            _origSchedDesc = this.ShortDescription;
            return command;
        }

        internal LogChangesCommand CreateDeleteChangeLogData(DateTime asOfDate)
        {
            // Delete entry records the current description as the old value and null as the new
            // one; _origSchedDesc is left unchanged.
            LogChangesCommand command = new LogChangesCommand(this._id, this._version + 1, "OrgTaskSchedule", "D", this._taskId, UserIdentity.LoggedInUser.ContactGUID, null, asOfDate, null, null);
            command.AddItem("Schedule", this.ShortDescription, null);
            return command;
        }
        #endregion

        #region GeneralInfo

        /// <summary>
        /// _:_:B:_E-:P-
        /// </summary>
        public string ShortDescription
        {
            get
            {
                string req = RequireEachTime ? ":Req" : "";
                string floatting = IsFloatingSchedule ? ":Float" : "";
                string early = MaxEarlyMinutes > 0 ? ":E-" + MaxEarlyMinutes.ToString() : "";
                string late = PastDueMinutes > 0 ? ":P-" + PastDueMinutes.ToString() : "";
                // The colon after RepeatCode and the one after RepeatTimes are always present, and
                // each optional part brings its own leading colon, e.g. RepeatCode QD,
                // RequireEachTime true, MaxEarlyMinutes 60 and PastDueMinutes 0 give "QD:" +
                // RepeatTimes + "::Req:E-60"; minutes of zero or less are left out.
                return RepeatCode + ":" + RepeatTimes + ":" + req + floatting + early + late;
            }
        }

        public string LongDetails
        {
            // Joins the two parsed objects' texts; the ScheduleRepeatCode part ends with " | " or
            // is empty when its type has no text.
            get { return ScheduleRepeatCode.LongDetails + ScheduleRepeatTimes.LongDetails; }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Rebuilds both parsed objects from the mapped strings and remembers the description as
        /// the baseline for the next update log. ScheduleRepeatCode.CreateFromString throws on a
        /// malformed code, so a bad stored RepeatCode fails here, while a null or blank one yields
        /// a default object.
        /// </summary>
        protected override void Init()
        {
            _scheduleRepeatCode = Business.FacilityTasks.ScheduleRepeatCode.CreateFromString(this._repeatCode);
            _scheduleRepeatTimes = ScheduleRepeatTime.CreateFromString(this._repeatTimes);
            _origSchedDesc = ShortDescription;
            base.Init();
        }

        private OrganizationTaskSchedule() { }

        /// <summary>
        /// Builds a schedule from a data reader row by assigning fields directly, so no change
        /// notifications fire, then calls Init so the parsed objects and remembered description
        /// match the row.
        /// </summary>
        internal OrganizationTaskSchedule(SafeDataReader dr)
        {
            this._id = dr.GetGuid("Id");
            this._version = dr.GetInt32("Version");
            this._taskId = dr.GetGuid("TaskId");
            this._repeatCode = dr.GetString("RepeatCode");
            this._repeatTimes = dr.GetString("RepeatTimes");
            this._maxEarlyMinutes = dr.GetInt32("MaxEarlyMinutes");
            this._pastDueMinutes = dr.GetInt32("PastDueMinutes");
            this._requireEachTime = dr.GetBoolean("RequireEachTime");
            this._isFloatingSchedule = dr.GetBoolean("IsFloatingSchedule");
            this._startDateTime = dr.GetDateTime("StartDateTime");
            this._endDateTime = dr.GetDateTime("EndDateTime");
            this.Init();
        }

        /// <summary>
        /// A new child starts from DataPortal_Create's defaults, daily once at noon today, then
        /// gets the default early and late periods written straight to the fields, bypassing
        /// SetPropertyValue.
        /// </summary>
        internal static OrganizationTaskSchedule CreateChild()
        {
            OrganizationTaskSchedule child = DataPortal.Create<OrganizationTaskSchedule>();
            child.MarkAsChild();
            child._maxEarlyMinutes = OrganizationTaskSchedule.DEFAULT_EARLY_PERIOD;
            child._pastDueMinutes = OrganizationTaskSchedule.DEFAULT_LATE_PERIOD;
            return child;
        }
        #endregion

        #region Additional Business Logic

        /// <summary>
        /// CancelEdit restores the field values; the parsed objects and the remembered description
        /// must then be rebuilt from the restored strings, or they would keep the abandoned edits.
        /// </summary>
        internal void Cancel()
        {
            this.CancelEdit();
            _scheduleRepeatCode = Business.FacilityTasks.ScheduleRepeatCode.CreateFromString(this._repeatCode);
            _scheduleRepeatTimes = ScheduleRepeatTime.CreateFromString(this._repeatTimes);
            _origSchedDesc = ShortDescription;
        }

        /// <summary>
        /// Keeps the floating flag only for Daily or EveryNDays codes whose times repeat Once or
        /// EveryNHours, and only while RequireEachTime is off. The &amp;= can clear the flag but
        /// never set it: a DaysOfWeek schedule saved with IsFloatingSchedule true is stored as
        /// false, and a qualifying schedule with the flag off stays off. The field is written
        /// directly, so no notification fires.
        /// </summary>
        private void ValidateScheduleInvariant()
        {
            bool floating = false;
            if (ScheduleRepeatCode.ScheduleType == ScheduleType.Daily || ScheduleRepeatCode.ScheduleType == ScheduleType.EveryNDays) {
                if (ScheduleRepeatTimes.RepeatType == RepeatType.Once || ScheduleRepeatTimes.RepeatType == RepeatType.EveryNHours) {
                    floating = true;
                }
            }
            if (this._requireEachTime) {
                floating = false;
            }
            this._isFloatingSchedule &= floating;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Defaults a new schedule to daily with a single time at noon (today's date plus 12
        /// hours); the last two assignments push these in-place edits into the mapped strings.
        /// </summary>
        protected override void DataPortal_Create()
        {
            this.ScheduleRepeatCode.ScheduleType = ScheduleType.Daily;
            this.ScheduleRepeatTimes.RepeatType = RepeatType.Once;
            this.ScheduleRepeatTimes.Once = DateTime.Today.AddHours(12);
            this.RepeatCode = this.ScheduleRepeatCode.ToString();
            this.RepeatTimes = this.ScheduleRepeatTimes.ToString();
        }

        /// <summary>
        /// Applying the invariant just before persisting means the stored IsFloatingSchedule never
        /// keeps a value the repeat rules disallow, whatever was set earlier.
        /// </summary>
        public override void Save(NHibernate.ISession session)
        {
            ValidateScheduleInvariant();
            base.Save(session);
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Specifies the data to be serialized and deserialized.
        /// </summary>
        /// <param name="info">The structure used for data transmission.</param>
        /// <param name="getState">true for SetState, false for GetState.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Key names must match on both sides of the transfer; both the mapped strings and the
            // parsed objects are carried, so a deserialized copy does not need Init to re-parse.
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_id", ref _id, getState);
            this.GetOrSet(info, "_version", ref _version, getState);
            this.GetOrSet(info, "_taskId", ref _taskId, getState);
            this.GetOrSet(info, "_repeatCode", ref _repeatCode, getState);
            this.GetOrSet(info, "_repeatTimes", ref _repeatTimes, getState);
            this.GetOrSet(info, "_maxEarlyMinutes", ref _maxEarlyMinutes, getState);
            this.GetOrSet(info, "_pastDueMinutes", ref _pastDueMinutes, getState);
            this.GetOrSet(info, "_requireEachTime", ref _requireEachTime, getState);
            this.GetOrSet(info, "_isFloatingSchedule", ref _isFloatingSchedule, getState);
            this.GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            this.GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            this.GetOrSet(info, "_scheduleRepeatCode", ref _scheduleRepeatCode, getState);
            this.GetOrSet(info, "_scheduleRepeatTimes", ref _scheduleRepeatTimes, getState);
            this.GetOrSet(info, "_origSchedDesc", ref _origSchedDesc, getState);
            this.GetOrSet(info, "_results", ref _results, getState);
        }
        #endregion
    }

    /// <summary>
    /// Child collection of one task's schedules; every item added through Add gets the CreateChild
    /// defaults.
    /// </summary>
    [Serializable]
    public class OrganizationTaskSchedules : BusinessListBase<OrganizationTaskSchedules, OrganizationTaskSchedule>
    {
        /// <summary>
        /// Pending change-log commands for the Save in progress; created lazily and set back to
        /// null once logged.
        /// </summary>
        MobileList<LogChangesCommand> _changeLogs;

        #region Factory Methods

        /// <summary>
        /// Private, so instances come from Create, Get or ConvertFromList; each is marked as a
        /// child and allows edit, add and remove.
        /// </summary>
        private OrganizationTaskSchedules()
        {
            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
            MarkAsChild();
        }

        public static OrganizationTaskSchedules Create()
        {
            return new OrganizationTaskSchedules();
        }

        public static OrganizationTaskSchedules Get(Guid organizationTaskId)
        {
            // Loads only schedules whose TaskId column equals the given id.
            return DataPortal.Fetch<OrganizationTaskSchedules>(new ListCriteria(typeof(OrganizationTaskSchedules))
            {
                Filter = ExtraFilter.Equals<Guid>("TaskId", organizationTaskId)
            });
        }
        #endregion

        #region Data Manipulation Methods

        public OrganizationTaskSchedule Add()
        {
            return (OrganizationTaskSchedule)this.AddNewCore();
        }

        protected override object AddNewCore()
        {
            // Going through CreateChild gives each new item the default early and late periods
            // before it joins the list.
            OrganizationTaskSchedule child = OrganizationTaskSchedule.CreateChild();
            Items.Add(child);
            return child;
        }

        internal OrganizationTaskSchedule FindFirstOrCreate()
        {
            // Returns the item at index 0 when any exist, otherwise adds and returns a new default
            // one, so a caller always gets a schedule.
            if (Count > 0)
                return this[0];
            else
                return this.Add();
        }
        #endregion

        #region Data Access

        public void Save(NHibernate.ISession session, DateTime editDateTime)
        {
            if (this._changeLogs == null) {
                this._changeLogs = new MobileList<LogChangesCommand>();
            }
            // A date before the year 2000, such as an unset DateTime whose year is 1, is replaced
            // by the current local time.
            if (editDateTime.Year < 2000) {
                editDateTime = DateTime.Now;
            }
            List<OrganizationTaskSchedule> newItems = new List<OrganizationTaskSchedule>();

            // Dirty existing items are logged before base.Save runs, using the version they were
            // loaded with; items that are not dirty get no entry.
            foreach (OrganizationTaskSchedule item in base.Items)
            {
                if (item.IsNew)
                {
                    newItems.Add(item); //must add new after save
                }
                else if (item.IsDirty)
                {
                    _changeLogs.Add(item.CreateUpdateChangeLogData(editDateTime));
                }
            }

            // Only removed items still flagged dirty get a delete entry.
            foreach (OrganizationTaskSchedule item in base.DeletedList)
            {
                if (item.IsDirty)
                {
                    _changeLogs.Add(item.CreateDeleteChangeLogData(editDateTime));
                }
            }
            base.Save(session);

            foreach (OrganizationTaskSchedule item in newItems)
            {
                _changeLogs.Add(item.CreateInsertChangeLogData(editDateTime));
            }

            // Each command is logged on its own, so one failure drops only that entry.
            foreach (LogChangesCommand command in _changeLogs)
            {
                try {
                    command.Log(session);
                } catch {
                    //logging should not prevent saving from failing
                }
            }
            // Reset so the next Save starts from an empty set and serialization carries no stale
            // commands.
            this._changeLogs = null;
        }
        #endregion

        #region Indirect Business Methods

        /// <summary>
        /// Copies the items into a fresh child list through the collection's Add(item), not the
        /// parameterless Add, so the items keep their own state and no defaults are applied.
        /// </summary>
        internal static OrganizationTaskSchedules ConvertFromList(List<OrganizationTaskSchedule> list)
        {
            OrganizationTaskSchedules returnValue = new OrganizationTaskSchedules();

            foreach (OrganizationTaskSchedule item in list)
            {
                returnValue.Add(item);
            }

            return returnValue;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Specifies the data to be serialized and deserialized.
        /// </summary>
        /// <param name="info">The structure used for data transmission.</param>
        /// <param name="getState">true for SetState, false for GetState.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // _changeLogs is null except during a Save, so it usually travels as null.
            this.GetOrSet(info, "_changeLogs", ref _changeLogs, getState);
        }
        #endregion
    }
}
