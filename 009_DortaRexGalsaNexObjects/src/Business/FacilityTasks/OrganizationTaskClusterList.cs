/*
 * Loads a read-only list of organization task clusters, either for one organization over a chosen
 * result period or for a single schedule. DataPortal_Fetch picks the path from the criteria type.
 * Each path runs a resource SQL query, builds OrganizationTaskCluster rows from the reader, drops
 * tasks whose restricted roles exclude the logged-in user, then bulk-loads task results and lets
 * each task expand into the clusters added to the list. ScheduleEvaluator bundles per-task
 * closures for assignment filtering, due filtering, stepping to the next schedule date and
 * matching a result to a due time. Its days-of-month and days-of-week steppers keep an index
 * between calls, so a call with null must come before calls that pass a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using System.Diagnostics;
using System.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Utils;
using System.Collections;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.Commands.FacilityTasks;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    /// <summary>
    /// Read-only list that is filled only through DataPortal_Fetch. The private constructor leaves
    /// creation to the data portal, which the two static getters call.
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class OrganizationTaskClusterList : ValmenexHibernateROBusinessListBase<OrganizationTaskClusterList, OrganizationTaskCluster>
    {

        private OrganizationTaskClusterList()
        {
        }

        /// <summary>
        /// The ResultPeriod is prepared here, before the fetch, so its Now and Until are fixed at
        /// call time. The criteria constructor then takes its own SystemTime.Now for CurrentTime.
        /// </summary>
        public static List<OrganizationTaskCluster> GetTaskClustersForOrganization(Guid orgId, bool forAllUsers, QueryingPeriodType periodType)
        {
            var resultPeriod = ResultPeriod.PrepareResultPeriod(periodType);
            return DataPortal.Fetch<OrganizationTaskClusterList>(new CurrentOrgScheduleCriteria(orgId, forAllUsers, resultPeriod)).ToList()
                ?? new List<OrganizationTaskCluster>();
        }

        /// <summary>
        /// Takes the schedule path of DataPortal_Fetch. Results for these tasks are always read for
        /// all users and for the Now period (see CollectFirstUnfinishedItemInfo).
        /// </summary>
        public static List<OrganizationTaskCluster> GetFirstUncompletedScheduledTask(Guid scheduleId)
        {
            return DataPortal.Fetch<OrganizationTaskClusterList>(new ScheduleCriteria(scheduleId)).ToList()
                ?? new List<OrganizationTaskCluster>();
        }

        /// <summary>
        /// A CurrentOrgScheduleCriteria goes to CollectAllData and a ScheduleCriteria to
        /// CollectFirstUnfinishedItemInfo. Any other object, including null (the as casts yield
        /// null), ends in the ArgumentException.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = criteria as CurrentOrgScheduleCriteria;
            if(crit == null)
            {
                var critBySchedule = criteria as ScheduleCriteria;
                if(critBySchedule == null)
                {
                    throw new ArgumentException("Wrong criteria was used for querying OrganizationTaskClusterList.");
                }
                this.CollectFirstUnfinishedItemInfo(critBySchedule);
                return;
            }
            this.CollectAllData(crit);
        }

        #region Read Data to Populate Cluster List

        private void CollectAllData(CurrentOrgScheduleCriteria crit)
        {
            // List-changed events stay off while GetResultsForTasks calls Add for each cluster, so
            // bound listeners are not notified once per item. They are turned back on after the
            // list is filled.
            this.RaiseListChangedEvents = false;
            var tasks = this.FetchingClusterData(crit);
            GetResultsForTasks(tasks, crit.ForAllUser, crit.ResultPeriod, crit.OrganizationId);
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Runs the monitoring query and returns the clusters the current user may see. Results are
        /// not loaded here; GetResultsForTasks does that for the whole set in one pass afterwards.
        /// </summary>
        private IEnumerable<OrganizationTaskCluster> FetchingClusterData(CurrentOrgScheduleCriteria criteria)
        {
            var sw = Stopwatch.StartNew();
            IList<OrganizationTaskCluster> result = new List<OrganizationTaskCluster>();
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Resources.SQLGetOrgTaskForMonitoring;
                    // FutureTime is the period's Until. LookBackDate is 30 days before
                    // CurrentTime, the same offset that CurrentOrgScheduleCriteria.ToString uses
                    // for its look-back value.
                    Database.BuildCommandParameters(command, "@OrganizationId", criteria.OrganizationId, "@CurrentTime", criteria.CurrentTime, "@FutureTime", criteria.FutureTime, "@LookBackDate", criteria.CurrentTime.AddDays(-30));

                    using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                    {
                        this.IsReadOnly = false;
                        while (reader.Read())
                        {
                            // Request for results fetching does not belong to this cluster, so do it later
                            result.Add(new OrganizationTaskCluster(reader, false));
                        }
                        // Role filtering runs on the fully read row set, before any result lookup,
                        // so hidden tasks never cost a result query.
                        result = FilterTasksByRestictedRoles(result);
                        this.IsReadOnly = false;
                    }
                }
                connection.Close();
            }
            // The elapsed time is traced at Warning level, so it appears whenever warnings are
            // traced.
            AppConfig.Trace(TraceLevel.Warning, "OrganizationTaskClusterList.FetchingClusterData execution time (ms): " + sw.ElapsedMilliseconds);
            return result;
        }

        /// <summary>
        /// With no tasks it returns at once and adds nothing. Otherwise it reads results for all
        /// task ids in one call, plus last results and closed counts when a lookup depth is set.
        /// Each task then gets its own results, or an empty list, null and 0 when its id is
        /// missing, and every cluster its PopulateResults yields is added in task order.
        /// </summary>
        private void GetResultsForTasks(IEnumerable<OrganizationTaskCluster> tasks, bool forAllUsers, ResultPeriod resultPeriod, Guid organizationId)
        {
            var taskIds = tasks.Select(task => task.TaskId).ToList();
            if(taskIds.Count == 0)
            {
                return;
            }

            // Null when no user is logged in; PopulateResults then receives no contact id.
            var currentUser = UserIdentity.LoggedInUser?.ContactGUID;
            var resultsLookupDepth = GetOrganizationTaskResultsLookupDepthCommand.Get(organizationId);
            // A depth of 14 gives midnight 14 days before today. With no depth the start stays
            // null, and the last-result and closed-count lookups below are skipped.
            var resultsLookupStartTime = resultsLookupDepth.HasValue ? DateTime.Now.Date.AddDays(-resultsLookupDepth.Value) : (DateTime?)null;
            var taskResults = OrganizationTaskResultROList.Get(taskIds, resultsLookupStartTime);
            var taskLastResults = resultsLookupStartTime.HasValue ? GetOrganizationLastTaskResultCommand.GetByTaskIds(taskIds) : null;
            var taskClosedCounts = resultsLookupStartTime.HasValue ? GetOrganizationClosedTaskResultCountCommand.GetByTaskIds(taskIds) : null;

            foreach (var task in tasks)
            {
                var results = taskResults.ContainsKey(task.TaskId) ? taskResults[task.TaskId] : new List<OrganizationTaskResultRO>();
                // The HasValue test comes first, so the lookup dictionaries are only read when
                // they were actually fetched and are not null.
                OrganizationTaskResultRO lastResult = resultsLookupStartTime.HasValue && taskLastResults.ContainsKey(task.TaskId) ? taskLastResults[task.TaskId] : null;
                Int32 completeCount = resultsLookupStartTime.HasValue && taskClosedCounts.ContainsKey(task.TaskId) ? taskClosedCounts[task.TaskId] : 0;

                // The longer PopulateResults overload takes the last result, the closed count and
                // the lookup start. It is used only when a lookup depth exists.
                foreach (var cluster in resultsLookupStartTime.HasValue
                    ? task.PopulateResults(results, lastResult, completeCount, resultPeriod, forAllUsers, currentUser, resultsLookupStartTime)
                    : task.PopulateResults(results, resultPeriod, forAllUsers, currentUser))
                {
                    this.Add(cluster);
                }
            }
        }
        #endregion

        /// <summary>
        /// The schedule criteria carry only a schedule id, so the organization id needed for the
        /// result lookup depth is fetched from the schedule.
        /// </summary>
        private void CollectFirstUnfinishedItemInfo(ScheduleCriteria critBySchedule)
        {
            this.RaiseListChangedEvents = false;
            var queryResults = this.FetchDataForSchedule(critBySchedule);
            var organizationId = GetOrganizationIdFromScheduleCommand.Get(critBySchedule.ScheduleId);

            GetResultsForTasks(queryResults, true, ResultPeriod.PrepareResultPeriod(QueryingPeriodType.Now), organizationId);
            this.RaiseListChangedEvents = true;
        }

        private IEnumerable<OrganizationTaskCluster> FetchDataForSchedule(ScheduleCriteria critBySchedule)
        {
            var sw = Stopwatch.StartNew();
            IList<OrganizationTaskCluster> result = new List<OrganizationTaskCluster>();
            using (var connection = DBMgr.GetDBConnection())
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Resources.SQLGetResultsForOrgSchdeule;
                    Database.BuildCommandParameters(command, "@ScheduleID", critBySchedule.ScheduleId);

                    using (var reader = new SafeDataReader(command.ExecuteReader()))
                    {
                        this.IsReadOnly = false;
                        while (reader.Read())
                        {
                            result.Add(new OrganizationTaskCluster(reader, true));
                        }
                        result = FilterTasksByRestictedRoles(result);
                        this.IsReadOnly = false;
                    }
                }
                connection.Close();
            }
            AppConfig.Trace(TraceLevel.Warning, "OrganizationTaskClusterList.FetchDataForSchedule execution time (ms): " + sw.ElapsedMilliseconds);
            return result;
        }

        #region Restricted roles filtering
        /// <summary>
        /// Keeps every task whose RestrictedRoles is empty. A restricted task is kept only if one
        /// of its GUIDs equals the user's contact GUID or one of the user's role ids. For example,
        /// restrictions {R1, C9} with contact C9 keep the task even if the user lacks R1. Order is
        /// preserved, and the role set is built once per call.
        /// </summary>
        private IList<OrganizationTaskCluster> FilterTasksByRestictedRoles(IList<OrganizationTaskCluster> tasks)
        {
            var sw = Stopwatch.StartNew();
            Guid currentUserGuid = UserIdentity.LoggedInUser.ContactGUID;
            var currentRoles = UserIdentity.LoggedInUser.UserWithRoleDetails.RolesDetails.Select(rd => rd.RoleId).ToSet();
            var result = new List<OrganizationTaskCluster>();
            foreach (var task in tasks)
            {
                var taskRestrictedRoles = task.RestrictedRoles;
                if (taskRestrictedRoles.Any())
                {
                    if (!taskRestrictedRoles.Any(guid => currentUserGuid.Equals(guid) || currentRoles.Contains(guid)))
                    {
                        continue;
                    }
                }
                result.Add(task);
            }
            AppConfig.Trace(TraceLevel.Warning, "OrganizationTaskClusterList.FilterTasksByRestictedRoles execution time (ms): " + sw.ElapsedMilliseconds);
            return result;
        }
        #endregion


        /// <summary>
        /// Criteria for the organization path. CurrentTime is taken at construction and FutureTime
        /// is copied from the period's Until, so both stay fixed once the object crosses the data
        /// portal.
        /// </summary>
        [Serializable]
        protected class CurrentOrgScheduleCriteria : MobileObject
        {
            private DateTime _currentTime;
            private DateTime _futureTime;
            private Guid _orgId;
            private Boolean _forAllUser;
            private ResultPeriod _resultPeriod;

            public DateTime CurrentTime
            {
                get
                {
                    return _currentTime;
                }
            }

            public DateTime FutureTime
            {
                get
                {
                    return _futureTime;
                }
            }

            public Guid OrganizationId
            {
                get
                {
                    return _orgId;
                }
            }

            public Boolean ForAllUser
            {
                get
                {
                    return _forAllUser;
                }
            }

            public ResultPeriod ResultPeriod
            {
                get
                {
                    return _resultPeriod;
                }
            }

            private CurrentOrgScheduleCriteria() { }

            public CurrentOrgScheduleCriteria(Guid orgId, bool forAllUsers, ResultPeriod resultPeriod)
            {
                this._currentTime = SystemTime.Now;
                this._orgId = orgId;
                this._forAllUser = forAllUsers;
                this._resultPeriod = resultPeriod;
                _futureTime = resultPeriod.Until;
            }
            /// <summary>
            /// Renders a SQL filter text. The placeholders are {0} the organization id, {1}
            /// FutureTime, {2} CurrentTime and {3} 30 days before CurrentTime. A task matches when
            /// it is unscheduled and its dates overlap that window, when its schedule window
            /// widened by MaxEarlyMinutes and PastDueMinutes overlaps it, or when an open result
            /// has started by FutureTime and is overdue by CurrentTime.
            /// </summary>
            public override string ToString()
            {
                return string.Format(@"task.OrganizationId = '{0}'
                                    AND (   (schedule.Id IS NULL AND task.StartDateTime <= '{1}' AND task.EndDateTime >= '{3}')
                                            OR schedule.Id IS NOT NULL
                                                AND (DATEADD(minute, -MaxEarlyMinutes, schedule.StartDateTime) <= '{1}'
                                                AND DATEADD(minute, PastDueMinutes, schedule.EndDateTime) >= '{3}')
                                            OR exists (select top (1) result.Id from OrganizationTaskResult result where result.TaskId = task.Id AND result.IsClosed = 0 AND result.MinStartDateTime <= '{1}' AND result.OverdueDateTime <= '{2}')
                                        )", OrganizationId.ToString(), FutureTime.ToString(Resources.SQL_TIME_FORMAT), CurrentTime.ToString(Resources.SQL_TIME_FORMAT), CurrentTime.AddDays(-30).ToString(Resources.SQL_TIME_FORMAT));
            }

            #region MobileObject override
            /// <summary>
            /// One method both writes and reads the state, depending on getState. The key names
            /// must therefore match on both sides, and any new field needs its own GetOrSet line
            /// here or it is lost in transfer.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_currentTime", ref _currentTime, getState);
                GetOrSet(info, "_futureTime", ref _futureTime, getState);
                GetOrSet(info, "_orgId", ref _orgId, getState);
                GetOrSet(info, "_forAllUser", ref _forAllUser, getState);
                GetOrSet(info, "_resultPeriod", ref _resultPeriod, getState);
            }
            #endregion
        }

        /// <summary>
        /// Criteria for the schedule path. It carries only the schedule id, which RegisterState
        /// transfers.
        /// </summary>
        protected class ScheduleCriteria : MobileObject
        {
            private Guid _scheduleId;

            public Guid ScheduleId
            {
                get
                {
                    return _scheduleId;
                }
            }

            public ScheduleCriteria(Guid scheduleId)
            {
                _scheduleId = scheduleId;
            }

            #region MobileObject override
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_scheduleId", ref _scheduleId, getState);
            }
            #endregion
        }
    }

    /// <summary>
    /// Builds its closures once per task in the constructor. Only _dayIndexForIncrementer changes
    /// afterwards, so one instance serves one sequence of schedule dates at a time.
    /// </summary>
    internal class ScheduleEvaluator
    {
        private readonly Func<OrganizationTaskResultRO, Boolean> _assignFilter;
        private readonly Func<DateTime?, Boolean> _dueFilter;
        private readonly Func<DateTime?, DateTime> _daysIncrementer;
        private readonly Func<OrganizationTaskResultRO, DateTime, Boolean> _checkDateTimeLikeliness;
        /// <summary>
        /// True only when the task requires each time and the period is Now. For every other period
        /// it is false, whatever the task says.
        /// </summary>
        private bool _overriddenRequireEachTime;
        /// <summary>
        /// Position in the task's day list of the next day to return. It is reset and scanned again
        /// whenever the stepper is called with null.
        /// </summary>
        private int _dayIndexForIncrementer;

        public ScheduleEvaluator(OrganizationTaskCluster task, ResultPeriod resultPeriod, bool forAllUsers, Guid? contactGuid)
        {
            _assignFilter = CreateAssignedFilter(forAllUsers, contactGuid);
            _dueFilter = CreateDueFilter(resultPeriod);
            _daysIncrementer = CreateDaysIncrementer(task);
            _overriddenRequireEachTime = task.RequireEachTime && resultPeriod.PeriodType == QueryingPeriodType.Now;
            _checkDateTimeLikeliness = CreateCheckDateTimeLikeliness(task);
        }

        #region Evaluators
        public bool RequireEachTime
        {
            get
            {
                return this._overriddenRequireEachTime;
            }
        }

        public bool AssignFilter(OrganizationTaskResultRO result)
        {
            return this._assignFilter(result);
        }

        public bool DueFilter(DateTime? date)
        {
            return this._dueFilter(date);
        }

        public DateTime GoToNextDayInSchedule(DateTime? currentDate = null)
        {
            return this._daysIncrementer(currentDate);
        }

        public Boolean CheckDateTimeLikeliness(OrganizationTaskResultRO result, DateTime dueTime)
        {
            return this._checkDateTimeLikeliness(result, dueTime);
        }
        #endregion

        #region Factory Methods For Evaluators
        /// <summary>
        /// With forAllUsers every result passes. Otherwise unassigned results pass, and so do
        /// results assigned to the given contact. A missing contact is compared as Guid.Empty, so
        /// then only unassigned results or those assigned to the empty GUID pass.
        /// </summary>
        private Func<OrganizationTaskResultRO, Boolean> CreateAssignedFilter(bool forAllUsers, Guid? contactGuid)
        {
            if (forAllUsers)
            {
                return result => true;
            }

            Guid currentUser = Guid.Empty;
            if(contactGuid.HasValue)
            {
                currentUser = contactGuid.Value;
            }
            return result => !result.AssignedUserId.HasValue || result.AssignedUserId.Value == currentUser;
        }

        private Func<DateTime?, Boolean> CreateDueFilter(ResultPeriod resultPeriod)
        {
            switch (resultPeriod.PeriodType)
            {
                // Up2Now and Now keep dates at or before Now. The other periods keep dates after
                // Now, up to and including Until.
                case QueryingPeriodType.Up2Now:
                case QueryingPeriodType.Now:
                    return date => date.HasValue && date.Value <= resultPeriod.Now;
                case QueryingPeriodType.CurrentShift:
                case QueryingPeriodType.Today:
                case QueryingPeriodType.Next3Days:
                case QueryingPeriodType.Next7Days:
                    return date => date.HasValue && date.Value > resultPeriod.Now && date.Value <= resultPeriod.Until;
                default:
                    // Any period type not listed above throws, so new QueryingPeriodType values
                    // need a case here and in ResultPeriod.PrepareResultPeriod.
                    throw new Exception("Unknown period type.");
            }
        }

        /// <summary>
        /// Each stepper returns the first schedule date when given null and the following date
        /// otherwise. Daily returns the task start itself, keeping its time, then midnight of each
        /// next day.
        /// </summary>
        private Func<DateTime?, DateTime> CreateDaysIncrementer(OrganizationTaskCluster task)
        {
            switch (task.RepeatCode.ScheduleType)
            {
                case ScheduleType.Daily:
                    return dueDate => dueDate.HasValue ? dueDate.Value.Date.AddDays(1) : task.StartDateTime;
                case ScheduleType.DaysOfMonth:
                    // The scan stops at the first listed day that is not before the current day,
                    // so it finds the next day only when the list is ascending. With days {5, 20}
                    // and a start on the 12th, null gives the 20th with the index at 2. The next
                    // call wraps the index to 0 and returns the 20th plus (5 − 20) days plus one
                    // month, the 5th of next month.
                    return dueDate =>
                        {
                            var days = task.RepeatCode.DaysOfMonth;
                            var numDays = days.Count();
                            if (numDays == 0)
                            {
                                // With no days configured, a far-future date is returned, so no
                                // schedule date ever falls inside a period.
                                return new DateTime(9999, 1, 1);
                            }
                            var result = dueDate ?? task.StartDateTime;
                            var currentDayOfMonth = dueDate?.Day ?? task.StartDateTime.Day;
                            if (dueDate == null)
                            {
                                _dayIndexForIncrementer = 0;
                                while (_dayIndexForIncrementer < numDays && currentDayOfMonth > days[_dayIndexForIncrementer])
                                {
                                    _dayIndexForIncrementer++;
                                }
                            }
                            if(_dayIndexForIncrementer >= numDays)
                            {
                                _dayIndexForIncrementer = 0;
                                result = result.Date.AddDays((days[_dayIndexForIncrementer] - currentDayOfMonth)).AddMonths(1);
                            }
                            else{
                                result = result.Date.AddDays((days[_dayIndexForIncrementer] - currentDayOfMonth));
                            }
                            _dayIndexForIncrementer++;
                            return result;
                        };
                case ScheduleType.DaysOfWeek:
                    // Uses DayOfWeek numbers with Sunday as 0. With days {1, 3} and a Thursday (4)
                    // start, the scan runs past both entries and wraps, giving 1 − 4 + 7 = 4 days
                    // ahead, Monday. The next call from Monday adds 3 − 1 = 2 days, Wednesday, and
                    // the call after that wraps back to Monday.
                    return dueDate =>
                        {
                            var days = task.RepeatCode.DaysOfWeek;
                            var numDays = days.Count();
                            if (numDays == 0)
                            {
                                return new DateTime(9999, 1, 1);
                            }
                            var result = dueDate ?? task.StartDateTime;
                            var currentDayOfWeek = dueDate == null ? (int)task.StartDateTime.DayOfWeek : (int)dueDate.Value.DayOfWeek;
                            if (dueDate == null)
                            {
                                _dayIndexForIncrementer = 0;
                                while (_dayIndexForIncrementer < numDays && currentDayOfWeek > days[_dayIndexForIncrementer])
                                {
                                    _dayIndexForIncrementer++;
                                }
                            }
                            if(_dayIndexForIncrementer >= numDays)
                            {
                                _dayIndexForIncrementer = 0;
                                result = result.Date.AddDays((days[_dayIndexForIncrementer] - currentDayOfWeek + 7));
                            }
                            else{
                                result = result.Date.AddDays((days[_dayIndexForIncrementer] - currentDayOfWeek));
                            }
                            _dayIndexForIncrementer++;
                            return result;
                        };
                case ScheduleType.EveryNDays:
                    // The first date is NStartingDate when set, else the task start. Each later
                    // date is midnight of the given date plus NNumberOfDays.
                    return dueDate => dueDate != null ? dueDate.Value.Date.AddDays(task.RepeatCode.NNumberOfDays) : task.RepeatCode.NStartingDate ?? task.StartDateTime;
                default:
                    throw new Exception("Unknown type of Schedule");
            }
        }

        private Func<OrganizationTaskResultRO, DateTime, Boolean> CreateCheckDateTimeLikeliness(OrganizationTaskCluster task)
        {
            // True when the result is due exactly at dueDate. It is also true for any result when
            // the task's LastDueDateTime is later than dueDate.
            return (result, dueDate) => (result.DueDateTime == dueDate || (task.LastDueDateTime != null && task.LastDueDateTime.Value > dueDate));
        }
        #endregion
    }
}
