/*
 * Shows one patient's pending reminders as a card. Setting Reminder binds the patient name, room
 * and picture, then rebuilds pnlReminderList as a list of TreatmentReminderControl children,
 * sorted by time and treatment type, with optional bowel-alert and stock-check cards after them.
 * Building only fills the panel and clears _layoutComplete; the next Layout event runs
 * RenderReminders, which stacks the children and grows the card to fit. Clicks go outward as
 * events carrying the patient's reminder, and a saved bowel movement removes its card and raises
 * RemindersChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class PatientReminderControl : BaseControls.Base
    {
        /// <summary>
        /// Raised with this card's patient reminder when the stock-check card asks to go to shift
        /// change.
        /// </summary>
        public delegate void NeedToGoToShiftChange(PatientReminder reminder);

        /// <summary>
        /// Raised with this card's patient reminder when the Go To Med Pass button is clicked.
        /// </summary>
        public delegate void NeedToOpenMedPassEvent(PatientReminder reminder);

        private PatientReminder _patientReminder;
        /// <summary>
        /// Sizes captured right after InitializeComponent; RenderReminders resets to them before
        /// regrowing, so a rebuild with fewer reminders shrinks the card again.
        /// </summary>
        private readonly int _initialHeight;
        private readonly int _initialReminderPanelHeight;
        private bool _isEditable;
        /// <summary>
        /// False while the children still need positioning; the Layout handler renders only while
        /// it is false, so ordinary layout passes do not redo the stacking.
        /// </summary>
        private bool _layoutComplete;

        public PatientReminderControl()
        {
            InitializeComponent();

            _initialHeight = Height;
            _initialReminderPanelHeight = pnlReminderList.Height;
        }

        public bool IsEditable
        {
            set { _isEditable = value; }
        }

        public event NeedToOpenMedPassEvent NeedToOpenMedPassEventHandler = delegate { };
        public event NeedToGoToShiftChange OnNeedToGoToShiftChange;

        public PatientReminder Reminder
        {
            get { return _patientReminder; }
            // The value must not be null, since its fields are read at once; the labels are set
            // directly as well as through the binding source, and then the child cards are
            // rebuilt.
            set
            {
                _patientReminder = value;
                prBindingSource.DataSource = _patientReminder;
                lblFirstName.Text = _patientReminder.PatientFirstName;
                lblLastName.Text = _patientReminder.PatientLastName;
                lblRoom.Text = _patientReminder.PatientRoom;

                CreateReminders();
            }
        }

        /// <summary>
        /// Counts every child of the panel, including bowel-alert and stock-check cards, not only
        /// treatment reminders.
        /// </summary>
        public int ReminderCount
        {
            get { return pnlReminderList.Controls.Count; }
        }

        public event EventHandler RemindersChanged = delegate { };

        public TreatmentReminder[] AllReminders
        {
            get
            {
                List<TreatmentReminder> reminders = new List<TreatmentReminder>();
                // Only TreatmentReminderControl children with a non-null Reminder are collected,
                // in panel order, so the result follows the sorted display order.
                for (int index = 0; index < pnlReminderList.Controls.Count; index++)
                {
                    if (pnlReminderList.Controls[index] is TreatmentReminderControl)
                    {
                        TreatmentReminderControl newControl = (TreatmentReminderControl) pnlReminderList.Controls[index];
                        if (newControl.Reminder != null)
                        {
                            reminders.Add(newControl.Reminder);
                        }
                    }
                }
                return reminders.ToArray();
            }
        }

        private void CreateReminders()
        {
            try
            {
                // Layout stays suspended for the whole rebuild and is resumed in finally even if
                // sorting or a card throws.
                SuspendLayout();
                _layoutComplete = false;
                ClearChildControls(pnlReminderList);
                btnGoToMedPass.Visible = true;
                int counter = 0;

                var sortedReminders = _patientReminder.Reminders.ToList();
                sortedReminders.Sort(CompareReminders);

                foreach (TreatmentReminder reminder in sortedReminders)
                {
                    counter++;
                    TreatmentReminderControl newControl = new TreatmentReminderControl {Reminder = reminder};
                    pnlReminderList.Controls.Add(newControl);
                    // The check runs after the add, so at most 201 treatment cards are created;
                    // the alert cards below come on top of that limit.
                    if (counter > 200)
                    {
                        break;
                    }
                }

                if (_patientReminder.HaveBowelAlert)
                {
                    TreatmentReminderControl newControl = new TreatmentReminderControl();
                    newControl.SetBowelAlertPeriodForPatient(_patientReminder.PatientGuid, _patientReminder.PatientLastName,
                        _patientReminder.PatientFirstName, _patientReminder.BowelAlertPeriod);
                    newControl.RecordingOfBowelMovementRequired += ReminderControl_RecordingOfBowelMovementRequired;
                    pnlReminderList.Controls.Add(newControl);

                }

                // Needs both the feature switch and the patient flag; the card's click is
                // forwarded as a shift change request.
                if (EnvironmentInfo.FeatureList.PatientStockCheckAlerts && _patientReminder.IsStockCheckRequired)
                {
                    TreatmentReminderControl newControl = new TreatmentReminderControl();
                    newControl.SetStockCheckRequiredForPatient(
                        _patientReminder.PatientGuid, 
                        _patientReminder.PatientLastName,
                        _patientReminder.PatientFirstName, 
                        _patientReminder.StockCheckDaysCount);
                    
                    newControl.GoToShiftChangeClicked += ReminderControlOnGoToShiftChangeClicked;
                    pnlReminderList.Controls.Add(newControl);
                }

                
                // counter counts only treatment reminders, so a patient with nothing but alert
                // cards gets no Med Pass button.
                btnGoToMedPass.Visible = counter != 0;
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Orders by ScheduledTime, then type rank, then Description. Two reminders at the same
        /// time put a MedicationTreatment (rank 0) before a PhysicalTreatment (rank 4); equal ranks
        /// fall back to Description order.
        /// </summary>
        private static int CompareReminders(TreatmentReminder left, TreatmentReminder right)
        {
            int compareInt = left.ScheduledTime.CompareTo(right.ScheduledTime);
            if (compareInt != 0)
            {
                return compareInt;
            }
            int leftTypeOrderPosition = GetTypeOrderPosition(left);
            int rightTypeOrderPosition = GetTypeOrderPosition(right);
            if (leftTypeOrderPosition != rightTypeOrderPosition)
            {
                return leftTypeOrderPosition.CompareTo(rightTypeOrderPosition);
            }
            return left.Description.CompareTo(right.Description);
        }

        /// <summary>
        /// Ranks by substring match on TreatmentType in this order. A Task whose Description
        /// contains PRN Followup ranks 2, ahead of other Tasks at 16, because it is tested first. A
        /// type matching nothing ranks 0, the same as medication.
        /// </summary>
        private static int GetTypeOrderPosition(TreatmentReminder reminder)
        {
            if (reminder.TreatmentType.Contains("MedicationTreatment"))
            {
                return 0;
            }
            if (reminder.TreatmentType.Contains("Task") && reminder.Description.Contains("PRN Followup"))
            {
                return 2;
            }
            if (reminder.TreatmentType.Contains("PhysicalTreatment"))
            {
                return 4;
            }
            if (reminder.TreatmentType.Contains("VitalSignTreatment"))
            {
                return 8;
            }
            if (reminder.TreatmentType.Contains("Task"))
            {
                return 16;
            }
            if (reminder.TreatmentType.Contains("Behavior"))
            {
                return 32;
            }
            return 0;
        }

        /// <summary>
        /// Stacks the children from top 0 and grows panel and card once the running bottom passes
        /// the panel height. With a 92 high panel and 30 high children, the fourth ends at 120: the
        /// card grows by 30, the panel becomes 120, and each later child adds 30 more.
        /// </summary>
        internal void RenderReminders()
        {
            SuspendLayout();
            int top = 0;

            // With a zero captured height no reset is done, and growth adds onto the current size.
            if (_initialHeight > 0)
            {
                Height = _initialHeight;
                pnlReminderList.Height = _initialReminderPanelHeight;
            }

            foreach (Control newControl in pnlReminderList.Controls)
            {
                newControl.Top = top;
                newControl.Left = 0;
                top += newControl.Height;
                if (top > pnlReminderList.Height)
                {
                    Height += newControl.Height;
                    pnlReminderList.Height = top;
                }
            }
            _layoutComplete = true;
            ResumeLayout();
        }

        private void OnRemindersChanged()
        {
            RemindersChanged(this, new EventArgs());
        }

        /// <summary>
        /// Opens the insert dialog for the alert card's patient; only on OK is the entry saved, the
        /// alert card removed and RemindersChanged raised. A save failure is shown in an exception
        /// dialog and the card stays; the cursor is reset either way.
        /// </summary>
        private void ReminderControl_RecordingOfBowelMovementRequired(object sender, EventArgs e)
        {
            TreatmentReminderControl control = sender as TreatmentReminderControl;
            if (control == null)
            {
                return;
            }
            using (Forms.EditBowelItemDialog dialog = new Forms.EditBowelItemDialog())
            {
                if (dialog.ShowDialogForInserting(ParentForm, control.GetPatientId(), control.GetPatientFullName()) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    Cursor = Cursors.WaitCursor;
                    dialog.Result.Save();
                    RemoveControl(control);
                    OnRemindersChanged();
                }
                catch (Exception ex)
                {
                    Forms.ExceptionDialog.DisplayException(ex, ParentForm);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void PatientReminder_Layout(object sender, LayoutEventArgs e)
        {
            if (!_layoutComplete) RenderReminders();
        }

        private void PatientReminderControl_Resize(object sender, EventArgs e)
        {
            // Ends the panel 4 pixels left of the button's Left; with the designer values, 562 - 4
            // - 104 gives a width of 454.
            pnlReminderList.Width = btnGoToMedPass.Left-4 - pnlReminderList.Left;
        }

        private void btnGoToMedPass_Click(object sender, EventArgs e)
        {
            this.NeedToOpenMedPassEventHandler(_patientReminder);
        }

        private void ReminderControlOnGoToShiftChangeClicked(object sender, EventArgs eventArgs)
        {
            // Does nothing when no handler is attached.
            this.OnNeedToGoToShiftChange?.Invoke(_patientReminder);
        }
    }
}
