/*
 * Shows one reused alerts window that lists the patient reminders currently triggered in
 * ReminderMonitor. Reminder hub events and edits made inside the reminder control cause a reload.
 * A newly triggered reminder reloads at once and plays a sound; the other events reload after a
 * short timer delay. Every reload runs on the UI thread, because calls from other threads are
 * marshalled with Invoke or BeginInvoke before labels or the control are touched. When the user
 * closes the window it is only hidden, so the instance from CurrentInstance and its hub
 * subscriptions stay alive until it is disposed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Forms
{
    public partial class RemindersDlg : SkinnedFormBase
    {
        #region Member Variables

        /// <summary>
        /// Single shared instance, handed out by CurrentInstance. Closing by the user hides the window
        /// instead of disposing it, so the same instance is reused.
        /// </summary>
        private static RemindersDlg _currentInstance = null;
        /// <summary>
        /// Created on first use by DelayRefresh and reused afterwards; its Elapsed event is raised
        /// on a thread-pool thread, which is why the handler marshals back to the form.
        /// </summary>
        private System.Timers.Timer _delayRefreshTimer;
        /// <summary>
        /// Matches the parameterless RefreshReminders overload so that overload can be passed to
        /// Invoke and BeginInvoke.
        /// </summary>
        private delegate void RefreshRemindersDelegate();

        #endregion Member Variables

        #region Constructor

        public RemindersDlg() : base()
        {
            InitializeComponent();

            // The hub events can be raised from any thread; each handler below either marshals to
            // the UI thread or defers the work through the delay timer.
            ReminderEventHub.ReminderTriggered += ReminderEventHub_ReminderTriggered;
            ReminderEventHub.ReminderCleared += ReminderEventHub_ReminderCleared;
            ReminderEventHub.RemindersRefreshed += ReminderEventHub_RemindersRefreshed;
            patientRemindersControl1.RemindersChanged += patientRemindersControl1_RemindersChanged;
            patientRemindersControl1.NeedToOpenMedPassEventHandler += patientRemindersControl1_NeedToOpenMedPass;
            patientRemindersControl1.NeedToGoToShiftChange += OnNeedToGoToShiftChange;

            // Loads the list before the window is ever shown, so the check below sees the current
            // reminder count.
            RefreshReminders();

            try
            {
                // Plays the sound only when at least one reminder was loaded; with no cart
                // selected, Reminders is set to null and no sound plays.
                if (patientRemindersControl1.Reminders != null && patientRemindersControl1.Reminders.Count > 0)
                {
                    string dir = Application.StartupPath;
                    // FileMode.Open throws when reminder.wav is absent from the startup folder;
                    // the catch below swallows that.
                    using (System.IO.FileStream strm = new System.IO.FileStream(System.IO.Path.Combine(dir, "reminder.wav"), System.IO.FileMode.Open))
                    {
                        using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(strm))
                        {
                            // Loaded before the stream is closed; Mono's Play reads it later on a worker.
                            player.Load();
                            player.Play();
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Playing a Sound is the lowest priority - drop these exceptions
            }
        }

        /// <summary>
        /// Any exception other than BiometricException propagates out of the control's event.
        /// </summary>
        private void patientRemindersControl1_NeedToOpenMedPass(PatientReminder reminder)
        {
            try
            {
                MainForm.CurrentInstance.NeedToOpenMedPass(reminder);
            }
            catch (Objects.Business.Biometrics.BiometricException)
            {
                //cancel popup or wrong thumb. Don't do anything.
                return; // otherwise, this form closes making the list empty without taking action.
            }

            // Close raised from code also reports CloseReason.UserClosing, so
            // RemindersDlg_FormClosing hides this window rather than disposing it.
            this.Close();
        }

        private void OnNeedToGoToShiftChange(PatientReminder reminder)
        {
            MainForm.CurrentInstance.ShowShiftChange(reminder.PatientGuid);
            this.Close();
        }


        #endregion Constructor

        #region Event Handlers
        /// <summary>
        /// Setting Interval on a running System.Timers.Timer resets its countdown, so the latest
        /// call decides when the reload happens. For example, a clear at t=0 (2000 ms) followed by
        /// a hub refresh at t=500 (1000 ms) reloads at t=1500.
        /// </summary>
        private void DelayRefresh(int milliseconds)
        {
            if (_delayRefreshTimer == null)
            {
                _delayRefreshTimer = new System.Timers.Timer();
                _delayRefreshTimer.Elapsed += _delayRefreshTimer_Elapsed;
            }
            _delayRefreshTimer.Interval = milliseconds;
            _delayRefreshTimer.Start();
        }

        void _delayRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stops the timer first because AutoReset is on by default and the timer would
            // otherwise keep firing.
            _delayRefreshTimer.Stop();

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the reload without blocking the timer thread; it needs the
                // window handle, which CurrentInstance forces into existence.
                this.BeginInvoke(new RefreshRemindersDelegate(RefreshReminders));
            }
            else
            {
                RefreshReminders(false);
            }
        }

        void ReminderEventHub_ReminderCleared(object sender, EventArgs e)
        {
            // A cleared reminder or a change in the control waits 2000 ms; a hub refresh waits
            // 1000 ms.
            DelayRefresh(2000);
        }

        void patientRemindersControl1_RemindersChanged(object sender, System.EventArgs e)
        {
            DelayRefresh(2000);
        }

        void ReminderEventHub_RemindersRefreshed(object sender, EventArgs e)
        {
            DelayRefresh(1000);
        }

        /// <summary>
        /// Refreshes the list and shows
        /// </summary>
        private void RefreshReminders()
        {
            // Invoke blocks the calling thread until the UI thread has finished the reload; the
            // constructor's call is already on the UI thread and takes the direct path.
            if (this.InvokeRequired)
            {
                this.Invoke(new RefreshRemindersDelegate(RefreshReminders));
            }
            else
            {
                RefreshReminders(false);
            }
        }

        /// <summary>
        /// Show the screen but refresh reason first
        /// </summary>
        public new void Show()
        {
            // Reloads synchronously before showing. Because this hides Form.Show with new, a call
            // made through a base-typed reference skips the reload.
            this.RefreshReminders(false);
            base.Show();
        }

        /// <summary>
        /// With throwExceptions false, a failure is shown in an error dialog; with true it is
        /// rethrown. Either way the cursor and refresh button are restored first.
        /// </summary>
        private void RefreshReminders(bool throwExceptions)
        {
            try
            {
                if (!ReminderMonitor.IsCartSelected())
                {
                    // No cart means nothing to load, so the list is emptied and the refresh button
                    // stays disabled until a later reload finds a cart.
                    lblAlertsTitle.Text = "Please Select a Cart to see reminders";
                    this.patientRemindersControl1.Reminders = null;
                    lblTimeframe.Text = string.Empty;
                    this.btnRefresh.Enabled = false;
                    return;
                }

                lblAlertsTitle.Text = "Loading ...";
                if (ReminderMonitor.CurrentReminders != null)
                {
                    // Builds the displayed list from the triggered reminders, looked up against
                    // the full CurrentReminders set.
                    var unsorted = PatientReminders.GetReminders(ReminderMonitor.CurrentReminders.TriggeredReminders(), ReminderMonitor.CurrentReminders);
                    this.patientRemindersControl1.Reminders = unsorted;

                    this.Caption = "Alerts";

                    // The count comes from TriggeredRemindersCount; for example, 3 gives "3 Active
                    // Alerts".
                    this.lblAlertsTitle.Text = ReminderMonitor.CurrentReminders.TriggeredRemindersCount + " Active Alerts";

                    // Left empty when the monitor has no last time frame.
                    lblTimeframe.Text = !ReminderMonitor.LastTimeFrame.HasValue ? string.Empty : "Alerts " +
                                                            ReminderMonitor.LastTimeFrame.Description();

                }
                else
                {
                    // The title keeps the "Loading ..." text set above in this branch.
                    this.patientRemindersControl1.Reminders = null;
                    lblTimeframe.Text = string.Empty;
                }
                // Undoes the wait cursor and disabled button that btnRefresh_Click sets.
                this.Cursor = Cursors.Default;
                this.btnRefresh.Enabled = true;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                this.btnRefresh.Enabled = true;
                if (throwExceptions)
                    throw ex;
                else
                    ExceptionDialog.DisplayException(ex, this);
            }

        }

        private void ReminderEventHub_ReminderTriggered(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // ShowRemindersDelegate is declared in DortaRex.GalsaNex and matches
                // RefreshAndShowReminders.
                ShowRemindersDelegate s = new ShowRemindersDelegate(RefreshAndShowReminders);
                try
                {
                    this.BeginInvoke(s);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                RefreshAndShowReminders();
            }
        }

        /// <summary>
        /// Reloads the list and plays reminder.wav; it does not make the window visible.
        /// </summary>
        public void RefreshAndShowReminders()
        {
            RefreshReminders();
            try
            {
                var path = Application.StartupPath;
                // Opens the sound read-only with shared read access, so another reader of the same
                // file does not make it fail.
                using (var strm = new System.IO.FileStream(System.IO.Path.Combine(path, "reminder.wav"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                using (var player = new System.Media.SoundPlayer(strm))
                {
                    // Loaded before the stream is closed; Mono's Play reads it later on a worker.
                    player.Load();
                    player.Play();
                }
            }
            catch (Exception)
            {
                //Playing sound is the lowest priority, ignore
            }
        }

        #endregion Event Handlers

        #region Public Properties


        /// <summary>
        /// Creates a new dialog when there is none or the old one is disposed. It sets the main
        /// form as owner when one exists and forces handle creation, so cross-thread BeginInvoke
        /// works before the window is ever shown.
        /// </summary>
        public static RemindersDlg CurrentInstance
        {
            get
            {
                try
                {
                    if (_currentInstance == null || _currentInstance.IsDisposed)
                    {
                        _currentInstance = new RemindersDlg();
                        if (MainForm.CurrentInstance != null) // Checks are done to make sure the developers are able to open controls w/o loading the whole GalsaNex
                            _currentInstance.Owner = MainForm.CurrentInstance;
                        // Reading Handle creates the native window now; without it, InvokeRequired
                        // and BeginInvoke would not work for a dialog that has never been shown.
                        IntPtr testPtr = _currentInstance.Handle;
                    }
                    return _currentInstance;
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
        }
        #endregion Public Properties

        private void RemindersDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only user closes are turned into a hide; other reasons, such as application exit or
            // the owner closing, let the form close and be disposed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Only asks the monitor to reload and disables the button. The list and button are updated
        /// the next time RefreshReminders runs, for example from the RemindersRefreshed handler.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ReminderMonitor.RefreshNow();
            btnRefresh.Enabled = false;
        }
    }
}
