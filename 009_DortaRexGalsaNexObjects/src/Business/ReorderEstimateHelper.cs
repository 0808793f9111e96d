/*
 * Estimates how much of a medication to reorder for a date range by turning each treatment
 * schedule into a count of doses times its dosage. GetCycleEndDate derives the range's end from
 * the current facility's batch reorder cycle. EstimateForTreatment adds up the estimates of every
 * schedule on a treatment. Each schedule goes through EstimateForSchedule, which picks one
 * counting rule by a fixed priority: daily, every N days, advanced pattern, days of the month,
 * then days of the week. A schedule matching none of these is logged and contributes zero.
 */
using System;
using DortaRex.GalsaNex.Objects.Business;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// This class will attempt to help the user estimate how many pill need to be reordered based on the the various schedules and standing orders.
    /// </summary>
    public static class ReorderEstimateHelper
    {
        #region Public Methods

        /// <summary>
        /// Gets the cycle end date.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        public static DateTime GetCycleEndDate(DateTime startDate)
        {
            // The cycle type is read from the facility in EnvironmentInfo at call time, so one
            // start date gives different end dates per cycle; e.g. Jan 10 gives Feb 10 for
            // monthly, Jan 24 for 14-day and Feb 7 for 28-day.
            switch (EnvironmentInfo.CurrentFacility.BatchReorderCycleType)
            {
                case AssistedLivingCenter.BatchReorderCycleEnum.CycleMonthly:
                    return startDate.AddMonths(1);
                case AssistedLivingCenter.BatchReorderCycleEnum.Cycle14Day:
                    return startDate.AddDays(14);
                case AssistedLivingCenter.BatchReorderCycleEnum.Cycle28Day:
                    return startDate.AddDays(28);
                default:
                    // Any other cycle value stops the estimate with an exception instead of
                    // assuming a period length.
                    throw new ArgumentOutOfRangeException("BatchReorderCycleType", "Invalid BatchReorderCycleEnum value for BatchReorderCycleType on the AssistedLivingCenter for Reorder estimation.");
            }
        }

        /// <summary>
        /// Estimates for treatment.
        /// </summary>
        /// <param name="treatment">The treatment.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        public static decimal EstimateForTreatment(MedicationTreatment treatment, DateTime startDate, DateTime endDate)
        {

            decimal inventory = 0;
            foreach (TreatmentSchedule ts in treatment.TreatmentSchedule)
            {
                // The treatment's actual start date is handed down to every schedule, but only the
                // advanced-schedule path uses it, passing it on to the helper.
                inventory += EstimateForSchedule(ts, startDate, endDate, treatment.StartDateActual);
            }

            return inventory;

        }

        private static decimal EstimateForSchedule(TreatmentSchedule schedule, DateTime startDate, DateTime endDate, DateTime orderStartDate)
        {
            // Checks run in this order and the first true one wins, so a schedule flagged Daily is
            // counted as daily even if it also lists weekdays or days of the month.
            if (schedule.Daily)
            {
                // Days is the whole-day count of the span, dropping leftover hours and excluding
                // the end date itself: Jan 1 to Jan 15 gives 14, so a dosage of 2 yields 28.
                return (endDate - startDate).Days * schedule.Dosage;
            }
            else if (schedule.UseNNumberOfDays)
            {
                // Spreads the same day count over the interval: 14 days with a dosage of 2 every 7
                // days gives 14 * 2 / 7 = 4.
                return (endDate - startDate).Days * schedule.Dosage / schedule.NNumberOfDays;
            }
            else if (!string.IsNullOrEmpty(schedule.AdvancedSchedule))
            {
                // A non-empty pattern string takes precedence over days of the month and weekdays.
                return EstimateForAdvancedSchedule(schedule, startDate, endDate, orderStartDate);
            }
            else if (schedule.DaysOfMonth.Length > 0)
            {
                return EstimateForDaysOfMonth(schedule, startDate, endDate);
            }
            else if (schedule.Sunday || schedule.Monday || schedule.Tuesday || schedule.Wednesday || schedule.Thursday || schedule.Friday || schedule.Saturday)
            {
                return EstimateForDayOfWeek(schedule, startDate, endDate);
            }
            else
            {
                // Reached when no rule applies; the description goes to trace output and the
                // schedule adds nothing to the total.
                Trace.WriteLine(
                    string.Format("Unable to estimate Qty for this schedule {0}",
                    schedule.FrequencyDescription)
                    );
            }

            return 0;
        }

        private static decimal EstimateForAdvancedSchedule(TreatmentSchedule schedule, DateTime startDate, DateTime endDate, DateTime orderStartDate)
        {
            // The estimate is the number of dates the helper returns for the pattern, dose time
            // and order start within the range, times the dosage.
            return TreatmentSchedule.AdvancedScheduleHelper
                .GetListOfValidDates(
                schedule.AdvancedSchedule, 
                startDate, 
                endDate, 
                schedule.Time,
                orderStartDate
                ).Length * schedule.Dosage;
        }

        private static decimal EstimateForDayOfWeek(TreatmentSchedule schedule, DateTime startDate, DateTime endDate)
        {
            decimal inventory = 0;
            // Both ends are included here, stepping one day at a time from startDate's time of day
            // for as long as the date is not after endDate.
            for (
                DateTime date = startDate;
                date <= endDate;
                date = date.AddDays(1))
            {

                // Each day adds one dose if its weekday is flagged; e.g. Monday to the following
                // Monday with only Monday set gives two doses.
                if ((schedule.Sunday && date.DayOfWeek == DayOfWeek.Sunday)
                        || (schedule.Monday && date.DayOfWeek == DayOfWeek.Monday)
                        || (schedule.Tuesday && date.DayOfWeek == DayOfWeek.Tuesday)
                        || (schedule.Wednesday && date.DayOfWeek == DayOfWeek.Wednesday)
                        || (schedule.Thursday && date.DayOfWeek == DayOfWeek.Thursday)
                        || (schedule.Friday && date.DayOfWeek == DayOfWeek.Friday)
                        || (schedule.Saturday && date.DayOfWeek == DayOfWeek.Saturday))
                {
                    inventory += schedule.Dosage;
                }
            }

            return inventory;
        }

        private static decimal EstimateForDaysOfMonth(TreatmentSchedule schedule, DateTime startDate, DateTime endDate)
        {

            decimal inventory = 0;
            foreach (int day in schedule.DaysOfMonth)
            {
                // Picks the first occurrence on or after startDate's day: if the day has not
                // passed this month it is used, clamped to the month's length, otherwise the same
                // day next month, e.g. start Jan 20 with day 10 gives Feb 10. The second branch
                // builds a real date because day is smaller than startDate.Day, which exists in
                // that month.
                DateTime date =
                    startDate.Day <= day ?
                    new DateTime(startDate.Year, startDate.Month, Math.Min(day, DateTime.DaysInMonth(startDate.Year, startDate.Month))) :
                    new DateTime(startDate.Year, startDate.Month, day).AddMonths(1);

                while (date <= endDate)
                {
                    // A date clamped to a shorter month keeps a different day number and is not
                    // counted, so day 31 yields no dose in a 30-day month.
                    if (date.Day == day)
                    {
                        inventory += schedule.Dosage;
                    }

                    // AddMonths clamps to the month's last day, and the check below returns to the
                    // wanted day once a month is long enough: for day 31 from Jan 31, Feb 28 is
                    // skipped, then Mar 28 becomes Mar 31.
                    date = date.AddMonths(1);
                    //in case day is greater than the current month's days -- ex day=31 and month=next month only has 30 days 
                    if (date.Day != day && day <= DateTime.DaysInMonth(date.Year, date.Month))
                    {
                        date = new DateTime(date.Year, date.Month, day);
                    }


                }
            }

            // Each entry in DaysOfMonth is counted on its own, so a day listed twice adds its
            // doses twice.
            return inventory;

        }


        #endregion
    }
}
