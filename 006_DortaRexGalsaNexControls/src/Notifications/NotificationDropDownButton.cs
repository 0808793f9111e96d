/*
 * Shows a bell picture-box button that drops down a notification dashboard and draws a colored
 * count bubble over itself. Notification monitor events are subscribed only in StartMonitoring and
 * are all removed when the control is disposed. The monitor's count is marshalled to the UI thread
 * into NotificationCount, and its highest priority goes into NotificationPriority. Both setters
 * repaint, and OnPaint picks the bubble color from the priority. The dashboard's request to open
 * the notification console closes the drop-down and is raised again with this button as the
 * sender.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    public partial class NotificationDropDownButton : PictureBoxDropDownControl
    {
        NotificationDashboardEx _notificationDashboard;
        int _notificationCount;
        /// <summary>
        /// Starts at 1, which OnPaint draws as a red bubble until the monitor reports a priority.
        /// </summary>
        int _highestPriority = 1;

        public NotificationDropDownButton()
        {
            InitializeComponent();

            _notificationDashboard = new NotificationDashboardEx();
            _notificationDashboard.ShowNotificationConsole += onShowNotificationConsole;

            // Hosts the dashboard as the drop-down content. Its ShowNotificationConsole handler is
            // wired first.
            InitializeDropDown(_notificationDashboard);
            DropStateChanged += DropState_Changed;
            OfflineMonitor.ConnectionStateChanged += OfflineMonitor_ConnectionStateChanged;
            // Unsubscribing on dispose keeps the static monitors from calling into a disposed
            // control.
            Disposed += NotificationDropDownButton_Disposed;
        }

        private void NotificationDropDownButton_Disposed(object sender, EventArgs e)
        {
            OfflineMonitor.ConnectionStateChanged -= OfflineMonitor_ConnectionStateChanged;
            // Removing a new delegate for the same target and method detaches the handler added in
            // StartMonitoring; delegate equality makes this work.
            NotificationMonitor.CountChanged -= new NotificationMonitor.NotificationMonitorCountChangeDelegate(NotificationMonitor_CountChanged);
            NotificationMonitor.PriorityChanged -= new EventHandler(NotificationMonitor_PriorityChanged);
            NotificationMonitor.ExceptionOccurred -= NotificationMonitor_ExceptionOccurred;
        }

        public void Initialize()
        {
            // Hides the button while offline; ConnectionStateChanged then keeps visibility in step
            // with the connection.
            Visible = !OfflineMonitor.CurrentlyOffline;
        }

        void OfflineMonitor_ConnectionStateChanged(Objects.Offline.OfflineMonitor sender, bool connected)
        {
            if (InvokeRequired)
            {
                Objects.Offline.OfflineMonitor.ConnectionStateChangedEventHandler del = OfflineMonitor_ConnectionStateChanged;
                // Re-enters this same handler on the UI thread, where InvokeRequired is false and
                // Visible is set.
                BeginInvoke(del, new object[] { sender, connected });
                return;
            }

            Visible = connected;
        }

        /// <summary>
        /// This gets called when the notification monitor changes priority
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NotificationMonitor_PriorityChanged(object sender, EventArgs e)
        {
            // The value is stored directly and repainted, with no thread check in this handler.
            NotificationPriority = NotificationMonitor.HighestPriority;
        }

        /// <summary>
        /// This event gets fired by the notification monitor, which get call from many places
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NotificationMonitor_CountChanged(object sender, NotificationCountChangedEventArgs e)
        {
            NotificationMonitor.NotificationMonitorCountChangeDelegate d =
                new NotificationMonitor.NotificationMonitorCountChangeDelegate(onCountChanged);
            // Always queued through BeginInvoke, so the button needs a window handle when the
            // monitor raises this event.
            BeginInvoke(d, new object[] { sender, e });
        }

        private void onCountChanged(object sender, NotificationCountChangedEventArgs e)
        {
            // The setter repaints only when the count actually differs.
            NotificationCount = e.Count;
        }

        void onShowNotificationConsole(object sender, EventArgs e)
        {
            // The drop-down is closed before the console request is passed on, even if nothing
            // subscribes to it.
            CloseDropDown();

            if (ShowNotificationConsole != null)
            {
                ShowNotificationConsole(this, EventArgs.Empty);
            }
        }

        void NotificationMonitor_ExceptionOccurred(Exception e)
        {
            Trace.Write("Error #138 in NotificationDropDownButton: " + e.Message);
        }

        private void DropState_Changed(eDropDownState state)
        {
            switch(state)
            {
                // On closing, the transparent background is restored. Dropping sets it to match
                // the dashboard so the button blends with the open panel.
                case eDropDownState.Closing: BackColor = Color.Transparent;
                    break;
                case eDropDownState.Dropping:
                    {
                        var originalCursor = Cursor;
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            BackColor = _notificationDashboard.BackColor;
                            // When nothing undismissed is cached, a refresh is forced before
                            // showing so the panel is not shown empty unnecessarily.
                            if (NotificationMonitor.NotDismissedCount == 0)
                            {
                                NotificationMonitor.RefreshData(true);
                            }
                        }
                        catch
                        {
                            Cursor = originalCursor;
                            throw;
                        }
                        finally
                        {
                            Cursor = originalCursor;
                        }
                    }

                    break;
            }

            // Runs for every drop state, so the background change is always repainted.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                // No bubble is drawn when the count is zero or negative.
                if (NotificationCount > 0)
                {
                    var location = new PointF(Image.Width - 8, Image.Height - 13);
                    var bubbleColor = Color.Red;
                    var textColor = Color.White;

                    switch (NotificationCount.ToString().Length)
                    {
                        case 1:
                            location.X -= 2;
                            break;
                        case 2:
                            location.X -= 4;
                            break;
                        case 3:
                            location.X -= 8;
                            break;
                    }

                    // Priority 2 gives a gold bubble with black text, and 3 gives blue with white.
                    // Any other value keeps the red bubble with white text.
                    switch (NotificationPriority)
                    {
                        case 2:
                            bubbleColor = Color.Gold;
                            textColor = Color.Black;
                            break;
                        case 3:
                            bubbleColor = Color.Blue;
                            textColor = Color.White;
                            break;
                    }

                    ControlsCommon.DrawTextBubble(pe.Graphics, NotificationCount.ToString(),
                        bubbleColor, textColor, new Rectangle(new Point(0, 0), this.Size));
                }
            }
            catch (Exception ex)
            {
                // Paint failures are traced rather than thrown, so a bad bubble draw does not
                // break the form's painting.
                NotificationMonitor_ExceptionOccurred(ex);
            }
        }

        [Browsable(false)]
        public int NotificationCount
        {
            get { return _notificationCount; }
            set
            {
                if (value != _notificationCount)
                {
                    _notificationCount = value;
                    Invalidate();
                }
            }
        }       

        [Browsable(false)]
        public int NotificationPriority
        {
            get { return _highestPriority; }
            set
            {
                // Unlike NotificationCount, this repaints on every set, even when the value is
                // unchanged.
                _highestPriority = value;
                Invalidate();
            }
        }

        public void StartMonitoring()
        {
            // Shows the button without checking the offline state, unlike Initialize.
            Visible = true;

            NotificationMonitor.CountChanged += new NotificationMonitor.NotificationMonitorCountChangeDelegate(NotificationMonitor_CountChanged);
            NotificationMonitor.PriorityChanged += new EventHandler(NotificationMonitor_PriorityChanged);
            NotificationMonitor.ExceptionOccurred += NotificationMonitor_ExceptionOccurred;

            // Started after the handlers are attached, so counts raised as soon as the monitor
            // starts reach this button.
            NotificationMonitor.Start();
        }

        public event EventHandler ShowNotificationConsole;
    }
}
