/*
 * Reads task result rows as read-only items and offers three ways to fetch them by task id. Items
 * come from NHibernate mapping through DataPortal.Fetch, from one SafeDataReader row through the
 * internal constructor, or from values built in memory by CreateLocal. Two Get overloads return a
 * list sorted by closed time, due time and Column1. The third returns the results grouped per task
 * in a dictionary and does its ordering in memory. RegisterState copies every field in both
 * serialization directions.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql;
using System.Collections.Concurrent;
using System.Linq;
using System.Data.Common;

namespace DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks
{
    #region Business Class
    [Serializable]
    [Class(Table = "OrganizationTaskResult", Lazy = false, Mutable = false)]
    public class OrganizationTaskResultRO : ReadOnlyBase<OrganizationTaskResultRO>
    {
        /// <summary>
        /// Key filled by guid.comb on insert and returned by both the GUID getter and GetIdValue.
        /// </summary>
        [Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        [Property(Column = "TaskId", Type = "Guid", Access = "field")]
        private Guid _taskId;
        /// <summary>
        /// The nullable fields map columns declared NotNull = false; the reader constructor passes
        /// null as the default for each of them.
        /// </summary>
        [Property(Column = "ScheduleId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _scheduleId;
        [Property(Column = "DueDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _dueDateTime;
        [Property(Column = "OverdueDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _overdueDateTime;
        [Property(Column = "MinStartDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _minStartDateTime;
        [Property(Column = "ClosedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _closedDateTime;
        [Property(Column = "ClosedUserId", Type = "Guid", Length = 250, Access = "field", NotNull = false)]
        private Guid? _closedUserId;
        [Property(Column = "AssignedUserId", Type = "Guid", Length = 250, Access = "field", NotNull = false)]
        private Guid? _assignedUserId;

        [Property(Column = "IsCompleted", Type = "Boolean", Access = "field")]
        private bool _isCompleted;
        [Property(Column = "IsClosed", Type = "Boolean", Access = "field")]
        private bool _isClosed;

        [Property(Column = "Exception", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _exception;
        [Property(Column = "EarlyLateReason", Type = "String", Length = 500, Access = "field", NotNull = false)]
        private string _earlyLateReason;

        [Property(Column = "Data1", Type = "String", Length = 500, Access = "field", NotNull = false)]
        private string _data1;

        private OrganizationTaskResultRO()
        { /* require use of factory method */
        }
        /// <summary>
        /// Fills the item from one reader row by column name. The nullable ids and times pass null
        /// as their default, while the text columns are read with GetString without one.
        /// </summary>
        internal OrganizationTaskResultRO(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _taskId = dr.GetGuid("TaskId");
            _scheduleId = dr.GetGuid("ScheduleId", null);
            _dueDateTime = dr.GetDateTime("DueDateTime", null);
            _overdueDateTime = dr.GetDateTime("OverdueDateTime", null);
            _minStartDateTime = dr.GetDateTime("MinStartDateTime", null);
            _closedDateTime = dr.GetDateTime("ClosedDateTime", null);
            _closedUserId = dr.GetGuid("ClosedUserId", null);
            _assignedUserId = dr.GetGuid("AssignedUserId", null);
            _isCompleted = dr.GetBoolean("IsCompleted");
            _isClosed = dr.GetBoolean("IsClosed");
            _exception = dr.GetString("Exception");
            _earlyLateReason = dr.GetString("EarlyLateReason");
            _data1 = dr.GetString("Data1");
        }

        /// <summary>
        /// Builds an item in memory from the given values. Fields left out of the initializer, such
        /// as _id, _closedUserId and the three text fields, keep their default values. ScheduleId
        /// is taken as a non-nullable Guid, so the result always has a schedule id set.
        /// </summary>
        internal static OrganizationTaskResultRO CreateLocal(Guid taskId, Guid ScheduleId, DateTime dueTime, bool isCompleted, bool isClosed, DateTime? overDueTime, DateTime? minStartTime, Guid? assignedUser, DateTime? closedDateTime)
        {
            return new OrganizationTaskResultRO
            {
                _taskId = taskId,
                _scheduleId = ScheduleId,
                _dueDateTime = dueTime,
                _isCompleted = isCompleted,
                _isClosed = isClosed,
                _overdueDateTime = overDueTime,
                _minStartDateTime = minStartTime,
                _assignedUserId = assignedUser,
                _closedDateTime = closedDateTime,
            };
        }
        #region Data Access
        protected override object GetIdValue()
        {
            return this._id;
        }

        #endregion

        #region Business Methods

        public Guid GUID { get { return this._id; } }
        public Guid TaskId { get { return this._taskId; } }
        public Guid? ScheduleId { get { return this._scheduleId; } }
        public DateTime? DueDateTime { get { return this._dueDateTime; } }
        public DateTime? OverdueDateTime { get { return this._overdueDateTime; } }
        public DateTime? MinStartDateTime { get { return this._minStartDateTime; } }
        public DateTime? ClosedDateTime { get { return this._closedDateTime; } }
        public Guid? ClosedUserId { get { return this._closedUserId; } }
        public Guid? AssignedUserId { get { return this._assignedUserId; } }
        public bool IsClosed { get { return this._isClosed; } }
        public bool IsCompleted { get { return this._isCompleted; } }
        public string Exception { get { return this._exception; } }
        public string EarlyLateReason { get { return this._earlyLateReason; } }
        public string Data1 { get { return this._data1; } }

        #endregion

        #region Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref this._id, getState);
            GetOrSet(info, "_taskId", ref this._taskId, getState);
            GetOrSet(info, "_scheduleId", ref this._scheduleId, getState);
            GetOrSet(info, "_dueDateTime", ref this._dueDateTime, getState);
            GetOrSet(info, "_overdueDateTime", ref this._overdueDateTime, getState);
            GetOrSet(info, "_minStartDateTime", ref this._minStartDateTime, getState);
            GetOrSet(info, "_closedDateTime", ref this._closedDateTime, getState);
            GetOrSet(info, "_closedUserId", ref this._closedUserId, getState);
            GetOrSet(info, "_assignedUserId", ref this._assignedUserId, getState);

            GetOrSet(info, "_isCompleted", ref this._isCompleted, getState);
            GetOrSet(info, "_isClosed", ref this._isClosed, getState);

            GetOrSet(info, "_exception", ref this._exception, getState);
            GetOrSet(info, "_earlyLateReason", ref this._earlyLateReason, getState);
            GetOrSet(info, "_data1", ref this._data1, getState);
        }
        #endregion

    }
    #endregion
    #region Collection Class
    [Serializable]
    public class OrganizationTaskResultROList : ValmenexHibernateROBusinessListBase<OrganizationTaskResultROList, OrganizationTaskResultRO>
    {
        /// <summary>
        /// Loads every result for the given task ids, sorted ascending by ClosedDateTime, then
        /// DueDateTime, then Column1.
        /// </summary>
        public static OrganizationTaskResultROList Get(List<Guid> taskIds)
        {
            var Criteria = new ListCriteria(typeof(OrganizationTaskResultROList))
            {
                Filter = ExtraFilter.In<Guid>("TaskId", taskIds),
                Sorting = ExtraFilter.SortBy(Columns.ClosedDateTime, SortOrder.Asc)
                    .ThenBy(Columns.DueDateTime, SortOrder.Asc)
                    .ThenBy(Columns.Column1, SortOrder.Asc)
            };
            return DataPortal.Fetch<OrganizationTaskResultROList>(Criteria);
        }
        private OrganizationTaskResultROList()
        { /* require use of factory method */
        }

        /// <summary>
        /// Adds a date window: a row is kept when its task is in taskIds and either its due time or
        /// its closed time lies between startDate and endDate. For example, a row due before
        /// startDate but closed inside the window is still returned.
        /// </summary>
        public static OrganizationTaskResultROList Get(List<Guid> taskIds, DateTime startDate, DateTime endDate)
        {
            var Criteria = new ListCriteria(typeof(OrganizationTaskResultROList))
            {
                Filter = ExtraFilter.And(ExtraFilter.In<Guid>("TaskId", taskIds),
                                         ExtraFilter.Or(
                                            ExtraFilter.Between("DueDateTime", startDate, endDate),
                                            ExtraFilter.Between("ClosedDateTime", startDate, endDate)
                                    )),
                Sorting = ExtraFilter.SortBy(Columns.ClosedDateTime, SortOrder.Asc)
                    .ThenBy(Columns.DueDateTime, SortOrder.Asc)
                    .ThenBy(Columns.Column1, SortOrder.Asc)
            };
            return DataPortal.Fetch<OrganizationTaskResultROList>(Criteria);
        }

        /// <summary>
        /// Groups the results per task instead of returning the list; when startingFrom is given,
        /// only rows due after it are fetched. Tasks with no matching rows get no key in the
        /// dictionary.
        /// </summary>
        public static IDictionary<Guid,List<OrganizationTaskResultRO>> Get(List<Guid> taskIds, DateTime? startingFrom = default)
        {
            // When startingFrom is null, the filter is only the task id match.
            IFilterExpression filter = startingFrom is not null 
                ? ExtraFilter.And(
                    ExtraFilter.In<Guid>("TaskId", taskIds),
                    ExtraFilter.GreaterThan("DueDateTime", (DateTime)startingFrom))
                : ExtraFilter.In<Guid>("TaskId", taskIds);
            // No sorting is set on these criteria, so the only ordering comes from the LINQ below.
            var data = DataPortal.Fetch<OrganizationTaskResultROList>(new ListCriteria(typeof(OrganizationTaskResultROList))
            {
                Filter = filter,
            });
            // Each group is ordered by ScheduleId and then DueDateTime, with null values first as
            // LINQ orders nullables. For example, rows (s1, 9:00), (s1, 8:00) and (null, 10:00)
            // come out as (null, 10:00), (s1, 8:00), (s1, 9:00).
            return data.GroupBy(x => x.TaskId)
                .ToDictionary(g=>g.Key, g=> g.OrderBy(x=>x.ScheduleId).ThenBy(x=>x.DueDateTime)
                .ToList());
            
        }

        #region Data Access
        #region Serialization
        /// <summary>
        /// The list declares no fields of its own, so only base state is registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion

        #endregion


    }

    #endregion
}
