/*
 * Edits a ScheduleRepeatTime in one of three modes: a single time, every N hours between a from
 * and a to time, or a list of specific times. It raises RepeatTimeChanged after each user edit.
 * Assigning RepeatTime stores the object and pushes it into the widgets through DisplayState, and
 * the widget handlers write each edit back into that same held object. While DisplayState runs,
 * _isUpdating is set, so the value-changed events caused by loading are neither written back nor
 * reported. Specific times are TimePickerWithAddRemove rows inside flSpecificTime, and
 * UpdateSpecificTimes reads them back in panel order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public partial class ScheduleRepeatTimesControl : UserControl
    {
        /// <summary>
        /// Starts as a fresh instance so the handlers have an object to write into before
        /// RepeatTime is first assigned.
        /// </summary>
        ScheduleRepeatTime _repeatTime =new ScheduleRepeatTime();

        /// <summary>
        /// Checked by the mode, picker, combo and row-time handlers, but not by the add and remove
        /// row handlers.
        /// </summary>
        bool _isUpdating = false;
        public event EventHandler RepeatTimeChanged;

        public ScheduleRepeatTimesControl()
        {
            InitializeComponent();

            // Replaces the designer's fixed "HH:mm" pattern on all three pickers with
            // DateFormat.ShortTimeFormat.
            string timeFormat = DateFormat.ShortTimeFormat;
            dtpPerformTaskAt.CustomFormat = timeFormat;
            dtpFrom.CustomFormat = timeFormat;
            dtpTo.CustomFormat = timeFormat;
        }

        [Bindable(true)]
        public ScheduleRepeatTime RepeatTime
        {
            get
            {
                return _repeatTime;
            }
            set
            {
                try
                {
                    _isUpdating = true;
                    // A null assignment is ignored, so the previous object and display stay. The
                    // setter never raises RepeatTimeChanged.
                    if (value != null)
                    {
                        _repeatTime = value;

                        DisplayState(value);
                    }
                }
                finally
                {
                    _isUpdating = false;
                }
            }
        }

        private void RaiseChangeEvent()
        {
            if (RepeatTimeChanged != null)
            {
                RepeatTimeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Checks exactly the toggle that matches RepeatType and shows only its panel. It then
        /// loads only that mode's fields, so pickers of the other modes keep whatever they last
        /// held.
        /// </summary>
        void DisplayState(ScheduleRepeatTime value)
        {
            optOnce.IsChecked = value.RepeatType == RepeatType.Once;
            tlPerformAt.Visible = optOnce.IsChecked;

            optEveryNHours.IsChecked = value.RepeatType == RepeatType.EveryNHours;
            tlEveryNHours.Visible = optEveryNHours.IsChecked;

            optAtSpecificTimes.IsChecked = value.RepeatType == RepeatType.AtSpecificTime;
            flSpecificTime.Visible = optAtSpecificTimes.IsChecked;

            switch (value.RepeatType)
            {
                case RepeatType.Once:
                    dtpPerformTaskAt.Value = value.Once;
                    break;
                case RepeatType.EveryNHours:
                    // EveryNHours maps onto the "1".."12" list by subtracting one; for example, 3
                    // hours gives index 2, which is the item "3".
                    cbEveryNHours.SelectedIndex = value.EveryNHours - 1;
                    dtpFrom.Value = value.RepeatFrom;
                    dtpTo.Value = value.RepeatTo;
                    break;
                case RepeatType.AtSpecificTime:
                    try
                    {
                        flSpecificTime.SuspendLayout();

                        // Taken out so rows appended by AddTimeControl land before it, and added
                        // back after the rows, keeping the button last.
                        flSpecificTime.Controls.Remove(btnAddSpecificTime);

                        var newTimes = value.SpecificTimes;
                        int newTimesCount = newTimes.Count();

                        // Existing rows are reused by position, missing rows are created and
                        // surplus rows are released. For example, with 3 rows and 1 new time, row
                        // 0 takes the time and rows 1 and 2 are removed and disposed.
                        var curRows = flSpecificTime.Controls.OfType<TimePickerWithAddRemove>().ToList();
                        int curRowsCount = curRows.Count;

                        int index = 0;

                        foreach (var newTime in newTimes)
                        {
                            TimePickerWithAddRemove row = null;

                            if (index < curRowsCount)
                            {
                                row = curRows[index];
                            }
                            else
                            {
                                row = AddTimeControl();
                            }

                            row.Time = newTime;

                            // With a single time the delete button is disabled, so the list cannot
                            // be emptied from the row itself.
                            row.RemovingIsEnabled = newTimesCount > 1;

                            index++;
                        }

                        while (index < curRowsCount)
                        {
                            flSpecificTime.Controls.Remove(curRows[index]);
                            ReleaseTimeControl(curRows[index]);
                            index++;
                        }

                        flSpecificTime.Controls.Add(btnAddSpecificTime);
                    }
                    finally
                    {
                        flSpecificTime.ResumeLayout();
                    }

                    break;
            }
        }

        /// <summary>
        /// The mode is written before redrawing, and the redraw runs under the flag so that setting
        /// IsChecked on the other toggles does not re-enter ChangeType. The event is raised only
        /// after the flag is cleared.
        /// </summary>
        private void ChangeType(RepeatType onType)
        {
            if (!_isUpdating)
            {
                try
                {
                    _repeatTime.RepeatType = onType;

                    _isUpdating = true;

                    DisplayState(_repeatTime);
                }
                finally
                {
                    _isUpdating = false;
                }

                RaiseChangeEvent();
            }
        }

        private void optOnce_IsCheckedChanged(object sender, EventArgs e)
        {
            ChangeType(RepeatType.Once);
        }

        private void optEveryNHours_IsCheckedChanged(object sender, EventArgs e)
        {
            ChangeType(RepeatType.EveryNHours);
        }

        private void optAtSpecificTimes_IsCheckedChanged(object sender, EventArgs e)
        {
            ChangeType(RepeatType.AtSpecificTime);
        }

        private void dtpPerformTaskAt_ValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                // Stores the picker's full DateTime, date part included, although only the time is
                // shown.
                _repeatTime.Once = dtpPerformTaskAt.Value;

                RaiseChangeEvent();
            }
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                _repeatTime.RepeatFrom = dtpFrom.Value;
                RaiseChangeEvent();
            }
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                _repeatTime.RepeatTo = dtpTo.Value;
                RaiseChangeEvent();
            }
        }

        private void cbEveryNHours_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                // Inverse of the mapping in DisplayState: index 2 becomes 3 hours.
                _repeatTime.EveryNHours = cbEveryNHours.SelectedIndex + 1;
                RaiseChangeEvent();
            }
        }

        #region Specific times

        /// <summary>
        /// Appends to the end of flSpecificTime, so callers remove the add button first. The two
        /// row events subscribed here are detached by ReleaseTimeControl before disposal.
        /// </summary>
        TimePickerWithAddRemove AddTimeControl()
        {
            var newControl = new TimePickerWithAddRemove();
            flSpecificTime.Controls.Add(newControl);

            newControl.TimeIsChanged += TimeControl_TimeIsChanged;
            newControl.RemoveTimePicker += TimeControl_RemoveTimePicker;

            return newControl;
        }

        private void ReleaseTimeControl(TimePickerWithAddRemove row)
        {
            row.TimeIsChanged -= TimeControl_TimeIsChanged;
            row.RemoveTimePicker -= TimeControl_RemoveTimePicker;
            row.Dispose();
        }

        /// <summary>
        /// Throws rather than remove the only row. When going from two rows to one, both rows,
        /// including the one being removed, get delete disabled first. The model is then rebuilt
        /// from the remaining rows and the change is reported.
        /// </summary>
        void TimeControl_RemoveTimePicker(object sender, EventArgs e)
        {
            var controls = flSpecificTime.Controls.OfType<TimePickerWithAddRemove>().ToList();
            int numberOfTimes = controls.Count;

            if (numberOfTimes < 2)
            {
                throw new Exception("You couldn't delete all the times.");
            }

            try
            {
                flSpecificTime.SuspendLayout();

                if (numberOfTimes == 2)
                {
                    foreach (var t in controls)
                    {
                        t.RemovingIsEnabled = false;
                    }
                }

                flSpecificTime.Controls.Remove((TimePickerWithAddRemove)sender);
                ReleaseTimeControl((TimePickerWithAddRemove)sender);
            }
            finally
            {
                flSpecificTime.ResumeLayout();
            }

            UpdateSpecificTimes();
        }

        /// <summary>
        /// Going from one row to two re-enables delete on the existing row, and the new row always
        /// gets delete enabled. The new row keeps its default time, which is recorded at once by
        /// UpdateSpecificTimes.
        /// </summary>
        void TimeControl_AddTimePicker(object sender, EventArgs e)
        {
            var controls = flSpecificTime.Controls.OfType<TimePickerWithAddRemove>().ToList();
            int numberOfTimes = controls.Count;

            try
            {
                flSpecificTime.SuspendLayout();

                if (numberOfTimes == 1)
                {
                    foreach (var t in controls)
                    {
                        t.RemovingIsEnabled = true;
                    }
                }

                flSpecificTime.Controls.Remove(btnAddSpecificTime);
                var newControl = AddTimeControl();
                flSpecificTime.Controls.Add(btnAddSpecificTime);

                newControl.RemovingIsEnabled = true;
            }
            finally
            {
                flSpecificTime.ResumeLayout();
            }

            UpdateSpecificTimes();
        }

        /// <summary>
        /// Skipped during DisplayState, since that is filling rows from the model itself.
        /// </summary>
        private void TimeControl_TimeIsChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                UpdateSpecificTimes();
            }
        }

        /// <summary>
        /// Builds a new list from the rows in their panel order and replaces SpecificTimes with it.
        /// It throws if no row exists, before the model is touched.
        /// </summary>
        void UpdateSpecificTimes()
        {
            var controls = flSpecificTime.Controls.OfType<TimePickerWithAddRemove>().ToList();

            List<DateTime> newSpecificTimes = new List<DateTime>();
            foreach (var c in controls)
            {
                newSpecificTimes.Add(c.Time);
            }

            if (newSpecificTimes.Count == 0)
            {
                throw new Exception("Number of times couldn't be less then one.");
            }

            _repeatTime.SpecificTimes = newSpecificTimes;
            RaiseChangeEvent();
        }

        #endregion
    }
}
