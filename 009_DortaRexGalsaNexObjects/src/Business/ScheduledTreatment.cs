/*
 * Represents one treatment schedule row read from a SafeDataReader and expands it into dated
 * occurrences for a requested period. An instance built from the reader alone acts as the
 * template. GetTreatmentsForPeriod picks one generator (daily or every N days, advanced pattern,
 * days of month, or weekdays). Each generator builds occurrence instances through
 * CreateScheduledTreatment, which attaches the matching result from a TreatmentResultList.
 * Occurrences reuse the template's reader, so most properties read their column on each access
 * rather than copying it. Every candidate time passes IsValidTreatmentDate, which checks it
 * against the schedule's own start and end dates and against the requested window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Business
{
    class ScheduledTreatment
    {
        /// <summary>
        /// The recorded result for this occurrence, found by CreateScheduledTreatment; null means
        /// not administered, and Completed, AdministeredBodyLocation and IsCompletedByException all
        /// test it.
        /// </summary>
        private readonly TreatmentResultInfo _result;
        /// <summary>
        /// Used by the constructor only when ShowAlertMinutes is null or zero and the
        /// ReminderMinutes column is also null.
        /// </summary>
        internal const int DefaultReminderMinutes = 60;

        private ScheduledTreatment() { }

        /// <summary>
        /// Builds the schedule template: ScheduledTime, ScheduledTimeEnd and ReminderTime keep
        /// their default values and no result is attached, so use it to read columns or call
        /// GetTreatmentsForPeriod.
        /// </summary>
        internal ScheduledTreatment(SafeDataReader dr)
        {
            this.DataReader = dr;
        }

        /// <summary>
        /// Builds one occurrence; it is called through CreateScheduledTreatment with the template's
        /// reader. The reminder columns are read once here, while the other columns are read on
        /// each property access.
        /// </summary>
        internal ScheduledTreatment(SafeDataReader dr, DateTime schedTime, DateTime schedTimeEnd, TreatmentResultInfo result, int exceptionCount, string lastBodyLocation)
        {
            this.DataReader = dr;
            this.ScheduledTime = schedTime;
            this.ScheduledTimeEnd = schedTimeEnd;
            _result = result;
            this.ExceptionCount = exceptionCount;
            this.LastBodyLocation = lastBodyLocation;

            // initialize the reminder time, alert minutes, and reminder minutes from the data reader
            if (this.DataReader.GetValue("ShowAlertMinutes") is DBNull || this.DataReader.GetInt32("ShowAlertMinutes") == 0)
            {
                // The ReminderMinutes value is kept as read, possibly null, and the default of 60
                // is used only for the calculation, so ReminderMinutes can stay null while
                // ReminderTime is set.
                this.ReminderMinutes = this.DataReader.IsDBNull("ReminderMinutes") ? (int?)null : this.DataReader.GetInt32("ReminderMinutes");
                this.ApplyReminderMinutes(this.ReminderMinutes ?? DefaultReminderMinutes);
            }
            else
            {
                // AlertMinutes is set only in this branch and ReminderMinutes only in the other,
                // so at most one of them is non-null afterwards.
                this.AlertMinutes = this.DataReader.GetInt32("ShowAlertMinutes");
                this.ApplyReminderMinutes((int)this.AlertMinutes);
            }
        }

        /// <summary>
        /// Recomputes ReminderTime from this occurrence's window and can be called again later to
        /// change the reminder without rebuilding the object.
        /// </summary>
        internal void ApplyReminderMinutes(int reminderMinutes)
        {
            this.ReminderTime = CalculateReminderTime(ScheduledTime, ScheduledTimeEnd, reminderMinutes);
        }

        /// <summary>
        /// With a real window, where the end is after the start, the reminder counts back from the
        /// end and is never less than 30 minutes before it; otherwise it counts forward from the
        /// start. Example: 08:00 to 10:00 with 60 gives 09:00, and with 15 gives 09:30; 08:00 with
        /// no later end and 60 gives 09:00.
        /// </summary>
        public static DateTime CalculateReminderTime(DateTime schedTime, DateTime schedTimeEnd, int reminderMinutes)
        {
            if (schedTimeEnd > schedTime)
            {
                return reminderMinutes < 30 ? schedTimeEnd.AddMinutes(-30) : schedTimeEnd.AddMinutes(-reminderMinutes);
            }
            else
            {
                return schedTime.AddMinutes(reminderMinutes);
            }
        }

        public decimal Dosage
        {
            get { return this.DataReader.GetDecimal("Dosage"); }
        }

        public bool IsTreatmentWithoutSchedule
        {
            get { return this.DataReader.GetString("TreatWithoutSchedule") == "Y"; }
        }

        public bool IsSplit
        {
            // Guid.Empty marks a schedule that is not split; StartDate and EndDate choose their
            // source from this.
            get { return this.DataReader.GetGuid("SplitGUID") != Guid.Empty; }
        }

        public Guid? SplitGUID
        {
            // Turns Guid.Empty into null, the form handed to FindResult.
            get { return this.DataReader.GetGuid("SplitGUID") != Guid.Empty ? this.DataReader.GetGuid("SplitGUID") : (Guid?)null; }
        }

        public DateTime ScheduledTime { get; private set; }

        public DateTime ScheduledTimeEnd { get; private set; }

        public bool Sunday
        {
            get { return this.DataReader.GetString("Sunday") == "Y"; }
        }

        public bool Monday
        {
            get { return this.DataReader.GetString("Monday") == "Y"; }
        }

        public bool Tuesday
        {
            get { return this.DataReader.GetString("Tuesday") == "Y"; }
        }

        public bool Wednesday
        {
            get { return this.DataReader.GetString("Wednesday") == "Y"; }
        }

        public bool Thursday
        {
            get { return this.DataReader.GetString("Thursday") == "Y"; }
        }

        public bool Friday
        {
            get { return this.DataReader.GetString("Friday") == "Y"; }
        }

        public bool Saturday
        {
            get { return this.DataReader.GetString("Saturday") == "Y"; }
        }

        public bool DaysOfWeekSpecified
        {
            // True when at least one weekday flag is 'Y'. It selects the weekly generator only if
            // no earlier schedule kind applies.
            get { return Sunday || Monday || Tuesday || Wednesday || Thursday || Friday || Saturday; }
        }

        public bool DailyByShift
        {
            get { return Day || Swing || Night; }
        }

        public bool Day
        {
            get { return this.DataReader.GetString("Day") == "Y"; }
        }

        public bool Swing
        {
            get { return this.DataReader.GetString("Swing") == "Y"; }
        }

        public bool Night
        {
            get { return this.DataReader.GetString("Night") == "Y"; }
        }

        public bool UseNDays
        {
            // Counts of 0 or 1 do not enable the every-N-days generator, and Daily takes
            // precedence over it in GenerateScheduledTreatments.
            get { return NDays >= 2; }
        }

        public int NDays
        {
            get { return this.DataReader.GetInt32("NNumberOfDays"); }
        }

        public int[] DaysOfMonth
        {
            get
            {
                // A null column yields an empty array, which makes GenerateScheduledTreatments
                // skip the days-of-month branch.
                if (this.DataReader.GetValue("DaysOfMonth") is System.DBNull)
                    return new int[] { };

                return TreatmentSchedule.GetDaysOfMonthFromInt(this.DataReader.GetInt32("DaysOfMonth"));
            }
        }

        public string AdvancedSchedule
        {
            get
            {
                // A database null gives null; an empty string also counts as no advanced schedule
                // when the generator is chosen.
                if (this.DataReader.GetValue("AdvancedSched") is System.DBNull)
                    return null;

                return (string)this.DataReader.GetValue("AdvancedSched");
            }
        }

        public bool Daily
        {
            get { return this.DataReader.GetString("Daily") == "Y"; }
        }

        public DateTime StartDate
        {
            get
            {
                // For a split schedule the effective start is the later of the treatment start and
                // the schedule's own start, but a treatment start in year 2000 or earlier is
                // ignored. Example: a treatment start on day 5 and a schedule start on day 3 of
                // the same month returns day 5.
                if (IsSplit)
                {
                    var treatmentStartDate = this.DataReader.GetDateTime("TreatmentStartDate");
                    var scheduleStartDate = this.DataReader.GetDateTime("StartDate");

                    return treatmentStartDate > scheduleStartDate && treatmentStartDate.Year > 2000 ? treatmentStartDate : scheduleStartDate;
                }

                return this.DataReader.GetDateTime("TreatmentStartDate");
            }
        }

        public DateTime EndDate
        {
            get
            {
                // Mirrors StartDate: it takes the earlier of the two end dates and again ignores a
                // treatment end in year 2000 or earlier.
                if (IsSplit)
                {
                    var treatmentEndDate = this.DataReader.GetDateTime("TreatmentEndDate");
                    var scheduleEndDate = this.DataReader.GetDateTime("EndDate");

                    return treatmentEndDate < scheduleEndDate && treatmentEndDate.Year > 2000 ? treatmentEndDate : scheduleEndDate;
                }

                return this.DataReader.GetDateTime("TreatmentEndDate");
            }
        }

        public DateTime ChangeDateTime
        {
            get { return this.DataReader.GetDateTime("ChangeDateTime"); }
        }

        public DateTime Time
        {
            get
            {
                // The date comes from Time and the time of day comes from ShiftStartTime when that
                // column is not null. Example: Time at 08:00 with ShiftStartTime at 07:00 gives
                // 07:00 on the same day.
                var schedTime = this.DataReader.GetDateTime("Time");
                return !this.DataReader.IsDBNull(this.DataReader.GetOrdinal("ShiftStartTime"))
                    ? schedTime.Date + this.DataReader.GetDateTime("ShiftStartTime").TimeOfDay
                    : schedTime;
            }
        }

        public DateTime TimeEnd
        {
            get
            {
                // Combines the end the same way, using TimeEnd's date with ShiftEndTime's time of
                // day when present. Only its time of day matters below, and CalculateTimeEnd uses
                // only its hour and minute.
                var schedTimeEnd = this.DataReader.GetDateTime("TimeEnd");
                return !this.DataReader.IsDBNull(this.DataReader.GetOrdinal("ShiftEndTime"))
                    ? schedTimeEnd.Date + this.DataReader.GetDateTime("ShiftEndTime").TimeOfDay
                    : schedTimeEnd;
            }
        }

        public DateTime CreationDate
        {
            get { return this.DataReader.GetDateTime("CreationDate"); }
        }

        public Guid TreatmentGUID
        {
            get { return this.DataReader.GetGuid("TreatmentGUID"); }
        }

        public Guid PatientGUID
        {
            get { return this.DataReader.GetGuid("PatientGUID"); }
        }

        public bool Completed
        {
            get { return this._result != null; }
        }

        /// <summary>
        /// Set only by the generators, on occurrences from an unusable schedule or an unplaceable
        /// day of month; otherwise it is null.
        /// </summary>
        public string FatalError { get; private set; }

        public TreatmentSuspension Suspension { get; internal set; }

        public string AdministeredBodyLocation
        {
            get
            {
                // An empty body location code is treated like no result.
                if (this._result == null || string.IsNullOrEmpty(this._result.BodyLocationCode))
                    return null;

                return this._result.BodyLocationCode;
            }
        }

        public string SiteRotationPattern
        {
            get { return this.DataReader.GetString("SiteRotationPattern"); }
        }

        public bool IsCompletedByException
        {
            // True only for a completed occurrence whose Exception value is not empty.
            get { return this._result != null && this._result.Exception.Length > 0; }
        }

        public bool IsTask
        {
            // This is a case-sensitive substring match, so any TreatmentType containing Task
            // counts. Tasks skip the per-day walk in GenerateNDaysTreatments and get a looser
            // window check in IsValidTreatmentDate.
            get { return this.DataReader.GetString("TreatmentType").Contains("Task"); }
        }

        public SafeDataReader DataReader { get; private set; }

        public Guid ScheduleGUID
        {
            get { return this.DataReader.GetGuid("GUID"); }
        }

        public string UniqueId
        {
            // Joins the schedule GUID as 32 hex digits without hyphens to the occurrence's start
            // ticks, so occurrences of one schedule at different times get different ids.
            get { return ScheduleGUID.ToString("N") + ScheduledTime.Ticks.ToString(); }
        }

        public int ExceptionCount { get; private set; }

        public string LastBodyLocation { get; private set; }

        /// <summary>
        /// Returns the actual time of when the alert should popup.
        /// </summary>
        public DateTime ReminderTime { get; set; }

        public int? AlertMinutes { get; private set; }

        public int? ReminderMinutes { get; private set; }

        public bool IsActive { get { return this.DataReader.GetString("IsActive") == "Y"; } }

        public string ReviewStatus { get { return this.DataReader.GetString("ReviewStatus"); } }

        public string RequestStatus { get { return this.DataReader.GetString("RequestStatus"); } }

        public string ReviewType { get { return this.DataReader.GetString("ReviewType"); } }

        /// <summary>
        /// Both strings must match exactly, case included.
        /// </summary>
        public bool IsReviewDCPending { get { return this.ReviewStatus == "Pending" && this.ReviewType == "DC"; } }

        public int ShowEarlyHours => this.DataReader.IsDBNull("ShowEarlyHours") ? 0 : this.DataReader.GetInt32("ShowEarlyHours");

        public int AdminEarlyHours => this.DataReader.GetInt32("AdminEarlyHours");

        public bool ShowEarlySamePassOnly => this.DataReader.IsDBNull("ShowEarlySamePassOnly") == true ? false : this.DataReader.GetBoolean("ShowEarlySamePassOnly");

        public IEnumerable<ScheduledTreatment> GetTreatmentsForPeriod(DateTime startDate, DateTime endDate)
        {
            // Loads this treatment's results for the period once, so every occurrence looks up its
            // result in that list. It passes 0 extra days past the schedule end.
            TreatmentResultList results = TreatmentResultList.Get(this.TreatmentGUID, startDate, endDate, true);

            foreach (ScheduledTreatment treatment in GetTreatmentsForPeriod(startDate, endDate, results, 0))
                yield return treatment;
        }

        /// <summary>
        /// Lets a caller supply an already loaded result list and the number of days past the
        /// schedule's EndDate in which occurrences are still produced.
        /// </summary>
        public IEnumerable<ScheduledTreatment> GetTreatmentsForPeriod(DateTime startDate, DateTime endDate, TreatmentResultList results, int includeDCDaysBack)
        {
            foreach (ScheduledTreatment scheduledTreatment in GenerateScheduledTreatments(results, startDate, endDate, includeDCDaysBack))
                yield return scheduledTreatment;
        }

        private IEnumerable<ScheduledTreatment> GenerateScheduledTreatments(TreatmentResultList results, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            // When AdminEarlyHours is positive, the caller's result list is replaced by a fresh
            // load for this treatment and period.
            if (AdminEarlyHours > 0)
            {
                results = TreatmentResultList.Get(this.TreatmentGUID, startDate, endDate);
            }

            // The first matching schedule kind wins, in this order: daily or every N days,
            // advanced pattern, days of month, then weekdays. A row with none of them falls
            // through to the error branch. Each occurrence is checked again here against the
            // requested window.
            if (this.Daily || this.UseNDays)
            {
                if (this.Daily)
                {
                    foreach (var st in GenerateNDaysTreatments(1, results, startDate, endDate, includeDCDaysBack))
                    {
                        if (this.IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                            yield return st;
                    }
                }
                else if (this.UseNDays)
                {
                    // The every-N-days walk starts from the schedule's own Time rather than the
                    // requested start, so occurrences keep their N-day rhythm from that anchor.
                    // The check below then drops those before startDate.
                    foreach (var st in GenerateNDaysTreatments(NDays, results, this.Time, endDate, includeDCDaysBack))
                    {
                        if (this.IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                            yield return st;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(this.AdvancedSchedule))
            {
                foreach (var st in GenerateAdvancedScheduleTreatments(this.AdvancedSchedule, results, startDate, endDate, includeDCDaysBack))
                {
                    if (this.IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                        yield return st;
                }
            }
            else if (this.DaysOfMonth.Length > 0)
            {
                foreach (var st in GenerateDaysOfMonthTreatments(this.DaysOfMonth, results, startDate, endDate, includeDCDaysBack))
                {
                    if (this.IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                        yield return st;
                }
            }
            else if (this.DaysOfWeekSpecified)
            {
                foreach (var st in GenerateWeeklyTreatments(results, startDate, endDate, includeDCDaysBack))
                {
                    if (this.IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                        yield return st;
                }
            }
            else
            {
                // With no usable schedule kind, occurrences are still produced once a day, and
                // each one is marked with FatalError.
                foreach (var st in GenerateNDaysTreatments(1, results, startDate, endDate, includeDCDaysBack))
                {
                    // invalidate the treatment
                    st.FatalError = "Admin Schedule is invalid and cannot be administered.";

                    if (IsValidTreatmentDate(st.ScheduledTime, startDate, endDate, includeDCDaysBack))
                        yield return st;
                }
            }
        }

        private bool IsSpanningMidnightSchedule
        {
            get
            {
                // A TimeEnd of DateTime.MinValue means no end time, which never spans midnight.
                // Example: Time 22:00 with TimeEnd 02:00 spans midnight; 08:00 to 10:00 does not.
                if (this.TimeEnd == DateTime.MinValue)
                    return false;
                return this.Time.TimeOfDay > this.TimeEnd.TimeOfDay;
            }
        }

        private DateTime CalculateTimeEnd(DateTime treatmentTime)
        {
            // Seconds of TimeEnd are dropped. Example: a treatmentTime of 22:00 with TimeEnd 02:00
            // gives 02:00 on the same day, which the next step moves to the following day because
            // the schedule spans midnight.
            var timeEnd = new DateTime(treatmentTime.Year, treatmentTime.Month, treatmentTime.Day, this.TimeEnd.Hour, this.TimeEnd.Minute, 0);

            // add another day if it spans across midnight
            if (this.IsSpanningMidnightSchedule)
            {
                timeEnd = timeEnd.AddDays(1);
            }

            // if it does not end after it starts, then just use the start time as end time
            if (timeEnd > treatmentTime)
                return timeEnd;
            else
                return treatmentTime;
        }

        private bool IsValidTreatmentDate(DateTime scheduledDate, DateTime startDate, DateTime endDate, int dcDaysBack)
        {
            // Treatments flagged TreatWithoutSchedule pass every check, whatever their dates.
            if (this.IsTreatmentWithoutSchedule)
                return true;

            if (this.IsTask)
            {
                // The upper bound is midnight after EndDate's day plus dcDaysBack days. Example:
                // EndDate at 15:00 on day 10 with dcDaysBack 2 allows times up to 00:00 on day 13.
                // Inside this branch IsTask is true, so the returned test only requires
                // scheduledDate to be at or before endDate.
                if (scheduledDate >= this.StartDate && scheduledDate <= this.EndDate.Date.AddDays(dcDaysBack + 1))
                {
                    // the validity of a task depends on its time which must be within the period
                    return scheduledDate >= startDate || this.IsTask ? scheduledDate <= endDate : false;
                }
            }
            else
            {
                var treatmentEndTime = this.CalculateTimeEnd(scheduledDate);
                // Non-tasks are checked by their whole window: it must end at or after StartDate
                // and begin by the same bound that tasks use.
                if (treatmentEndTime >= this.StartDate && scheduledDate <= this.EndDate.Date.AddDays(dcDaysBack + 1))
                {
                    // the validity of a treatment depends on the button time which must be within the period
                    if ((scheduledDate >= startDate && scheduledDate <= endDate) ||
                        (treatmentEndTime > startDate && treatmentEndTime <= endDate) ||
                        treatmentEndTime >= endDate && scheduledDate <= startDate)
                    {
                        // Reached when the window overlaps the period: it starts inside the
                        // period, ends inside it, or covers all of it. Example: an occurrence from
                        // 22:00 to 02:00, with a period starting at 00:00, passes because of its
                        // end time.
                        return true;
                    }
                }
            }

            return false;
        }

        private IEnumerable<ScheduledTreatment> GenerateWeeklyTreatments(TreatmentResultList results, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            // DayOfWeek counts Sunday as 0, so this moves back to midnight on the Sunday of
            // startDate's week; a Wednesday start, for example, goes back three days. The walk
            // then continues one week at a time while that Sunday is not after endDate.
            DateTime weekStarting = startDate.AddDays((int)startDate.DayOfWeek * -1).Date;
            // Only Time's time of day is added to each chosen day.
            TimeSpan span = this.Time - this.Time.Date;

            while (weekStarting <= endDate)
            {
                if (this.Sunday)
                {
                    // Offsets 0 to 6 from the week's Sunday select the flagged weekdays. Days in
                    // the first week that fall before startDate are removed by the validity check.
                    DateTime st = weekStarting.AddDays(0).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Monday)
                {
                    DateTime st = weekStarting.AddDays(1).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Tuesday)
                {
                    DateTime st = weekStarting.AddDays(2).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Wednesday)
                {
                    DateTime st = weekStarting.AddDays(3).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Thursday)
                {
                    DateTime st = weekStarting.AddDays(4).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Friday)
                {
                    DateTime st = weekStarting.AddDays(5).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                if (this.Saturday)
                {
                    DateTime st = weekStarting.AddDays(6).AddTicks(span.Ticks);
                    if (IsValidTreatmentDate(st, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, st, CalculateTimeEnd(st));
                }

                weekStarting = weekStarting.AddDays(7);
            }
        }

        private IEnumerable<ScheduledTreatment> GenerateNDaysTreatments(int nDays, TreatmentResultList results, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            // A task yields at most one occurrence, at StartDate with a zero-length window,
            // whatever nDays is.
            if (this.IsTask)
            {
                if (IsValidTreatmentDate(this.StartDate, startDate, endDate, includeDCDaysBack))
                {
                    yield return CreateScheduledTreatment(results, this.StartDate, this.StartDate);
                }
            }
            else
            {
                // Starts on startDate's day at the schedule's time of day.
                DateTime tempDate = startDate.Date;
                TimeSpan span = this.Time - this.Time.Date;

                tempDate = tempDate.AddTicks(span.Ticks);

                // spans across midnight
                if (this.IsSpanningMidnightSchedule)
                {
                    // Stepping back a day lets the walk produce an occurrence that began the
                    // evening before and ends inside the period.
                    tempDate = tempDate.AddDays(-1);
                }

                // Aligns the walk to the N-day rhythm counted from Time. The C# remainder keeps
                // the sign, so a negative gap moves forward. Example: nDays 3 and a gap of 7 days
                // gives 1, moving back to 6 days after Time; a gap of -1 gives -1, moving forward
                // one day.
                int difference = (tempDate - this.Time).Days % nDays;
                tempDate = tempDate.AddDays(difference * -1);

                while (tempDate <= endDate)
                {
                    if (IsValidTreatmentDate(tempDate, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, tempDate, CalculateTimeEnd(tempDate));

                    tempDate = tempDate.AddDays(nDays);
                }
            }
        }

        private IEnumerable<ScheduledTreatment> GenerateDaysOfMonthTreatments(int[] daysOfMonth, TreatmentResultList results, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            // The variable named firstDayOfMonth holds the last day of startDate's month, so
            // maxDayOfMonth is that month's length, for example 28 or 29 in February.
            DateTime firstDayOfMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
            int maxDayOfMonth = firstDayOfMonth.Day;
            TimeSpan span = this.Time - this.Time.Date;

            foreach (int day in daysOfMonth)
            {
                // Only startDate's month is mapped here; later months come from AddMonths in the
                // loop below.
                DateTime tempDate = new DateTime(0);

                // does the month have as much days as the date specified?
                if (day <= maxDayOfMonth)
                {
                    tempDate = new DateTime(startDate.Year, startDate.Month, day);
                }
                else
                // if the last date specified is greater than the number of dates in the month,
                // i.e. day 30, 31 of feb or 31 of april, we check the next dates to see it if
                // it will still record the row. ie. if there is a day 30 or 31 in a feb, then
                // day 31 of april will still pass as valid, but only if there were not other
                // days specified. other days take precedence though.
                {
                    bool valid = true;

                    // When the requested day does not exist this month, it moves to the last day
                    // only if none of the days from itself down to the month's last day are also
                    // requested. Example: for February with 28 days and a request for
                    // the 31st, the days 30, 29 and 28 are checked, and any of them being
                    // requested makes the 31st fail.
                    for (int i = day; i >= maxDayOfMonth; i--)
                    {
                        if (i == day)
                            continue;
                        valid = valid && Array.IndexOf(daysOfMonth, i) < 0;
                    }

                    if (valid)
                        tempDate = new DateTime(startDate.Year, startDate.Month, maxDayOfMonth);
                    else
                    {
                        // The requested day cannot be placed, so one occurrence is returned at
                        // startDate's day and the schedule time with FatalError set. It skips the
                        // validity check, and the day is not repeated in later months.
                        tempDate = new DateTime(startDate.Year, startDate.Month, startDate.Day).AddTicks(span.Ticks);
                        ScheduledTreatment st = this.CreateScheduledTreatment(results, tempDate, this.CalculateTimeEnd(tempDate));
                        st.FatalError = "Cannot give on Day " + day + " of current Month.";
                        yield return st;
                        continue;
                    }
                }

                // AddMonths keeps the day number but clamps it in shorter months and never grows
                // it back. Example: day 31 from January gives the 28th or 29th in February and
                // that same day in March; a 30-day start month gives the 30th afterwards.
                tempDate = tempDate.AddTicks(span.Ticks);

                while (tempDate <= endDate)
                {
                    if (IsValidTreatmentDate(tempDate, startDate, endDate, includeDCDaysBack))
                        yield return CreateScheduledTreatment(results, tempDate, CalculateTimeEnd(tempDate));

                    tempDate = tempDate.AddMonths(1);
                }
            }
        }

        private IEnumerable<ScheduledTreatment> GenerateAdvancedScheduleTreatments(string advancedSched, TreatmentResultList results, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            // Only the calendar day of each date the helper returns is kept, and Time's time of
            // day is added to it.
            var dates = TreatmentSchedule.AdvancedScheduleHelper.GetListOfValidDates(advancedSched, startDate, endDate, this.Time, this.StartDate);
            foreach (var curDate in dates)
            {
                var td = new DateTime(curDate.Year, curDate.Month, curDate.Day);
                td = td.Add(this.Time.TimeOfDay);

                if (IsValidTreatmentDate(td, startDate, endDate, includeDCDaysBack))
                    yield return CreateScheduledTreatment(results, td, CalculateTimeEnd(td));
            }
        }

        private ScheduledTreatment CreateScheduledTreatment(TreatmentResultList results, DateTime schedTime, DateTime schedTimeEnd)
        {
            // FindResult matches a result by treatment, schedule, split and start time, and
            // reports exceptionCount and lastBodyLocation through out parameters. If it returns
            // null, the occurrence counts as not completed.
            int exceptionCount;
            string lastBodyLocation;
            // The new occurrence reuses this reader, so its column properties read the same source
            // as the template.
            return new ScheduledTreatment(this.DataReader, schedTime, schedTimeEnd, results.FindResult(this.TreatmentGUID, this.ScheduleGUID, this.SplitGUID, schedTime, out exceptionCount, out lastBodyLocation), exceptionCount, lastBodyLocation);
        }
    }
}
