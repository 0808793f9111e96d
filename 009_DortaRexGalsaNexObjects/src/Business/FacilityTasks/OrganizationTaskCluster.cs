/*
 * Pairs one task and one of its schedules with at most one result occurrence, either a read-only
 * result or an editable one. Instances come from a data-reader row, from a constructor that takes
 * only schedule values, or from CreateAdHoc, which also saves a new task and result.
 * PopulateResults first picks open unscheduled results. For recurring tasks it then walks the
 * schedule forward, reusing existing results or making local unsaved ones, and returns one clone
 * per shown result, bound through _roResult. Mutators write through TaskResult, which fetches or
 * creates the editable result on first use; ApplyChanges saves it and, once it is closed, runs the
 * completion command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    /// <summary>
    /// Every result-backed getter reads _taskResult when it is set and otherwise falls back to
    /// _roResult, so an editable result always overrides the read-only one.
    /// </summary>
    [Serializable()]
    public class OrganizationTaskCluster : ReadOnlyBase<OrganizationTaskCluster>, IEquatable<OrganizationTaskCluster>
    {
        #region Business Methods

        #region Fields

        /// <summary>
        /// Identity value returned by GetIdValue and carried through RegisterState.
        /// </summary>
        private Guid _surrogateId;

        /// <summary>
        /// Schedule this cluster was read for; CreateAdHoc sets it to Guid.Empty.
        /// </summary>
        private Guid _scheduleId;

        /// <summary>
        /// Minutes before the due time that a result may be started. A null column gives null, but
        /// FindResultForFloatingSchedule and IsThereResultForTime call .Value on it when they build
        /// local results.
        /// </summary>
        private int? _maxEarlyMinutes;

        /// <summary>
        /// Minutes after the due time at which a result becomes overdue. For example, due 08:00
        /// with 30 gives OverdueDateTime 08:30.
        /// </summary>
        private int? _pastDueMinutes;

        /// <summary>
        /// Raw repeat-code text. RepeatCode parses it once into _scheduleCode, while Details parses
        /// it again on every call.
        /// </summary>
        private string _repeatCode;

        /// <summary>
        /// Raw repeat-time text. RepeatTimes parses it once into _scheduleTime, while Details
        /// parses it again on every call.
        /// </summary>
        private string _repeatTimes;

        /// <summary>
        /// When true, each next due time is measured from the last closing time rather than from
        /// fixed clock times; see FindResultForFloatingSchedule.
        /// </summary>
        private bool _isFloatingSchedule;

        /// <summary>
        /// When true, PopulateResults keeps every qualifying open unscheduled result instead of
        /// stopping at the first. ApplyChanges also passes it to the completion command.
        /// </summary>
        private bool _requireEachTime;

        /// <summary>
        /// Updated in memory by MakeFinished and UpdateWith as well as read from the row.
        /// </summary>
        private DateTime? _lastCompletedDateTime;

        private Guid? _lastCompletedUserId;

        /// <summary>
        /// Stored last due time; LastDueDateTime returns it only when no calculated value has been
        /// set.
        /// </summary>
        private DateTime? _lastDueDateTime;

        /// <summary>
        /// Set by PopulateResults to the latest closed scheduled due time before the first shown
        /// result; it takes precedence in LastDueDateTime.
        /// </summary>
        private DateTime? _calculatedLastDueDateTime;



        private Guid _taskId;

        private string _title;

        /// <summary>
        /// Null or empty means there is nothing to record, which HasDataToRecord reports to the
        /// completion data provider.
        /// </summary>
        private string _dataToRecord1;

        private string _dataToRecord1ValueType;

        private string _instruction;

        /// <summary>
        /// One-time tasks get no schedule walk in PopulateResults, and Details reports them as ad
        /// hoc.
        /// </summary>
        private bool _isOneTime;

        /// <summary>
        /// PRN tasks also skip the schedule walk; IsOneTime is checked before this in Details.
        /// </summary>
        private bool _isPRN;

        private bool _requireWitness;

        /// <summary>
        /// Editable result. CreateAdHoc supplies it, or TaskResult creates it lazily; ApplyChanges
        /// does nothing while it is null.
        /// </summary>
        private OrganizationTaskResult _taskResult;

        /// <summary>
        /// Read-only result bound to each clone returned by PopulateResults; used whenever
        /// _taskResult is null.
        /// </summary>
        private OrganizationTaskResultRO _roResult;

        /// <summary>
        /// Cache filled by the RepeatCode getter and serialized with the rest of the state.
        /// </summary>
        private ScheduleRepeatCode _scheduleCode;

        /// <summary>
        /// Cache filled by the RepeatTimes getter and serialized with the rest of the state.
        /// </summary>
        private ScheduleRepeatTime _scheduleTime;

        /// <summary>
        /// Start of the window outside which no due time is produced; the floating schedule's first
        /// due time is measured from this value.
        /// </summary>
        private DateTime _startDateTime;

        /// <summary>
        /// Inclusive end of the window; the schedule walkers stop once a due time passes it.
        /// </summary>
        private DateTime _endDateTime;

        /// <summary>
        /// Comma-separated GUID text, or null; parsed by RestrictedRoles.
        /// </summary>
        private string _restrictedRoleList;

        /// <summary>
        /// Parsed cache, excluded from serialization. RegisterState carries only
        /// _restrictedRoleList, so the set is rebuilt on first read after transfer.
        /// </summary>
        [NonSerialized]
        private ISet<Guid> _restrictedRoles;
        /// <summary>
        /// Horizon for the default-schedule walkers. Due times at or beyond today plus 30 days are
        /// never visited, which ends the loops even when the end date is far away.
        /// </summary>
        const int MAX_FUTURE_DAYS_TO_SEARCH = 30;



        #endregion

        #region Constructors

        /// <summary>
        /// Also used by CreateAdHoc's object initializer, which sets the fields directly.
        /// </summary>
        private OrganizationTaskCluster()
        { /* require use of factory methods */ }

        /// <summary>
        /// The reader must expose every column read below. The nullable columns are checked for a
        /// database null first (the reader gives null or DBNull) because the typed getters cannot return null.
        /// </summary>
        internal OrganizationTaskCluster(Core.Data.SafeDataReader dr, bool ignoreRequireEachTime = false)
        {
            _scheduleId = dr.GetGuid("ScheduleId");
            // The typed getter cannot yield null, so a database null is mapped to a null int
            // first.
            _maxEarlyMinutes = !dr.IsDBNull("MaxEarlyMinutes") ? dr.GetInt32("MaxEarlyMinutes") : (int?)null;
            _pastDueMinutes = !dr.IsDBNull("PastDueMinutes") ? dr.GetInt32("PastDueMinutes") : (int?)null;
            // Both schedule strings are stored unparsed here; RepeatCode and RepeatTimes parse
            // them on first access.
            _repeatCode = dr.GetString("RepeatCode");
            _repeatTimes = dr.GetString("RepeatTimes");
            _isFloatingSchedule = dr.GetBoolean("IsFloatingSchedule");

            // Passing ignoreRequireEachTime forces false whatever the column holds.
            // PopulateResults then keeps only the first qualifying open unscheduled result.
            _requireEachTime = dr.GetBoolean("RequireEachTime") && !ignoreRequireEachTime;

            _lastCompletedDateTime = !dr.IsDBNull("LastCompletedDateTime") ? dr.GetDateTime("LastCompletedDateTime") : (DateTime?)null;
            _lastCompletedUserId = !dr.IsDBNull("LastCompletedUserId") ? dr.GetGuid("LastCompletedUserId") : (Guid?)null;
            _lastDueDateTime = !dr.IsDBNull("LastDueDateTime") ? dr.GetDateTime("LastDueDateTime") : (DateTime?)null;

            _startDateTime = dr.GetDateTime("StartDateTime");
            _endDateTime = dr.GetDateTime("EndDateTime");

            _taskId = dr.GetGuid("TaskId");
            _title = dr.GetString("Title");
            _dataToRecord1 = dr.GetString("DataToRecord1");
            _dataToRecord1ValueType = dr.GetString("DataToRecord1ValueType");
            _isOneTime = dr.GetBoolean("IsOneTime");
            _isPRN = dr.GetBoolean("IsPRN");
            _instruction = dr.GetString("Instruction");
            _requireWitness = dr.GetBoolean("RequireWitness");
            // A null column leaves the list null, which RestrictedRoles turns into an empty set.
            _restrictedRoleList = !dr.IsDBNull("RestrictedRoleList") ? dr.GetString("RestrictedRoleList") : null;
        }

        /// <summary>
        /// Sets only the schedule values. Task id, schedule id, title and both results stay at
        /// their defaults, so this instance can drive schedule evaluation but cannot supply
        /// result-backed getters.
        /// </summary>
        internal OrganizationTaskCluster(bool requireEachTime, bool isFloatingSchedule, bool isPRN, bool isOnce, string repeatCode, string repeatTimes, DateTime startDateTime, DateTime endDateTime, int maxEarlyMinutes, int pastDueMinutes)
        {
            _requireEachTime = requireEachTime;
            _isFloatingSchedule = isFloatingSchedule;
            _isPRN = isPRN;
            _isOneTime = isOnce;
            _repeatCode = repeatCode;
            _repeatTimes = repeatTimes;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;

            _maxEarlyMinutes = maxEarlyMinutes;
            _pastDueMinutes = pastDueMinutes;
        }
        #endregion

        /// <summary>
        /// Without an existing task, creates and saves a one-time PRN task spanning the due date's
        /// day plus 14 days, and returns null when there is no current facility. It then adds and
        /// saves a result whose window runs from due minus earlyMinutes to due plus lateMinutes.
        /// For example, due 10:00 with early 15 and late 30 gives 09:45 to 10:30.
        /// </summary>
        public static OrganizationTaskCluster CreateAdHoc(OrganizationTask existedTask, DateTime dueDate, int earlyMinutes, int lateMinutes, string title, string description)
        {
            var newTask = existedTask;
            if (newTask == null)
            {
                if (EnvironmentInfo.CurrentFacility == null)
                    return null;
                newTask = EnvironmentInfo.CurrentFacility.CreateOrganizationTask();
                newTask.Title = title;
                newTask.Description = description;
                newTask.IsOneTime = true;
                newTask.IsPRN = true;
                newTask.StartDateTime = dueDate.Date;
                newTask.EndDateTime = dueDate.Date.AddDays(14);
                // Save returns the persisted object, which replaces the local reference so the
                // cluster below reads the saved GUID and values.
                newTask = newTask.Save();
            }

            var result = newTask.AddResult();
            result.DueDateTime = dueDate;
            result.OverdueDateTime = dueDate.AddMinutes(lateMinutes);
            result.MinStartDateTime = dueDate.AddMinutes(-earlyMinutes);
            // Same pattern: the saved result returned by Save becomes the cluster's editable
            // result.
            result = result.Save();

            // The cluster gets no schedule id and no repeat text. Details therefore depends on
            // IsOneTime or IsPRN being set on the task, which holds for tasks created just above.
            return new OrganizationTaskCluster
            {
                _scheduleId = Guid.Empty,
                _maxEarlyMinutes = earlyMinutes,
                _pastDueMinutes = lateMinutes,
                _isFloatingSchedule = false,
                _requireEachTime = false,

                _lastCompletedDateTime = newTask.LastCompletedDateTime,
                _lastCompletedUserId = newTask.LastCompletedUserId,

                _startDateTime = newTask.StartDateTime,
                _endDateTime = newTask.EndDateTime,

                _taskId = newTask.GUID,
                _title = newTask.Title,
                _dataToRecord1 = newTask.DataToRecord1,
                _dataToRecord1ValueType = newTask.DataToRecord1ValueType,
                _isOneTime = newTask.IsOneTime,
                _isPRN = newTask.IsPRN,
                _requireWitness = newTask.RequireWitness,
                _restrictedRoleList = newTask.RestrictedRoleList,
                _taskResult = result
            };
        }

        protected override object GetIdValue()
        {
            return _surrogateId;
        }

        public Guid ScheduleId
        {
            get { return _scheduleId; }
        }

        public int? MaxEarlyMinutes
        {
            get { return _maxEarlyMinutes; }
        }

        public int? PastDueMinutes
        {
            get { return _pastDueMinutes; }
        }

        public ScheduleRepeatCode RepeatCode
        {
            get
            {
                // Parsed once and cached; the cache is also serialized, so a deserialized instance
                // does not reparse.
                if (_scheduleCode == null)
                {
                    _scheduleCode = ScheduleRepeatCode.CreateFromString(_repeatCode);
                }

                return _scheduleCode;
            }
        }

        public ScheduleRepeatTime RepeatTimes
        {
            get
            {
                if (_scheduleTime == null)
                {
                    _scheduleTime = ScheduleRepeatTime.CreateFromString(_repeatTimes);
                }

                return _scheduleTime;
            }
        }

        public bool IsFloatingSchedule
        {
            get { return _isFloatingSchedule; }
        }

        public bool RequireEachTime
        {
            get { return _requireEachTime; }
        }

        public DateTime? LastCompletedDateTime
        {
            get { return _lastCompletedDateTime; }
        }

        public Guid? LastCompletedUserId
        {
            get { return _lastCompletedUserId; }
        }

        /// <summary>
        /// Returns the calculated value from PopulateResults when present. Otherwise it returns the
        /// stored value from the row, MakeFinished or UpdateWith.
        /// </summary>
        public DateTime? LastDueDateTime
        {
            get { return _calculatedLastDueDateTime ?? _lastDueDateTime; }
        }

        public DateTime StartDateTime
        {
            get { return _startDateTime; }
        }



        public Guid TaskId
        {
            get { return _taskId; }
        }

        public string Title
        {
            get { return _title; }
        }

        public string DataToRecord1
        {
            get { return _dataToRecord1; }
        }

        public bool HasDataToRecord
        {
            // Passed to the completion data provider in MakeFinished to say whether a value must
            // be recorded.
            get { return !String.IsNullOrEmpty(_dataToRecord1); }
        }

        public string DataToRecord1ValueType
        {
            get { return _dataToRecord1ValueType; }
        }
        public bool IsOneTime
        {
            get { return _isOneTime; }
        }

        public bool IsPRN
        {
            get { return _isPRN; }
        }

        public bool RequireWitness
        {
            get { return _requireWitness; }
        }

        public ISet<Guid> RestrictedRoles
        {
            get
            {
                // Parsed once: split on commas with empty entries dropped, and each entry parsed
                // by new Guid, which throws on malformed text. For example, "a-guid,,b-guid"
                // yields two entries. With a null list, a fresh empty set is returned on each call
                // and is not cached.
                return _restrictedRoles ??
                       (_restrictedRoles = _restrictedRoleList == null ? null : _restrictedRoleList
                                                                 .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                                                                 .Select(g => new Guid(g))
                                                                 .ToSet()) ??
                       new HashSet<Guid>();
            }
        }

        public string Instruction
        {
            get { return _instruction; }
        }

        public Guid AssignedUserId
        {
            get
            {
                // The editable result wins only when it has an assignee; otherwise the read-only
                // result's assignee is used, and Guid.Empty means neither is assigned.
                if (_taskResult != null)
                {
                    if (_taskResult.AssignedUserId.HasValue)
                    {
                        return _taskResult.AssignedUserId.Value;
                    }
                }

                if (_roResult != null)
                {
                    if (_roResult.AssignedUserId.HasValue)
                    {
                        return _roResult.AssignedUserId.Value;
                    }
                }

                return Guid.Empty;
            }
        }

        public DateTime? DueDateTime
        {
            get
            {
                // The read-only result must be bound whenever no editable one exists.
                if (_taskResult == null)
                {
                    return _roResult.DueDateTime;
                }

                return _taskResult.DueDateTime;
            }
        }

        public bool IsClosed
        {
            get
            {
                if (_taskResult == null)
                {
                    return _roResult.IsClosed;
                }

                return _taskResult.IsClosed;
            }
        }

        public string DueIn
        {
            get
            {
                // Both times must have values. Overdue is tested first, then due, then the future
                // case.
                var dueDate = _taskResult != null ? _taskResult.DueDateTime.Value : _roResult.DueDateTime.Value;
                var overdueDate = _taskResult != null ? _taskResult.OverdueDateTime.Value : _roResult.OverdueDateTime.Value;

                TimeSpan ts;
                DateTime now = SystemTime.Now;

                if (overdueDate <= now)
                {
                    ts = now - overdueDate;
                    // Each branch picks the largest unit strictly above 1 and truncates it. For
                    // example, overdue 10:30 at 12:00 is 1.5 hours, giving "Overdue 1 hours";
                    // exactly one hour falls through to "Overdue 60 minutes".
                    if (ts.TotalDays > 1)
                    {
                        return $"Overdue {(int)ts.TotalDays} days";
                    }

                    if (ts.TotalHours > 1)
                    {
                        return $"Overdue {(int)ts.TotalHours} hours";
                    }
                    return $"Overdue {(int)ts.TotalMinutes} minutes";
                }

                if (dueDate <= now)
                {
                    ts = now - dueDate;
                    if (ts.TotalDays > 1)
                    {
                        return $"Due {(int)ts.TotalDays} days ago";
                    }

                    if (ts.TotalHours > 1)
                    {
                        return $"Due {(int)ts.TotalHours} hours ago";
                    }
                    return $"Due {(int)ts.TotalMinutes} minutes ago";
                }

                // Not yet due: the span runs forward from now, so due in 2.5 days reads "Due in 2
                // days".
                ts = dueDate - now;
                if (ts.TotalDays > 1)
                {
                    return $"Due in {(int)ts.TotalDays} days";
                }

                if (ts.TotalHours > 1)
                {
                    return $"Due in {(int)ts.TotalHours} hours";
                }
                return $"Due in {(int)ts.TotalMinutes} minutes";
            }
        }

        public TaskState State
        {
            get
            {
                // Overdue applies strictly after OverdueDateTime, and Due applies once
                // MinStartDateTime has passed rather than DueDateTime. For example, with a window
                // of 09:45 to 10:30 and due 10:00, the state at 09:50 is already Due.
                var now = SystemTime.Now;
                
                if ((_taskResult != null ? _taskResult.OverdueDateTime.Value : _roResult.OverdueDateTime.Value) < now)
                {
                    return TaskState.Overdue;
                }

                if ((_taskResult != null ? _taskResult.MinStartDateTime.Value : _roResult.MinStartDateTime.Value) < now)
                {
                    return TaskState.Due;
                }

                return TaskState.Normal;
            }
        }

        public DateTime MinStartDateTime
        {
            get
            {
                if (_taskResult == null)
                {
                    return _roResult.MinStartDateTime.Value;
                }

                return _taskResult.MinStartDateTime.Value;
            }
        }

        public DateTime OverdueDateTime
        {
            get
            {
                if (_taskResult == null)
                {
                    return _roResult.OverdueDateTime.Value;
                }

                return _taskResult.OverdueDateTime.Value;
            }
        }

        public string Details
        {
            get
            {
                // One-time is checked before PRN, so a task that is both reads as ad hoc.
                if (IsOneTime)
                {
                    return "Ad-Hoc Task";
                }

                if (IsPRN)
                {
                    return "PRN Task";
                }

                // Parses the raw strings again instead of using the cached RepeatCode and
                // RepeatTimes; the two long descriptions are concatenated directly.
                var scheduleCode = ScheduleRepeatCode.CreateFromString(_repeatCode);
                var scheduleTimes = ScheduleRepeatTime.CreateFromString(_repeatTimes);

                return scheduleCode.LongDetails + scheduleTimes.LongDetails;
            }
        }

        /// <summary>
        /// Supplies the editable result for every mutator. A read-only result with a non-empty GUID
        /// is fetched by identity. Otherwise a new result is created and seeded with this cluster's
        /// task, schedule and the read-only due, overdue and start times. It needs _roResult to be
        /// bound when _taskResult is null, and it caches the result, so later calls reuse the same
        /// object.
        /// </summary>
        private OrganizationTaskResult TaskResult
        {
            get
            {
                if (_taskResult != null) return _taskResult;

                if (_roResult.GUID != Guid.Empty)
                {
                    _taskResult = DataPortal.Fetch<OrganizationTaskResult>(
                        new IdentityCriteria(typeof (OrganizationTaskResult), _roResult.GUID));
                }
                else
                {
                    _taskResult = DataPortal.Create<OrganizationTaskResult>();
                    _taskResult.TaskId = _taskId;
                    _taskResult.ScheduleId = _scheduleId;
                    _taskResult.DueDateTime = _roResult.DueDateTime;
                    _taskResult.OverdueDateTime = _roResult.OverdueDateTime;
                    _taskResult.MinStartDateTime = _roResult.MinStartDateTime;
                }

                return _taskResult;
            }
        }

        /// <summary>
        /// Changes stay in memory until ApplyChanges saves the result.
        /// </summary>
        public void AssignTo(Guid selectedValue)
        {
            TaskResult.AssignedUserId = selectedValue;
            TaskResult.AssignedDateTime = SystemTime.Now;
        }

        /// <summary>
        /// Asks the provider for completion input, stating whether data must be recorded and
        /// whether the task is overdue. State is read before any change. A false answer leaves
        /// everything untouched.
        /// </summary>
        public void MakeFinished(IAquireInputForCompletion dataProvider)
        {
            if (dataProvider.AquireData(this, HasDataToRecord, State == TaskState.Overdue))
            {
                // Closing is staged on the editable result; it is persisted only by ApplyChanges.
                TaskResult.IsClosed = true;
                TaskResult.ClosedDateTime = SystemTime.Now;
                // Recomputes the window from the due time when limits are known. For example, due
                // 10:00 with MaxEarlyMinutes 15 gives MinStartDateTime 09:45.
                if (MaxEarlyMinutes != null)
                {
                    TaskResult.MinStartDateTime = TaskResult.DueDateTime.Value.AddMinutes(-MaxEarlyMinutes.Value);
                }
                if (PastDueMinutes != null)
                {
                    TaskResult.OverdueDateTime = TaskResult.DueDateTime.Value.AddMinutes(PastDueMinutes.Value);
                }

                // Mirrors the close into the last-completion fields, but LastDueDateTime still
                // prefers a calculated value if PopulateResults set one.
                _lastCompletedDateTime = TaskResult.ClosedDateTime;
                _lastDueDateTime = TaskResult.DueDateTime;

                // Without a logged-in user, the closer id and _lastCompletedUserId keep their
                // previous values.
                if (UserIdentity.LoggedInUser != null)
                {
                    TaskResult.ClosedUserId = UserIdentity.LoggedInUser.ContactGUID;
                    _lastCompletedUserId = TaskResult.ClosedUserId;
                }
            }
        }

        /// <summary>
        /// Builds and executes the command at once, recording the close on the task and schedule.
        /// </summary>
        private void UpdateTaskAndScheduleCompletionInfo(Guid taskId, Guid scheduleId, DateTime closedDate, Guid closedUser, DateTime dueDateTime, bool requireEachTime)
        {
            var command = new Objects.Commands.UpdateFacilityTaskAndScheduleCommand(taskId, scheduleId, closedDate, closedUser, dueDateTime, requireEachTime);
            command.Execute();
        }

        /// <summary>
        /// Does nothing unless something was written through TaskResult or CreateAdHoc. It keeps
        /// the object returned by Save, then reports completion only for a closed result.
        /// </summary>
        public void ApplyChanges()
        {
            if (_taskResult != null)
            {
                _taskResult = _taskResult.Save();
                if (_taskResult.IsClosed)
                {
                    // An added (ad hoc) result has no schedule, as CreateAdHoc's cluster has none: it moves no schedule's last due time.
                    UpdateTaskAndScheduleCompletionInfo(TaskId, TaskResult.ScheduleId ?? Guid.Empty, TaskResult.ClosedDateTime.Value, TaskResult.ClosedUserId.Value, TaskResult.DueDateTime.Value, RequireEachTime);
                }
            }
        }

        /// <summary>
        /// Stores the recorded value on the editable result, creating it through TaskResult if
        /// needed.
        /// </summary>
        public void SetResult(string result)
        {
            TaskResult.Data1 = result;
        }

        /// <summary>
        /// Staged like the other setters; saved by ApplyChanges.
        /// </summary>
        public void SetEarlyLateReason(string reason)
        {
            TaskResult.EarlyLateReason = reason;
        }

        /// <summary>
        /// Stores the completion flag on the editable result, creating it through TaskResult if
        /// needed.
        /// </summary>
        public void SetCompleted(bool completed)
        {
            TaskResult.IsCompleted = completed;
        }


        /// <summary>
        /// Stores the exception text on the editable result, creating it through TaskResult if
        /// needed.
        /// </summary>
        public void SetException(string exception)
        {
            TaskResult.Exception = exception;
        }

        /// <summary>
        /// Copies only the last-completion fields. The other cluster's LastDueDateTime may be its
        /// calculated value, and it is stored here as the plain stored value.
        /// </summary>
        public void UpdateWith(OrganizationTaskCluster taskCluster)
        {
            _lastCompletedDateTime = taskCluster.LastCompletedDateTime;
            _lastCompletedUserId = taskCluster.LastCompletedUserId;
            _lastDueDateTime = taskCluster.LastDueDateTime;
        }

        #endregion

        /// <summary>
        /// Finds the last closed result in enumeration order, not by latest date, and counts the
        /// closed results for the floating-schedule logic. No since-filter is applied.
        /// </summary>
        internal List<OrganizationTaskCluster> PopulateResults(IEnumerable<OrganizationTaskResultRO> existedResults, ResultPeriod periodType, bool forAllUsers, Guid? contactGuid)
        {
            var lastResult = existedResults.LastOrDefault(x => x.IsClosed);
            int countOfClosedResults = existedResults.Count(x => x.IsClosed);
            return PopulateResults(existedResults, lastResult, countOfClosedResults, periodType, forAllUsers, contactGuid, null);
        }

        /// <summary>
        /// The second pass depends on the schedule kind. One-time and PRN tasks yield only open
        /// unscheduled results; recurring tasks then add due schedule slots. taskResutsSince
        /// excludes due times at or before it.
        /// </summary>
        internal List<OrganizationTaskCluster> PopulateResults(IEnumerable<OrganizationTaskResultRO> existedResults, OrganizationTaskResultRO lastResult, int countOfClosedResults, ResultPeriod periodType, bool forAllUsers, Guid? contactGuid, DateTime? taskResutsSince)
        {
            var evaluator = new ScheduleEvaluator(this, periodType, forAllUsers, contactGuid);
            var resultToShow = new List<OrganizationTaskResultRO>();

            // First pass: keeps open results with no schedule that pass the evaluator's assign and
            // due filters. Without RequireEachTime only the first one is kept.
            foreach (var result in existedResults)
            {
                if (!result.IsClosed)
                {
                    if ((result.ScheduleId == null) &&
                        evaluator.AssignFilter(result) &&
                        evaluator.DueFilter(result.MinStartDateTime))
                    {
                        resultToShow.Add(result);
                        if (!_requireEachTime) break;
                    }
                }
            }
            // Only recurring tasks get scheduled occurrences.
            if (!IsPRN && !IsOneTime)
            {
                if (IsFloatingSchedule)
                {
                    FindResultForFloatingSchedule(existedResults, lastResult, countOfClosedResults, evaluator, resultToShow, taskResutsSince);
                }
                else
                {
                    FindResultForDefaultSchedule(existedResults, evaluator, resultToShow, taskResutsSince);
                }
            }

            OrganizationTaskResultRO firstResultToShow = resultToShow.FirstOrDefault();
            if (firstResultToShow != null)
            {
                // Latest closed scheduled due time before the first shown result; Max over
                // nullable values gives null when none qualify. For example, closed slots at 08:00
                // and 12:00 with the first shown at 16:00 give 12:00.
                _calculatedLastDueDateTime = existedResults.Where(x => x.DueDateTime < firstResultToShow.DueDateTime &&
                                                                       x.IsClosed &&
                                                                       x.ScheduleId != null)
                                                           .Select(x => x.DueDateTime)
                                                           .Max();
            }
            // One clone per shown result, each bound to that result through _roResult. The
            // calculated last due time is set before cloning.
            var resultToReturn = new List<OrganizationTaskCluster>();
            foreach (var result in resultToShow)
            {
                var newCluster = Clone();
                newCluster._roResult = result;
                resultToReturn.Add(newCluster);
            }
            return resultToReturn;
        }

        private void FindResultForDefaultSchedule(IEnumerable<OrganizationTaskResultRO> existedResults, ScheduleEvaluator evaluator, List<OrganizationTaskResultRO> resultToShow, DateTime? taskResutsSince)
        {
            // Throws for any repeat type outside the three handled here.
            switch (RepeatTimes.RepeatType)
            {
                case Business.Enums.RepeatType.Once:
                    CollectResultsReadyToGoOnce(existedResults, resultToShow, evaluator, taskResutsSince);
                    break;
                case Business.Enums.RepeatType.EveryNHours:
                    CollectResultsReadyToGoNHours(existedResults, resultToShow, evaluator, taskResutsSince);
                    break;
                case Business.Enums.RepeatType.AtSpecificTime:
                    CollectResultsReadyToGoAtSpecificTime(existedResults, resultToShow, evaluator, taskResutsSince);
                    break;
                default:
                    throw new Exception("Unknown type of Schedule");
            }
        }

        private void FindResultForFloatingSchedule(IEnumerable<OrganizationTaskResultRO> existedResults, OrganizationTaskResultRO lastResult, int countOfClosedResults, ScheduleEvaluator evaluator, List<OrganizationTaskResultRO> resultToShow, DateTime? taskResutsSince)
        {
            DateTime dueTime;

            // Floating schedules support only Once or EveryNHours times, and only Daily or
            // EveryNDays codes. Any other combination throws.
            if ((RepeatTimes.RepeatType != Business.Enums.RepeatType.EveryNHours) &&
                (RepeatTimes.RepeatType != Business.Enums.RepeatType.Once) ||
                ((RepeatCode.ScheduleType != Business.Enums.ScheduleType.Daily) && (RepeatCode.ScheduleType != Business.Enums.ScheduleType.EveryNDays)))
            {
                throw new Exception("Unsupported type of Schedule.");
            }
            
            // The wait defaults to a full day, 1440 minutes. With more than one suspension the
            // wait cycles by closed count; for example, [240, 600] with 3 closed results gives 3 %
            // 2 = 1, so 600. A single entry leaves the default day.
            var suspensions = RepeatTimes.MinutesSuspensionBetweenExcecution;
            int minutesInDay = 24*60;
            int minutesToWait = minutesInDay;
            if (suspensions.Count > 1)
            {
                minutesToWait = suspensions[countOfClosedResults % suspensions.Count];
            }
            var createNewResult = false;

            // With no closed result, the first due time is the start plus the Once or RepeatFrom
            // time of day. For example, a start at midnight with RepeatFrom 07:30 gives 07:30 on
            // the start day.
            if (lastResult == null)
            {
                if (RepeatTimes.RepeatType == Business.Enums.RepeatType.Once)
                {
                    dueTime = _startDateTime.AddMinutes((int)RepeatTimes.Once.TimeOfDay.TotalMinutes);
                }
                else
                {
                    dueTime = _startDateTime.AddMinutes((int)RepeatTimes.RepeatFrom.TimeOfDay.TotalMinutes);
                }

                if (dueTime >= _startDateTime && dueTime <= _endDateTime)
                {
                    if (!taskResutsSince.HasValue || dueTime > taskResutsSince)
                    {
                        createNewResult = true;
                    }
                }
            }
            else
            {
                // The next due time is the last close plus the wait; for example, closed 09:10
                // with a wait of 240 gives 13:10. An open scheduled result at exactly that time is
                // shown if the filters pass. A new one is made only when no result of any kind has
                // that due time.
                dueTime = lastResult.ClosedDateTime.Value.AddMinutes(minutesToWait);
                if (dueTime >= _startDateTime && dueTime <= _endDateTime)
                {
                    if (!taskResutsSince.HasValue || dueTime > taskResutsSince)
                    {
                        var nextResult = existedResults.LastOrDefault(result => result.DueDateTime == dueTime);
                        if (nextResult != null && !nextResult.IsClosed && nextResult.ScheduleId != null)
                        {
                            if (evaluator.AssignFilter(nextResult) && evaluator.DueFilter(nextResult.MinStartDateTime))
                            {
                                resultToShow.Add(nextResult);
                            }
                        }
                        createNewResult = (nextResult == null);
                    }
                }
            }

            // A local unsaved result is built with the same window rule as the stored ones. It is
            // added only if its start time passes DueFilter.
            if (createNewResult)
            {
                var minStartDateTime = dueTime.AddMinutes(-_maxEarlyMinutes.Value);
                if (evaluator.DueFilter(minStartDateTime))
                {
                    var newResult = OrganizationTaskResultRO.CreateLocal(TaskId,
                                                                            ScheduleId,
                                                                            dueTime,
                                                                            false,
                                                                            false,
                                                                            dueTime.AddMinutes(_pastDueMinutes.Value),
                                                                            minStartDateTime, null, null);
                    resultToShow.Add(newResult);
                }
            }
        }

        /// <summary>
        /// Visits the Once time on each schedule day from the evaluator's next day, until the end
        /// date or the 30-day horizon. Without RequireEachTime it returns after the first slot that
        /// adds a result.
        /// </summary>
        private void CollectResultsReadyToGoOnce(IEnumerable<OrganizationTaskResultRO> existedResults, List<OrganizationTaskResultRO> resultToShow, ScheduleEvaluator evaluator, DateTime? taskResutsSince)
        {
            var dueTime = evaluator.GoToNextDayInSchedule().Date.AddMinutes(RepeatTimes.Once.TimeOfDay.TotalMinutes);
            while (dueTime <= _endDateTime && dueTime < DateTime.Today.AddDays(MAX_FUTURE_DAYS_TO_SEARCH))
            {
                if (!taskResutsSince.HasValue || dueTime > taskResutsSince)
                {
                    if (IsThereResultForTime(existedResults, resultToShow, evaluator, dueTime) && !evaluator.RequireEachTime)
                    {
                        return;
                    }
                }

                dueTime = evaluator.GoToNextDayInSchedule(dueTime).Date.AddMinutes(RepeatTimes.Once.TimeOfDay.TotalMinutes);
            }
        }

        private void CollectResultsReadyToGoNHours(IEnumerable<OrganizationTaskResultRO> existedResults, List<OrganizationTaskResultRO> resultToShow, ScheduleEvaluator evaluator, DateTime? taskResutsSince)
        {
            // Within a day, steps by EveryNHours from RepeatFrom and moves to the next schedule
            // day when the time passes RepeatTo or the last step flagged a day change. For
            // example, 08:00 to 20:00 every 6 hours visits 08:00, 14:00 and 20:00, then the next
            // day's 08:00.
            var dueTime = evaluator.GoToNextDayInSchedule().Date.AddMinutes(RepeatTimes.RepeatFrom.TimeOfDay.TotalMinutes);
            bool dayWasSwitched = false;
            while (dueTime <= _endDateTime && dueTime < DateTime.Today.AddDays(MAX_FUTURE_DAYS_TO_SEARCH))
            {
                if (!taskResutsSince.HasValue || dueTime > taskResutsSince)
                {
                    if (IsThereResultForTime(existedResults, resultToShow, evaluator, dueTime) && !evaluator.RequireEachTime)
                    {
                        return;
                    }
                }

                if (dueTime.TimeOfDay > RepeatTimes.RepeatTo.TimeOfDay || dayWasSwitched)
                {
                    dueTime =
                        evaluator.GoToNextDayInSchedule(dueTime)
                                 .Date.AddMinutes(RepeatTimes.RepeatFrom.TimeOfDay.TotalMinutes);
                    dayWasSwitched = false;
                }
                else
                {
                    dueTime = dueTime.AddHours(RepeatTimes.EveryNHours);
                    // Flags the slot when one more step would cross midnight, so that the slot is
                    // visited and the walk then jumps to the next schedule day instead of stepping
                    // into tomorrow.
                    dayWasSwitched = (dueTime.AddHours(RepeatTimes.EveryNHours).Date != dueTime.Date);
                }
            }
        }

        private void CollectResultsReadyToGoAtSpecificTime(IEnumerable<OrganizationTaskResultRO> existedResults, List<OrganizationTaskResultRO> resultToShow, ScheduleEvaluator evaluator, DateTime? taskResutsSince)
        {
            // Walks the specific times in list order for each schedule day. The first entry is
            // read at once, so the list needs at least one time.
            int i = 0;
            var dueTime = evaluator.GoToNextDayInSchedule().Date.AddMinutes(RepeatTimes.SpecificTimes[i].TimeOfDay.TotalMinutes);
            var count = RepeatTimes.SpecificTimes.Count;
            while (dueTime <= _endDateTime && dueTime < DateTime.Today.AddDays(MAX_FUTURE_DAYS_TO_SEARCH))
            {
                if (!taskResutsSince.HasValue || dueTime > taskResutsSince)
                {
                    if (IsThereResultForTime(existedResults, resultToShow, evaluator, dueTime) && !evaluator.RequireEachTime)
                    {
                        return;
                    }
                }

                i++;
                // After the last time of the day, moves to the next schedule day and restarts at
                // the first time; the date is taken below.
                if (i >= count)
                {
                    dueTime = evaluator.GoToNextDayInSchedule(dueTime);
                    i = 0;
                }

                dueTime = dueTime.Date.AddMinutes(RepeatTimes.SpecificTimes[i].TimeOfDay.TotalMinutes);
            }
        }

        /// <summary>
        /// Works only inside the task window and uses the last result the evaluator matches to the
        /// slot. An open scheduled match that passes the filters is shown. A closed or unscheduled
        /// match blocks the slot and shows nothing. With no match, a local result is built if its
        /// start passes DueFilter. It returns true only when something was added, which lets
        /// callers stop.
        /// </summary>
        private bool IsThereResultForTime(IEnumerable<OrganizationTaskResultRO> existedResults, List<OrganizationTaskResultRO> resultToShow, ScheduleEvaluator evaluator, DateTime dueTime)
        {
            if (dueTime >= _startDateTime && dueTime <= _endDateTime)
            {
                OrganizationTaskResultRO result = existedResults.LastOrDefault(x => evaluator.CheckDateTimeLikeliness(x, dueTime));
                if (result != null && result.ScheduleId != null)
                {
                    if (!result.IsClosed && evaluator.AssignFilter(result) &&
                        evaluator.DueFilter(result.MinStartDateTime))
                    {
                        resultToShow.Add(result);
                        return true;
                    }
                }
                else if (result == null)
                {
                    var minStartDateTime = dueTime.AddMinutes(-_maxEarlyMinutes.Value);
                    if (evaluator.DueFilter(minStartDateTime))
                    {
                        var newResult = OrganizationTaskResultRO.CreateLocal(TaskId,
                                                                                ScheduleId,
                                                                                dueTime,
                                                                                false,
                                                                                false,
                                                                                dueTime.AddMinutes(_pastDueMinutes.Value),
                                                                                minStartDateTime, null, null);
                        resultToShow.Add(newResult);
                        return true;
                    }
                }
            }

            return false;
        }

        #region Common Methods

        #region IEquatable<OrganizationTaskCluster> Members

        public bool Equals(OrganizationTaskCluster other)
        {
            // Requires the same task and schedule and the same bound result objects compared with
            // ==, plus equal GUIDs when a result is present. Two clusters with no results match on
            // task and schedule alone.
            return _taskId == other.TaskId &&
                    _scheduleId == other._scheduleId &&
                    _taskResult == other._taskResult &&
                    ((_taskResult == null) || (_taskResult.GUID == other._taskResult.GUID)) &&
                    _roResult == other._roResult &&
                    ((_roResult == null) || (_roResult.GUID == other._roResult.GUID));
        }

        #endregion

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Serves both directions, with getState choosing whether values flow into or out of
            // info. Keys match field names and must stay stable across both ends; _restrictedRoles
            // is absent and is rebuilt from the list.
            base.RegisterState(info, getState);
            GetOrSet(info, "_surrogateId", ref _surrogateId, getState);
            GetOrSet(info, "_scheduleId", ref _scheduleId, getState);
            GetOrSet(info, "_maxEarlyMinutes", ref _maxEarlyMinutes, getState);
            GetOrSet(info, "_pastDueMinutes", ref _pastDueMinutes, getState);
            GetOrSet(info, "_repeatCode", ref _repeatCode, getState);
            GetOrSet(info, "_repeatTimes", ref _repeatTimes, getState);
            GetOrSet(info, "_isFloatingSchedule", ref _isFloatingSchedule, getState);
            GetOrSet(info, "_requireEachTime", ref _requireEachTime, getState);
            GetOrSet(info, "_lastCompletedDateTime", ref _lastCompletedDateTime, getState);
            GetOrSet(info, "_lastCompletedUserId", ref _lastCompletedUserId, getState);
            GetOrSet(info, "_lastDueDateTime", ref _lastDueDateTime, getState);
            GetOrSet(info, "_calculatedLastDueDateTime", ref _calculatedLastDueDateTime, getState);
            GetOrSet(info, "_taskId", ref _taskId, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_dataToRecord1", ref _dataToRecord1, getState);
            GetOrSet(info, "_dataToRecord1ValueType", ref _dataToRecord1ValueType, getState);
            GetOrSet(info, "_instruction", ref _instruction, getState);
            GetOrSet(info, "_isOneTime", ref _isOneTime, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_requireWitness", ref _requireWitness, getState);
            // The editable and read-only results travel with the cluster, so a clone or
            // transferred instance keeps its pending changes.
            GetOrSet(info, "_taskResult", ref _taskResult, getState);
            GetOrSet(info, "_roResult", ref _roResult, getState);
            GetOrSet(info, "_scheduleCode", ref _scheduleCode, getState);
            GetOrSet(info, "_scheduleTime", ref _scheduleTime, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_restrictedRoleList", ref _restrictedRoleList, getState);
        }
    }
}
