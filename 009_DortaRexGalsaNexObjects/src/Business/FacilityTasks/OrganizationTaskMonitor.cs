/*
 * Keeps a shared, periodically refreshed snapshot of the current facility's task clusters and
 * reports their total, due and overdue counts through NumberOfDueTaskHasChanged. A one-shot timer
 * first fires after two minutes. Each elapse reloads the tasks unless the app is offline, then
 * re-arms the timer unless StopMonitoring was called. A completed load switches the interval to
 * five minutes. LoadCurrentTasks uses an interlocked flag so overlapping calls return at once, and
 * it swaps the snapshot under a lock shared with AddNewTask and RemoveCompletedTask, which adjust
 * the counts by one and raise the event whenever a handler is attached.
 */
using System.Collections.Generic;
using System.Timers;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    public class OrganizationTaskMonitor
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static OrganizationTaskMonitor instance;

        /// <summary>
        /// Arguments are the total number of clusters, then those in Due state, then those in
        /// Overdue state.
        /// </summary>
        public delegate void NumberOfDueTaskHasChangedEventHandler(int allTask, int dueTask, int overDueTask);

        public event NumberOfDueTaskHasChangedEventHandler NumberOfDueTaskHasChanged;

        #region Fields

        private System.Timers.Timer _timer;
        private const int CheckInterval = 300000; // interval in milisecs (5 mins)
        private const int FirstCheckInterval = 120000; //interval in milisecs (2 mins)

        /// <summary>
        /// 1 while a load runs and 0 otherwise; it is a long so Interlocked.CompareExchange can
        /// swap it atomically.
        /// </summary>
        private long _isExecuting;
        /// <summary>
        /// Set by StopMonitoring and read by timer_Elapsed to decide whether to re-arm the timer.
        /// </summary>
        private volatile bool _isStoped;
        private bool _showForOtherUsers;
        /// <summary>
        /// Becomes true only when a load reaches the end of its try block, so an early return for a
        /// missing facility leaves it false.
        /// </summary>
        private volatile bool _isFiredOnce;

        private List<OrganizationTaskCluster> _currentTasks;
        private int _allTask;
        private int _dueTask;
        private int _overdueTask;
        private readonly object _tasksLock = new object();

        #endregion
        #region Constructors
        private OrganizationTaskMonitor()
        {
            _timer = new System.Timers.Timer(FirstCheckInterval);
            _timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            // With AutoReset off the timer fires once per enable, and timer_Elapsed re-enables it
            // only after the load finishes, so ticks cannot pile up behind a slow query.
            _timer.AutoReset = false;
        }
        #endregion

        #region Properties
        public static OrganizationTaskMonitor Instance
        {
            get
            {
                if (instance == null)
                    instance = new OrganizationTaskMonitor();
                return instance;
            }
        }

        public bool ShowForOtherUsers
        {
            get
            {
                return _showForOtherUsers;
            }
            set
            {
                _showForOtherUsers = value;
            }
        }

        public bool IsFiredOnce
        {
            get
            {
                return _isFiredOnce;
            }
        }
        #endregion

        #region Methods

        public void StopMonitoring()
        {
            _isStoped = true;
            _timer.Enabled = false;
        }

        public void ResumeMonitoring()
        {
            _isStoped = false;
            _timer.Enabled = true;
        }

        public List<OrganizationTaskCluster> CurrentTasks
        {
            get
            {
                return _currentTasks;
            }
        }

        public void LoadCurrentTasks()
        {
            // When another load already holds the flag, this call does nothing and raises no
            // event.
            if (!RunExcecution()) return;
            try
            {
                // Returning here leaves the list, counts and interval as they were; the finally
                // block still clears the flag.
                if (EnvironmentInfo.CurrentFacility == null) return;
                _timer.Enabled = false;
                List<OrganizationTaskCluster> results = EnvironmentInfo.CurrentFacility.GetResultsForCurrentTask(_showForOtherUsers, QueryingPeriodType.Now);
                int all = results.Count;
                int due = 0;
                int overDue = 0;
                // States other than Overdue and Due count only toward the total, e.g. five
                // clusters with one Overdue and two Due give (5, 2, 1).
                foreach (OrganizationTaskCluster task in results)
                {
                    TaskState st = task.State;
                    if (st == TaskState.Overdue)
                        overDue++;
                    else if (st == TaskState.Due)
                        due++;
                }

                bool changed = false;
                lock (_tasksLock)
                {
                    _currentTasks = results;

                    // The list is always replaced, but the event fires only when one of the three
                    // counts differs from the stored ones.
                    if (_allTask != all || _dueTask != due || _overdueTask != overDue)
                    {
                        _allTask = all;
                        _dueTask = due;
                        _overdueTask = overDue;
                        changed = true;
                    }
                }
                // The handler runs outside the lock, so handlers can call back into this monitor
                // without deadlocking.
                if (changed && NumberOfDueTaskHasChanged != null)
                {
                    NumberOfDueTaskHasChanged(all, due, overDue);
                }

                _isFiredOnce = true;
                // Each completed load sets the five-minute interval, which the next re-enable
                // uses.
                _timer.Interval = CheckInterval;
            }
            finally
            {
                // Clearing the flag in finally means an exception or early return cannot block
                // later loads.
                _isExecuting = 0;
            }
        }

        /// <summary>
        /// Counts change by the cluster's current State, e.g. (5, 2, 1) minus a Due cluster gives
        /// (4, 1, 1).
        /// </summary>
        public void RemoveCompletedTask(OrganizationTaskCluster taskCluster)
        {
            int all, due, overDue;
            lock (_tasksLock)
            {
                if (_currentTasks != null)
                    _currentTasks.Remove(taskCluster);
                TaskState st = taskCluster.State;

                // Before the first successful load _currentTasks is still null, so only the
                // counts are adjusted.
                all = _allTask - 1;
                // Only the count matching the cluster's state is lowered; the total drops in every
                // case.
                due = st == TaskState.Due ? _dueTask - 1 : _dueTask;
                overDue = st == TaskState.Overdue ? _overdueTask - 1 : _overdueTask;
                _allTask = all;
                _dueTask = due;
                _overdueTask = overDue;
            }

            // The event is raised even if the counts are unchanged, unlike LoadCurrentTasks.
            if (NumberOfDueTaskHasChanged != null)
            {
                NumberOfDueTaskHasChanged(all, due, overDue);
            }

        }

        /// <summary>
        /// Add new task cluster to current monitor
        /// </summary>
        /// <param name="taskCluster"></param>
        public void AddNewTask(OrganizationTaskCluster taskCluster)
        {
            int all, due, overDue;
            lock (_tasksLock)
            {
                // Before the first load the list is null, so only the counts move.
                if (_currentTasks != null)
                    _currentTasks.Add(taskCluster);

                TaskState st = taskCluster.State;

                // E.g. (4, 1, 1) plus an Overdue cluster gives (5, 1, 2).
                all = _allTask + 1;
                due = st == TaskState.Due ? _dueTask + 1 : _dueTask ;
                overDue = st == TaskState.Overdue ? _overdueTask + 1 : _overdueTask;
                _allTask = all;
                _dueTask = due;
                _overdueTask = overDue;
            }

            if (NumberOfDueTaskHasChanged != null)
            {
                NumberOfDueTaskHasChanged(all, due, overDue);
            }
        }

        #region Private Methods
        private bool RunExcecution()
        {
            // if _isExecuting = 0 then run _isExecuting = 1
            return System.Threading.Interlocked.CompareExchange(ref _isExecuting, 1, 0) == 0;
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // While offline the load is skipped but the timer is still re-armed below.
                if (!Offline.OfflineMonitor.CurrentlyOffline)
                    LoadCurrentTasks();
            }
            finally
            {
                // Re-arms with whatever interval is current, unless monitoring was stopped.
                _timer.Enabled = _isStoped == false;
            }
        }
        #endregion
        #endregion
    }
}
