/*
 * Edits one HOASchedule in a modal dialog. The custom ShowDialog overload stores the schedule in
 * _sched, loads its values into the controls and checks one radio button. Each radio change runs
 * optSched_CheckedChanged, which shows only the panel for the chosen schedule kind. btnOK_Click
 * writes the controls back into _sched, so it depends on ShowDialog having set that field first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface.Forms
{
    public partial class HOAScheduleEditDialog : Form
    {
        public HOAScheduleEditDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before the dialog closes; on any parse failure DialogResult is never set, so the
        /// dialog stays open, and the schedule is put back as it was before the click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Snapshot of the node's XML, used by the catch block to put the schedule back.
            string before = _sched.Node.InnerXml;
            try
            {
                _sched.Code = txtSIGCode.Text;
                // Runs before any kind-specific setter, so only values for the checked option are
                // written afterwards.
                _sched.ClearAll();
                // The first checked option in this chain wins; the five radio buttons share one
                // container, so normally exactly one is checked.
                if (optDaily.Checked)
                    _sched.Daily = true;
                else if (optEveryNDays.Checked)
                    _sched.EveryNDays = Int32.Parse(txtNDays.Text);
                else if (optDaysOfWeek.Checked)
                {
                    _sched.Sunday = chkSunday.Checked;
                    _sched.Monday = chkMonday.Checked;
                    _sched.Tuesday = chkTuesday.Checked;
                    _sched.Wednesday = chkWednesday.Checked;
                    _sched.Thursday = chkThursday.Checked;
                    _sched.Friday = chkFriday.Checked;
                    _sched.Saturday = chkSaturday.Checked;
                }
                else if (optPRN.Checked)
                    _sched.PRN = true;
                else if (optDaysOfMonth.Checked)
                {
                    // "1,15" gives [1, 15]. Int32.Parse allows surrounding spaces, so "1, 15" also
                    // works. An empty box splits to [""], which throws a FormatException into the
                    // catch.
                    var daysOfMonth = new List<int>();
                    foreach(var s in txtDaysOfMonth.Text.Split(','))
                        daysOfMonth.Add(Int32.Parse(s));
                    _sched.DaysOfMonth = daysOfMonth.ToArray();
                }

                // Reads PRN back from the schedule after the chain above, so times and doses are
                // only written for non-PRN kinds.
                if (!_sched.PRN)
                {
                    var timesOfDay = new List<DateTime>();
                    foreach (var t in txtTimes.Lines)
                    {
                        // Blank or whitespace-only lines, such as a trailing newline, are skipped.
                        // If every line is blank, an empty times array is stored.
                        if (!string.IsNullOrEmpty(t.Trim()))
                        {
                            DateTime? parsedToD = null;
                            DateTime? nextDay = null;
                            string error = null;

                            // A null result means the line could not be parsed. The error text and
                            // nextDay outputs are not used here.
                            parsedToD = ProviderUtils.CalculateAdminTime(t, ref error, ref nextDay);
                            if (parsedToD != null)
                                timesOfDay.Add(parsedToD.Value);
                            else
                                throw new FormatException("'" + t + "' is not a valid time of day.");
                        }
                    }

                    _sched.TimesOfDay = timesOfDay.ToArray();
                    // Written even when showDoses hid the control, in which case it is the value
                    // ShowDialog loaded (1 when Doses was null).
                    _sched.Doses = udDoses.Value;
                }
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                _sched.Node.InnerXml = before;
                // Shows the exception type, e.g. "Error: FormatException - 'abc' is not a valid
                // time of day."
                MessageBox.Show(this, "Error: " + ex.GetType().Name + " - " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Use this overload, not Form.ShowDialog, because it sets _sched, which btnOK_Click needs.
        /// Later radio changes set pnlTimes visibility from optPRN alone, regardless of showTimes.
        /// </summary>
        internal DialogResult ShowDialog(Form parent, GalsaNex.Pharmacy.DataInterface.Data.HOASchedule sched, bool showTimes, bool showDoses)
        {
            _sched = sched;
            pnlTimes.Visible = showTimes;
            lblDoses.Visible = udDoses.Visible = showDoses;
            
            txtSIGCode.Text = _sched.Code;
            // The code box can only be edited when the schedule has no code yet.
            txtSIGCode.Enabled = string.IsNullOrEmpty(_sched.Code);
            // Priority order is days of week, then every n days (only when n > 1), then daily,
            // PRN, days of month. If none match, optDaily stays checked from the designer. Setting
            // Checked fires optSched_CheckedChanged, so the panels update.
            if (_sched.DaysOfWeekSelected)
                optDaysOfWeek.Checked = true;
            else if (_sched.EveryNDays > 1)
                optEveryNDays.Checked = true;
            else if (_sched.Daily)
                optDaily.Checked = true;
            else if (_sched.PRN)
                optPRN.Checked = true;
            else if (_sched.DaysOfMonth.Length > 0)
                optDaysOfMonth.Checked = true;

            // Every field is loaded whatever the kind, so switching radio buttons shows the stored
            // values.
            txtNDays.Text = _sched.EveryNDays.ToString();
            chkSunday.Checked = _sched.Sunday;
            chkMonday.Checked = _sched.Monday;
            chkTuesday.Checked = _sched.Tuesday;
            chkWednesday.Checked = _sched.Wednesday;
            chkThursday.Checked = _sched.Thursday;
            chkFriday.Checked = _sched.Friday;
            chkSaturday.Checked = _sched.Saturday;
            
            // Times are joined by CRLF in 24-hour form, e.g. "08:00\r\n20:00", one per line as
            // btnOK_Click reads them.
            foreach (var tod in _sched.TimesOfDay)
                txtTimes.Text += (string.IsNullOrEmpty(txtTimes.Text) ? "" : "\r\n") + tod.ToString("HH:mm");

            // [1, 15] becomes "1,15", the comma format btnOK_Click splits.
            foreach (var dom in _sched.DaysOfMonth)
                txtDaysOfMonth.Text += (string.IsNullOrEmpty(txtDaysOfMonth.Text) ? "" : ",") + dom.ToString();

            udDoses.Value = _sched.Doses ?? 1;
            return base.ShowDialog(parent);
        }

        private void optSched_CheckedChanged(object sender, EventArgs e)
        {
            // All three option panels are moved onto one spot, so whichever one is visible takes
            // the same place.
            pnlEveryNDays.Location = pnlDaysOfWeek.Location;
            pnlDaysOfMonth.Location = pnlDaysOfWeek.Location;
            
            pnlEveryNDays.Visible = this.optEveryNDays.Checked;
            pnlDaysOfWeek.Visible = this.optDaysOfWeek.Checked;
            pnlDaysOfMonth.Visible = this.optDaysOfMonth.Checked;
            pnlTimes.Visible = ! this.optPRN.Checked;
        }
    }
}
