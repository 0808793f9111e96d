/*
 * Lets a user put a time-bounded hold on medication orders for one order, several chosen orders of
 * a patient, or all of the patient's orders, and writes the chosen start, end and reason back into
 * a TreatmentSuspension. A caller first calls one of the SetValues overloads, which subscribes to
 * the suspension's PropertyChanged, loads the inputs through DisplayTreatmentData and shapes the
 * layout through RefreshView. Edits in the pickers and note box flow back into the suspension
 * through SafePropertyUpdating, and the shared _isUpdating flag keeps those writes and the
 * PropertyChanged handler from feeding each other. Before saving, the caller runs
 * CheckTreatmentBeforeSave, and UnsubscribeEventRecieving detaches the handler afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Provides ability to suspend medicine orders.
    /// </summary>
    public partial class SuspendMedControl : Base
    {
        
        #region Types
        
        /// <summary>
        /// Sets a scope of treayment suspension
        /// </summary>
        public enum SuspendMode
        {
            /// <summary>
            /// Not allowed to edit suspend period, only current treatment is affected.
            /// </summary>
            Simple = 0,

            /// <summary>
            /// Allowed to edit suspend period, only current treatment is affected.
            /// </summary>
            SimpleAllowEdit = 1,
            
            /// <summary>
            /// Not allowed to edit suspend period, one or a couple of treatments of selected patient are affected.
            /// </summary>
            Batch = 2,
            
            /// <summary>
            /// Allowed to edit suspend period, one or a couple of treatments of selected patient are affected.
            /// </summary>
            BatchAllowEdit = 3,
            /// <summary>
            /// Not allowed to edit suspend period, all treatments of selected patient are affected.
            /// </summary>
            Patient = 4,
            /// <summary>
            /// Allowed to edit suspend period, all treatments of selected patient are affected.
            /// </summary>
            PatientAllowEdit = 5

        }
        #endregion

        #region Constants
        private const int DefaultPeriodLenght = 7;
        /// <summary>
        /// Upper bound on the whole days between start and end, enforced by CheckPeriodLenght and
        /// also printed in its warning text.
        /// </summary>
        private const int MaxPeriodLenght = 365;
        private const int MaxMinForStartDateTimeRevise = 60;
        #endregion
        

        #region Fields
        /// <summary>
        /// Reentrancy guard that is true while the control pushes values either into the inputs or
        /// into _suspendInfo, so change events raised by that push are ignored rather than echoed
        /// back.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Set after the first DisplayTreatmentData pass, so dates and reason are loaded from
        /// _suspendInfo only once; later property changes only re-sync the scope toggles.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Current scope, where each AllowEdit value is exactly one above its non-edit form;
        /// optSuspendScope_IsCheckedChanged relies on this when it adds 1.
        /// </summary>
        private SuspendMode _suspendMode;
        /// <summary>
        /// Each SetValues overload sets one of these two; GetPatientGuid prefers the order's
        /// patient over _patient.
        /// </summary>
        private Treatment _treatment;
        private Patient _patient;
        private TreatmentSuspension _suspendInfo;
        #endregion

        #region Props

        /// <summary>
        /// Gets a collection of selected treatments.
        /// </summary>
        /// <value>The selected treatments.</value>
        public List<Guid> SelectedTreatments
        {
            get
            {
                // The list's selection only counts in the Multiple Orders scope; in the single or
                // all-resident scopes an empty list comes back even if rows in the hidden list are
                // ticked.
                if (optMultMeds.IsChecked)
                {
                    return ctlOrdersListWithSelection.SelectedTreatments;
                }
                else
                {
                    return new List<Guid>();
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="suspendMode">A scope of suspension.</param> 
        /// <param name="treatment">A source treatment.</param>
        /// <param name="suspendInfo">An origin data for suspension.</param>
        public void SetValues(SuspendMode suspendMode, Treatment treatment, TreatmentSuspension suspendInfo)
        {
           _suspendMode = suspendMode;
            _treatment = treatment;
            _suspendInfo = suspendInfo;
            // With a null suspension there is no subscription and no loading, so the inputs keep
            // their designer values, but RefreshView still lays out the control.
            if( _suspendInfo != null)
            {
                // The subscription stays in place until UnsubscribeEventRecieving removes it.
                _suspendInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
                DisplayTreatmentData();

            }
            RefreshView();
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="suspendMode">A scope of suspension.</param> 
        /// <param name="patient">The selected patient.</param>
        /// <param name="suspendInfo">An origin data for suspension.</param>
        public void SetValues(SuspendMode suspendMode, Patient patient, TreatmentSuspension suspendInfo)
        {
            _suspendMode = suspendMode;
            // Patient-scoped entry with no source order, so RefreshView disables "Just this Order"
            // unless a treatment was set by an earlier call.
            _patient = patient;
            _suspendInfo = suspendInfo;
             if ( _suspendInfo != null)
            {
                _suspendInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
                DisplayTreatmentData();
            }
            RefreshView();
        }

        private void RefreshView()
        {
            if(_suspendInfo != null)
            {
                // Patient-absence suspensions hide the scope toggles entirely; order suspensions
                // leave them as they are.
                switch (_suspendInfo.SuspensionType)
                {
                    case SuspensionType.Order:
                        break;
                    case SuspensionType.PatientAbsence:
                        pnlMode.Visible = false;
                        break;
                }
            }
            
            // "Just this Order" needs a source order to point at.
            optSingleMed.Enabled = _treatment != null;

            // In the batch scopes the order list is fetched again on every refresh and receives
            // the current order's GUID, or Guid.Empty when All Resident Orders is checked or no
            // order is attached.
            if (_suspendMode == SuspendMode.Batch || _suspendMode == SuspendMode.BatchAllowEdit )
            {
                ctlOrdersListWithSelection.Visible = true;
                // The behavior flag falls back to false when no facility is current.
                bool behEnabled = EnvironmentInfo.CurrentFacility != null ? EnvironmentInfo.CurrentFacility.BehaviorEnabled : false;
                TreatmentList list = TreatmentList.Get(GetPatientGuid(), true, true, true, behEnabled);
                ctlOrdersListWithSelection.InitData(list, GetTreatmentGuid());
                ctlOrdersListWithSelection.Visible = true;
            }
            else
            {
                ctlOrdersListWithSelection.Visible = false;
            }
        }

        private Guid GetTreatmentGuid()
        {
            // Guid.Empty stands for "not a single order", covering both a missing order and the
            // all-resident scope.
            if (_treatment == null || optAllPatientMeds.IsChecked)
            {
                return Guid.Empty;
            }
            else
            {
                return _treatment.GUID;
            }
        }

        private Guid GetPatientGuid()
        {
            // The order's own patient wins over _patient; with neither set the control has no
            // subject, so the batch list load and the admin-time check cannot run and this throws.
            if (_treatment != null)
            {
                return _treatment.PatientGuid;
            }
            else if (_patient != null)
            {
                return _patient.GUID;
            }
            else
            {
                throw new InvalidOperationException("Invalid state of the SuspendMedControl.");
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Skips notifications caused by the control's own writes or loads, which would
            // otherwise re-run the toggle sync in the middle of an edit.
            if(!_isUpdating)
            {
                DisplayTreatmentData();
            }
        }

        private void DisplayTreatmentData()
        {
            try
            {
                // Setting the guard here also mutes the picker and note handlers, so values loaded
                // into the inputs are not written straight back to _suspendInfo.
                _isUpdating = true;

                if (!_isInitialized)
                {
                    
                    // Editing a saved suspension loads all three stored values and locks the note
                    // and scope; the start picker stays editable only when the stored start is
                    // today or later, so a hold that began yesterday keeps its start and only the
                    // resume time can change.
                    if(_suspendMode == SuspendMode.BatchAllowEdit || _suspendMode == SuspendMode.SimpleAllowEdit || _suspendMode == SuspendMode.PatientAllowEdit )
                    {
                        dtStartPeriod.Value = _suspendInfo.StartDateTime;
                        dtEndPeriod.Value = _suspendInfo.EndDateTime;
                        tbReason.Text = _suspendInfo.Reason;
                        // A suspension without an order GUID covers every order, so every row in
                        // the list is ticked.
                        if (!_suspendInfo.TreatmentGUID.HasValue)
                        {
                            ctlOrdersListWithSelection.SellectAll(true);
                        }
                        tbReason.Enabled = false;
                        pnlMode.Enabled = false;

                        if (_suspendInfo.StartDateTime >= DateTime.Today)
                        {
                            dtStartPeriod.Enabled = dtStartPeriod.DatePartEnabled = true;
                        }
                        else
                        { 
                            dtStartPeriod.Enabled = false;
                        }
                    }
                    else
                    {
                        // For a new suspension, an order hold sets the resume picker equal to the
                        // start and shows it blank, which forces the user to pick a resume time; a
                        // patient absence copies start, end and reason as stored.
                        switch (_suspendInfo.SuspensionType)
                        {
                            case SuspensionType.Order:
                                dtStartPeriod.Value = _suspendInfo.StartDateTime;
                                dtEndPeriod.Value = dtStartPeriod.Value;
                                // Set after the Value assignment because EndPeriodValueChanged
                                // clears the blank flag whenever it fires.
                                dtEndPeriod.DisplayBlankDate = true;
                                break;
                            case SuspensionType.PatientAbsence:
                                tbReason.Text = _suspendInfo.Reason;
                                dtStartPeriod.Value = _suspendInfo.StartDateTime;
                                dtEndPeriod.Value = _suspendInfo.EndDateTime;
                                break;
                        }
                    }

                    _isInitialized = true;
                }

                // Runs on every notification: no order GUID or Patient mode selects All Resident
                // Orders, the batch modes select Multiple Orders, and anything else selects Just
                // this Order.
                if (_suspendInfo.TreatmentGUID == null || _suspendMode == SuspendMode.Patient)
                {
                    optAllPatientMeds.IsChecked = true;
                }
                else if (_suspendMode == SuspendMode.BatchAllowEdit || _suspendMode == SuspendMode.Batch)
                {
                    optMultMeds.IsChecked = true;
                }
                else
                {
                    optSingleMed.IsChecked = true;
                }
            }
            finally
            {
                _isUpdating = false;
            }
        }
        #endregion

        #region Constructors/Dispose

        /// <summary>
        /// Instantiates a SuspendMedControl object.
        /// </summary>
        public SuspendMedControl()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
		/// Validates the dates.
		/// </summary>
		/// <returns>True if the date is valid, false otherwise.</returns>
		public bool CheckTreatmentBeforeSave()
		{
            // Edit modes check only what the user can still change: the today and admin-time
            // checks apply only while the start picker is enabled, and no reason is required
            // because the note box is locked.
            if (_suspendMode == SuspendMode.SimpleAllowEdit || _suspendMode == SuspendMode.BatchAllowEdit || _suspendMode == SuspendMode.PatientAllowEdit)
            {
                switch (_suspendInfo.SuspensionType)
                {
                    case SuspensionType.Order:
                        if(dtStartPeriod.Enabled && !CheckDateNowOrLater(dtStartPeriod.Value))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Start Date cannot be earlier than today.", this.ParentForm);
                            return false;
                        }
                        // Equal times fail as well, e.g. start and end both at 10:00 on the same
                        // day.
                        if (dtStartPeriod.Value >= dtEndPeriod.Value)
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "End date time must be greater than start date time.", this.ParentForm);
                            return false;
                        }
                        if (!CheckPeriodLenght(dtStartPeriod.Value, dtEndPeriod.Value))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", string.Format("Not allowed to suspend for more than {0} days.", MaxPeriodLenght), this.ParentForm);
                            return false;
                        }
                        if (dtStartPeriod.Enabled && !CheckAfterAdminTime(dtStartPeriod.Value))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Suspension cannot be prior to any admin times where the order has already been administered.", this.ParentForm);
                            return false;
                        }
                        break;
                    case SuspensionType.PatientAbsence:
                        if (dtStartPeriod.Value >= dtEndPeriod.Value)
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "End date time must be greater than start date time.", this.ParentForm);
                            return false;
                        }
                        break;
                }
            }
            else
            { 
            
                // New suspensions are checked in full; the blank-resume check comes before the
                // ordering check because the placeholder end equals the start and would otherwise
                // produce a misleading ordering message.
                switch (_suspendInfo.SuspensionType)
                {
                    case SuspensionType.Order:
                        if (!CheckDateNowOrLater(dtStartPeriod.Value))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Start Date cannot be earlier than today.", this.ParentForm);
                            return false;
                        }

                        if(dtEndPeriod.DisplayBlankDate)
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "You must specify the Resume Date/Time", this.ParentForm);
                            return false;
                        }

                        if (!CheckPeriodLenght(dtStartPeriod.Value, dtEndPeriod.Value) )
                        {
                            MessageBoxOK.ShowMessageBox("Warning", string.Format("Not allowed to suspend for more than {0} days.", MaxPeriodLenght), this.ParentForm);
                            return false;
                        }
                        if (dtStartPeriod.Value >= dtEndPeriod.Value)
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "End date time must be greater than start date time.", this.ParentForm);
                            return false;
                        }
                        if (string.IsNullOrEmpty(tbReason.Text))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Reason cannot be empty.", this.ParentForm);
                            return false;
                        }
                        if (!CheckAfterAdminTime(dtStartPeriod.Value))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Suspension cannot be prior to any admin times where the order has already been administered.", this.ParentForm);
                            return false;
                        }
                        break;
                    // A patient absence needs only a forward period and a reason; it has no today,
                    // length or admin-time limit.
                    case SuspensionType.PatientAbsence:
                        if (dtStartPeriod.Value >= dtEndPeriod.Value)
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "End date time must be greater than start date time.", this.ParentForm);
                            return false;
                        }
                        if (string.IsNullOrEmpty(tbReason.Text))
                        {
                            MessageBoxOK.ShowMessageBox("Warning", "Reason cannot be empty.", this.ParentForm);
                            return false;
                        }
                        break;
                }
            }
            

            // Once every check passes, the inputs are written back in one guarded step, so the
            // suspension holds exactly what was validated and OnPropertyChanged ignores the
            // resulting notifications.
            SafePropertyUpdating((a) =>
            {
                _suspendInfo.StartDateTime = dtStartPeriod.Value;
                _suspendInfo.EndDateTime = dtEndPeriod.Value;
                _suspendInfo.Reason = tbReason.Text;
            });
            
			
			return true;
		}

        /// <summary>
        /// Frees the resources allocated to the object.
        /// </summary>
        public void UnsubscribeEventRecieving()
        {
            // Removing a freshly built delegate still works, because delegate removal matches by
            // target and method rather than by instance.
            _suspendInfo.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
        }

        private static bool CheckDateNowOrLater(DateTime date)
        {
            // Compares calendar days only, so any earlier time today still passes, e.g. 08:00
            // today checked at 15:00; already given doses are left to CheckAfterAdminTime.
            return (date.Date >= DateTime.Now.Date);
        }

        private static bool CheckPeriodLenght(DateTime startDateTime, DateTime endDateTime)
        {
            // TimeSpan.Days truncates, so 365 days and 23 hours counts as 365 and passes, while
            // 366 full days fails.
            return (endDateTime.Subtract(startDateTime).Days <= MaxPeriodLenght);
        }

        private bool CheckAfterAdminTime(DateTime startDateTime)
        {
            // Only a start today can fall before doses already given, so later starts pass without
            // a query.
            if (startDateTime.Date == DateTime.Today)
            {
                Guid treatment = GetTreatmentGuid();

                // Loads the patient's medication pick list from the chosen start up to now; a
                // completed item scheduled at or after the start for the current order, or for any
                // order when All Resident Orders is checked, blocks the hold, e.g. start 09:00
                // with a dose completed at 10:00 returns false.
                PickList picksList = PickList.GetForPatient(GetPatientGuid(), Guid.Empty, EnvironmentInfo.CurrentFacility != null ? EnvironmentInfo.CurrentFacility.EnableAltMedCart : false, startDateTime, DateTime.Now, 0, PickList.TypeFilter.ONLY_MEDS);
                PickListItem itemWithAdmin = null;

                foreach (PickListItem item in picksList)
                {
                    if ((optAllPatientMeds.IsChecked || item.TreatmentGUID == treatment) && item.ScheduledDateTime >= startDateTime && item.Completed == true)
                    {
                        itemWithAdmin = item;
                        break;
                    }
                }

                if (itemWithAdmin != null)
                {
                    return false;
                }
            }
            return true;
        }


        private void StartPeriodValueChanged(object sender, EventArgs e)
        {
            // These handlers keep _suspendInfo in step with every picker change or keystroke, and
            // SafePropertyUpdating drops them while DisplayTreatmentData is loading values.
            SafePropertyUpdating((a) =>
            {
                _suspendInfo.StartDateTime = dtStartPeriod.Value;
            });
        }

        private void EndPeriodValueChanged(object sender, EventArgs e)
        {
            // Any resume value the user picks clears the blank placeholder, which lets the "must
            // specify the Resume Date/Time" check pass.
            dtEndPeriod.DisplayBlankDate = false;
            SafePropertyUpdating((a) =>
            {
                _suspendInfo.EndDateTime = dtEndPeriod.Value;
            });
        }

        private void OnReasonTextChanged(object sender, EventArgs e)
        {
            SafePropertyUpdating((a) =>
            {
                _suspendInfo.Reason = tbReason.Text;
            });
        }

        private void SafePropertyUpdating(Action<EventArgs> action)
        {
            // Runs the action with the guard set, so the PropertyChanged it causes is ignored; if
            // an update is already in progress the action is dropped, not queued.
            if(!_isUpdating)
            {
                try
                {
                    _isUpdating = true;

                    action(EventArgs.Empty);
                }
                finally
                {
                    _isUpdating = false;
                }
            }
        }

        private void optSuspendScope_IsCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Behaves like a radio group: when the clicked button turned on, every other
                // button is turned off, and then each button's check image is redrawn to match its
                // state.
                ToggleButton[] buttons = new ToggleButton[] { optAllPatientMeds, optMultMeds, optSingleMed };
                foreach (ToggleButton opt in buttons)
                {
                    if (((ToggleButton)sender).IsChecked)
                    {
                        opt.IsChecked = (opt == sender) && opt.IsChecked;
                    }

                    opt.BackgroundImage = opt.IsChecked ? Resources.check : null;
                }

                // Maps the checked button to a non-edit mode, falling back to Simple when none is
                // checked; for a saved suspension adding 1 gives the matching AllowEdit value,
                // e.g. Batch 2 becomes BatchAllowEdit 3.
                _suspendMode = optSingleMed.IsChecked ? SuspendMode.Simple : optAllPatientMeds.IsChecked ? SuspendMode.Patient : optMultMeds.IsChecked ? SuspendMode.Batch : SuspendMode.Simple;
                if (_suspendInfo != null && !_suspendInfo.IsNew)
                {
                    _suspendMode += 1;
                }

                Guid? treatmentId = null;
                // The all-resident scope clears the order GUID so the hold covers the whole
                // patient; the other scopes tie it to the source order, if there is one.
                if (!optAllPatientMeds.IsChecked && _treatment != null)
                {
                    treatmentId = _treatment.GUID;
                }
                _suspendInfo.TreatmentGUID = treatmentId;

                // Reloads and shows the order list when the scope moves into Multiple Orders, and
                // hides it otherwise.
                RefreshView();
            }
            catch (Exception ex)
            {
                // Errors such as the missing-subject exception from GetPatientGuid are shown in a
                // dialog instead of escaping the event handler.
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before handing off to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
