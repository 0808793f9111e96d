/*
 * Lets the user set or clear a treatment's manual end date with a checkbox and a date picker,
 * keeping both in step with the bound Treatment in both directions. Assigning Treatment subscribes
 * to its PropertyChanged, so changes in the model are redrawn through DisplayTreatmentData, while
 * the checkbox and picker handlers write back to EndDateOverride. The shared _updating flag keeps
 * these two paths from feeding each other. IsOverrrideEndDateCorrect is a separate check that
 * compares the chosen date with the administration history and can move it to the hour after the
 * last administration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.OrderMgmt {
    public partial class ManualDCControl : Base {
        /// <summary>
        /// Bound treatment; while it is null the checkbox handler writes nothing to a model.
        /// </summary>
        private Treatment _treatment;
        /// <summary>
        /// Re-entry guard, set while model values are copied into the controls or while a picker
        /// value is written to the model.
        /// </summary>
        private bool _updating = false;

        public ManualDCControl()
            : base() {
            InitializeComponent();

            // Shows the picker and highlights the checkbox, which are otherwise hidden or plain
            // until the override is checked.
            if (this.DesignMode) {
                dateTimePicker1.Visible = true;
                chkOverrideEndDate.BackColor = System.Drawing.Color.Yellow;
            }
        }

        private void chkOverrideEndDate_CheckedChanged(object sender, EventArgs e) {
            // The picker is visible and the control's background is yellow only while the override
            // is checked.
            dateTimePicker1.Visible = chkOverrideEndDate.Checked;
            this.BackColor = chkOverrideEndDate.Checked ? System.Drawing.Color.Yellow : System.Drawing.Color.Transparent;
            // Writes are skipped when the checkbox was changed by DisplayTreatmentData, so
            // redrawing from the model never writes back to it.
            if (_treatment != null && !_updating) {
                // When an override is switched on and the model has none yet, the picker starts at
                // the current time instead of the Today value it was showing.
                if (chkOverrideEndDate.Checked && !_treatment.EndDateOverride.HasValue) {
                    dateTimePicker1.Value = DateTime.Now;
                }
                // Checking stores the picker value; unchecking stores null.
                _treatment.EndDateOverride = chkOverrideEndDate.Checked ? new DateTime?(dateTimePicker1.Value) : new DateTime?();
            }
        }

        public Treatment Treatment {
            get { return _treatment; }
            set {
                // Detach from the previous treatment so that it stops redrawing this control.
                if (_treatment != null) {
                    _treatment.PropertyChanged -= new PropertyChangedEventHandler(_treatment_PropertyChanged);
                }
                _treatment = value;
                if (_treatment != null) {
                    // Remove handler to prevent multiple calls
                    _treatment.PropertyChanged -= new PropertyChangedEventHandler(_treatment_PropertyChanged);
                    _treatment.PropertyChanged += new PropertyChangedEventHandler(_treatment_PropertyChanged);

                    // Editing is allowed only with the treatment's edit right; changing Enabled
                    // runs ManualDCControl_EnabledChanged, which passes it on to both child
                    // controls.
                    this.Enabled = UserIdentity.LoggedInUser.IsAllowed(_treatment.GetEditRight());
                    DisplayTreatmentData();
                }
            }
        }

        /// <summary>
        /// Copies the model into the controls with _updating set, so the CheckedChanged and
        /// ValueChanged events this raises do not write back. It is skipped entirely while a picker
        /// write is in progress, so the PropertyChanged that this write raises does not redraw the
        /// control midway.
        /// </summary>
        private void DisplayTreatmentData() {
            if (!_updating) {
                try {
                    _updating = true;
                    if (_treatment != null) {
                        this.chkOverrideEndDate.Checked = _treatment.IsEndDateOverridden;
                        // With no override, the picker shows today at midnight.
                        this.dateTimePicker1.Value = (_treatment.EndDateOverride != null) ? _treatment.EndDateOverride.Value : DateTime.Today;
                    }
                }
                finally {
                    _updating = false;
                }
            }
        }

        /// <summary>
        /// Any property change on the treatment redraws both controls.
        /// </summary>
        private void _treatment_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            DisplayTreatmentData();
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e) {
            // Picker edits reach the model only while the override is checked and the change did
            // not come from DisplayTreatmentData.
            if (chkOverrideEndDate.Checked && !_updating) {
                try {
                    _updating = true;
                    _treatment.EndDateOverride = dateTimePicker1.Value;
                }
                finally {
                    _updating = false;
                }
            }
        }

        /// <summary>
        /// End dates should only happen on hour boundaries (HH:00:00.000) so calculate the next whole hour
        /// starting at the manual end date. Warn/confirm with the user if the order has already been administered past
        /// the new end date.
        /// </summary>
        /// <param name="manualEndDate"></param>
        /// <param name="cancel">Cancel the whole process if 'cancel' is set to true</param>
        private void CheckForExistingTreatments(ref DateTime manualEndDate, out bool cancel) {
            cancel = false;
            // History is searched from the chosen end date up to five days from now,
            // so every administration after that date is counted.
            TreatmentResultList resultList = _treatment.GetHistory(manualEndDate, DateTime.Now.AddDays(5));
            DateTime lastAdministered = DateTime.MinValue;
            foreach (var result in resultList) {
                lastAdministered = (lastAdministered < result.AdministeredTime) ? result.AdministeredTime : lastAdministered;
            }
            if (resultList.Count > 0) {
                    // Treatment has been administered past the provided manual DC date
                DateTime newDate = new DateTime(lastAdministered.Year, lastAdministered.Month, lastAdministered.Day, lastAdministered.Hour, 0, 0).AddHours(1);
                String message = String.Format("Order has been administered {0} times since {1}, most recently at {2} on {5}.\r\n\r\nSet Manual End Date to {3} {4} instead?",
                    resultList.Count, manualEndDate.ToShortDateString(), lastAdministered.ToShortTimeString(), newDate.ToShortDateString(), newDate.ToShortTimeString(), lastAdministered.ToShortDateString());
                var result = MessageBoxOKCancel.ShowMessageBox("Confirm Manual DC Date", message, this.ParentForm, DialogResult.Yes, DialogResult.No, DialogResult.Cancel, MessageBoxIcon.Question, 0);
                if (result == DialogResult.Yes) {
                    manualEndDate = newDate;
                }
                cancel = (result == DialogResult.Cancel);
            }
        }

        private void ManualDCControl_EnabledChanged(object sender, EventArgs e) {
            // Child controls are set explicitly so that both of them follow the control's own
            // enabled state.
            chkOverrideEndDate.Enabled = dateTimePicker1.Enabled = this.Enabled;
        }

        /// <summary>
        /// End dates should only happen on hour boundaries (HH:00:00.000) so calculate the next whole hour
        /// starting at the manual end date. Warn/confirm with the user if the order has already been administered past
        /// the new end date.
        /// </summary>
        public bool IsOverrrideEndDateCorrect() {
            // Without an override there is nothing to check.
            if (chkOverrideEndDate.Checked == false) {
                return true;
            }
            DateTime manualEndDate = dateTimePicker1.Value;
            // History is searched from the chosen end date up to five days after now.
            TreatmentResultList resultList = _treatment.GetHistory(manualEndDate, DateTime.Now.AddDays(5));
            // MinValue is the seed, so any real administration time replaces it; the loop keeps
            // the latest AdministeredTime.
            DateTime lastAdministered = DateTime.MinValue;
            foreach (var result in resultList) {
                lastAdministered = (lastAdministered < result.AdministeredTime) ? result.AdministeredTime : lastAdministered;
            }
            // No administrations in that window means the chosen date stands.
            if (resultList.Count == 0) {
                return true;  // No issues
            }
            // Treatment has been administered past the provided manual DC date
            DateTime newDate = new DateTime(lastAdministered.Year, lastAdministered.Month, lastAdministered.Day, lastAdministered.Hour, 0, 0);
            newDate = newDate.AddHours(1);
            // Placeholder {5} is the date of the last administration and {3} {4} are the proposed
            // date and time, so the arguments are not in the order they appear in the text.
            String message = String.Format("Order has been administered {0} times since {1}, most recently at {2} on {5}.\r\n\r\nSet Manual End Date to {3} {4} instead?", 
                resultList.Count, manualEndDate.ToShortDateString(), lastAdministered.ToShortTimeString(), newDate.ToShortDateString(), newDate.ToShortTimeString(), lastAdministered.ToShortDateString());

            switch (MessageBoxOKCancel.ShowMessageBox("Confirm Manual DC Date", message, this.ParentForm, DialogResult.Yes, DialogResult.No, DialogResult.Cancel, MessageBoxIcon.Question, 0)) {
                case DialogResult.Yes:
                    // The assignment runs right to left: the picker takes the rounded hour first,
                    // then the model does, and the date counts as accepted.
                    _treatment.EndDateOverride = dateTimePicker1.Value = newDate;
                    return true;
                case DialogResult.No:
                    // The date is left unchanged and reported as not accepted.
                    return false;
                case DialogResult.Cancel:
                    // The picker returns to the stored override, or to today if there is none, and
                    // the check fails.
                    dateTimePicker1.Value = _treatment.EndDateOverride.HasValue ? _treatment.EndDateOverride.Value: DateTime.Today;
                    return false;
                default:
                    return false;
            }
        }
    }
} // DortaRex.GalsaNex.Controls.OrderMgmt
