/*
 * Edits a ScheduleRepeatCode through a combo of ScheduleType values, which decides which of three
 * panels is shown: every N days with an optional start date, seven day-of-week toggle buttons, or
 * a list of days of the month. Assigning RepeatCode loads the object's fields into the widgets
 * while _isUpdating blocks write-back. After that, the change and Validating handlers copy each
 * user edit into that same object and raise RepeatCodeChanged. Validation messages are kept in the
 * ErrorProvider, and GetError returns the one for the shown panel. The write-back handlers
 * dereference _repeatCode, so RepeatCode must be assigned before the user edits anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public partial class ScheduleRepeatCodeControl : UserControl
    {
        // Internal Variables
        private ScheduleRepeatCode _repeatCode;
        /// <summary>
        /// True only while the RepeatCode setter loads widgets; handlers fired by those
        /// programmatic changes check it so they restyle but neither overwrite the object nor raise
        /// RepeatCodeChanged.
        /// </summary>
        private bool _isUpdating;

        // Public Event
        public event EventHandler RepeatCodeChanged;

        public ScheduleRepeatCodeControl()
        {
            InitializeComponent();
            // The items are the boxed enum values themselves, so SelectedItem casts straight back
            // to ScheduleType; the text shown for each comes from cbScheduleType_Format.
            cbScheduleType.Items.AddRange(Enum.GetValues(typeof(ScheduleType)).Cast<object>().ToArray());
        }

        [System.ComponentModel.Bindable(true)]
        public ScheduleRepeatCode RepeatCode
        {
            get
            {
                return _repeatCode;
            }
            set
            {
                // The finally resets the flag even if DisplayState throws, so later user edits are
                // still stored.
                try
                {
                    _isUpdating = true;

                    if (value != null)  // only need to update if there is a new value provided
                    {
                        _repeatCode = value;
                        DisplayState(value);
                    }
                }
                finally
                {
                    _isUpdating = false;
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        public string Title
        {
            get
            {
                return lbTitle.Text;
            }
            set
            {
                lbTitle.Text = value;
            }
        }

        #region Private Methods

        /// <summary>
        /// This method will raise an event that notifies anyone listening that this data has been changed
        /// </summary>
        private void RaiseChangeEvent()
        {
            if (RepeatCodeChanged != null)
            {
                RepeatCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This method will present the passed repeat code to the user using the appropriate UI elements
        /// </summary>
        /// <param name="value">Repeat code to be presented</param>
        private void DisplayState(ScheduleRepeatCode value)
        {
            // When the selection changes, this fires cbScheduleType_SelectedIndexChanged, which
            // switches panel visibility and clears errors but, with _isUpdating set, leaves
            // ScheduleType alone.
            cbScheduleType.SelectedItem = value.ScheduleType;

            // Only the section for the current type is loaded; widgets of the other sections keep
            // whatever they showed before.
            switch (value.ScheduleType)
            {
                case ScheduleType.EveryNDays:
                    txtNDaysValue.Text = value.NNumberOfDays.ToString();
                    // The picker's checkbox stands for presence: unchecked means no start date,
                    // and the date itself is only assigned when one exists.
                    dtpStartingDate.Checked = (value.NStartingDate != null);
                    if (value.NStartingDate != null)
                    {
                        dtpStartingDate.Value = (DateTime)value.NStartingDate;
                    }
                    break;
                case ScheduleType.DaysOfWeek:
                    btnSunday.IsChecked = value.Sunday;
                    btnMonday.IsChecked = value.Monday;
                    btnTuesday.IsChecked = value.Tuesday;
                    btnWednesday.IsChecked = value.Wednesday;
                    btnThursday.IsChecked = value.Thursday;
                    btnFriday.IsChecked = value.Friday;
                    btnSaturday.IsChecked = value.Saturday;
                    pnlDaysButtons.Focus();
                    break;
                case ScheduleType.DaysOfMonth:
                    // Joins the days with commas, e.g. {1, 15} becomes "1,15"; an empty array
                    // gives an empty box.
                    var txtValue = "";
                    foreach (var day in value.DaysOfMonth)
                    {
                        txtValue += (txtValue.Length > 0 ? "," : "") + day;
                    }
                    txtDaysOfMonth.Text = txtValue;
                    break;
            }
        }

        /// <summary>
        /// Returns the validation error shown for the section of the currently selected schedule type
        /// </summary>
        public string GetError()
        {
            string errorMsg = string.Empty;

            // Needs a selected schedule type, since a null SelectedItem cannot be cast to the
            // enum.
            switch ((ScheduleType)cbScheduleType.SelectedItem)
            {
                case ScheduleType.EveryNDays:
                    errorMsg = errProvider.GetError(txtNDaysValue);
                    break;
                case ScheduleType.DaysOfMonth:
                    errorMsg = errProvider.GetError(txtDaysOfMonth);
                    break;
                case ScheduleType.DaysOfWeek:
                    errorMsg = errProvider.GetError(pnlDaysButtons);
                    break;
            }

            return errorMsg;
        }

        public void ClearError()
        {
            // Removes the messages on every control, not just the shown panel.
            errProvider.Clear();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This method formats the Enum back to a description.
        /// </summary>
        private void cbScheduleType_Format(object sender, ListControlConvertEventArgs e)
        {
            // Replaces each enum item's display text with the result of its Description extension.
            e.Value = ((ScheduleType)e.Value).Description();
        }

        /// <summary>
        /// This method formats buttons based on their checked states and stores the results back in the <see cref="RepeatCode" /> for display by the parent control
        /// </summary>
        private void btnDaysOfWeek_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            var button = (RadToggleButton)sender;

            // Styling runs even during loading, so days checked by DisplayState also get the bold
            // font and check image.
            if (button.IsChecked)
            {
                button.Font = new System.Drawing.Font(button.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
                button.Image = Properties.Resources.smallCheck;
                button.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }
            else
            {
                button.Font = new System.Drawing.Font(button.Font.FontFamily, 9, System.Drawing.FontStyle.Regular);
                button.Image = null;
                button.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            }

            // All seven flags are copied, not just the toggled button, so the object always
            // mirrors the full button state.
            if (!_isUpdating)
            {
                // Store the results
                _repeatCode.Sunday = btnSunday.IsChecked;
                _repeatCode.Monday = btnMonday.IsChecked;
                _repeatCode.Tuesday = btnTuesday.IsChecked;
                _repeatCode.Wednesday = btnWednesday.IsChecked;
                _repeatCode.Thursday = btnThursday.IsChecked;
                _repeatCode.Friday = btnFriday.IsChecked;
                _repeatCode.Saturday = btnSaturday.IsChecked;

                // Reruns the empty-selection check on every toggle; the null argument is
                // acceptable because that handler never reads its CancelEventArgs. The days are
                // stored even when none is checked.
                pnlDaysButtons_Validating(sender, null);

                RaiseChangeEvent();
            }
        }

        /// <summary>
        /// This method will update the display to show the correct component for the selected <see cref="ScheduleType" />
        /// </summary>
        private void cbScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var scheduleType = (ScheduleType)cbScheduleType.SelectedItem;
            // Exactly one panel is visible for any selected type.
            pnlDaysButtons.Visible = scheduleType == ScheduleType.DaysOfWeek;
            pnlDaysOfMonth.Visible = scheduleType == ScheduleType.DaysOfMonth;
            pnlEveryNDays.Visible = scheduleType == ScheduleType.EveryNDays;

            // A little fancy footwork here.  When you bring a child control into view programmatically (like .Show()) you need to make sure to put focus back
            // in the container control or the focus will jump out of the container.
            if (scheduleType == ScheduleType.DaysOfMonth)
            {
                txtDaysOfMonth.Focus();
            }
            else if (scheduleType == ScheduleType.DaysOfWeek)
            {
                pnlDaysButtons.Focus();
            }

            // Clearing on every switch stops messages from a hidden panel from lingering on
            // screen.
            ClearError();

            if (!_isUpdating)
            {
                // Store the results
                _repeatCode.ScheduleType = scheduleType;

                RaiseChangeEvent();
            }
        }

        /// <summary>
        /// Validate the Starting Date
        /// </summary>
        private void dtpStartingDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_isUpdating)
            {
                // An unchecked picker stores null rather than its displayed date.
                _repeatCode.NStartingDate = dtpStartingDate.Checked ? (DateTime?)dtpStartingDate.Value : null;
                RaiseChangeEvent();
            }
        }

        /// <summary>
        /// Validate the n days value
        /// </summary>
        private void txtNDaysValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_isUpdating)
            {
                int value;
                var errorMessage = string.Empty;
                // The text must parse and exceed one, so "1" and "abc" are rejected while "2" is
                // stored; on rejection the previous NNumberOfDays stays in the object and no
                // change event is raised.
                if (!(int.TryParse(txtNDaysValue.Text, out value) && value > 1))
                {
                    errorMessage = "Invalid N days value. Value must be a valid whole number greater than one.";
                }
                else
                {
                    _repeatCode.NNumberOfDays = value;
                    RaiseChangeEvent();
                }
                // An empty message removes the icon, so a valid entry clears an earlier error.
                // e.Cancel is never set, so focus can still leave an invalid box.
                errProvider.SetError(txtNDaysValue, errorMessage);
            }
        }

        /// <summary>
        /// Validate the days of the month value
        /// </summary>
        private void txtDaysOfMonth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_isUpdating)
            {
                var hs = new HashSet<int>();
                bool isBadNumber = false;
                // Splits on commas or semicolons. Empty text yields one empty piece that fails
                // parsing, so at least one day is required; a trailing separator such as "5," is
                // also rejected.
                foreach (var txt in txtDaysOfMonth.Text.Split(new[] { ',', ';' }))
                {
                    int day;
                    // The range stops at 28, so days 29 to 31 count as bad numbers.
                    if (int.TryParse(txt, out day) && day >= 1 && day <= 28)
                    {
                        // The set collapses duplicates, so "5,5,10" stores two days.
                        hs.Add(day);
                    }
                    else
                    {
                        isBadNumber = true;
                    }
                }

                var errorMessage = string.Empty;
                if (isBadNumber)
                {
                    errorMessage = "The days of the month must be valid numbers between 1 and 28.  Multiple days must be separated with commas.";
                }
                else
                {
                    // Stored only when every piece is valid; one bad piece keeps the previous days
                    // in the object.
                    _repeatCode.DaysOfMonth = hs.ToArray();
                    RaiseChangeEvent();
                }
                errProvider.SetError(txtDaysOfMonth, errorMessage);
            }
        }

        /// <summary>
        /// Validate the days of the week
        /// </summary>
        private void pnlDaysButtons_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_isUpdating)
            {
                // Any single checked button clears the error; all seven unchecked sets it.
                bool noSelections = !(btnSunday.IsChecked || btnMonday.IsChecked || btnTuesday.IsChecked || btnWednesday.IsChecked || btnThursday.IsChecked || btnFriday.IsChecked || btnSaturday.IsChecked);

                string errorMessage = string.Empty;
                if (noSelections)
                {
                    errorMessage = "At least one day of week should be selected.";
                }
                errProvider.SetError(pnlDaysButtons, errorMessage);
            }
        }

        #endregion
    }
}
