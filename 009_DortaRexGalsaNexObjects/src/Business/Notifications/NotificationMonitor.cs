using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using DortaRex.GalsaNex.Objects.Offline;
using Timer = System.Timers.Timer;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    /// <summary>
    ///     Provides mechanism for maintaining a cache of user acknowledgment required notifications
    ///     in memory and retrieving on demand.
    /// </summary>
    public class NotificationMonitor
    {
        #region delegates / events

        /// <summary>
        /// Delegate to handle events for the notification monitor count being changed
        /// </summary>
        /// <param name="sender">The object triggering the event</param>
        /// <param name="e">The event arguments</param>
        public delegate void NotificationMonitorCountChangeDelegate(object sender, NotificationCountChangedEventArgs e);

        /// <summary>
        /// Event occurring when the notification monitor count has been changed
        /// </summary>
        public static event NotificationMonitorCountChangeDelegate CountChanged;

        /// <summary>
        /// Event occurring when an exception has been thrown in the background thread
        /// </summary>
        public static event ExceptionOccurredEventHandler ExceptionOccurred;

        /// <summary>
        /// Delegate handling an exception happening in the background thread
        /// </summary>
        /// <param name="e"></param>
        public delegate void ExceptionOccurredEventHandler(Exception e);

        /// <summary>
        /// Event occurring when the count priority has been changed
        /// </summary>
        public static event EventHandler PriorityChanged;

        #endregion // delegates / events

        #region constants

        // represents how frequently to totally refresh the notification list (in minutes)
        private const int FULL_REFRESH_MINUTES = 2;

        // the number of seconds to wait before doing the first refresh
        private const int INITIAL_DELAY_SECONDS = 20;

		// represents how frequently the background thread queries for new notifications in database (in seconds)
		private const int INTERVAL_SECONDS = 60;

        #endregion // constants

        #region local attributes

        /// <summary>
        /// Reset by Start; Timer_Elapsed compares against it so the first poll waits until
        /// INITIAL_DELAY_SECONDS have passed since the last Start.
        /// </summary>
        private static DateTime _startedTime = DateTime.Now;

		/// <summary>
		///     Represents worker thread that periodically polls for notifications needing processing.
		/// </summary>
        private static Thread _monitor;

        /// <summary>
        /// A timer used to trigger the polls of the background thread
        /// </summary>
        private static Timer _timer;

		/// <summary>
		///     When false, we stop the background thread from polling for notifications.
		/// </summary>
		private static volatile bool _isRunning;

        /// <summary>
        /// Used to break out of the sleep cycle when the cache list needs to be refreshed
        /// </summary>
        private static AutoResetEvent _sync = new AutoResetEvent(false);

        /// <summary>
        /// Represents the most recently created/updated notification in the database when last queried
        /// </summary>
        private static DateTime _newestNotification = DateTime.MinValue;

        /// <summary>
        /// Represents the cached count of notifications that have yet to be dismissed
        /// </summary>
        private static int _count = 0;

        /// <summary>
        /// Represents the cached priority of notifications that have have yet to be dismissed
        /// </summary>
        private static int _priority = -1;

        /// <summary>
        /// The time of the last full refresh of the notification list
        /// </summary>
        private static DateTime _lastFullRefresh = DateTime.Now.AddMinutes(FULL_REFRESH_MINUTES);

        /// <summary>
        /// Indicates the timer should trigger a refresh regardless of the initial delay
        /// </summary>
        private static bool _forceRefresh = false;

        #endregion // local attributes

        /// <summary>
        /// The timer is created once and its handler attached once, so repeated Start/Stop cycles
        /// reuse it without stacking handlers.
        /// </summary>
        static NotificationMonitor()
        {
            _timer = new Timer();
            _timer.Elapsed += Timer_Elapsed;
        }

        /// <summary>
        ///     This list is never null when Start has been called.
        /// </summary>
        private static UserNotificationList NotificationList;

		/// <summary>
		///     Retrieves the highest priority setting in the notification list.
		/// </summary>
		public static int HighestPriority
		{
			get
			{
				// With no list loaded, the highest priority is reported as 3.
				var highestPriority = 3;
				// The list is replaced on the background thread under the same lock, so the null
				// check and the read must sit inside it.
				lock (_lock)
				{
					if (NotificationList != null)
						highestPriority = NotificationList.HighestPriority;
				}

				return highestPriority;
			}
		}

		/// <summary>
		///     Gets the quantity of notifications which have not been acknowledged by the user.
		/// </summary>
		public static int NotDismissedCount
		{
			get
			{
				// Reports zero until the list has been loaded or after RefreshData has cleared it.
				var notifications = 0;
				lock (_lock)
				{
					if (NotificationList != null)
						notifications = NotificationList.NotDismissedCount;
				}

				return notifications;
			}
		}

		/// <summary>
		///     Marks the corresponding notification as acknowledged by user and clears it, so it
		///     will be deleted on the next table insert.
		/// </summary>
		public static void Dismiss(UserNotificationInfo notification, bool throwEvent = true)
		{
			lock (_lock)
			{
				if (NotificationList != null)
				{
					// Matches by Id because the caller's object may be a clone from Snapshot
					// rather than the cached instance.
					var info = NotificationList.FirstOrDefault(n => n.Id == notification.Id);
					if (info != null)
					{
						NotificationList.Dismiss(info);
						// Copies the acknowledgment fields back so a caller holding a cloned
						// instance sees the same state as the cache.
						notification.Acknowledged = true;
						notification.AcknowledgedByContactGuid = info.AcknowledgedByContactGuid;
						notification.AcknowledgedTimeStampUTC = info.AcknowledgedTimeStampUTC;
						notification.LastIncrementTimeStampUTC = info.LastIncrementTimeStampUTC;
					}
				}
			}

			// Events are raised outside the lock; SendEventNotices takes the lock again through
			// NotDismissedCount and HighestPriority.
			if (throwEvent)
				SendEventNotices();
		}

		/// <summary>
		///     Dismiss all from the notification
		/// </summary>
		/// <param name="notification"></param>
		public static void DismissAll(UserNotificationInfo notification)
		{
			lock (_lock)
			{
				if (NotificationList != null)
				{
					var item = NotificationList.FirstOrDefault(n => n.Id == notification.Id);
					if (item != null)
					{
						// Unlike Dismiss, this works on the cached item itself and always raises
						// events afterwards.
						item.DismissAll();
						notification.Acknowledged = true;
						notification.AcknowledgedByContactGuid = item.AcknowledgedByContactGuid;
						notification.AcknowledgedTimeStampUTC = item.AcknowledgedTimeStampUTC;
						notification.LastIncrementTimeStampUTC = item.LastIncrementTimeStampUTC;
                    }
				}
			}

			SendEventNotices();
		}

		///<summary>
		///    Reurns a copy of the current list of notifications.
		/// </summary>
		public static UserNotificationList Snapshot
		{
			get
			{
				UserNotificationList snapShot = null;
				lock (_lock)
				{
					// The clone lets callers enumerate without holding the lock while the
					// background thread swaps the list; null until the list is loaded.
					if (NotificationList != null)
						snapShot = NotificationList.Clone();
				}
				return snapShot;
			}
		}

		public static int Count
		{
			get
			{
				var c = 0;
				lock (_lock)
				{
					if (NotificationList != null)
						c = NotificationList.Count;
				}


				return c;
			}
		}

		/// <summary>
		///     Adds the specified note to the corresponding notification item.
		/// </summary>
		/// <param name="notification"></param>
		/// <param name="note"></param>
		public static void PostComment(UserNotificationInfo notification, string note)
		{
			lock (_lock)
			{
				if (NotificationList != null)
				{
					// The comment text is copied from the caller's object to the cached item
					// before the note is posted, so both hold the same comment.
					var item = NotificationList.FirstOrDefault(n => n.Id == notification.Id);
					if (item != null)
					{
						item.AcknowledgeComment = notification.AcknowledgeComment;
						item.PostComment(note);
					}
				}
			}
		}

		#region Public helpers

		/// <summary>
		///     Starts the background thread that polls for notifications, if it hasn't been started already.
		/// </summary>
		public static void Start()
		{
			// The flag is checked and set without a lock, so Start and Stop should come from one
			// thread.
			if (!_isRunning)
			{
			    _startedTime = DateTime.Now;

                // set up the timer to kick off the monitor
                _timer.AutoReset = false;
                _timer.Interval = INITIAL_DELAY_SECONDS * 1000;
                _timer.Start();

                // Must be true before the thread starts, or MonitorNewNotifications would see
                // false and exit at once.
                _isRunning = true;
                _monitor = new Thread(MonitorNewNotifications)
				{
					Name = "MonitorNewNotifications"
				};
				_monitor.Start();
			}
		}

		/// <summary>
		///     Stops the background thread that polls for notifications, so <see cref="Snapshot" />
		///     won't display any notifications until <see cref="Start" /> is called.
		/// </summary>
		public static void Stop()
		{
            if (!_isRunning)
				return;

            // Cleared before the signal so the woken thread finds false and leaves its loop
            // instead of scanning.
            _isRunning = false;
            _sync.Set();
            // Waits at most 4 seconds; a scan still in progress can outlive this call.
            _monitor.Join(4000);
        }

        #endregion Public Helpers

        #region Private remote polling methods

        /// <summary>
        /// Before the initial delay has passed, an elapsed tick does nothing unless a refresh was
        /// forced.
        /// </summary>
        private static void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // if refreshing the data or if the initial delay has passed since the monitor was started
            if (_forceRefresh || (_startedTime.AddSeconds(INITIAL_DELAY_SECONDS) < DateTime.Now))
            {
                _timer.Stop();

                // Later ticks use the regular polling interval instead of the initial delay.
                _timer.Interval = INTERVAL_SECONDS * 1000;

                // unlock the background thread (and force a run in it)
                _sync.Set();

                // Cleared after the signal so one forced request produces one wake-up.
                _forceRefresh = false;
            }
        }

        #region Event Control

        /// <summary>
		/// Used to lock access to the data
		/// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Marks the notification monitor as in the sync process (used to not recycle the cache list)
        /// </summary>
        private static bool _isInSyncProcess = false;

        /// <summary>
        /// Forces an update to the notification data
        /// </summary>
        /// <param name="force"></param>
        public static void RefreshData(bool force = false)
        {
            try
            {
                lock (_lock)
                {
                    // Clearing the list makes the next scan call UserNotificationList.Get for a
                    // full reload instead of a quick poll.
                    NotificationList = null;
                }
                if (force)
                {
                    // A scan already in progress holds the sync flag, so the background loop is
                    // woken to repeat it rather than starting a second scan on this thread.
                    if (!_isInSyncProcess)
                        ScanForNewNotifications();
                    else
                        // kick the event loop out of the wait it to be nicer on performance when doing many operations
                        _sync.Set();
                }
                else
                {
                    _forceRefresh = true;
                    // Non-forced refreshes are deferred by one second on the timer, so several
                    // calls in a row lead to a single reload.
                    _timer.Interval = 1000; // update one second later
                    _timer.Start();
                }
            }
            catch (Exception ex)
            {
                if (ExceptionOccurred != null)
                    ExceptionOccurred(ex);
            }
		}

        /// <summary>
        /// Checks if any events need to be dispatched
        /// </summary>
        public static void SendEventNotices(bool force = false)
        {
            try
            {
                // Events fire when forced or when the cached value differs from the current one;
                // without a subscriber the cached count is left unchanged, so a later subscriber
                // still gets the change.
                if (force || ((CountChanged != null) && (NotDismissedCount != _count)))
                {
                    _count = NotDismissedCount;
                    // The sender is the calling thread; handlers may be invoked from the
                    // background thread and must marshal to the UI themselves.
                    CountChanged?.Invoke(Thread.CurrentThread, new NotificationCountChangedEventArgs(force, _count));
                }

                if (force || ((PriorityChanged != null) && (HighestPriority != _priority)))
                {
                    // The force flag is boxed and passed as the sender of PriorityChanged.
                    _priority = HighestPriority;
                    if (PriorityChanged != null)
                        PriorityChanged(force, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                if (ExceptionOccurred != null)
                    ExceptionOccurred(ex);
            }
        }
        #endregion Event Control

		/// <summary>
		///     Thread that queries the database for notifications needing processing.
		/// </summary>
		private static void MonitorNewNotifications()
		{
			// Exceptions are reported and the loop continues, so one failed scan does not end
			// polling.
			while (_isRunning)
			{
				try
				{
				    // Wakes on a timer or refresh signal, or after FULL_REFRESH_MINUTES at the
				    // latest, so the loop polls even if the timer stops. Example: 2 * 60 * 1000 =
				    // 120000 ms.
				    _sync.WaitOne(FULL_REFRESH_MINUTES * 60 * 1000); // need to refresh periodically to catch deactivation of notifications and also to maintain connectivity to database

                    // try to scan for notifications at this pass
                    if ((_isRunning) && (!_isInSyncProcess) && (!OfflineMonitor.CurrentlyOffline))
                        ScanForNewNotifications();
				}
				catch (Exception ex)
				{
					if (ExceptionOccurred != null)
						ExceptionOccurred(ex);
				}
			}
		}

		/// <summary>
		///     Scans the database for any changes in new notifications (and updates cache appropriately).
		/// </summary>
		private static void ScanForNewNotifications()
		{
            // A full reload always forces events; a quick poll forces them only when rows were
            // returned or the count moved.
            var dataChanged = false;
		    try
			{
			    // Set without a lock; RefreshData reads it to decide whether to scan on its own
			    // thread.
			    _isInSyncProcess = true;

                // if not offline
                if (!OfflineMonitor.CurrentlyOffline)
                {
                    // synchronized context for adding new item to the notification list
                    lock (_lock)
                    {
                        // check if cached list should be initialized
                        if (NotificationList == null)
                        {
                            // First load after Start or after RefreshData cleared the list; events
                            // then fire only for values that actually changed.
                            NotificationList = UserNotificationList.Get();
                        }
                        // else perform a refresh cycle
                        else
                        {
                            // get the full list again occasionally
                            if ((DateTime.Now - _lastFullRefresh).TotalMinutes > FULL_REFRESH_MINUTES)
                            {
                                // replace NotificationList with the full list in the database to reset cached data
                                NotificationList = UserNotificationList.Get();
                                _lastFullRefresh = DateTime.Now;
                                dataChanged = true;
                            }
                            else // do a quick poll of the database to see if any new data has been added
                            {
                                var oldCount = NotificationList.Count;
                                // GetNew may replace or change the list through the ref argument,
                                // so the count is compared as well as the returned row count.
                                dataChanged = UserNotificationList.GetNew(ref NotificationList) > 0;
                                if (!dataChanged)
                                    dataChanged = oldCount != NotificationList.Count;
                            }
                        }
                    }

                    // Called outside the lock, since it takes the lock again through the count and
                    // priority properties.
                    SendEventNotices(dataChanged);  // force changed events on updates
                }
            }
            catch (Exception ex)
			{
                Trace.Write("Error in NotificationMonitor: " + ex.Message);
                if (ExceptionOccurred != null)
					ExceptionOccurred(ex);
			}
            finally
            {
                // Always rearms the timer for the next interval, even when offline or after an
                // error, so polling continues.
                _isInSyncProcess = false;

                _timer.Interval = INTERVAL_SECONDS * 1000;
                _timer.Start();
            }

		}
		#endregion // Utilities
	}
}
