/*
 * Edits a treatment schedule's advanced-schedule string and, for give-hold schedules, its start
 * date. ShowDialog loads the current string into the option buttons and fields through
 * DisplaySchedule, fills the additional settings control, and shows the form. On OK it rebuilds
 * the string from whichever option is checked and writes it back to the schedule. btnOK_Click
 * validates the additional settings first and leaves the form open if they fail, while the
 * CheckedChanged handlers enable only the inputs that belong to the checked option.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using static DortaRex.GalsaNex.Objects.Business.TreatmentSchedule.AdvancedScheduleHelper;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class AdvancedScheduleEdit : SkinnedFormBase
    {
        public AdvancedScheduleEdit()
        {
            InitializeComponent();

            // Built after InitializeComponent because the buttons are null before it. Array
            // position maps to the helper's 1-based numbers: weekNoList[0] is week 1, and
            // daysList[0] (Sunday) is day 1.
            this.weekNoList = new RadioButton[] { this.optFirst, this.optSecond, this.optThird, this.optFourth };
            this.daysList = new RadioButton[] { this.optDay1, this.optDay2, this.optDay3, this.optDay4, this.optDay5, this.optDay6, this.optDay7 };
        }

        /// <summary>
        /// Set by ShowDialog(Form, TreatmentSchedule) and read by btnOK_Click, so the dialog must
        /// be opened through that overload.
        /// </summary>
        private TreatmentSchedule _treatmentSchedule;

        public DialogResult ShowDialog(Form parentForm, TreatmentSchedule treatmentSchedule)
        {
            _treatmentSchedule = treatmentSchedule;
            var sched = treatmentSchedule.AdvancedSchedule;

            //Start by displaying the schedule
            this.DisplaySchedule(sched, treatmentSchedule.Time);

            ctlAdditionalScheduleSettings.InitBySchedule(_treatmentSchedule);

            var ret = this.ShowDialog(parentForm);

            //If the user is not cancelling, we need to get the settings in the dialog
            if (ret == DialogResult.OK)
            {
                if (this.optDayInMonth.Checked)
                {
                    int monthNo = txtEveryMonths.Value;
                    
                    // Positions are zero-based, hence the +1. For example, 3rd, Tuesday and every
                    // 2 months gives GetScheduleCode(3, 3, 2).
                    sched = TreatmentSchedule.AdvancedScheduleHelper.GetScheduleCode(
                        this.GetSelectedIndex(weekNoList) + 1,
                        this.GetSelectedIndex(daysList) + 1,
                        monthNo);
                }
                else if (this.optYearly.Checked)
                {
                    sched = TreatmentSchedule.AdvancedScheduleHelper.GetScheduleCode(dpDayOfYear.Value);
                }
                else if (this.optEvenDays.Checked)
                {
                    sched = "EVEN DAYS";
                }
                else if (this.optOddDays.Checked)
                {
                    sched = "ODD DAYS";
                }
                else if (this.optGiveHold.Checked)
                {
                    // Takes the date from the picker and keeps the existing time of day. An old
                    // Time at 08:30 with a start of 5-Mar becomes 5-Mar 08:30.
                    treatmentSchedule.Time = this.dpStarting.Value.Date + treatmentSchedule.Time.TimeOfDay;
                    // Give 5 and hold 2 produce "ON:5 DAYS;OFF:2 DAYS".
                    sched = string.Format("ON:{0} DAYS;OFF:{1} DAYS", this.txtGive.Value, this.txtHold.Value);
                }

                // If no option is checked, none of the branches run and the original string is
                // written back unchanged.
                treatmentSchedule.AdvancedSchedule = sched;
            }
            return ret;
        }


        /// <summary>
        /// Checking a radio button here raises its CheckedChanged handler, so the enabled state of
        /// the related inputs follows automatically. Buttons sharing a container uncheck each
        /// other.
        /// </summary>
        public void DisplaySchedule(string sched, DateTime treatTime)
        {
            var t = TreatmentSchedule.AdvancedScheduleHelper.GetScheduleType(sched);

            switch (t)
            {
                case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.MonthlyOnDayOfWeek:
                    {
                        this.optDayInMonth.Checked = true;
                        int day = TreatmentSchedule.AdvancedScheduleHelper.GetDayNumber(sched);
                        int week = TreatmentSchedule.AdvancedScheduleHelper.GetWeekNumber(sched);
                        int monthNo = TreatmentSchedule.AdvancedScheduleHelper.GetMonthNumber(sched);

                        // The helper's numbers are 1-based, so day 2 checks optDay2 (Monday). A
                        // day outside 1–7 or a week outside 1–4 falls outside the arrays.
                        this.daysList[day - 1].Checked = true;
                        this.weekNoList[week - 1].Checked = true;
                        this.txtEveryMonths.Value = monthNo;
                        break;
                    }

                case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.YearlyOnDate:
                    {
                        this.optYearly.Checked = true;
                        // Read in a leap year, which 29-Feb needs (Mono reads "18-Dec" alone as 1-Dec-2018).
                        var monthDay = DateTime.Parse(TreatmentSchedule.AdvancedScheduleHelper.GetDateString(sched) + "-2000");

                        this.dpDayOfYear.Value = monthDay;
                        break;
                    }
                case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.EvenDays:
                    {
                        this.optEvenDays.Checked = true;
                        break;
                    }
                case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.OddDays:
                    {
                        this.optOddDays.Checked = true;
                        break;
                    }
                case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.OnOff:
                    {
                        optGiveHold.Checked = true;
                        int give = TreatmentSchedule.AdvancedScheduleHelper.GetGiveDays(sched);
                        int hold = TreatmentSchedule.AdvancedScheduleHelper.GetHoldDays(sched);

                        txtGive.Value = give;
                        txtHold.Value = hold;
                        // The full treatment time is passed in, and the picker's custom format
                        // shows only its date.
                        dpStarting.Value = treatTime;

                        break;
                    }

                default:
                    // An unrecognised type falls back to the monthly option, which keeps the
                    // designer's default values.
                    optDayInMonth.Checked = true;
                    break;
            }

        }

        /// <summary>
        /// Returns the first checked position, or 0 when none is checked, so an empty group reads
        /// as week 1 or Sunday.
        /// </summary>
        private int GetSelectedIndex(RadioButton[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].Checked)
                    return i;
            }
            return 0;
        }

        private void optDayInMonth_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlDays.Enabled = this.pnlWeeks.Enabled = this.optDayInMonth.Checked;
            this.UpdateAdditionalSettingsState();
        }

        private void optGiveHold_CheckedChanged(object sender, EventArgs e)
        {
            this.tlpGiveHold.Enabled = this.optGiveHold.Checked;
        }

        private void optYearly_CheckedChanged(object sender, EventArgs e)
        {
            this.dpDayOfYear.Enabled = this.optYearly.Checked;
            this.UpdateAdditionalSettingsState();
        }

        private void UpdateAdditionalSettingsState()
        {
            // The additional settings apply to the monthly and yearly options, and the months box
            // applies only to monthly. Any switch to or from those options raises one of the two
            // handlers that call this method.
            var enabled = this.optDayInMonth.Checked || this.optYearly.Checked;

            this.ctlAdditionalScheduleSettings.Enabled = enabled;
            this.txtEveryMonths.Enabled = this.optDayInMonth.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ctlAdditionalScheduleSettings.IsSettingsValidForSchedule(_treatmentSchedule))
            {
                // Returning without setting DialogResult keeps the form open so the user can
                // correct the settings.
                return;
            }

            ctlAdditionalScheduleSettings.ApplySettingsToSchedule(_treatmentSchedule);
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = DialogResult.OK;
        }
    }
}
