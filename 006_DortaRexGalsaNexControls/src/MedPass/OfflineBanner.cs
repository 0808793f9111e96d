/*
 * A status strip showing how long ago an offline monitor last synchronized and how many updates
 * are waiting. Assigning Monitor starts a 10-second refresh timer once and draws the status
 * straight away; each tick redraws from the same monitor. The strip collapses to zero height when
 * there is nothing to warn about, and its link opens the offline details window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class OfflineBanner : Base
    {
        private Timer _refreshTimer;
        private OfflineMonitor _monitor;

        public OfflineBanner()
        {
            InitializeComponent();
        }

        public OfflineMonitor Monitor
        {
            get
            {
                return _monitor;
            }
            set
            {
                // Assigning null keeps the timer running, and ticks then skip redrawing. The timer
                // is created only on the first non-null assignment, so reassigning never adds a
                // second Tick handler.
                _monitor = value;
                if (_monitor != null)
                {
                    if (_refreshTimer == null)
                    {
                        _refreshTimer = new Timer();
                        _refreshTimer.Interval = 10000;
                        _refreshTimer.Tick += new EventHandler(_refreshTimer_Tick);
                        _refreshTimer.Enabled = true;
                    }
                    DisplayOfflineStatus(_monitor);
                }
            }
        }

        /// <summary>
        /// For example, connected with a sync 2 hours ago puts the 6-hour mark in the future, so
        /// the height drops to 0; connected with a sync 7 hours ago, or any time while
        /// disconnected, shows the 24-pixel banner.
        /// </summary>
        private void DisplayOfflineStatus(OfflineMonitor monitor)
        {
            // Hide the banner while online and either never synchronized or synchronized recently.
            if (monitor.Connected &&
                (monitor.LastSyncDateTime <= new DateTime(1900, 1, 1) || monitor.LastSyncDateTime.AddHours(6) > DateTime.Now))
            {
                this.Height = 0;
                return;
            }

            this.Height = 24;
            string message = monitor.Connected ? "Currently Online - " : "Currently Offline - ";

            // Elapsed time appears only for sync years after 2000. Past one day the text turns
            // bold red, past four hours bold black, otherwise regular black (5 hours gives bold
            // black); the font is replaced only when its style must change.
            if (monitor.LastSyncDateTime.Year > 2000)
            {
                TimeSpan elapsed = DateTime.Now.Subtract(monitor.LastSyncDateTime);
                string elapsedText = OfflineMonitor.GetElapsedTimeString(elapsed);
                message = message + " Last Sync " + elapsedText + " ago";

                if (elapsed.TotalDays > 1)
                {
                    if (lblMessage.Font.Style != FontStyle.Bold) lblMessage.Font = new Font(lblMessage.Font, FontStyle.Bold);
                    lblMessage.ForeColor = Color.Red;
                }
                else if (elapsed.TotalHours > 4)
                {
                    if (lblMessage.Font.Style != FontStyle.Bold) lblMessage.Font = new Font(lblMessage.Font, FontStyle.Bold);
                    lblMessage.ForeColor = Color.Black;
                }
                else
                {
                    if (lblMessage.Font.Style != FontStyle.Regular) lblMessage.Font = new Font(lblMessage.Font, FontStyle.Regular);
                    lblMessage.ForeColor = Color.Black;
                }
            }

            // A count of 3, for example, appends " - 3 Pending Synchronizations".
            if (monitor.PendingUpdatesCount > 0)
            {
                message = message + " - " + monitor.PendingUpdatesCount.ToString() + " Pending Synchronizations";
            }

            lblMessage.Text = message;
        }

        private void _refreshTimer_Tick(object sender, EventArgs e)
        {
            // When called off the control's thread, the tick re-posts itself with BeginInvoke and
            // returns, so the labels are only touched on the control's own thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(_refreshTimer_Tick), new object[] { sender, e });
                return;
            }

            if (_monitor != null)
            {
                DisplayOfflineStatus(_monitor);
            }
        }

        private void lblViewDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The wait cursor covers building and showing the non-modal details window, and
                // finally restores it even after an error has been shown.
                this.Cursor = Cursors.WaitCursor;
                OfflineDetails details = new OfflineDetails();
                details.Show(this.ParentForm);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void OfflineBanner_Load(object sender, EventArgs e)
        {
        }
    }
}
