/*
 * A single line of a resident's reminder card, showing either a due treatment or one of two
 * alerts. Setting Reminder fills the time and description and hides the action link.
 * SetBowelAlertPeriodForPatient and SetStockCheckRequiredForPatient go through SetAlert, which
 * stores the patient and shows the link, and then put in the link's Tag the handler to run. A
 * click on the link raises RecordingOfBowelMovementRequired or GoToShiftChangeClicked with this
 * line as sender, so a listener can read GetPatientId and GetPatientFullName from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// One line of a resident's reminder card (PatientReminderControl): a due treatment (its time
    /// and description), or an alert: no bowel movement recorded within the facility's period (a
    /// link records one), or a stock check not done (a link goes to the shift change).
    /// </summary>
    public class TreatmentReminderControl : UserControl
    {
        /// <summary>
        /// Height given to the whole line in the constructor.
        /// </summary>
        private const int LINE_HEIGHT = 22;
        private const int TIME_WIDTH = 120;

        /// <summary>
        /// The time label doubles as the alert's title, in red, when the line shows an alert.
        /// </summary>
        private readonly Label lblTime;
        private readonly Label lblDescription;
        private readonly LinkLabel lnkAction;
        /// <summary>
        /// Reminder and the alert data are exclusive: SetAlert clears this to null.
        /// </summary>
        private TreatmentReminder _reminder;
        private Guid _patientId;
        private string _patientFullName;

        public event EventHandler RecordingOfBowelMovementRequired;
        public event EventHandler GoToShiftChangeClicked;

        public TreatmentReminderControl()
        {
            // All three labels are docked, so their sizes come from docking rather than from
            // explicit bounds.
            lblTime = new Label { AutoSize = false, Dock = DockStyle.Left, Width = TIME_WIDTH, TextAlign = ContentAlignment.MiddleLeft };
            lblDescription = new Label { AutoSize = false, AutoEllipsis = true, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            lnkAction = new LinkLabel { AutoSize = true, Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleRight, Visible = false };
            lnkAction.LinkClicked += lnkAction_LinkClicked;

            SuspendLayout();
            // WinForms docks controls in reverse order of the Controls collection. lblTime, added
            // last, takes the left edge first, then lnkAction takes the right, and lblDescription
            // fills what remains between them.
            Controls.Add(lblDescription);
            Controls.Add(lnkAction);
            Controls.Add(lblTime);
            Height = LINE_HEIGHT;
            Width = 450;
            ResumeLayout(false);
        }

        /// <summary>
        /// The treatment reminder shown, or null for an alert line.
        /// </summary>
        public TreatmentReminder Reminder
        {
            get { return _reminder; }
            set
            {
                _reminder = value;
                lblTime.Text = value?.Time ?? string.Empty;
                lblDescription.Text = value?.Description ?? string.Empty;
                // A treatment line has no action, so any link left from an earlier alert on this
                // line is hidden.
                lnkAction.Visible = false;
            }
        }

        public void SetBowelAlertPeriodForPatient(Guid patientId, string lastName, string firstName, int periodHours)
        {
            SetAlert(patientId, lastName, firstName, "Bowel Alert",
                string.Format("No bowel movement recorded in the last {0} hours", periodHours), "Record BM");
            // The Tag holds the handler that the single LinkClicked handler runs, so whichever
            // alert was set last decides which event a click raises.
            lnkAction.Tag = (EventHandler)((s, e) => RecordingOfBowelMovementRequired?.Invoke(this, EventArgs.Empty));
        }

        public void SetStockCheckRequiredForPatient(Guid patientId, string lastName, string firstName, int daysCount)
        {
            SetAlert(patientId, lastName, firstName, "Stock Check",
                string.Format("Stock items not counted for {0} days", daysCount), "Shift Change");
            lnkAction.Tag = (EventHandler)((s, e) => GoToShiftChangeClicked?.Invoke(this, EventArgs.Empty));
        }

        public Guid GetPatientId()
        {
            return _patientId;
        }

        public string GetPatientFullName()
        {
            return _patientFullName;
        }

        private void SetAlert(Guid patientId, string lastName, string firstName, string title, string text, string action)
        {
            _reminder = null;
            _patientId = patientId;
            // Stored as "lastName, firstName" for listeners that read GetPatientFullName.
            _patientFullName = string.Format("{0}, {1}", lastName, firstName);
            lblTime.Text = title;
            lblTime.ForeColor = Color.Firebrick;
            lblDescription.Text = text;
            lnkAction.Text = action;
            lnkAction.Visible = true;
        }

        /// <summary>
        /// On a treatment line the Tag is unset or the link is hidden, so a click here raises
        /// nothing.
        /// </summary>
        private void lnkAction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            (lnkAction.Tag as EventHandler)?.Invoke(this, EventArgs.Empty);
        }
    }
}
