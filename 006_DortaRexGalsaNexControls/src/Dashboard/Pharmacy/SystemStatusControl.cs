/*
 * Shows the import service's status for the current pharmacy and cart over a chosen period.
 * Changing the period sets _selectedInverval and calls ReloadData, which the timer also calls when
 * auto-refresh is ticked. ReloadData fetches the import list, binds it to the grid, and then fills
 * in three labels: running status, last ping and last activity. SetFont swaps each label's font,
 * releasing the previous one held in that label's field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{

    public partial class SystemStatusControl : BaseControls.BaseDashboardControl
    {

        /// <summary>
        /// Holds the enum's default value until PeriodItemChanged first runs.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval;

        /// <summary>
        /// One owned font per label, replaced and released only through SetFont.
        /// </summary>
        private Font _lastPingFont, _statusFont, _lastActivityFont;

        public SystemStatusControl()
            : base()
        {
            InitializeComponent();
            // The grid starts with the Type column showing. ReloadData switches it to Resident
            // once any record has a patient.
            ldslControl.IsEventInterface = false;
        }

        // The import list's grid, which the panel's Print and Export to CSV take (none was given: both did nothing).
        public override object Grid => ldslControl.Grid;

        /// <summary>
        /// Offers four periods, from Today up to the last 30 days.
        /// </summary>
        protected override IComboBoxData GetPeriodData()
        {
            IList<IComboBoxItem> items = new List<IComboBoxItem>();
            items.Add(new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today));
            items.Add(new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days));
            items.Add(new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days));
            items.Add(new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days));
            return new PeriodComdoBoxData(items);
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            _selectedInverval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            ReloadData();
        }

        public override void ReloadData()
        {
            DateTime from;
            DateTime to;
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out from, out to);

            // Each reload queries again and rebinds the whole list to the grid.
            ImportLogList list = ImportLogList.Get(EnvironmentInfo.CurrentPharmacy.OrganizationId, this.CartGuid, from, to);
            ldslControl.DataSource = list;

            //set interface mode if any record has a patient
            foreach (ImportLogInfo rec in list)
            {
                // The flag is only ever set to true here, never back to false.
                if (!String.IsNullOrEmpty(rec.Patient))
                {
                    ldslControl.IsEventInterface = true;
                }
            }

            // Counts as running only when a computer is named and the last ping is at most 15
            // minutes old.
            if (!String.IsNullOrEmpty(list.ServiceComputer) && list.ServiceLastPingDateTime != null && list.ServiceLastPingDateTime >= DateTime.Now.AddMinutes(-15d))
            {
                lblStatus.Text = String.Format("Currently Running on {0}", list.ServiceComputer);
                lblStatus.ForeColor = System.Drawing.Color.Black;
                SetFont(lblStatus, ref _statusFont, lblStatus.Font, FontStyle.Regular);
            }
            else
            {
                lblStatus.Text = "Not Running";
                // If there is no computer or no ping, the text stays "Not Running" and the colour
                // and font are left as they were.
                if (!String.IsNullOrEmpty(list.ServiceComputer) && list.ServiceLastPingDateTime != null)
                {
                    lblStatus.Text = string.Format("Shutdown at {0:d-MMM-yyyy h:mm tt} on {1}", list.ServiceLastPingDateTime.Value, list.ServiceComputer);
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                    SetFont(lblStatus, ref _statusFont, lblStatus.Font, FontStyle.Bold);
                }
            }

            // With no records, only the activity label changes; the ping label keeps its earlier
            // text.
            if (list.Count == 0)
            {
                lblLastActivity.Text = "Unknown";
                return;
            }

            if (list.ServiceLastPingDateTime != null)
            {
                TimeSpan activity = DateTime.Now.Subtract(list.ServiceLastPingDateTime.Value);
                // The "N" format shows decimals; for example, 12.5 minutes reads "12.50 Minutes
                // Ago". Anything over 10 minutes is shown in bold red.
                lblLastPing.Text = activity.TotalMinutes.ToString("N") + " Minutes Ago";
                if (activity.TotalMinutes > 10d)
                {
                    lblLastPing.ForeColor = System.Drawing.Color.Red;
                    SetFont(lblLastPing, ref _lastPingFont, lblLastActivity.Font, FontStyle.Bold);
                }
                else
                {
                    lblLastPing.ForeColor = System.Drawing.Color.Black;
                    SetFont(lblLastPing, ref _lastPingFont, lblLastActivity.Font, FontStyle.Regular);
                }
            }
            else
            {
                lblLastPing.Text = "Unknown";
                lblLastPing.ForeColor = System.Drawing.Color.Red;
                SetFont(lblLastPing, ref _lastPingFont, lblLastActivity.Font, FontStyle.Bold);
            }

            // Uses the first record. Its UTC timestamp, when present, replaces the local
            // ImportDateTime, so the elapsed time is measured against DateTime.UtcNow.
            DateTime lastuploadDTM = list[0].ImportDateTime;
            TimeSpan period = DateTime.Now.Subtract(lastuploadDTM);
            if (list[0].TimeStampUtc != null)
            {
                lastuploadDTM = list[0].TimeStampUtc.Value;
                period = DateTime.UtcNow.Subtract(lastuploadDTM);
            }
            else
            {
                //Fetch utc time for the created time of import record
                using (DataTable dt = Objects.Commands.GetUTCTimeForImportLogRecordCommand.Get(list[0].Guid))
                {
                    // Parses the queried value in an exact millisecond format taken from the first
                    // returned row.
                    lastuploadDTM = DateTime.ParseExact(dt.Rows[0]["TimeStampUtc"].ToString(), "yyyy-MM-dd HH:mm:ss.fff", null); ;
                    period = DateTime.UtcNow.Subtract(lastuploadDTM);
                }
            }

            String lastActivityText = lastuploadDTM.ToString(FacilityDashboardHelper.DateTimeFormat);
            // For example, 30.6 minutes gives "31 Minutes Ago", 2.5 hours gives "2 Hours 30
            // Minutes Ago", 50 hours gives "50 Hours Ago", and 5 days gives "5 Days Ago".
            if (period.TotalHours < 1d)
            {
                lastActivityText = String.Format("{0:0} Minutes Ago", period.TotalMinutes);
            }
            else if (period.TotalHours < 24d)
            {
                lastActivityText = String.Format("{0:0} Hours {1:0} Minutes Ago", Math.Floor(period.TotalHours), period.Minutes);
            }
            else if (period.TotalDays < 4d)
            {
                lastActivityText = String.Format("{0:0} Hours Ago", period.TotalHours);
            }
            else
            {
                lastActivityText = String.Format("{0:0} Days Ago", period.TotalDays);
            }

            // Turns red and bold once more than 12 hours have passed.
            if (period.TotalHours > 12d)
            {
                lblLastActivity.ForeColor = System.Drawing.Color.Red;
                SetFont(lblLastActivity, ref _lastActivityFont, lblLastActivity.Font, FontStyle.Bold);
            }
            else
            {
                lblLastActivity.ForeColor = System.Drawing.Color.Black;
                SetFont(lblLastActivity, ref _lastActivityFont, lblLastActivity.Font, FontStyle.Regular);
            }

            lblLastActivity.Text = lastActivityText;
        }

        /// <summary>
        /// The timer ticks every 15 seconds as set up in InitializeComponent, but it reloads only
        /// while the checkbox is ticked.
        /// </summary>
        private void autoRefreshTimer_Tick(object sender, EventArgs e)
        {
            if(ckAutoRefresh.Checked)
            {
                this.ReloadData();
            }
        }

        /// <summary>
        /// Builds the new font before releasing the old one, because the source font may be the old
        /// font itself. It assigns the new font to the label first so the label never holds a
        /// released font.
        /// </summary>
        private static void SetFont(Control label, ref Font font, Font from, FontStyle style)
        {
            Font old = font;
            font = new Font(from, style);
            label.Font = font;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
