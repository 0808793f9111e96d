/*
 * Describes one administration schedule stored in an AdminSchedule element. It records how often
 * the schedule recurs (once, daily, every N days, on chosen weekdays or on days of the month),
 * along with a time or time range, a common time reference and a dosage. Items have no key field,
 * so Key falls back to the hash code. OnValidate first normalises conflicting frequency settings,
 * which rewrites the XML, and then reports a missing frequency, a missing time, an inverted time
 * range and out-of-range month days. TimeOfDay returns a fixed sentinel date in place of a missing
 * value, and both IsValidTimeOfDay and validation test against it.
 */
using System;
using System.Linq;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class ScheduleData : DataItemBase
    {
        /// <summary>
        /// TimeOfDay returns this when no time is stored, and comparing against it is how a missing
        /// time is detected.
        /// </summary>
        private DateTime NULL_TIME_VALUE = new DateTime(9999, 09, 09, 0, 0, 0, DateTimeKind.Unspecified);

        public ScheduleData(XmlNode schedNode)
            : base(schedNode, null)
        { 
        }

        protected override void OnValidate()
        {
            // Runs first so that the checks below see the normalised frequency, with all seven
            // weekdays already turned into Daily.
            CleanupInconsistencies();
            // If no frequency is defined, report an error.
            if (!(this.Once || this.Daily || this.DaysOfWeekSelected ||
                this.EveryNDays > 0 || this.DaysOfMonth.Length > 0))
            {
                ValidationIssues.AddIssue(ValidationIssueLevel.Error, "No Schedule Frequency Defined.");
            }


            // A missing time of day is accepted when a CommonTimeId is given instead.
            if (this.TimeOfDay == NULL_TIME_VALUE)
            {
                if (this.CommonTimeId == null)
                {
                    // If we don't have a time of day or a common time, generate an error
                    this.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Time Of Day Invalid or Not Specified");
                }
            }

            if (this.TimeOfDayEnd != null)
            {
                // Only the time-of-day parts are compared, so an end of 08:00 against a start of
                // 09:30 is reported; with no stored start, the sentinel's midnight is used as the
                // start.
                if (this.TimeOfDayEnd.Value.TimeOfDay < this.TimeOfDay.TimeOfDay)
                {
                    ValidationIssues.AddIssue(ValidationIssueLevel.Error, String.Format(
                        "End of admin Time Range ({0}) is earlier than Start ({1})",
                        this.TimeOfDayEnd.Value.ToShortTimeString(), this.TimeOfDay.ToShortTimeString()));
                }
            }

            if (DaysOfMonth.Length > 0)
            {
                foreach (var day in DaysOfMonth)
                {
                    // Days outside 1-28 are refused so the day exists in every month.
                    if (day < 1 || day > 28)
                    {
                        this.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Invalid day of Month: " + day + ". Values must be 1-28.");
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the frequency fields in a fixed order, so later rules win. A full week becomes
        /// Daily, while a partial week or an EveryNDays above 1 clears Daily. Any days of the month
        /// clear Daily, the weekdays and EveryNDays. For example, Daily with EveryNDays 3 ends up
        /// as every third day only.
        /// </summary>
        private void CleanupInconsistencies()
        {
            // If all days of week are selected, clear them & set Daily
            bool allDaysOfWeekSelected = this.Sunday && this.Monday && this.Tuesday && this.Wednesday && this.Thursday && this.Friday && this.Saturday;
            if (allDaysOfWeekSelected)
            {
                this.Daily = true;
                this.ClearAllDaysOfWeek();
            }

            // If Almost all days of week are selected, clear Daily
            if (!allDaysOfWeekSelected && this.DaysOfWeekSelected)
            {
                this.Daily = false;
            }

            // Setting EveryNDays has the side-effect of clearing Daily
            if (this.EveryNDays > 1 && this.Daily)
            {
                this.Daily = false;
            }

            // If days of month are selected, clear days of week, Daily, and EveryNDays
            if (this.DaysOfMonth.Length > 0)
            {
                this.Daily = false;
                this.ClearAllDaysOfWeek();
                this.EveryNDays = 0;
            }
        }

        private void ClearAllDaysOfWeek()
        {
            SetProperty("Sunday", "", "");
            SetProperty("Monday", "", "");
            SetProperty("Tuesday", "", "");
            SetProperty("Wednesday", "", "");
            SetProperty("Thursday", "", "");
            SetProperty("Friday", "", "");
            SetProperty("Saturday", "", "");
        }

        public ScheduleData Clone()
        {
            // The copy wraps a deep clone of the node, which belongs to the same document but has
            // no parent, so it can be passed to a list's Add.
            return new ScheduleData(this.Node.Clone());
        }

        public bool Once
        {
            get { return GetPropertyBool("Once", false); }
            set { SetPropertyBool("Once", value); }
        }

        public bool Daily
        {
            get { return GetPropertyBool("Daily", false); }
            set 
            {
                SetPropertyBool("Daily", value);
            }
        }

        internal bool IsDailyOnly
        {
            // True only for plain daily recurrence: Daily is set, no weekday is chosen and
            // EveryNDays is zero.
            get { return !DaysOfWeekSelected && Daily && EveryNDays == 0; }
        }

        public int[] DaysOfMonth
        {
            get
                {
                    // Stored as a comma list, so "1,15" reads as {1, 15}. Empty entries are
                    // skipped, and Int32.Parse throws on any non-numeric entry.
                    var days = GetPropertyString("DaysOfMonth","").Split
                        (new string[]{","}, StringSplitOptions.RemoveEmptyEntries);

                    var list = new int[days.Length];
                    for (int i = 0; i < days.Length; i++)
                    {
                        list[i] = Int32.Parse(days[i]);
                    }
                    return list;
                }
            set
            {
                // An empty array is written as an empty string, which reads back as an empty
                // array.
                if (value.Length == 0)
                {
                    SetProperty("DaysOfMonth", "");
                    return;
                }
                var strDays = new string[value.Length];
                for (int i = 0; i < strDays.Length; i++ )
                    strDays[i] = value[i].ToString();
                SetProperty("DaysOfMonth", String.Join(",", strDays));
            }
        }

        public int InitialDelayDays
        {
            get { return GetPropertyInt("InitialDelayDays", 0); }
            set { SetProperty("InitialDelayDays", value.ToString()); }
        }

        public int EveryNDays
        {
            get { return GetPropertyInt("EveryNDays", 0); }
            set
            {
                // A value above 1 also clears Daily, the same rule CleanupInconsistencies applies;
                // 0 and 1 leave Daily unchanged.
                SetProperty("EveryNDays", value);
                if (value > 1 && Daily) 
                    this.Daily = false;
            }
        }

        public bool Sunday
        {
            get { return GetPropertyBool("Sunday", false); }
            set { SetPropertyBool("Sunday", value); }
        }

        public bool Monday
        {
            get { return GetPropertyBool("Monday", false); }
            set { SetPropertyBool("Monday", value); }
        }

        public bool Tuesday
        {
            get { return GetPropertyBool("Tuesday", false); }
            set { SetPropertyBool("Tuesday", value); }
        }

        public bool Wednesday
        {
            get { return GetPropertyBool("Wednesday", false); }
            set { SetPropertyBool("Wednesday", value); }
        }

        public bool Thursday
        {
            get { return GetPropertyBool("Thursday", false); }
            set { SetPropertyBool("Thursday", value); }
        }

        public bool Friday
        {
            get { return GetPropertyBool("Friday", false); }
            set { SetPropertyBool("Friday", value); }
        }

        public bool Saturday
        {
            get { return GetPropertyBool("Saturday", false); }
            set { SetPropertyBool("Saturday", value); }
        }

        public decimal Dosage
        {
            // Defaults to 1 when no dosage is stored.
            get { return (decimal)GetPropertyDecimal("Dosage", decimal.One); }
            set { SetProperty("Dosage", value); }
        }

        public string TimeOfDayRaw
        {
            // Returns the stored TimeOfDay text without parsing it into a DateTime.
            get { return GetPropertyString("TimeOfDay"); }
        }

        public bool IsValidTimeOfDay
        {
            get { return this.TimeOfDay != NULL_TIME_VALUE; }
        }
        
        public DateTime TimeOfDay
        {
            get 
            { 
                DateTime time = (DateTime)GetPropertyTime("TimeOfDay", NULL_TIME_VALUE);

                return time;
            }
            // Keeps only hours and minutes in 24-hour form, so 2:05:30 PM is stored as "14:05" and
            // the seconds are dropped.
            set { this.SetProperty("TimeOfDay", value.ToString("HH:mm")); }
        }

        public DateTime? TimeOfDayEnd
        {
            get { return GetPropertyTime("TimeOfDayEnd"); }
            // Clearing the end time passes null to SetProperty; a set end time is stored as
            // "HH:mm", just like the start.
            set { SetProperty("TimeOfDayEnd", value.HasValue ? value.Value.ToString("HH:mm") : null); }
        }

        public string TimeCode
        {
            get { return GetPropertyString("TimeCode"); }
            set { SetProperty("TimeCode", value); }
        }

        public Guid? CommonTimeId
        {
            get
            {
                string result = GetPropertyString("CommonTimeId");
                if (result != null)
                {
                    // Guid.Parse throws a FormatException when the stored text is not a valid
                    // GUID.
                    return Guid.Parse(result);
                }
                else
                {
                    return null;
                }
            }
            set { SetProperty("CommonTimeId", value); }
        }

        public bool DaysOfWeekSelected
        {
            get { return this.Sunday || this.Monday || this.Tuesday || this.Wednesday || this.Thursday || this.Friday || this.Saturday; }
        }

        public bool AllDaysOfWeekSelected
        {
            get { return this.Sunday && this.Monday && this.Tuesday && this.Wednesday && this.Thursday && this.Friday && this.Saturday; }
        }

        public bool SomeDaysOfWeekSelected
        {
            // True when at least one weekday, but not all seven, is set.
            get { return !this.AllDaysOfWeekSelected && this.DaysOfWeekSelected; }
        }

        /// <summary>
        /// Compares the time of day, Daily, InitialDelayDays, EveryNDays and the seven weekdays.
        /// Once, DaysOfMonth, Dosage, TimeOfDayEnd and CommonTimeId are not compared, so schedules
        /// that differ only in those fields count as equal.
        /// </summary>
        public bool ScheduleIsEqual(ScheduleData schedB)
        {
            if (this.TimeOfDay != schedB.TimeOfDay)
                return false;
            if (this.Daily != schedB.Daily)
                return false;
            if (this.InitialDelayDays != schedB.InitialDelayDays)
                return false;
            if (this.EveryNDays != schedB.EveryNDays)
                return false;
            if (this.Monday != schedB.Monday)
                return false;
            if (this.Tuesday != schedB.Tuesday)
                return false;
            if (this.Wednesday != schedB.Wednesday)
                return false;
            if (this.Thursday != schedB.Thursday)
                return false;
            if (this.Friday != schedB.Friday)
                return false;
            if (this.Saturday != schedB.Saturday)
                return false;
            if (this.Sunday != schedB.Sunday)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Builds one ScheduleData for each AdminSchedule child; there is no parameterless constructor,
    /// so every list wraps existing XML.
    /// </summary>
    public class ScheduleDataList : DataListBase<ScheduleData>
    {

        public ScheduleDataList(XmlNode schedListNode)
            : base(schedListNode, "AdminSchedule")
        { }

        protected override ScheduleData OnCreateObject(XmlNode node)
        {
            return new ScheduleData(node);
        }
    }
}
