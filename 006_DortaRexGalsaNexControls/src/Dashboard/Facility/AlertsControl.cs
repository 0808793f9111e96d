/*
 * Shows a dashboard panel of patient reminders for the current facility, one reminder control per
 * patient, stacked in a flow panel. ReloadData gets its data from GetData. GetData queries cart or
 * facility reminders for the time frame around now, drops out-of-facility patients, keeps
 * triggered reminders and narrows them by the treatment filter flags. CreateControls then rebuilds
 * the child controls from the stored reminders sorted by last name and stops once more than 200
 * reminders are shown. After that the label, data measure and control widths are refreshed, and
 * med pass requests from child controls are relayed through one public event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class AlertsControl : BaseDashboardControl
    {
        /// <summary>
        /// Facility captured once at construction; GetData dereferences it for every query without
        /// a null check.
        /// </summary>
        private AssistedLivingCenter _alc;

        #region Private constants
        /// <summary>
        /// Also subtracted twice from the panel width in RefreshAlertsWidth, once for each side.
        /// </summary>
        private const int CONTROL_MARGIN = 5; // spaces between patient reminder controls 
        #endregion // private constants

        private PatientReminders      _reminders;
        /// <summary>
        /// Time frame of the latest GetData call; it stays null until the first query, and the
        /// label then shows empty text.
        /// </summary>
        private ReminderTimeFrame?    _lastTimeFrame;

        public AlertsControl()
        {
            InitializeComponent();
            _alc = EnvironmentInfo.CurrentFacility;
        }

        public PatientReminders Reminders
        {
            get { return _reminders; }
            // Assigning rebuilds the child controls at once, but unlike ReloadData it leaves the
            // label, data measure and widths as they were.
            set 
            { 
                _reminders = value;
                CreateControls();
            }
        }

        /// <summary>
        /// Starts with an empty lambda so raising it needs no null check when nothing has
        /// subscribed.
        /// </summary>
        public event PatientReminderControl.NeedToOpenMedPassEvent NeedToOpenMedPassEventHandler = (reminder) => { };

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        /// <summary>
        /// A null newData, which GetData returns when the query yields nothing, leaves the old
        /// child controls in place because CreateControls returns early, while the measure drops to
        /// 0. The finally block resets the cursor and shows the panel even if rebuilding throws.
        /// </summary>
        public override void ReloadData(object newData)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                _reminders = (PatientReminders)newData;

                CreateControls();
                UpdateTimeFrameLabel();
                UpdateDataMeasure();
                RefreshAlertsWidth();
            }
            finally
            {
                Cursor = Cursors.Default;
                pnlContainer.Visible = true;
            }
        }

        public override object GetData()
        {
            // Filter is a bit set; these two flags shape the query itself as well as the later
            // selection.
            bool showPatientBehaviorAlerts = (Filter & TreatmentFilter.Behavior) == TreatmentFilter.Behavior;
            bool showAdls                  = (Filter & TreatmentFilter.ADL)             == TreatmentFilter.ADL;
            // Zero-length span at the current moment; ReminderTimeFrame works out the actual Begin
            // and End.
            var  nowTimeFrame              = ReminderTimeFrame.Create(DateTime.Now, TimeSpan.Zero);
            var reminders = CartGuid != Guid.Empty
                    ? _alc.GetCartReminders(CartGuid, nowTimeFrame.Begin, nowTimeFrame.End, showPatientBehaviorAlerts, showAdls, EnvironmentInfo.FeatureList.PatientStockCheckAlerts)
                    : _alc.GetReminders(nowTimeFrame.Begin, nowTimeFrame.End, showPatientBehaviorAlerts, showAdls, EnvironmentInfo.FeatureList.PatientStockCheckAlerts);

            // Stored before the null check, so the label shows the queried window even when
            // nothing came back.
            _lastTimeFrame = nowTimeFrame;      
      
            if (reminders == null)
                return null;

            _alc.FilterRemindersByOOFPatients(reminders, nowTimeFrame.Begin, nowTimeFrame.End);

            var triggeredReminders = reminders.TriggeredReminders();

            IList<TreatmentReminder> selectedReminders;
            // With ALL every triggered reminder passes. Otherwise each reminder's TreatmentType is
            // matched by substring against the enabled flags, the first match wins, and types
            // matching none are dropped. Example: Filter = Medications | Vitals keeps
            // MedicationTreatment and VitalSignTreatment reminders and drops PhysicalTreatment
            // ones.
            if (Filter == TreatmentFilter.ALL)
                selectedReminders = triggeredReminders.ToList();
            else
            {
                selectedReminders = new List<TreatmentReminder>();
                foreach (var reminder in triggeredReminders)
                {
                    if (reminder.TreatmentType.Contains("MedicationTreatment") && ((Filter & TreatmentFilter.Medications) == TreatmentFilter.Medications))
                        selectedReminders.Add(reminder);
                    else if (reminder.TreatmentType.Contains("PhysicalTreatment") && ((Filter & TreatmentFilter.PhysicalTreatments) == TreatmentFilter.PhysicalTreatments))
                        selectedReminders.Add(reminder);
                    else if (reminder.TreatmentType.Contains("VitalSignTreatment") && ((Filter & TreatmentFilter.Vitals) == TreatmentFilter.Vitals))
                        selectedReminders.Add(reminder);
                    else if (reminder.TreatmentType.Contains("ADLTreatment") && showAdls)
                        selectedReminders.Add(reminder);
                    else if (reminder.TreatmentType.Contains("Behavior") && showPatientBehaviorAlerts)
                        selectedReminders.Add(reminder);
                }
            }

            return PatientReminders.GetReminders(selectedReminders, reminders);
        }

        public override object GetDataMeasure()
        {
            if (_reminders == null) return 0;
            // Each patient counts its reminders plus one when a bowel alert is set. For example, 3
            // reminders with HaveBowelAlert true count 4. CreateControls uses the same formula for
            // its cap.
            return _reminders.Sum(reminder => reminder.Reminders.Count+( reminder.HaveBowelAlert==true ? 1 : 0 ));
        }

        private void UpdateTimeFrameLabel()
        {
            lblTimeframe.Text = _lastTimeFrame == null
                ? String.Empty
                : "Alerts " + _lastTimeFrame.Description();
        }

        private void CreateControls()
        {
            // A null reminder set leaves the existing child controls untouched.
            if (_reminders == null) return;
            
            try
            {
                // show only needed reminders
                pnlContainer.SuspendLayout();
                Base.ClearChildControls(pnlContainer);

                int reminderCount = 0;

                foreach (var reminder in PatientRemindersHelper.SortByLastName(_reminders))
                {
                    var newControl = new PatientReminderControl()
                                    {
                                        IsEditable = true,
                                        Reminder = reminder,
                                        BackColor = Color.White,
                                        Margin = new Padding(CONTROL_MARGIN, 0, CONTROL_MARGIN, 0)
                                    };

                    newControl.NeedToOpenMedPassEventHandler += newControl_NeedToOpenMedPass;
                    pnlContainer.Controls.Add(newControl);

                    // Running total uses the same formula as GetDataMeasure.
                    reminderCount += reminder.Reminders.Count + ( reminder.HaveBowelAlert == true ? 1 : 0 );

                    newControl.RenderReminders();

                    // The check runs after the control is added, so the patient who crosses the
                    // limit is still shown in full. For example, a total of 190 plus a 15-reminder
                    // patient gives 205 shown, followed by the notice label. The return is inside
                    // try, so finally still resumes layout.
                    if (reminderCount > 200)
                    {
                        var msgLabel = new Label()
                                           {
                                               ForeColor = Color.DarkRed,
                                               Text      = "<< End of List - Only First 200 Reminders Displayed. >>",
                                               Font      = new Font(this.Font.FontFamily, 10.0f, FontStyle.Bold),
                                               TextAlign = ContentAlignment.BottomCenter
                                           };
                        pnlContainer.Controls.Add(msgLabel);
                        return;
                    }
                }
            }
            finally
            {
                pnlContainer.ResumeLayout();
            }
        }

        private void newControl_NeedToOpenMedPass(PatientReminder reminder)
        {
            NeedToOpenMedPassEventHandler(reminder);
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            RefreshAlertsWidth();
        }

        private void RefreshAlertsWidth()
        {
            try
            {
                pnlContainer.SuspendLayout();
                // Each child, including any notice label, fills the panel width minus both side
                // margins and room for a vertical scrollbar. For example, a 500-pixel panel with a
                // 17-pixel scrollbar gives 500 - 10 - 17 = 473.
                int newWidth = pnlContainer.Width - CONTROL_MARGIN * 2 - SystemInformation.VerticalScrollBarWidth;
                foreach (var control in pnlContainer.Controls)
                    ((Control)control).Width = newWidth;
            }
            finally
            {
                pnlContainer.ResumeLayout();
            }
        }
    }
}
