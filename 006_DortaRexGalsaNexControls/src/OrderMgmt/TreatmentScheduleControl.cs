/*
 * A WinForms row control that edits one TreatmentSchedule of a Treatment: start time, optional end
 * time, dosage, and a recurrence type picked from a drop-down menu (daily, days of week, every N
 * days, days of month, one time, advanced). InitControl binds a schedule, copies its values into
 * the controls under the _loading guard, and then applies edit-right and lock rules. The event
 * handlers write user edits straight back into the schedule, and each PropertyChanged the schedule
 * raises is forwarded as Changed. Each recurrence type has its own panel; the panels are stacked
 * at one spot and DisplayPanel shows at most one. Shift and common-time menus, built from
 * DataCache for the current facility, offer preset times, and a common time can cover the start
 * picker with a read-only alias box.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public class TreatmentScheduleControl : Base
    {
        /// <summary>
        /// Incremented by each constructor call and decremented by the finalizer, so it counts
        /// instances not yet finalized.
        /// </summary>
        private static int ctlCount;
        /// <summary>
        /// Custom format made only of dashes; with it the end-time picker shows a blank-looking
        /// field while no end time is set.
        /// </summary>
        private const string NULL_TIME_FORMAT = "--------------";

        private Treatment _treatment;
        /// <summary>
        /// The schedule being edited; handlers write straight into it, and InitControl swaps it and
        /// moves the PropertyChanged subscription with it.
        /// </summary>
        private TreatmentSchedule _treatmentSchedule;
        /// <summary>
        /// Set while values are copied from the schedule into controls, so the ValueChanged,
        /// Validating and toggle handlers don't write those values back or clear common-time data.
        /// </summary>
        private bool _loading;
        private bool _showDosage = true;
        private string _treatType;
        private bool _displayShiftsOnly;
        /// <summary>
        /// Label text for the Every N Days panel; LimitFunctionality shortens it, and
        /// DisplaySchedule reads it each time that panel is shown.
        /// </summary>
        private string _textForNDays = "Days, Starting";
        /// <summary>
        /// The four recurrence panels; UpdatePanelsPosition stacks them and DisplayPanel keeps at
        /// most one visible.
        /// </summary>
        private Panel[] _allPanels;
        /// <summary>
        /// Built lazily by DayButton, Sunday first, indexes 0 to 6.
        /// </summary>
        private RadToggleButton[] _dayOfWeekButtons;
        /// <summary>
        /// Number of shifts; a value above 2 adds the PM item to the shift menu.
        /// </summary>
        private int _shiftsCount = 3;

        /// <summary>
        /// Set by HideDosageTotally; after that UpdateUnits leaves the schedule-type button where
        /// it is, and dosage is neither enabled nor validated.
        /// </summary>
        private bool _hideDosageTotally;

        /// <summary>
        /// Raised with the schedule as sender for each PropertyChanged the bound schedule raises.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised with the schedule as sender when the Remove label is clicked; the control itself
        /// removes nothing.
        /// </summary>
        public event EventHandler Removed;        

        /// <summary>
        /// Order matters: _allPanels must exist before InitControl, since DisplayPanel loops over
        /// it, and _showDosage must be set first because SetTreatmentScheduleValues reads it.
        /// UpdateUnits runs afterwards so the panels are placed by the final button position, and
        /// Height 26 trims the designer's 227-pixel layout to a single row.
        /// </summary>
        public TreatmentScheduleControl(Treatment treatment, TreatmentSchedule treatmentSchedule, bool showDosage, string treat, int shiftCount, string units)
        {
            ctlCount++;
            InitializeComponent();
            dtStartTime.CustomFormat = DateFormat.ShortTimeFormat;
            dtEndTime.CustomFormat = DateFormat.ShortTimeFormat;
            _allPanels = new Panel[] { pnlDaysOfMonth, pnlDaysButtons, pnlEveryNDays, pnlAdvanced };
            this.TreatType = treat;
            this._showDosage = showDosage;
            InitControl(treatment, treatmentSchedule);
            this.UpdateUnits(units);            
            Height = 26;
            _shiftsCount = shiftCount;
        }

        /// <summary>
        /// Puts every panel at the same spot, 10 pixels right of the schedule-type button; a button
        /// ending at X 375 puts each panel at X 385, Y 2.
        /// </summary>
        private void UpdatePanelsPosition()
        {
            foreach (var panel in _allPanels)
            {
                panel.Top = 2;
                panel.Left = btnScheduleType.Right + 10;
            }
        }

        /// <summary>
        /// Tracks whether lblDiscreeteDropDown's 15-pixel gap is in the layout; it starts true to
        /// match the designer positions, where the drop-down sits at X 74 between the two time
        /// pickers.
        /// </summary>
        private bool _isDiscreetTimeToHOAShown = true;

        #region DayButton logic

        /// <summary>
        /// Created on first use; the buttons land in pnlDaysButtons and each toggle is wired to
        /// btnDaysOfWeek_ToggleStateChanged.
        /// </summary>
        private RadToggleButton[] DayButton
        {
            get
            {
                if (_dayOfWeekButtons == null)
                {
                    _dayOfWeekButtons = new RadToggleButton[] { AddDayOfWeekButton("S", 0), AddDayOfWeekButton("M", 1), AddDayOfWeekButton("T", 2), AddDayOfWeekButton("W", 3), AddDayOfWeekButton("T", 4),
					AddDayOfWeekButton("F", 5), AddDayOfWeekButton("S", 6)};
                }
                return _dayOfWeekButtons;
            }
        }

        /// <summary>
        /// Buttons are 31 pixels wide at a 33-pixel pitch: position 6 (Saturday) sits at X 198 and
        /// ends at 229, inside the 245-pixel panel. Tab order follows the position, 1 to 7.
        /// </summary>
        private RadToggleButton AddDayOfWeekButton(string text, int pos)
        {
            RadToggleButton btn = new RadToggleButton();
            btn.Location = new Point(pos * 33, 1);
            btn.Padding = new Padding(2);
            btn.Size = new Size(31, 20);
            btn.TabIndex = pos + 1;
            btn.Text = text;
            btn.ToggleStateChanged += btnDaysOfWeek_ToggleStateChanged;

            this.pnlDaysButtons.Controls.Add(btn);
            return btn;
        }

        #endregion

        #region properties

        /// <summary>
        /// Starts from editable defaults. Then, for a saved schedule (not IsNew) of a treatment, a
        /// lock disables the type button and hides Remove.
        /// </summary>
        private void DisableChangingSheduleTypeForMatureTreatment()
        {
            txtNDaysValue.Enabled = true;

            lblRemove.Visible = true;
            if (Treatment != null && !TreatmentSchedule.IsNew)
            {
                // Kept off for a user without the order's edit right (ApplyAuthorizationRules, just before).
                btnScheduleType.Enabled &= !Treatment.IsLocked;
                lblRemove.Visible = !Treatment.IsLocked;
                // The N-days box stays open while the type can still change, or when N is outside
                // 1..9999: a locked treatment with N at 7 or 9999 gets a disabled box, and one
                // with N at 0 gets an enabled box.
                txtNDaysValue.Enabled = btnScheduleType.Enabled || TreatmentSchedule.NNumberOfDays <= 0 || TreatmentSchedule.NNumberOfDays > 9999;
            }
        }

        /// <summary>
        /// Applies only to a saved schedule of a locked treatment; InitControl calls it after the
        /// lock rules have been applied.
        /// </summary>
        private void MemorizeCountOfDaysInSheduleForMatureTreatment()
        {
            if (Treatment != null && !TreatmentSchedule.IsNew && Treatment.IsLocked)
            {
                TreatmentSchedule.MemorizeCountOfDays();
            }
        }

        /// <summary>
        /// Undoes the constructor's increment of ctlCount.
        /// </summary>
        ~TreatmentScheduleControl()
        {
            ctlCount--;
        }

        /// <summary>
        /// Showing the shift menu places it over the start-time picker; hiding it only hides the
        /// menu and leaves its position as it is.
        /// </summary>
        public bool DisplayShiftsOnly
        {
            get { return _displayShiftsOnly; }
            set
            {
                cboShift.Visible = value;
                if (value)
                {
                    cboShift.Location = dtStartTime.Location;
                    cboShift.BringToFront();
                }
                _displayShiftsOnly = value;
            }
        }

        #endregion

        /// <summary>
        /// Unless _hideDosageTotally is set, the type button goes right after the units label. With
        /// the label at X 231 and ending at 262, the button moves to max(261, 262) + 8 = 270; with
        /// no unit text it moves to X 231. The panels are realigned either way.
        /// </summary>
        internal void UpdateUnits(string unit)
        {
            if (!_hideDosageTotally)
            {
                if (string.IsNullOrEmpty(unit))
                {
                    lblUnits.Visible = false;
                    btnScheduleType.Left = lblUnits.Left;
                }
                else
                {
                    lblUnits.Visible = true;
                    lblUnits.Text = unit;
                    btnScheduleType.Left = Math.Max(lblUnits.Left + 30, lblUnits.Right) + 8;
                }
            }
            UpdatePanelsPosition();
        }

        /// <summary>
        /// With patient-centred care on and an alias stored, a read-only alias box covers the
        /// start-time picker and its drop-down arrow sits near the box's right end. Otherwise both
        /// are hidden and the box is emptied.
        /// </summary>
        public void DisplayAliasIfHaveOne(bool usePtCentredCare)
        {
            if (string.IsNullOrEmpty(_treatmentSchedule.CommonTimeAlias) || !usePtCentredCare)
            {
                this.tbCommonTimeAlias.Visible = false;
                this.lblTimeDropDown.Visible = false;
                this.tbCommonTimeAlias.Clear();
            }
            else
            {
                tbCommonTimeAlias.Visible = true;
                tbCommonTimeAlias.Location = dtStartTime.Location;
                tbCommonTimeAlias.BringToFront();

                this.lblTimeDropDown.Visible = true;
                // Uses the box width as the X offset: with designer sizes, width 179 and arrow
                // width 16 give X 161, at Y 3 + 4 = 7 for a box at the picker's Y of 3.
                this.lblTimeDropDown.Location = new Point(tbCommonTimeAlias.Width - lblTimeDropDown.Width - 2, tbCommonTimeAlias.Top + 4);
                this.lblTimeDropDown.BringToFront();
            }

            ShowDiscreetToHOA(usePtCentredCare && (_treatment == null || !_treatment.IsLocked));//Hide discreete HOA time pulldown. You can't change time only.
        }

        /// <summary>
        /// When the state changes, this slides the end picker, dosage box, shift menu, alias arrow
        /// and units label 15 pixels right (show) or left (hide), and widens or narrows the alias
        /// box by the same amount; txtDosage at X 188 moves to 203 when the drop-down is shown.
        /// </summary>
        private void ShowDiscreetToHOA(bool show)
        {
            if (_isDiscreetTimeToHOAShown == show)
            {
                // With no change to make, this only pulls the shift menu left when it overlaps the
                // dosage box and the drop-down is hidden: txtDosage.Left 188 and cboShift.Right
                // 200 move it 18 pixels, so it ends at 182, six pixels short of the box.
                if (txtDosage.Left - cboShift.Right < 0 && !this.lblDiscreeteDropDown.Visible)
                {
                    cboShift.Left -= -txtDosage.Left + cboShift.Right + 6;
                }

                return;
            }

            // Layout is suspended for the moves and resumed in finally, even if an assignment
            // throws.
            new Action<int>((shift) => {
                try
                {
                    SuspendLayout();
                    dtEndTime.Left += shift;
                    txtDosage.Left += shift;
                    cboShift.Left += shift;

                    this.tbCommonTimeAlias.Width += shift;
                    this.lblTimeDropDown.Left += shift;
                    this.lblUnits.Left += shift;
                }
                finally
                {
                    ResumeLayout();
                }
                
            })(show ? 15 : -15);

            this.lblDiscreeteDropDown.Visible = show;

            _isDiscreetTimeToHOAShown = show;
        }

        public void LimitFunctionality(TreatmentSchedule sched)
        {
            if (!sched.IsItStubForAutogeneratedTime)
            {
                dtStartTime.Enabled = false;
                dtEndTime.Enabled = false;
                lblDiscreeteDropDown.Enabled = false;
            }

            btnScheduleType.Items.Remove(cboItemAdvanced);
            btnScheduleType.Items.Remove(cboOneTimeOnly);

            txtDosage.Visible = false;
            this._textForNDays = "Days";
            dpNDaysStartDate.Visible = false;
        }

        public bool ShowDosage
        {
            // Only stores the flag; the dosage box follows it on the next InitControl.
            get { return _showDosage; }
            set
            {
                _showDosage = value;
            }
        }

        public string TreatType
        {
            get { return _treatType; }
            set { _treatType = value; }
        }

        /// <summary>
        /// The simple width stops at the panels' left edge, cutting off the recurrence area. The
        /// full width reaches the Remove label's right edge, 627 + 20 + 1 = 648 with designer
        /// values.
        /// </summary>
        public bool SimpleView
        {
            set
            {
                // Simple view hides the Remove label, the day buttons and the Every N Days panel; the full view
                // keeps what the schedule shows.
                if (value)
                    lblRemove.Visible = pnlDaysButtons.Visible = pnlEveryNDays.Visible = false;
                Width = value ? pnlEveryNDays.Location.X : lblRemove.Location.X + lblRemove.Width + 1;
            }
        }

        #region public methods

        /// <summary>
        /// Can be called again to rebind. Layout is suspended only when the first schedule or a
        /// different one (by GUID) is bound, and only then is Visible forced on at the end.
        /// </summary>
        public void InitControl(Treatment treatment, TreatmentSchedule treatmentSchedule)
        {
            bool suspended = false;
            try
            {
                _loading = true;

                if (_treatmentSchedule == null || _treatmentSchedule.GUID != treatmentSchedule.GUID)
                {
                    SuspendLayout();
                    suspended = true;
                }

                // Unhooking first means that rebinding the same schedule leaves one subscription,
                // not two.
                if (_treatmentSchedule != null)
                {
                    _treatmentSchedule.PropertyChanged -= TreatmentSchedulePropertyChanged;
                }

                _treatment = treatment;
                _treatmentSchedule = treatmentSchedule;

                if (_treatmentSchedule != null)
                {
                    SetTreatmentScheduleValues();
                    _treatmentSchedule.PropertyChanged += TreatmentSchedulePropertyChanged;
                }

                // Runs after SetTreatmentScheduleValues, whose txtDosage.Enabled it overrides, and
                // before the lock rules, which narrow btnScheduleType.Enabled further.
                ApplyAuthorizationRules();
                DisableChangingSheduleTypeForMatureTreatment();
                MemorizeCountOfDaysInSheduleForMatureTreatment();
            }
            finally
            {
                if (suspended)
                {
                    Visible = true;
                    ResumeLayout();
                }

                _loading = false;
            }
        }

        #endregion

        #region protected properties

        protected Treatment Treatment { get { return _treatment; } }
        protected TreatmentSchedule TreatmentSchedule { get { return _treatmentSchedule; } }

        #endregion

        #region private methods

        /// <summary>
        /// Any property name triggers Changed; e is not inspected.
        /// </summary>
        private void TreatmentSchedulePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Changed != null)
            {
                Changed(_treatmentSchedule, new EventArgs());
            }
        }

        /// <summary>
        /// With no treatment, every control is editable; otherwise the logged-in user must hold the
        /// treatment's edit right. Remove and the type button also need an unlocked treatment, and
        /// Remove also needs _offline to be false.
        /// </summary>
        private void ApplyAuthorizationRules()
        {
            bool isUserAllowedToEdit = (Treatment == null || UserIdentity.LoggedInUser.IsAllowed(Treatment.GetEditRight()));


            bool isScheduleUnlocked = Treatment == null || !Treatment.IsLocked;


            lblRemove.Enabled = isUserAllowedToEdit && !_offline & isScheduleUnlocked;
            pnlEveryNDays.Enabled = isUserAllowedToEdit;
            pnlDaysButtons.Enabled = isUserAllowedToEdit;
            dtStartTime.Enabled = isUserAllowedToEdit;
            dtEndTime.Enabled = isUserAllowedToEdit;
            lblDiscreeteDropDown.Enabled = isUserAllowedToEdit;
            // Dosage stays off without the edit right, when ShowDosage is false, or after
            // HideDosageTotally.
            txtDosage.Enabled = isUserAllowedToEdit && _showDosage && !_hideDosageTotally;

            btnScheduleType.Enabled = isUserAllowedToEdit & isScheduleUnlocked;
            txtDaysOfMonth.Enabled = isUserAllowedToEdit;

            lblTimeDropDown.Enabled = isUserAllowedToEdit;
        }

        /// <summary>
        /// Picks the recurrence type by precedence: Daily, then a non-empty AdvancedSchedule, then
        /// N at 9999 or more (One Time), then any other non-zero N (Every N Days), then non-empty
        /// DaysOfMonth, and Days of Week otherwise. A schedule with Daily set and N at 9999
        /// therefore shows as Daily.
        /// </summary>
        private void SetTreatmentScheduleValues()
        {
            if (_showDosage)
            {
                // "0.0##" keeps one to three decimals: 2 shows as 2.0, 1.5 as 1.5 and 0.125 as
                // 0.125.
                txtDosage.Text = _treatmentSchedule.Dosage.ToString("0.0##");
                txtDosage.Enabled = true;

            }
            else
            {
                txtDosage.Text = "----------";
                txtDosage.Enabled = false;
            }

            SetScheduleTimes();

            if (_treatmentSchedule.Daily)
            {
                DisplaySchedule(cboItemDaily);
            }
            else if (!string.IsNullOrEmpty(_treatmentSchedule.AdvancedSchedule))
            {
                DisplaySchedule(cboItemAdvanced);
            }
            else if (_treatmentSchedule.NNumberOfDays >= 9999)
            {
                DisplaySchedule(cboOneTimeOnly);
            }
            else
            {
                if (_treatmentSchedule.NNumberOfDays != 0)
                {
                    DisplaySchedule(cboItemNDays);
                }
                else
                {
                    if (_treatmentSchedule.DaysOfMonth.Length != 0)
                    {
                        DisplaySchedule(cboDaysOfMonth);
                    }
                    else
                    {
                        DisplaySchedule(cboItemDaysOfWeek);
                    }
                }
            }

            // The alias box is only filled here; DisplayAliasIfHaveOne decides whether it shows.
            if (!string.IsNullOrEmpty(_treatmentSchedule.CommonTimeAlias))
            {
                this.tbCommonTimeAlias.Text = _treatmentSchedule.CommonTimeAlias;
            }
        }

        /// <summary>
        /// Without an end time, the end picker is unticked, shows dashes and holds the start time,
        /// so ticking it starts from there.
        /// </summary>
        private void SetScheduleTimes()
        {
            dtStartTime.Value = _treatmentSchedule.Time;

            if (!_treatmentSchedule.TimeEnd.HasValue)
            {
                dtEndTime.Value = _treatmentSchedule.Time;
                dtEndTime.Checked = false;
                dtEndTime.CustomFormat = NULL_TIME_FORMAT;
            }
            else
            {
                dtEndTime.Checked = true;
                dtEndTime.CustomFormat = DateFormat.ShortTimeFormat;
                dtEndTime.Value = _treatmentSchedule.TimeEnd.Value;
            }
        }

        public void SetBehaviorElementsVisibility(bool show)
        {
        }

        /// <summary>
        /// Updates the button caption, fills the chosen type's panel from the schedule and shows
        /// only that panel, with _loading set so the fill isn't written back; the Daily type shows
        /// no panel.
        /// </summary>
        private void DisplaySchedule(RadItem selectedItem)
        {
            btnScheduleType.Text = selectedItem.Text;

            try
            {
                _loading = true;

                dtStartTime.Visible = true;
                dtEndTime.Visible = true;
                lblDiscreeteDropDown.Visible = _isDiscreetTimeToHOAShown;

                if (selectedItem == cboItemDaily)
                {
                    DisplayPanel(null);
                }
                else if (selectedItem == this.cboItemDaysOfWeek)
                {
                    RadToggleButton[] btns = DayButton;

                    btns[0].IsChecked = _treatmentSchedule.Sunday;
                    btns[1].IsChecked = _treatmentSchedule.Monday;
                    btns[2].IsChecked = _treatmentSchedule.Tuesday;
                    btns[3].IsChecked = _treatmentSchedule.Wednesday;
                    btns[4].IsChecked = _treatmentSchedule.Thursday;
                    btns[5].IsChecked = _treatmentSchedule.Friday;
                    btns[6].IsChecked = _treatmentSchedule.Saturday;

                    DisplayPanel(pnlDaysButtons);
                }
                else if (selectedItem == cboDaysOfMonth)
                {
                    // Joins the days with commas: days 1 and 15 give "1,15", and no days give an
                    // empty box.
                    string days = "";
                    foreach (int day in _treatmentSchedule.DaysOfMonth)
                    {
                        days += (days.Length > 0 ? "," : "") + day;
                    }

                    txtDaysOfMonth.Text = days;
                    DisplayPanel(pnlDaysOfMonth);
                }
                else
                {
                    // One Time reuses the N-days panel with the count and the Every label hidden,
                    // and the date picker moved left to follow the label.
                    if (selectedItem == cboOneTimeOnly)
                    {
                        txtNDaysValue.Visible = _lblEvery.Visible = false;
                        _lblDaysStarting.Text = "On Date:";
                        _lblDaysStarting.Left = 0;
                        dpNDaysStartDate.Left = _lblDaysStarting.Right;
                        // The picker shows only the date part of Time;
                        // dpNDaysStartDate_ValueChanged keeps the hour and minute.
                        dpNDaysStartDate.Value = _treatmentSchedule.Time;

                        DisplayPanel(pnlEveryNDays);
                    }
                    else if (selectedItem == cboItemAdvanced)
                    {
                        lblAdvancedDesc.Text = TreatmentSchedule.AdvancedScheduleHelper.GetScheduleDesc(_treatmentSchedule.AdvancedSchedule, _treatmentSchedule.Time);
                        DisplayPanel(pnlAdvanced);
                    }
                    else
                    {
                        txtNDaysValue.Visible = _lblEvery.Visible = true;
                        _lblDaysStarting.Text = _textForNDays;
                        _lblDaysStarting.Left = txtNDaysValue.Right;
                        dpNDaysStartDate.Left = _lblDaysStarting.Right;
                        txtNDaysValue.Text = "" + _treatmentSchedule.NNumberOfDays;
                        dpNDaysStartDate.Value = _treatmentSchedule.Time;

                        DisplayPanel(pnlEveryNDays);
                    }
                }

                // The shift caption is refreshed when the control is in shift mode or the schedule
                // has a non-empty shift GUID.
                if (DisplayShiftsOnly || (_treatmentSchedule.ShiftGuid != null && _treatmentSchedule.ShiftGuid != Guid.Empty))
                {
                    DisplayShift(_treatmentSchedule.GetShiftTimeSlotType());
                }
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// Moves the type button into the dosage box's slot; the flag makes UpdateUnits keep that
        /// position.
        /// </summary>
        internal void HideDosageTotally()
        {
            _hideDosageTotally = true;

            txtDosage.Visible = false;
            lblUnits.Visible = false;
            btnScheduleType.Left = txtDosage.Left;
        }

        private void DisplayShift(TimeSlotType shiftType)
        {
            cboShift.Text = TimeSlotTypeHelper.ConvertShiftToString(shiftType);
        }

        /// <summary>
        /// Passing null hides every panel.
        /// </summary>
        private void DisplayPanel(Panel panelToDisplay)
        {
            foreach (Panel panel in _allPanels)
            {
                if (panel == panelToDisplay)
                {
                    panel.Visible = true;
                    panel.BringToFront();
                }
                else
                {
                    panel.Visible = false;
                }
            }
        }

        #endregion

        #region control events

        /// <summary>
        /// The type check against btnScheduleType.Text must come before DisplaySchedule, which
        /// changes that caption; picking the current type again keeps the additional settings.
        /// </summary>
        private void ScheduleTypeMenu_Click(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _treatmentSchedule.Daily = sender == cboItemDaily;

                RadMenuItem menuItem = sender as RadMenuItem;
                if (menuItem != null && btnScheduleType.Text != menuItem.Text)
                {
                    _treatmentSchedule.ResetAdditionalSettings();
                }

                _treatmentSchedule.Daily = sender == cboItemDaily;
                // 9999 is the value SetTreatmentScheduleValues reads back as One Time.
                if (sender == cboOneTimeOnly)
                {
                    _treatmentSchedule.NNumberOfDays = 9999;
                }
            }


            // Advanced opens its dialog and redraws only on OK; while loading, or for any other
            // type, the row is redrawn at once.
            if (!_loading && sender == cboItemAdvanced)
            {
                DisplayAdvancedEdit();
            }
            else
            {
                DisplaySchedule((RadMenuItem)sender);
            }
        }


        private void dtEndTime_MouseUp(object sender, MouseEventArgs e)
        {
            // Mono's picker raises no ValueChanged as its tick box is clicked (the native one does): the click shows or clears
            // the end time (it stayed dashes, which take no time).
            dtEndTime_ValueChanged(sender, e);
        }

        private void dtEndTime_KeyUp(object sender, KeyEventArgs e)
        {
            // The same for the Space that ticks or clears the box from the keyboard (Mono toggles it on the key press).
            if (e.KeyCode == Keys.Space)
                dtEndTime_ValueChanged(sender, e);
        }

        private void lblRemove_Click(object sender, EventArgs e)
        {
            if (Removed != null)
            {
                Removed(_treatmentSchedule, new EventArgs());
            }
        }

        /// <summary>
        /// Keeps the hour and minute of Time and drops the seconds: picking day D when Time is
        /// 08:30:45 stores D at 08:30:00. Writing the result back keeps the picker in step with the
        /// stored value.
        /// </summary>
        private void dpNDaysStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                DateTime time = _treatmentSchedule.Time;
                DateTime date = dpNDaysStartDate.Value.Date;

                _treatmentSchedule.Time = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
                dpNDaysStartDate.Value = _treatmentSchedule.Time;
            }
        }

        /// <summary>
        /// Accepts only whole numbers above 1: "abc", "0" or "1" show a warning and restore the
        /// stored N, while "3" is stored. Cancel is not set, so focus still leaves the box.
        /// </summary>
        private void txtNDaysValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_loading)
            {
                int result;
                if (!int.TryParse(txtNDaysValue.Text, out result) || result <= 1)
                {
                    MessageBoxOK.ShowMessageBox("Invalid Value", "Invalid N days value.  Value must be a valid whole number greater than one.", ParentForm, MessageBoxIcon.Warning);
                    txtNDaysValue.Text = _treatmentSchedule.NNumberOfDays.ToString();
                    return;
                }

                // A value of 9999 or more shows as One Time the next time the schedule is loaded.
                _treatmentSchedule.NNumberOfDays = result;
            }
        }

        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _treatmentSchedule.Time = _treatmentSchedule.Time.Date + dtStartTime.Value.TimeOfDay;

                if (!_treatmentSchedule.IsItStubForAutogeneratedTime)
                {
                    ClearCommonTimeInfo();
                }
            }
        }

        private void ClearCommonTimeInfo()
        {
            _treatmentSchedule.CommonTimeAlias = null;
            _treatmentSchedule.CommonTimeGUID = Guid.Empty;
        }

        private void dtEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                if (dtEndTime.Value.Millisecond == 0 && dtEndTime.Value.Second == 0)
                {
                    _treatmentSchedule.TimeEnd = dtEndTime.Value;
                    if (!_treatmentSchedule.IsItStubForAutogeneratedTime)
                    {
                        ClearCommonTimeInfo();
                    }
                }

                if (dtEndTime.Checked)
                {
                    dtEndTime.CustomFormat = DateFormat.ShortTimeFormat;
                    dtEndTime.Value = _treatmentSchedule.TimeEnd ?? _treatmentSchedule.Time;
                }
                else
                {
                    dtEndTime.CustomFormat = NULL_TIME_FORMAT;
                    _treatmentSchedule.TimeEnd = null;
                    if (!_treatmentSchedule.IsItStubForAutogeneratedTime)
                    {
                        ClearCommonTimeInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Parses with decimal.TryParse; on failure, the last stored dosage is put back in the box
        /// and nothing is stored.
        /// </summary>
        private void txtDosage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_loading && _showDosage && !_hideDosageTotally)
            {
                decimal result;
                if (!decimal.TryParse(txtDosage.Text, out result))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Value", "Invalid dosage value.  Value must be a valid number.", ParentForm, MessageBoxIcon.Warning);
                    txtDosage.Text = _treatmentSchedule.Dosage.ToString("0.0##");
                    return;
                }

                _treatmentSchedule.Dosage = result;
            }
        }

        /// <summary>
        /// Styling runs even while loading, so days restored by DisplaySchedule look checked; only
        /// user toggles copy all seven states into the schedule.
        /// </summary>
        private void btnDaysOfWeek_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            RadToggleButton btn = (RadToggleButton)sender;
            if (btn.IsChecked)
            {
                btn.Font = new Font(btn.Font.FontFamily, 10, FontStyle.Bold);
                btn.Image = Properties.Resources.smallCheck;
                btn.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }
            else
            {
                btn.Font = new Font(btn.Font.FontFamily, 9, FontStyle.Regular);
                btn.Image = null;
                btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            }

            if (!_loading)
            {
                RadToggleButton[] btns = DayButton;
                _treatmentSchedule.Sunday = btns[0].IsChecked;
                _treatmentSchedule.Monday = btns[1].IsChecked;
                _treatmentSchedule.Tuesday = btns[2].IsChecked;
                _treatmentSchedule.Wednesday = btns[3].IsChecked;
                _treatmentSchedule.Thursday = btns[4].IsChecked;
                _treatmentSchedule.Friday = btns[5].IsChecked;
                _treatmentSchedule.Saturday = btns[6].IsChecked;
            }
        }

        /// <summary>
        /// Entries are split on commas or semicolons, and each must be a whole number from 1 to 28.
        /// Valid days are stored even when others fail: "1,15,30" stores 1 and 15 and then warns.
        /// An empty box stores no days and warns, and the schedule then loads as Days of Week.
        /// </summary>
        private void txtDaysOfMonth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_loading)
            {
                List<int> list = new List<int>();
                bool failure = false;
                foreach (string strDay in txtDaysOfMonth.Text.Split(',', ';'))
                {
                    int day;
                    if (int.TryParse(strDay, out day) && day >= 1 && day <= 28)
                    {
                        list.Add(day);
                    }
                    else
                    {
                        failure = true;
                    }
                }

                _treatmentSchedule.DaysOfMonth = list.ToArray();

                if (failure)
                {
                    string message =
                        "The days of the month must be valid numbers between 1 and 28.  " +
                        "Multiple days must be separated with commas.";

                    Forms.MessageBoxOK.ShowMessageBox("Invalid Days of Month", message, ParentForm);
                }
            }
        }

        private void btnEditAdvanced_Click(object sender, EventArgs e)
        {
            DisplayAdvancedEdit();
        }

        /// <summary>
        /// The dialog edits the schedule itself. After OK the advanced panel and its description
        /// are redrawn; after cancel the row is left as it was.
        /// </summary>
        private void DisplayAdvancedEdit()
        {
            Forms.AdvancedScheduleEdit dialog = new AdvancedScheduleEdit();
            if (dialog.ShowDialog(ParentForm, _treatmentSchedule) == DialogResult.OK)
            {
                DisplaySchedule(cboItemAdvanced);
            }
        }

        #endregion

        

        /// <summary>
        /// Created by cboShift_VisibleChanged; cboPMShift stays null with two or fewer shifts.
        /// </summary>
        private RadMenuItem cboAMShift;
        private RadMenuItem cboPMShift;
        private RadMenuItem cboNightShift;

        /// <summary>
        /// Fills the shift menu once, the first time it becomes visible; with _shiftsCount at 2 it
        /// holds AM and Night only.
        /// </summary>
        private void cboShift_VisibleChanged(object sender, EventArgs e)
        {
            if (cboShift.Visible && cboShift.Items.Count == 0)
            {
                this.cboAMShift = CreateShiftMenuItem(TimeSlotTypeHelper.ConvertShiftToString(TimeSlotType.SHIFT_AM));
                if (this._shiftsCount > 2)
                {
                    this.cboPMShift = CreateShiftMenuItem(TimeSlotTypeHelper.ConvertShiftToString(TimeSlotType.SHIFT_PM));
                }
                this.cboNightShift = CreateShiftMenuItem(TimeSlotTypeHelper.ConvertShiftToString(TimeSlotType.SHIFT_NOC));
            }            
        }
        /// <summary>
        /// Takes the first facility shift slot of the chosen type and copies its GUID, start time
        /// and end time of day onto the schedule's date; a slot from 07:00 to 15:00 gives Time and
        /// TimeEnd at those hours on that day. With no matching slot, nothing changes.
        /// </summary>
        private void cboShiftItem_Click(object sender, EventArgs e)
        {
            RadMenuItem item = (RadMenuItem)sender;

            RadMenuItem[] shiftMenuItems = { cboAMShift, cboPMShift, cboNightShift };
            // The position in shiftMenuItems maps the clicked item to a slot type. When cboPMShift is
            // null, Night still sits at index 2.
            TimeSlotType timeSlotType = new TimeSlotType[] { TimeSlotType.SHIFT_AM, TimeSlotType.SHIFT_PM, TimeSlotType.SHIFT_NOC }[Array.IndexOf(shiftMenuItems, item)];

            foreach (var medPassTimeSlot in DataCache.GetTimeSlots(EnvironmentInfo.CurrentFacility, TimeSlotGroup.Shift))
            {
                if (medPassTimeSlot.MedPassType == timeSlotType)
                {
                    _treatmentSchedule.ShiftGuid = medPassTimeSlot.GUID;
                    _treatmentSchedule.Time = _treatmentSchedule.Time.Date.Add(medPassTimeSlot.StartTime.TimeOfDay);
                    _treatmentSchedule.TimeEnd = _treatmentSchedule.Time.Date.Add(medPassTimeSlot.EndTime.TimeOfDay);
                    DisplayShift(timeSlotType);
                    break;
                }
            }
        }


        /// <summary>
        /// Each item is added to cboShift and routed to cboShiftItem_Click, which matches it by
        /// reference.
        /// </summary>
        private RadMenuItem CreateShiftMenuItem(string shiftText)
        {
            RadMenuItem thisItem = new RadMenuItem();
            thisItem.Text = shiftText;
            thisItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            thisItem.Click += new EventHandler(cboShiftItem_Click);
            cboShift.Items.Add(thisItem);
            return thisItem;
        }




        /// <summary>
        /// The alias arrow offers the common times plus SPECIFIC TIME, the way back to times set by
        /// hand.
        /// </summary>
        private void lblTimeDropDown_Click(object sender, EventArgs e)
        {
            this.GetPccEditMenu(true).Show(lblTimeDropDown, new System.Drawing.Point(lblTimeDropDown.Width, lblTimeDropDown.Bottom), LeftRightAlignment.Left);
        }

        /// <summary>
        /// The arrow beside the start picker offers only the common times.
        /// </summary>
        private void lblDiscreeteDropDown_Click(object sender, EventArgs e)
        {
            this.GetPccEditMenu(false).Show(lblDiscreeteDropDown, new System.Drawing.Point(lblDiscreeteDropDown.Width, lblDiscreeteDropDown.Bottom), LeftRightAlignment.Left);
        }

        /// <summary>
        /// Builds a fresh menu on every click from the facility's common times marked
        /// ShowInDropdown. Each item carries its CommonTime in Tag, which PCCTimeMenu_Click reads;
        /// the SPECIFIC TIME item has no Tag.
        /// </summary>
        private ContextMenu GetPccEditMenu(bool addSpecificTime)
        {
            ContextMenu contextMenu = new ContextMenu();


            foreach (var o in DataCache.GetCommonTimes(EnvironmentInfo.CurrentFacility).Where(x=>x.ShowInDropdown))
            {                
                MenuItem menuItem = new MenuItem(o.GetCustomAlias(true), new EventHandler(PCCTimeMenu_Click));
                menuItem.Tag = o;
                contextMenu.MenuItems.Add(menuItem);
            }


            if (addSpecificTime)
            {
                contextMenu.MenuItems.Add("-");

                MenuItem specificTimeItem = new MenuItem("SPECIFIC TIME", new EventHandler(PCCTimeMenu_Click));
                contextMenu.MenuItems.Add(specificTimeItem);
            }

            return contextMenu;
        }

        private void PCCTimeMenu_Click(object sender, EventArgs e)
        {
            if (((MenuItem)sender).Tag is CommonTime)
            {
                CommonTime o = (CommonTime)((MenuItem)sender).Tag;
                _treatmentSchedule.Time = _treatmentSchedule.Time.Date + o.Time.TimeOfDay;
                _treatmentSchedule.TimeEnd = o.TimeEnd;
                if (!string.IsNullOrWhiteSpace(o.Alias))
                {
                    _treatmentSchedule.CommonTimeAlias = o.Alias;
                    _treatmentSchedule.CommonTimeGUID = o.GUID;
                    _treatmentSchedule.IsItStubForAutogeneratedTime = o.IsAutoGenerated;
                    tbCommonTimeAlias.Text = o.Alias;
                }
                else
                {
                    TransformHOATimeToDiscreet();
                }
            }
            else
            {
                TransformHOATimeToDiscreet();
            }

            DisplayAliasIfHaveOne(true);
        }

        /// <summary>
        /// Clears the alias and the stub flag, then reloads both pickers under _loading so their
        /// ValueChanged handlers don't write the same times back.
        /// </summary>
        private void TransformHOATimeToDiscreet()
        {
            ClearCommonTimeInfo();
            this._treatmentSchedule.IsItStubForAutogeneratedTime = false;

            try
            {
                _loading = true;
                SetScheduleTimes();
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// Swaps the Remove icon for a greyed copy while the label is disabled.
        /// </summary>
        private void lblRemove_EnabledChanged(object sender, EventArgs e)
        {
            this.lblRemove.Image = this.lblRemove.Enabled ? Properties.Resources.delete3 : ControlsCommon.ConvertIconToDisabled(Properties.Resources.delete3);
        }

        private void btnAdditionalSettingsOne_Click(object sender, EventArgs e)
        {
            this.DisplayAdditionalSettings();
        }

        /// <summary>
        /// Both "..." buttons, on the N-days and days-of-month panels, end here. The dialog edits
        /// the schedule, any exception is shown in a dialog, and the cursor is restored in finally.
        /// </summary>
        private void DisplayAdditionalSettings()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                AdditionalScheduleSettingsDialog dlg = new AdditionalScheduleSettingsDialog();
                dlg.ShowDialog(this.ParentForm, _treatmentSchedule);
            }
            catch (Exception ex)
            {
                Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unhooking stops the schedule from raising Changed through this disposed control and
            // from keeping it reachable.
            if (_treatmentSchedule != null)
            {
                _treatmentSchedule.PropertyChanged -= TreatmentSchedulePropertyChanged;
            }

            _allPanels = null;
            _treatment = null;
            _treatmentSchedule = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.txtDosage = new System.Windows.Forms.TextBox();
            this.pnlEveryNDays = new System.Windows.Forms.Panel();
            this.btnAdditionalSettingsOne = new Telerik.WinControls.UI.RadButton();
            this.txtNDaysValue = new System.Windows.Forms.TextBox();
            this._lblEvery = new System.Windows.Forms.Label();
            this._lblDaysStarting = new System.Windows.Forms.Label();
            this.dpNDaysStartDate = new System.Windows.Forms.DateTimePicker();
            this.btnScheduleType = new Telerik.WinControls.UI.RadDropDownButton();
            this.cboItemDaily = new Telerik.WinControls.UI.RadMenuItem();
            this.cboItemDaysOfWeek = new Telerik.WinControls.UI.RadMenuItem();
            this.cboItemNDays = new Telerik.WinControls.UI.RadMenuItem();
            this.cboDaysOfMonth = new Telerik.WinControls.UI.RadMenuItem();
            this.cboOneTimeOnly = new Telerik.WinControls.UI.RadMenuItem();
            this.cboItemAdvanced = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlDaysButtons = new System.Windows.Forms.Panel();
            this.pnlDaysOfMonth = new System.Windows.Forms.Panel();
            this.btnAdditionalSettingsTwo = new Telerik.WinControls.UI.RadButton();
            this.txtDaysOfMonth = new System.Windows.Forms.TextBox();
            this._lblDOM = new System.Windows.Forms.Label();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.btnEditAdvanced = new Telerik.WinControls.UI.RadButton();
            this.lblAdvancedDesc = new System.Windows.Forms.Label();
            this.cboShift = new Telerik.WinControls.UI.RadDropDownButton();
            this.tbCommonTimeAlias = new System.Windows.Forms.TextBox();
            this.lblTimeDropDown = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblDiscreeteDropDown = new System.Windows.Forms.Label();
            this.lblRemove = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlEveryNDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdditionalSettingsOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScheduleType)).BeginInit();
            this.pnlDaysOfMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdditionalSettingsTwo)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboShift)).BeginInit();
            this.SuspendLayout();
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "h:mm tt";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(3, 3);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(71, 20);
            this.dtStartTime.TabIndex = 0;
            this.dtStartTime.Value = new System.DateTime(2008, 10, 31, 5, 0, 0, 0);
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // dtEndTime
            // 
            this.dtEndTime.Checked = false;
            this.dtEndTime.CustomFormat = "h:mm tt";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(94, 3);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowCheckBox = true;
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(87, 20);
            this.dtEndTime.TabIndex = 1;
            this.dtEndTime.Value = new System.DateTime(2008, 10, 31, 20, 0, 0, 0);
            this.dtEndTime.ValueChanged += new System.EventHandler(this.dtEndTime_ValueChanged);
            this.dtEndTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtEndTime_MouseUp);
            this.dtEndTime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dtEndTime_KeyUp);
            // 
            // txtDosage
            // 
            this.txtDosage.Location = new System.Drawing.Point(188, 3);
            this.txtDosage.Name = "txtDosage";
            this.txtDosage.Size = new System.Drawing.Size(36, 20);
            this.txtDosage.TabIndex = 2;
            this.txtDosage.Text = "1.0";
            this.txtDosage.Validating += new System.ComponentModel.CancelEventHandler(this.txtDosage_Validating);
            // 
            // pnlEveryNDays
            // 
            this.pnlEveryNDays.Controls.Add(this.btnAdditionalSettingsOne);
            this.pnlEveryNDays.Controls.Add(this.txtNDaysValue);
            this.pnlEveryNDays.Controls.Add(this._lblEvery);
            this.pnlEveryNDays.Controls.Add(this._lblDaysStarting);
            this.pnlEveryNDays.Controls.Add(this.dpNDaysStartDate);
            this.pnlEveryNDays.Location = new System.Drawing.Point(312, 61);
            this.pnlEveryNDays.Name = "pnlEveryNDays";
            this.pnlEveryNDays.Size = new System.Drawing.Size(270, 25);
            this.pnlEveryNDays.TabIndex = 5;
            // 
            // btnAdditionalSettingsOne
            // 
            this.btnAdditionalSettingsOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalSettingsOne.Location = new System.Drawing.Point(241, 1);
            this.btnAdditionalSettingsOne.Name = "btnAdditionalSettingsOne";
            this.btnAdditionalSettingsOne.Size = new System.Drawing.Size(25, 20);
            this.btnAdditionalSettingsOne.TabIndex = 2;
            this.btnAdditionalSettingsOne.Text = "...";
            this.toolTip1.SetToolTip(this.btnAdditionalSettingsOne, "Additional Settings");
            this.btnAdditionalSettingsOne.Click += new System.EventHandler(this.btnAdditionalSettingsOne_Click);
            // 
            // txtNDaysValue
            // 
            this.txtNDaysValue.Location = new System.Drawing.Point(37, 1);
            this.txtNDaysValue.Name = "txtNDaysValue";
            this.txtNDaysValue.Size = new System.Drawing.Size(35, 20);
            this.txtNDaysValue.TabIndex = 0;
            this.txtNDaysValue.Text = "30";
            this.txtNDaysValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNDaysValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtNDaysValue_Validating);
            // 
            // _lblEvery
            // 
            this._lblEvery.AutoSize = true;
            this._lblEvery.Location = new System.Drawing.Point(4, 4);
            this._lblEvery.Name = "_lblEvery";
            this._lblEvery.Size = new System.Drawing.Size(34, 13);
            this._lblEvery.TabIndex = 0;
            this._lblEvery.Text = "Every";
            // 
            // _lblDaysStarting
            // 
            this._lblDaysStarting.Location = new System.Drawing.Point(74, 4);
            this._lblDaysStarting.Name = "_lblDaysStarting";
            this._lblDaysStarting.Size = new System.Drawing.Size(73, 13);
            this._lblDaysStarting.TabIndex = 0;
            this._lblDaysStarting.Text = "Days, Starting";
            this._lblDaysStarting.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dpNDaysStartDate
            // 
            this.dpNDaysStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpNDaysStartDate.Location = new System.Drawing.Point(148, 1);
            this.dpNDaysStartDate.Name = "dpNDaysStartDate";
            this.dpNDaysStartDate.Size = new System.Drawing.Size(86, 20);
            this.dpNDaysStartDate.TabIndex = 1;
            this.dpNDaysStartDate.ValueChanged += new System.EventHandler(this.dpNDaysStartDate_ValueChanged);
            // 
            // btnScheduleType
            // 
            this.btnScheduleType.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.cboItemDaily,
            this.cboItemDaysOfWeek,
            this.cboItemNDays,
            this.cboDaysOfMonth,
            this.cboOneTimeOnly,
            this.cboItemAdvanced});
            this.btnScheduleType.Location = new System.Drawing.Point(275, 3);
            this.btnScheduleType.Name = "btnScheduleType";
            this.btnScheduleType.Size = new System.Drawing.Size(100, 20);
            this.btnScheduleType.TabIndex = 3;
            this.btnScheduleType.Text = "Days of Week";
            this.btnScheduleType.ThemeName = "Office2007Silver";
            // 
            // cboItemDaily
            // 
            this.cboItemDaily.Name = "cboItemDaily";
            this.cboItemDaily.Text = "Daily";
            this.cboItemDaily.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboItemDaily.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // cboItemDaysOfWeek
            // 
            this.cboItemDaysOfWeek.Name = "cboItemDaysOfWeek";
            this.cboItemDaysOfWeek.Text = "Days of Week";
            this.cboItemDaysOfWeek.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboItemDaysOfWeek.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // cboItemNDays
            // 
            this.cboItemNDays.Name = "cboItemNDays";
            this.cboItemNDays.Text = "Every N Days";
            this.cboItemNDays.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboItemNDays.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // cboDaysOfMonth
            // 
            this.cboDaysOfMonth.Name = "cboDaysOfMonth";
            this.cboDaysOfMonth.Text = "Days of Month";
            this.cboDaysOfMonth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboDaysOfMonth.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // cboOneTimeOnly
            // 
            this.cboOneTimeOnly.Name = "cboOneTimeOnly";
            this.cboOneTimeOnly.Text = "One Time";
            this.cboOneTimeOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboOneTimeOnly.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // cboItemAdvanced
            // 
            this.cboItemAdvanced.Name = "cboItemAdvanced";
            this.cboItemAdvanced.Text = "Advanced...";
            this.cboItemAdvanced.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cboItemAdvanced.Click += new System.EventHandler(this.ScheduleTypeMenu_Click);
            // 
            // pnlDaysButtons
            // 
            this.pnlDaysButtons.Location = new System.Drawing.Point(312, 103);
            this.pnlDaysButtons.Name = "pnlDaysButtons";
            this.pnlDaysButtons.Size = new System.Drawing.Size(245, 28);
            this.pnlDaysButtons.TabIndex = 6;
            // 
            // pnlDaysOfMonth
            // 
            this.pnlDaysOfMonth.Controls.Add(this.btnAdditionalSettingsTwo);
            this.pnlDaysOfMonth.Controls.Add(this.txtDaysOfMonth);
            this.pnlDaysOfMonth.Controls.Add(this._lblDOM);
            this.pnlDaysOfMonth.Location = new System.Drawing.Point(312, 135);
            this.pnlDaysOfMonth.Name = "pnlDaysOfMonth";
            this.pnlDaysOfMonth.Size = new System.Drawing.Size(270, 25);
            this.pnlDaysOfMonth.TabIndex = 7;
            // 
            // btnAdditionalSettingsTwo
            // 
            this.btnAdditionalSettingsTwo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalSettingsTwo.Location = new System.Drawing.Point(241, 3);
            this.btnAdditionalSettingsTwo.Name = "btnAdditionalSettingsTwo";
            this.btnAdditionalSettingsTwo.Size = new System.Drawing.Size(25, 20);
            this.btnAdditionalSettingsTwo.TabIndex = 1;
            this.btnAdditionalSettingsTwo.Text = "...";
            this.toolTip1.SetToolTip(this.btnAdditionalSettingsTwo, "Additional Settings");
            this.btnAdditionalSettingsTwo.Click += new System.EventHandler(this.btnAdditionalSettingsOne_Click);
            // 
            // txtDaysOfMonth
            // 
            this.txtDaysOfMonth.AcceptsReturn = true;
            this.txtDaysOfMonth.Location = new System.Drawing.Point(63, 1);
            this.txtDaysOfMonth.Name = "txtDaysOfMonth";
            this.txtDaysOfMonth.Size = new System.Drawing.Size(120, 20);
            this.txtDaysOfMonth.TabIndex = 0;
            this.txtDaysOfMonth.Text = "30";
            this.txtDaysOfMonth.Validating += new System.ComponentModel.CancelEventHandler(this.txtDaysOfMonth_Validating);
            // 
            // _lblDOM
            // 
            this._lblDOM.AutoSize = true;
            this._lblDOM.Location = new System.Drawing.Point(4, 4);
            this._lblDOM.Name = "_lblDOM";
            this._lblDOM.Size = new System.Drawing.Size(57, 13);
            this._lblDOM.TabIndex = 0;
            this._lblDOM.Text = "On Day(s):";
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.btnEditAdvanced);
            this.pnlAdvanced.Controls.Add(this.lblAdvancedDesc);
            this.pnlAdvanced.Location = new System.Drawing.Point(312, 166);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(270, 25);
            this.pnlAdvanced.TabIndex = 8;
            // 
            // btnEditAdvanced
            // 
            this.btnEditAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditAdvanced.Location = new System.Drawing.Point(241, 2);
            this.btnEditAdvanced.Name = "btnEditAdvanced";
            this.btnEditAdvanced.Size = new System.Drawing.Size(25, 20);
            this.btnEditAdvanced.TabIndex = 0;
            this.btnEditAdvanced.Text = "...";
            this.toolTip1.SetToolTip(this.btnEditAdvanced, "Additional Settings");
            this.btnEditAdvanced.Click += new System.EventHandler(this.btnEditAdvanced_Click);
            // 
            // lblAdvancedDesc
            // 
            this.lblAdvancedDesc.AutoSize = true;
            this.lblAdvancedDesc.Location = new System.Drawing.Point(4, 5);
            this.lblAdvancedDesc.Name = "lblAdvancedDesc";
            this.lblAdvancedDesc.Size = new System.Drawing.Size(60, 13);
            this.lblAdvancedDesc.TabIndex = 0;
            this.lblAdvancedDesc.Text = "Adv. Desc.";
            // 
            // cboShift
            // 
            this.cboShift.Location = new System.Drawing.Point(3, 36);
            this.cboShift.Name = "cboShift";
            this.cboShift.Size = new System.Drawing.Size(164, 20);
            this.cboShift.TabIndex = 4;
            this.cboShift.Text = "Select Shift";
            this.cboShift.ThemeName = "Office2007Silver";
            this.cboShift.Visible = false;
            this.cboShift.VisibleChanged += new System.EventHandler(this.cboShift_VisibleChanged);
            // 
            // tbCommonTimeAlias
            // 
            this.tbCommonTimeAlias.AcceptsReturn = true;
            this.tbCommonTimeAlias.Location = new System.Drawing.Point(3, 111);
            this.tbCommonTimeAlias.Name = "tbCommonTimeAlias";
            this.tbCommonTimeAlias.ReadOnly = true;
            this.tbCommonTimeAlias.Size = new System.Drawing.Size(179, 20);
            this.tbCommonTimeAlias.TabIndex = 47;
            this.tbCommonTimeAlias.Visible = false;
            // 
            // lblTimeDropDown
            // 
            this.lblTimeDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.lblTimeDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTimeDropDown.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.dropdown;
            this.lblTimeDropDown.Location = new System.Drawing.Point(162, 115);
            this.lblTimeDropDown.Name = "lblTimeDropDown";
            this.lblTimeDropDown.Size = new System.Drawing.Size(16, 13);
            this.lblTimeDropDown.TabIndex = 48;
            this.lblTimeDropDown.Click += new System.EventHandler(this.lblTimeDropDown_Click);
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(231, 6);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabIndex = 49;
            this.lblUnits.Text = "Units";
            // 
            // lblDiscreeteDropDown
            // 
            this.lblDiscreeteDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.lblDiscreeteDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDiscreeteDropDown.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.dropdown;
            this.lblDiscreeteDropDown.Location = new System.Drawing.Point(74, 3);
            this.lblDiscreeteDropDown.Name = "lblDiscreeteDropDown";
            this.lblDiscreeteDropDown.Size = new System.Drawing.Size(16, 20);
            this.lblDiscreeteDropDown.TabIndex = 50;
            this.lblDiscreeteDropDown.Click += new System.EventHandler(this.lblDiscreeteDropDown_Click);
            // 
            // lblRemove
            // 
            this.lblRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRemove.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.lblRemove.Location = new System.Drawing.Point(627, 0);
            this.lblRemove.Name = "lblRemove";
            this.lblRemove.Size = new System.Drawing.Size(20, 20);
            this.lblRemove.TabIndex = 51;
            this.toolTip1.SetToolTip(this.lblRemove, "Remove Schedule");
            this.lblRemove.EnabledChanged += new System.EventHandler(this.lblRemove_EnabledChanged);
            this.lblRemove.Click += new System.EventHandler(this.lblRemove_Click);
            // 
            // TreatmentScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblRemove);
            this.Controls.Add(this.lblDiscreeteDropDown);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.lblTimeDropDown);
            this.Controls.Add(this.tbCommonTimeAlias);
            this.Controls.Add(this.cboShift);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.pnlDaysOfMonth);
            this.Controls.Add(this.pnlDaysButtons);
            this.Controls.Add(this.dtEndTime);
            this.Controls.Add(this.btnScheduleType);
            this.Controls.Add(this.txtDosage);
            this.Controls.Add(this.pnlEveryNDays);
            this.Controls.Add(this.dtStartTime);
            this.Name = "TreatmentScheduleControl";
            this.Size = new System.Drawing.Size(650, 227);
            this.pnlEveryNDays.ResumeLayout(false);
            this.pnlEveryNDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdditionalSettingsOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScheduleType)).EndInit();
            this.pnlDaysOfMonth.ResumeLayout(false);
            this.pnlDaysOfMonth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdditionalSettingsTwo)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboShift)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.TextBox txtDosage;
        private System.Windows.Forms.Panel pnlEveryNDays;
        private System.Windows.Forms.TextBox txtNDaysValue;
        private System.Windows.Forms.Label _lblEvery;
        private System.Windows.Forms.Label _lblDaysStarting;
        private System.Windows.Forms.DateTimePicker dpNDaysStartDate;
        private Telerik.WinControls.UI.RadDropDownButton btnScheduleType;
        private Telerik.WinControls.UI.RadMenuItem cboItemDaily;
        private Telerik.WinControls.UI.RadMenuItem cboItemDaysOfWeek;
        private Telerik.WinControls.UI.RadMenuItem cboItemNDays;
        private System.Windows.Forms.Panel pnlDaysButtons;
        private System.Windows.Forms.Panel pnlDaysOfMonth;
        private System.Windows.Forms.TextBox txtDaysOfMonth;
        private System.Windows.Forms.Label _lblDOM;
        private Telerik.WinControls.UI.RadMenuItem cboDaysOfMonth;
        private Telerik.WinControls.UI.RadMenuItem cboOneTimeOnly;
        private System.Windows.Forms.Panel pnlAdvanced;
        private Telerik.WinControls.UI.RadButton btnEditAdvanced;
        private System.Windows.Forms.Label lblAdvancedDesc;
        private Telerik.WinControls.UI.RadMenuItem cboItemAdvanced;
        /// <summary>
        /// Shift picker; DisplayShiftsOnly places it over the start picker.
        /// </summary>
        private Telerik.WinControls.UI.RadDropDownButton cboShift;
        /// <summary>
        /// Read-only alias box that DisplayAliasIfHaveOne lays over the start picker.
        /// </summary>
        private System.Windows.Forms.TextBox tbCommonTimeAlias;
        private System.Windows.Forms.Label lblTimeDropDown;
        private System.Windows.Forms.Label lblUnits;
        /// <summary>
        /// Arrow for the common-time menu beside the start picker; ShowDiscreetToHOA shows it and
        /// moves the controls to its right.
        /// </summary>
        private System.Windows.Forms.Label lblDiscreeteDropDown;
        private System.Windows.Forms.Label lblRemove;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Sits on the N-days panel; btnAdditionalSettingsTwo on the days-of-month panel shares its
        /// Click handler.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnAdditionalSettingsOne;
        private Telerik.WinControls.UI.RadButton btnAdditionalSettingsTwo;
    }

}
