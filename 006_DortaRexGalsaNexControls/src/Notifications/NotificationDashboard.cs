/*
 * Shows the user's pending notifications in a grid inside a drop-down and lets them dismiss one
 * notice or, after writing a note, dismiss it for everyone. The notification monitor's
 * CountChanged event is marshalled to the UI thread and calls Reload, which rebuilds the rows from
 * the monitor's snapshot. Each row keeps its UserNotificationInfo in a hidden last cell. The click
 * handler and CellFormatting read that object back, and CellFormatting replaces the stored date
 * text with a relative time. While a dismiss is under way, _isInDismissProcess is set so that a
 * Reload running at that moment leaves the rows alone.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    public partial class NotificationDashboard : UserControl
    {
        /// <summary>
        /// True only while a dismiss call to the monitor is running; Reload checks it and skips the
        /// row rebuild.
        /// </summary>
        bool _isInDismissProcess;
        private readonly System.Drawing.Bitmap _yellowBell = Properties.Resources.YellowBell_14x14;
        private readonly System.Drawing.Bitmap _blueBell = Properties.Resources.BlueBell_14x14;
        private readonly System.Drawing.Bitmap _redBell = Properties.Resources.RedBell_14x14;

        /// <summary>
        /// Upper bound on rows Reload adds; unacknowledged notices past this count are not shown.
        /// </summary>
        private const int HowManyNotificationsToShow = 100;

        public NotificationDashboard()
        {
            InitializeComponent();
            // The subscription is made once per instance. The handler ignores events that arrive
            // before this control has a window handle.
            NotificationMonitor.CountChanged += NotificationMonitor_CountChanged;

            if (Objects.EnvironmentInfo.FeatureList != null)
            {
                // Keeps the default designer color when no feature list is loaded.
                BackColor = Objects.EnvironmentInfo.FeatureList.BorderColorDark;
            }
        }

        private void NotificationMonitor_CountChanged(object sender, NotificationCountChangedEventArgs e)
        {
            // BeginInvoke needs a handle, so counts raised before the handle exists are dropped;
            // NotificationDashboard_Load reloads later anyway.
            if (IsHandleCreated)
            {
                NotificationMonitor.NotificationMonitorCountChangeDelegate d =
                   new NotificationMonitor.NotificationMonitorCountChangeDelegate(CountChangedLocal);
                BeginInvoke(d, new object[] { sender, e });
            }
        }

        private void CountChangedLocal(object sender, NotificationCountChangedEventArgs e)
        {
            try
            {
                // Reload can rethrow after tracing. This queued callback discards the exception,
                // so a failed refresh leaves the current rows in place.
                Reload();
            }
            catch(Exception)
            {
            }
        }

        public event EventHandler ShowNotificationConsole;

        private void OpenNotificationConsole_Click(object sender, EventArgs e)
        {
            if (ShowNotificationConsole != null)
            {
                // The console is not opened while offline, even when there are subscribers.
                if (!OfflineMonitor.CurrentlyOffline)
                {
                    ShowNotificationConsole(this, EventArgs.Empty);
                }
            }
        }

        private void dgvNotifications_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes mean a header was clicked, and header clicks are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                var notification = (UserNotificationInfo)dgvNotifications.Rows[e.RowIndex].Cells["notification"].Value;

                // Only the first click on the notice sets the view time; later clicks keep it.
                if (notification.FirstViewedByContactUTC == DateTime.MinValue)
                {
                    notification.FirstViewedByContactUTC = DateTime.UtcNow;
                }

                // Column 3 is colAction, the single-user dismiss icon. Its cells hold null, so the
                // grid draws the column's DismissBell image.
                if (e.ColumnIndex == 3) //dismiss
                {
                    _isInDismissProcess = true;
                    NotificationMonitor.Dismiss(notification, true);
                    _isInDismissProcess = false;
                    // The row is removed directly because the flagged dismiss makes any Reload
                    // running during it leave the rows in place.
                    dgvNotifications.Rows.RemoveAt(e.RowIndex);

                    // Once the last row is gone, the hosting drop-down, if there is one, is
                    // closed.
                    if (dgvNotifications.RowCount == 0)
                    {
                        var dropDown = this.Parent as PictureBoxDropDownControl.DropDownContainer;
                        if (dropDown != null)
                        {
                            dropDown.Close();
                        }
                    }
                }
                else if (e.ColumnIndex == 4)//dismiss all
                {
                    var dropDown = this.Parent as PictureBoxDropDownControl.DropDownContainer;
                    if (dropDown != null)
                    {
                        // Freeze is set for the whole time the modal note dialog is shown and is
                        // cleared in the outer finally, even if the dialog throws.
                        dropDown.Freeze = true;
                    }

                    try
                    {
                        using(var noteform = new NoteForm())
                        {
                            noteform.TopMost = true; //need this since we are freezing the drop down

                            // Nothing is posted or dismissed if the user cancels or leaves the
                            // note blank.
                            if (noteform.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(noteform.Note))
                            {
                                // Builds "[<MMM-dd yy hh:mm tt> <user full name> ]" followed by a
                                // line break and the note, using local time. A leading line break
                                // is added only when the notice already has a comment, so comments
                                // stack one per entry.
                                var acknowlegmentComment = string.Format("{3}[{0:MMM-dd yy hh:mm tt} {1} ]\r\n{2}",
                                    DateTime.Now, UserIdentity.LoggedInUser.FullName, noteform.Note, 
                                    string.IsNullOrWhiteSpace(notification.AcknowledgeComment) ? "" : "\r\n");

                                // The local copy gets the same text that PostComment sends, so the
                                // object in the row stays in step.
                                notification.AcknowledgeComment += acknowlegmentComment;
                                Cursor = Cursors.WaitCursor;

                                try
                                {
                                    _isInDismissProcess = true;
                                    NotificationMonitor.PostComment(notification, acknowlegmentComment);
                                    NotificationMonitor.DismissAll(notification);
                                    // The note dialog's message loop may have run a Reload that
                                    // rebuilt the rows, so the row is found again by its notice.
                                    var row = dgvNotifications.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((UserNotificationInfo)r.Cells["notification"].Value).Id == notification.Id);
                                    if (row != null)
                                        dgvNotifications.Rows.Remove(row);
                                    // After the dismissal is posted, the monitor reloads its data.
                                    // The notice is not brought back because Reload only shows
                                    // unacknowledged notices.
                                    NotificationMonitor.RefreshData(true);
                                    dgvNotifications.Invalidate();
                                }
                                finally
                                {
                                    _isInDismissProcess = false;
                                    Cursor = Cursors.Default;
                                }
                            }

                            // Runs whether or not the dialog was confirmed, so the empty-state
                            // label matches the grid after the dialog closes.
                            lblNoNotifications.Visible = (dgvNotifications.RowCount == 0);
                        }
                    }
                    finally
                    {
                        if (dropDown != null)
                        {
                            dropDown.Freeze = false;
                        }
                    }
                }
            }
        }

        private void dgvNotifications_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                var cell = dgvNotifications.Rows[e.RowIndex].Cells[e.ColumnIndex];

                switch (e.ColumnIndex)
                {
                    case 0:
                        // Column 0 holds the priority bell image. A null value (priority 3) shows
                        // the column's default blue bell.
                        cell.ToolTipText = "Notice priority, Red is a High, Yellow is Medium, and Blue is Low priority.";
                        break;
                    case 1:
                        var notification = dgvNotifications.Rows[e.RowIndex].Cells["notification"].Value as UserNotificationInfo;
                        if (notification == null)
                        {
                            return;
                        }
                        // Replaces the "MMM-dd hh:mm tt" text stored by Reload with the relative
                        // or full time from TimeOfNotification, every time the cell is painted.
                        e.Value = TimeOfNotification(notification.RowTimeStampUTC);
                        cell.ToolTipText = "The Date and Time or Elapsed time since this notice was created.";
                        break;
                    case 3:
                        cell.ToolTipText = "Dismiss this notification from your queue.";
                        break;
                    case 4:
                        cell.ToolTipText = "Dismiss this notification from Everyone's queue that received it. This option will require a Comment to be added.";
                        break;
                }
            }
        }

        public void Reload()
        {
            // Callers on other threads are ignored here rather than marshalled, so they must go
            // through the CountChanged path.
            if(!IsHandleCreated || InvokeRequired)
            {
                return;
            }

            try
            {
                if (dgvNotifications.IsHandleCreated)
                {
                    // When nothing is left undismissed, the old rows stay, and only the
                    // empty-state label is updated below.
                    if (!_isInDismissProcess && NotificationMonitor.NotDismissedCount > 0) //avoid trying to redraw if we have already removed all the rows
                    {
                        dgvNotifications.Rows.Clear();

                        // Notices already acknowledged by anyone are skipped, then at most
                        // HowManyNotificationsToShow are taken in snapshot order.
                        foreach (var notification in NotificationMonitor.Snapshot
                            .Where(n => n.Acknowledged == false) //dont show acknowledged in dismissed queue
                            .Take(HowManyNotificationsToShow)) //limit to the most recent notifications
                        {
                            // Values follow the column order colPriority, colDate, colMessage,
                            // colAction, DismissAll, notification. The hidden sixth cell is what
                            // the click and format handlers cast back.
                            dgvNotifications.Rows.Add(new object[]
                            {
                                GetPriorityImage(notification.Priority),
                                string.Format("{0:MMM-dd hh:mm tt}", notification.RowTimeStampUTC.ToLocalTime()),
                                notification.Message,
                                null, //dismiss icon
                                null, //dismiss all icon
                                notification //hidden cell holding the full notification object
                            });
                        }
                    }

                    if (lblNoNotifications.IsHandleCreated)
                    {
                        lblNoNotifications.Visible = (dgvNotifications.RowCount == 0);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write("NotificationDashboard.Reload Error: " + ex.Message);
                // Traced and rethrown, so a direct caller such as the Load handler sees the
                // failure.
                throw;
            }
        }

        private Bitmap GetPriorityImage(int priority)
        {
            // Priority 2 gets the yellow bell and 3 gets null, so the column's blue default is
            // shown. Every other value, including 1, gets the red bell.
            switch (priority)
            {
                case 2: return _yellowBell;
                case 3: return null;
                default: return _redBell;
            }
        }

        /// <summary>
        /// Show either a time or elapsed time since a given UTC datetime
        /// </summary>
        /// <param name="utcTime"></param>
        /// <returns></returns>
        string TimeOfNotification(DateTime utcTime)
        {
            var timeOfNotice = string.Empty;
            // Compares local times. For example, a notice from 3 days 5 hours ago has Days 3 and
            // shows the elapsed string plus " ago".
            var elapsedTimeSpan = DateTime.Now - utcTime.ToLocalTime();

            // Days truncates, so at 6 days 23 hours the text is still relative, and at exactly 7
            // days it switches to the absolute date.
            if (elapsedTimeSpan.Days >= 7)   //More then 7 days, Display time of notification
            {
                timeOfNotice = utcTime.ToLocalTime().ToString(DateFormat.ShortDateTimeFormat);
            }
            else
            {
                timeOfNotice = OfflineMonitor.GetElapsedTimeString(elapsedTimeSpan);
                timeOfNotice += " ago";
            }

            return timeOfNotice;
        }

        private void NotificationDashboard_Load(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                return;
            }

            // The first fill happens here, once the control has a handle and can pass Reload's
            // handle checks.
            Reload();
        }
    }
}
