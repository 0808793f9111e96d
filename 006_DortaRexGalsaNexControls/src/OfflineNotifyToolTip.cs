/*
 * A balloon-style control that shows sync status and hides itself after a timeout.
 * SetOfflineStatus builds the message text and picks the icon from sync age, pending count, the
 * last error and the pause flag. Show starts a timer that hides the balloon unless the mouse is
 * over it. The View Details link raises DetailsClicked, and the handler can read ErrorMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls
{
    public partial class OfflineNotifyToolTip : UserControl
    {
        System.Timers.Timer _hideDelayTimer = null;
        string _errorMessage;

        public OfflineNotifyToolTip()
        {
            InitializeComponent();
        }

        public void SetOfflineStatus(bool connected, bool isPaused, DateTime lastSyncDateTime, string lastError, int pendingUpdatesCount, out ToolTipIcon toolTipIcon)
        {
            string tipMessage = String.Empty;

            toolTipIcon = ToolTipIcon.Info;

            // Dates in year 2000 or earlier, such as DateTime.MinValue, count as never synced, so
            // no elapsed line is added. The message then begins with a line break.
            if (lastSyncDateTime.Year > 2000)
            {
                TimeSpan ts = DateTime.Now.Subtract(lastSyncDateTime);
                // The icon escalates by age: 45 minutes gives Warning, and 5 hours passes both
                // checks and ends as Error.
                toolTipIcon = ts.TotalMinutes > 30 ? ToolTipIcon.Warning : toolTipIcon;
                toolTipIcon = ts.TotalHours > 4 ? ToolTipIcon.Error : toolTipIcon;
                String elapsedTime = DortaRex.GalsaNex.Objects.Offline.OfflineMonitor.GetElapsedTimeString(ts);
                tipMessage += $"Last Sync {elapsedTime} ago.";
            }

            tipMessage += pendingUpdatesCount == 0 ? "\r\nNo pending items to sync."
                                                   : "\r\n" + pendingUpdatesCount.ToString() + " pending items to sync.";
            if (!String.IsNullOrEmpty(lastError))
            {
                // Any error text forces the Error icon, whatever the sync age.
                toolTipIcon = ToolTipIcon.Error;
                tipMessage += "\r\nError: " + lastError;
            }
            if (isPaused)
            {
                tipMessage += "\r\n Sync Paused";
            }

            _errorMessage = lastError;

            this.lblMessage.Text = tipMessage;

            switch (toolTipIcon)
            {
                case ToolTipIcon.Info:
                    this.picIcon.Image = Properties.Resources.info;
                    break;

                case ToolTipIcon.Warning:
                    this.picIcon.Image = Properties.Resources.Warning;
                    break;

                case ToolTipIcon.Error:
                    picIcon.Image = Properties.Resources.error;
                    break;

                default:
                    break;
            }
        }

        public String Title
        {
            get { return _lblHeadline.Text; }
            set { _lblHeadline.Text = value; }
        }

        public String ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Hides the base Show(). The timer is created once with the first timeout, and its
        /// interval is reset on every call.
        /// </summary>
        new public void Show(int displayTimeout)
        {
            if (_hideDelayTimer == null)
            {
                _hideDelayTimer = new System.Timers.Timer(displayTimeout);
                _hideDelayTimer.Elapsed += _hideDelayTimer_Elapsed;
            }
            base.Show();
            this.BringToFront();
            // Pumps pending messages so the balloon can paint before the timer starts.
            System.Windows.Forms.Application.DoEvents();

            _hideDelayTimer.Interval = displayTimeout;
            _hideDelayTimer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, so the call is re-posted to the
        /// UI thread before touching the control.
        /// </summary>
        private void _hideDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Timers.ElapsedEventHandler(_hideDelayTimer_Elapsed), new object[] { sender, e });
                return;
            }

            _hideDelayTimer.Stop();
            // If the mouse is over the balloon, it stays up and is checked again every 2 seconds
            // until the pointer leaves.
            if (this.RectangleToScreen(new Rectangle(0, 0, this.Width, this.Height)).Contains(Control.MousePosition))
            {
                _hideDelayTimer.Interval = 2 * 1000;
                _hideDelayTimer.Start();
            }
            else
            {
                this.Hide();
            }
        }

        private void lblViewDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (DetailsClicked != null)
            {
                DetailsClicked(this, new EventArgs());
            }
        }

        public event EventHandler DetailsClicked;

        private void lblClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
