/*
 * Maps a tblTask row to a read-only task summary, using NHibernate mapping attributes on its
 * fields. RegisterState carries the same fields through the mobile serializer. Identity, equality
 * and hashing all rest on the task guid. GetTask loads the full Task once and caches it.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [Class(0, Table = "tblTask", Lazy = false, SelectBeforeUpdate = true)]
    public class TaskInfo : ReadOnlyBase<TaskInfo>
    {
        #region Variable Declaration
        /// <summary>
        /// An empty guid marks a row that is not yet saved; new ids come from the guid.comb
        /// generator.
        /// </summary>
        [Id(Name = "_TaskGuid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _TaskGuid;

        [Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
        private Guid _patientGuid;

        [Property(Column = "TaskName", Type = "String", Access = "field", Length = 50)]
        private String _taskName;

        [Property(Column = "TaskDescription", Type = "String", Access = "field", Length = 255)]
        private String _taskDescription;

        [Property(Column = "ScheduledTime", Type = "DateTime", Access = "field")]
        private DateTime _scheduledTime;

        [Property(Column = "CompletedTime", Type = "DateTime", Access = "field")]
        private DateTime _completedTime;

        [Property(Column = "CompletionResults", Type = "String", Access = "field", Length = 255)]
        private String _completionResults;

        [Property(Column = "CompletedBy", Type = "String", Access = "field", Length = 255)]
        private String _completedBy;

        /// <summary>
        /// Not mapped to a column; it is filled on the first call to GetTask.
        /// </summary>
        private Task _taskObject;
        #endregion

        #region Constructor
        /// <summary>
        /// The completed time starts at SqlDateTime.MinValue, the earliest date a SQL Server
        /// datetime column can hold. That date falls before the 1900-01-01 cutoff that
        /// TaskList.GetUncompleted uses for tasks not yet completed.
        /// </summary>
        private TaskInfo()
        {
            _taskName = String.Empty;
            _taskDescription = String.Empty;
            _scheduledTime = DateTime.Now;
            _completedTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            _completionResults = String.Empty;
            _completedBy = String.Empty;
        }

        #endregion

        #region Derived Properties
        public Guid TaskGuid
        {
            get { return _TaskGuid; }
        }
        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }
        public String TaskName
        {
            get { return _taskName; }
        }
        public String TaskDescription
        {
            get { return _taskDescription; }
        }
        public DateTime ScheduledTime
        {
            get { return _scheduledTime; }
        }
        public DateTime CompletedTime
        {
            get { return _completedTime; }
        }
        public String CompletionResults
        {
            get { return _completionResults; }
        }
        public String CompletedBy
        {
            get { return _completedBy; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the full Task by guid on the first call and caches it. Later calls return the
        /// cached object without reloading it.
        /// </summary>
        public Task GetTask()
        {
            return _taskObject ??(_taskObject = Task.GetTask(_TaskGuid));
        }

        protected override object GetIdValue()
        {
            return _TaskGuid;
        }

        /// <summary>
        /// Hashes the guid so it agrees with Equals: two TaskInfo objects with the same guid
        /// compare equal and hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return _TaskGuid.GetHashCode();
        }

        /// <summary>
        /// Any object that is not a TaskInfo falls back to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TaskInfo)
                return ((TaskInfo)obj)._TaskGuid.Equals(_TaskGuid);
            return base.Equals(obj);
        }
        #endregion

        #region SerializationNotes
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_TaskGuid", ref _TaskGuid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_taskName", ref _taskName, getState);
            GetOrSet(info, "_taskDescription", ref _taskDescription, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_completedTime", ref _completedTime, getState);
            GetOrSet(info, "_completionResults", ref _completionResults, getState);
            GetOrSet(info, "_completedBy", ref _completedBy, getState);
            // The cached Task is serialized too, so a copy keeps any task that GetTask has already
            // loaded.
            GetOrSet(info, "_taskObject", ref _taskObject, getState);
        }

        #endregion
    }
}
