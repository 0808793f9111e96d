using System;
using System.Diagnostics;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Threading;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Business
{

	public static class ReminderMonitor
	{

        public delegate void ExceptionOccurredEventHandler(Exception e);
        public static event ExceptionOccurredEventHandler ExceptionOccurred;

        #region Private Fields
        /// <summary>
        /// Volatile because the monitor thread replaces the list while UI and timer threads read
        /// it; null means stopped or not yet loaded.
        /// </summary>
        static private volatile TreatmentReminders _currentReminders = null;
        static private Thread _monitor;
		static readonly private System.Timers.Timer Timer;
        static private volatile bool _running = false;
		static readonly private AutoResetEvent Sync = new System.Threading.AutoResetEvent(false);
		#endregion

		#region Constants

		//only reload reminders every 2 hours...otherwise keep using same list
		private const int HoursToDBRefresh = 2;

		#endregion

		#region Local Variables
		static private DateTime _nextDBRefresh = DateTime.MaxValue;
		static private DateTime _delayRefreshDateTime = DateTime.MaxValue;

		static private AssistedLivingCenter _alc;
		static private Guid _medCartGuid;
		static private Guid _treatmentCartGuid;
		static private Guid _adlCartGuid;

		static private volatile bool _suppressReminderEvents = false;
		#endregion

		#region Static Constructor
		static ReminderMonitor()
		{
            if (Timer == null)
            {
                Timer = new System.Timers.Timer();
                Timer.Elapsed += new ElapsedEventHandler(TimerElapsed);
            }
        }
		#endregion

		#region Public Methods

		static public DortaRex.GalsaNex.Objects.Business.TreatmentReminders CurrentReminders
		{
			get {return _currentReminders;}
		}

		static public Guid MedCartGuid
		{
			get {return _medCartGuid;}
		}

		static public Guid TreatmentCartGuid
		{
			get { return _treatmentCartGuid; }
		}

		static private DateTime? _lastRefreshTime = null;
		static public DateTime? LastRefreshTime
		{
			get { return _lastRefreshTime; }
		}
		static private ReminderTimeFrame? _lastTimeFrame = null;
		static public ReminderTimeFrame? LastTimeFrame
		{
			get { return _lastTimeFrame; }
		}


		#region Monitor Controls

		static public void Start(AssistedLivingCenter alc, Guid cartGuid, Guid treatmentCartGuid, Guid adlCartGuid, int initialDelaySeconds = 10)
		{
			_alc = alc;
			// Each cart is kept only if the signed-in user holds the matching reminder right;
			// Guid.Empty marks a cart as not monitored.
			_medCartGuid = (Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordMedications)) ? cartGuid : Guid.Empty;
			_treatmentCartGuid = (Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordTreatments)) ? treatmentCartGuid : Guid.Empty;
			_adlCartGuid = (Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordADLs)) ? adlCartGuid : Guid.Empty;
            if (IsCartSelected())
            {
                Start(initialDelaySeconds);
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// Does nothing if already running, so repeated ChangeCart calls never create a second
        /// monitor thread.
        /// </summary>
        static private void Start(int? initialDelaySeconds = null)
		{
			//don't start it if its all ready running!
			if (!_running)
			{
				//start timer object for initial scan
				Timer.AutoReset = false;
				// One-shot first wake; Start(int) defaults to 10 seconds, while the private
				// overload used by ChangeCart defaults to 1 second.
				Timer.Interval = 1000 * (initialDelaySeconds ?? 1);
				Timer.Start();

				//Start monitor thread
				_running = true;
				_monitor = new Thread(new ThreadStart(MonitorReminders));
				_monitor.Name = "MonitorReminders";
				_monitor.Start();

                // Null until the first scan records its time.
                _lastRefreshTime = null;
			}
		}

		static public bool IsCartSelected()
		{
			return _medCartGuid != Guid.Empty || _treatmentCartGuid != Guid.Empty || _adlCartGuid != Guid.Empty;
        }

		#endregion


		#region Control Activities
		static public void UpdateFacility(AssistedLivingCenter alc)
		{
			_alc = alc;
		}

		static public void ChangeCart(Guid medCartGuid, Guid treatmentCartGuid, Guid adlCartGuid)
        {
			_medCartGuid = medCartGuid;
			_treatmentCartGuid = treatmentCartGuid;
			_adlCartGuid = adlCartGuid;
            if (IsCartSelected())
            {
                Start();
            }
            else
            {
                Stop();
            }
            // Forces a database load for the new carts; after Stop this only signals a thread that
            // has already exited.
            RefreshNow();
		}

		static public void Stop()
		{

            //if running, then flag for termination and wait for thread to return
			if (_running)
			{
				// Carts are cleared so IsCartSelected reports false after a stop.
				_medCartGuid = Guid.Empty;
				_treatmentCartGuid = Guid.Empty;
				_adlCartGuid = Guid.Empty;
                if (_currentReminders != null)
                {
                    _currentReminders.Clear();
                }
                // Listeners are told of the refresh before the list is set to null, so they see an
                // emptied list rather than no list.
                ReminderEventHub.OnRemindersRefreshed(null, new EventArgs());
                _currentReminders = null;
                _running = false;

				// Wakes the thread so it sees _running is false and exits; Join gives it up to 5
				// seconds.
				Sync.Set();
				_monitor.Join(5000);
			}
		}

		static public void RecalcTimes()
		{
			//if running, then signal a rescan
			if (_running)
			{
				//set flag that this is a forced refresh by a user action
				_suppressReminderEvents = true;

				Sync.Set();
			}
		}

		static public void RefreshNow()
		{
			//set next refresh time to now
			_nextDBRefresh = DateTime.Now;

			
			//signal sync object to continue...so thread will go run query against DB
			Sync.Set();
		}

		public static void RefreshDelayed(int delaySeconds)
		{
			//set next refresh time to now
			_nextDBRefresh = DateTime.Now;

			// Both markers make the next scan reload from the database, but the wake comes from
			// the delay timer after delaySeconds.
			DelayScan(delaySeconds);
		}
		#endregion

		#region Event Methods
		static public void RemoveReminder(string uniqueId)
		{
			//ensure monitoring is running before we try to remove it
			if (_running)
			{
				if (_currentReminders != null && _currentReminders.Remove(uniqueId))
                {
					Trace.WriteLine("Alerts Left: " + _currentReminders.Count.ToString());
					// Postpones a reload by 5 minutes after each cleared reminder, so a user
					// working through the list is not interrupted by a refresh.
					DelayScan(300);
					ReminderEventHub.OnReminderCleared(null, new EventArgs());
				}
				else
                {
					Trace.WriteLine("Alert not Found!");
				}
			}
		}
		#endregion

		#region Thread Methods
		static private void MonitorReminders()
		{
			//loop through until told to stop
			while (_running)
			{
                try
				{
					//wait until something wakes us up
					Sync.WaitOne();
					if (_running)
					{
						ScanSchedule();
					}
				}
				catch(Exception e)
                {
					if (ExceptionOccurred != null)
					{
						ExceptionOccurred(e);
					}
					else
					{
						// Without a subscriber, the exception ends the monitor thread.
						throw e;
					}
				}
			}
		}

		static private void TimerElapsed(object sender, ElapsedEventArgs e)
		{
			// The timer is one-shot; SetNextWake rearms it after each scan.
			Timer.Stop();

			//signal sync object to continue...so thread will go run query against DB
			Sync.Set();
		}
		#endregion


		#region Retrieve Reminders and Display
		static System.Timers.Timer _delayScanTimer = null;
		static private void DelayScan(int seconds)
		{
			//ALL METHODS RUNNING ON THREADS SHOULD THROW LOCALLY NOT TO UI

			//Allert use to delay scanning so user can process messages
			if (_delayScanTimer == null)
			{
				_delayScanTimer = new System.Timers.Timer();
				_delayScanTimer.Elapsed += new ElapsedEventHandler(DelayScanTimerElapsed);
			}

			_delayRefreshDateTime = DateTime.Now.AddSeconds(seconds);
			// Each call restarts the single shared delay timer, so only the latest delay is
			// pending.
			_delayScanTimer.Interval = seconds*1000;
			_delayScanTimer.Start();
		}

		static private void DelayScanTimerElapsed(object sender, ElapsedEventArgs e)
		{
			//ALL METHODS RUNNING ON THREADS SHOULD THROW LOCALLY NOT TO UI
			_delayScanTimer.Stop();

			//signal sync object to continue...so thread will go run query against DB
			Sync.Set();
		}

		static private void ScanSchedule()
		{
			try
			{
				_lastRefreshTime = DateTime.Now;

				// A scan started by RecalcTimes skips the triggered event but can still raise
				// RemindersCleared below.
				if (_suppressReminderEvents)
					Console.WriteLine("Forced Scan of Reminders due to user action.");
				else
					Console.WriteLine("Scanning Reminders...");

				//check to see if database refresh is needed or if we are re-using current list of reminders
				bool dbRefreshNeeded = (_nextDBRefresh <= DateTime.Now || _delayRefreshDateTime <= DateTime.Now);

				bool wasReminderNull = false;

				//only refresh from DB if refresh time passed...otherwise just udpate timer intervals to show correct overdue amounts
				if (_currentReminders == null || dbRefreshNeeded)
				{
					// Set before the query so a failed load is not retried on every wake; the next
					// attempt comes at the 2-hour mark or on an explicit refresh.
					_nextDBRefresh = DateTime.Now.AddHours(HoursToDBRefresh);
					wasReminderNull = _currentReminders == null;

					//try it up to three times
					for (int tries = 1; tries <= 3; tries++)
                    {
						try
						{
							//get cart reminders for the current time frame

							ReminderTimeFrame timeFrame = ReminderTimeFrame.Create(DateTime.Now);
							_currentReminders = _alc.GetCartReminders(_medCartGuid, _treatmentCartGuid, _adlCartGuid,
								timeFrame.Begin, timeFrame.End,
								EnvironmentInfo.CurrentFacility.BehaviorEnabled, EnvironmentInfo.CurrentFacility.TrackADL,
								EnvironmentInfo.FeatureList.PatientStockCheckAlerts);

							//Filter out reminders based on:
							//   location restrictions
							//   out of facility patients
							_alc.FilterRemindersByRestrictionAndOOFPatients(_currentReminders, timeFrame.Begin, timeFrame.End);

							_lastTimeFrame = timeFrame;

							break;
						}
						catch(Exception ex)
                        {
							Console.WriteLine("Error: " + ex);
							if (tries >= 3)
                            {
								throw ex;
                            }
							else
                            {
								Thread.Sleep(5000);
							}
                        }
					}

                    //let UI know
                    ReminderEventHub.OnRemindersRefreshed(null, new EventArgs());

					// Clears any pending delayed refresh, since this load has already satisfied
					// it.
					_delayRefreshDateTime = DateTime.MaxValue;
				}

				var reminders = _currentReminders;
				//now signal UI from trigger of timer....forced by changed or scan interval has passed
				//only do when dictate or when not scanning for delayed times
				if (!_suppressReminderEvents)
				{
					// The second clause repeats the first, so both tests reduce to
					// !dbRefreshNeeded: events fire only on scans that reused the cached list, not
					// on a scan that just reloaded from the database.
					if (!dbRefreshNeeded || (!dbRefreshNeeded && wasReminderNull))
					{
						//raise event only if some reminders to scan for
						if (reminders != null && reminders.TriggeredRemindersCount > 0)
						{
							ReminderEventHub.OnReminderTriggered(null, new EventArgs());
						}
					}
				}
				if (!dbRefreshNeeded || (!dbRefreshNeeded && wasReminderNull))
				{
					//but didn't clear them....let UI know
					if (reminders != null && reminders.TriggeredRemindersCount == 0)
					{
						ReminderEventHub.OnRemindersCleared(null, new EventArgs());
					}
				}
			}
			finally
			{

				SetNextWake();

				// Reset in finally so a failed forced scan does not keep suppressing events on
				// later scans.
				_suppressReminderEvents = false;
			}
		}

		static private void SetNextWake()
		{
			//next scheduled event will be when an alert is to trigger or when we need to refresh the database
			DateTime timeNextScan = DateTime.Now;
			try
			{
				// Null-conditional since a reload can fail on first load and leave the list null.
				var rtn = _currentReminders?.NextReminderToTrigger();
                if (rtn != null)
                {

					timeNextScan = rtn.ReminderTime;
					//need to make sure that it doesn't go beyond the time when we need to refresh the db
					timeNextScan = (timeNextScan < _nextDBRefresh ? timeNextScan : _nextDBRefresh);

				}
				else
                {
					//if no more in the current list, set fo nre refresh time
					timeNextScan = _nextDBRefresh;
				}

				//to ensure windows won't play when the med logger opens, set sound time for X minutes from now
				//don't want to wake it up when app opens and closed in same minute mark with finished reminders
				//and then again when DB is refreshed...so need to delay it so it plays alone
				//not when on 00 or above 55 (last 5 minutes of hour) so that the sound doesn't beat the scheduled
				//update time of the remidners (which are at 00 of the hour)
				if (timeNextScan.Minute == 0 || timeNextScan.Minute > 55)
				{
					// Add a random number of milliseconds between 1 and 3 minutes so that not all users sync at the same time
					// so not to overwhelm the server, lolz
					System.Random rand = new Random();
					// Jitter of up to 180000 ms (3 minutes) when the target falls on minute 00 or
					// 56-59, so many terminals do not hit the database together at the top of the
					// hour.
					timeNextScan = timeNextScan.AddMilliseconds(rand.Next(1, 180000));
				}

				// Interval is floored at 10 seconds, so a reminder already past due, or a refresh
				// time in the past, still waits 10 seconds instead of firing at once and spinning
				// the thread.
				Timer.Interval = Math.Max( timeNextScan.Subtract(DateTime.Now).TotalMilliseconds, 10000);
				Timer.Start();

				Console.WriteLine("Scanning Reminders Completed. Next Scheduled Scan: " + timeNextScan);
			}
            catch (Exception e)
            {
				Console.WriteLine("Error ReminderMonitor.SetNextWake(): " + e.Message);
				// Fallback if scheduling failed: wake at the next database refresh, still floored
				// at 10 seconds, so the monitor thread is never left waiting without a timer.
				Timer.Interval = Math.Max(_nextDBRefresh.Subtract(DateTime.Now).TotalMilliseconds, 10000);
				Timer.Start();
			}
        }

		#endregion

		#endregion
	}

	/// <summary>
	/// Each raiser calls handlers one by one and swallows their exceptions, so one failing
	/// subscriber neither stops the others nor reaches the monitor thread.
	/// </summary>
	public static class ReminderEventHub
	{

        static EventHandler _reminderTriggered;
        static public event EventHandler ReminderTriggered
        {
            add { _reminderTriggered += value; }
            remove { _reminderTriggered -= value; }
        }
        static public void OnReminderTriggered(object sender, EventArgs ea)
        {
            if (_reminderTriggered != null)
            {
                try
                {
                    var AL = _reminderTriggered.GetInvocationList();
                    foreach (EventHandler evh in AL)
                    {
                        try
                        {
                            evh(sender, ea);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        static EventHandler _remindersCleared;
        static public event EventHandler RemindersCleared
        {
            add { _remindersCleared += value; }
            remove { _remindersCleared -= value; }
        }
        static public void OnRemindersCleared(object sender, EventArgs ea)
        {
            if (_remindersCleared != null)
            {
                try
                {
                    var AL = _remindersCleared.GetInvocationList();
                    foreach (EventHandler evh in AL)
                    {
                        try
                        {
                            evh(sender, ea);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        static EventHandler _reminderCleared;
        static public event EventHandler ReminderCleared
        {
            add { _reminderCleared += value; }
            remove { _reminderCleared -= value; }
        }
        static public void OnReminderCleared(object sender, EventArgs ea)
        {
            if (_reminderCleared != null)
            {
                try
                {
                    var AL = _reminderCleared.GetInvocationList();
                    foreach (EventHandler evh in AL)
                    {
                        try
                        {
                            evh(sender, ea);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        static EventHandler _remindersRefreshed;
        static public event EventHandler RemindersRefreshed
        {
            add { _remindersRefreshed += value; }
            remove { _remindersRefreshed -= value; }
        }
        static public void OnRemindersRefreshed(object sender, EventArgs ea)
        {
			if (_remindersRefreshed != null)
			{
                try
				{
					var AL = _remindersRefreshed.GetInvocationList();
					foreach (EventHandler evh in AL)
                    {
                        try
						{
							evh(sender, ea);
						}
						catch
                        {
						}
					}
				}
				catch
                {
				}
			}
        }
    }
}
