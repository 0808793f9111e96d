/*
 * Decides whether an imported list of treatment schedules and a manually entered list describe the
 * same regimen. Each schedule falls into one of three kinds by its Daily flag and NNumberOfDays:
 * days-of-week (not daily, 0), every-N-days (not daily, 2 or more) and daily (daily, under 2).
 * IsSchedulesMatch clears the shared static NonMatchReasons list, runs the three public per-kind
 * checks, which append a reason when they fail, and traces those reasons on a mismatch.
 * IsSchedulesMatchDeeply instead runs private per-kind checks whose keys add dosage and times of
 * day, and it records no reasons. Both compare each kind as a multiset by grouping equal keys and
 * joining the groups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business {
    public class TreatmentScheduleHelper {
        /// <summary>
        /// Static and shared by every caller; only IsSchedulesMatch clears it, so reasons from
        /// direct calls to the IsAll methods pile up across calls.
        /// </summary>
        public static List<string> NonMatchReasons= new List<string>();

        public static bool IsDaily(TreatmentSchedule schedule) {
            if (schedule == null)
                return false;
            return schedule.Daily;
        }

        public static bool IsDaysOfWeek(TreatmentSchedule schedule) {
            if (schedule == null)
                return false;
            // Only NNumberOfDays is tested, not Daily, so a daily schedule with NNumberOfDays 0
            // also counts here; the list filters further down add the Daily test.
            return schedule.NNumberOfDays == 0;
        }

        public static bool IsEveryNDays(TreatmentSchedule schedule) {
            if (schedule == null)
                return false;
            // A value of 1 makes a schedule neither days-of-week here nor every-N-days.
            return schedule.NNumberOfDays >= 2;
        }

        /// <summary>
        /// A null schedule on either side yields false from IsDaysOfWeek before any weekday flag is
        /// read, because &amp;&amp; stops at the first false.
        /// </summary>
        public static bool IsDaysOfWeekMatch(TreatmentSchedule schedule1, TreatmentSchedule schedule2) {
            return IsDaysOfWeek(schedule1)
                && IsDaysOfWeek(schedule2)
                && schedule1.Monday == schedule2.Monday
                && schedule1.Tuesday == schedule2.Tuesday
                && schedule1.Wednesday == schedule2.Wednesday
                && schedule1.Thursday == schedule2.Thursday
                && schedule1.Friday == schedule2.Friday
                && schedule1.Saturday == schedule2.Saturday
                && schedule1.Sunday == schedule2.Sunday;
        }

        /// <summary>
        /// As with the weekday match, a null schedule stops at IsEveryNDays, so the two
        /// NNumberOfDays values are read only when both are 2 or more.
        /// </summary>
        public static bool IsEveryNDaysMatch(TreatmentSchedule schedule1, TreatmentSchedule schedule2) {
            return IsEveryNDays(schedule1)
                && IsEveryNDays(schedule2)
                && schedule1.NNumberOfDays == schedule2.NNumberOfDays;
        }

        public static bool IsAllDaysOfWeekMatch(IList<TreatmentSchedule> importedSchedules, 
                                                IList<TreatmentSchedule> manuallyEnteredSchedules) {
            if(importedSchedules == null || manuallyEnteredSchedules == null) {
                // The reason is added before the throw, so it is in NonMatchReasons even though
                // the caller receives an exception.
                NonMatchReasons.Add("Error: IsAllDaysfWeekMatch() : One or more schedules passed to this method are null");
                throw new NullReferenceException("Error: IsAllDaysfWeekMatch() : One or more schedules passed to this method are null");
            }

            List<TreatmentSchedule> importedDaysOfWeek=importedSchedules
                .Where(s=>s.Daily==false && s.NNumberOfDays==0)
                .ToList();
            List<TreatmentSchedule> manualDaysOfWeek=manuallyEnteredSchedules
                .Where(s=>s.Daily==false && s.NNumberOfDays==0)
                .ToList();
            // If either side has no days-of-week schedules the check passes, so five imported
            // against zero manual still returns true here.
            if(importedDaysOfWeek.Count==0 || manualDaysOfWeek.Count==0)
                return true;
            if(importedDaysOfWeek.Count != manualDaysOfWeek.Count) {
                NonMatchReasons.Add(String.Format("Days of Week do not match. Primary Schedule Count = {0}, Second Schedule Count = {1}", importedDaysOfWeek.Count, manualDaysOfWeek.Count));
                return false;
            }

            // Schedules are grouped on the seven weekday flags, and a group counts only against a
            // group of as many same-pattern schedules on the other side, so two identical
            // Monday-only schedules on each side count 2 against a list count of 2.
            var days=importedDaysOfWeek.GroupBy(a=>new {a.Sunday, a.Monday, a.Tuesday, a.Wednesday, a.Thursday, a.Friday, a.Saturday})
                              .Join(manualDaysOfWeek.GroupBy(b=>new {b.Sunday, b.Monday, b.Tuesday, b.Wednesday, b.Thursday, b.Friday, b.Saturday}),
                              a=>a.Key,
                              b=>b.Key,
                              (a, b)=>a.Count()==b.Count() ? a.Count() : 0);
            // Join is an inner join, so a weekday pattern on only one side adds nothing and
            // unequal group sizes add 0. Example: imported Mon, Mon, Tue against manual Mon, Tue,
            // Tue gives equal list counts of 3, groups Mon 2 against 1 and Tue 1 against 2 each
            // add 0, the sum is 0, not 3, so false.
            int count=days.Sum();
            bool retValue=count==importedDaysOfWeek.Count;
            if(retValue==false)
                NonMatchReasons.Add(String.Format("Days of Week do not match. Primary Schedule Match Count = {0}, Second Schedule Count = {1}",count, importedDaysOfWeek.Count));
            return retValue;
        }

        public static bool IsAllEveryNDaysMatch(IList<TreatmentSchedule> importedSchedules,
                                                IList<TreatmentSchedule> manuallyEnteredSchedules) {

            if(importedSchedules == null || manuallyEnteredSchedules == null) {
                NonMatchReasons.Add("Error: IsAllEveryNDaysMatch() : One or more schedules passed to this method are null");
                throw new NullReferenceException("Error: IsAllEveryNDaysMatch() : One or more schedules passed to this method are null");
            }

            // Schedules with Daily set are left out even when NNumberOfDays is 2 or more, and the
            // daily check below wants NNumberOfDays under 2, so such schedules are compared by
            // none of the three checks.
            List<TreatmentSchedule> importedEveryNDays=importedSchedules.Where(s=>s.Daily==false && s.NNumberOfDays>=2).ToList();
            List<TreatmentSchedule> manualEveryNDays=manuallyEnteredSchedules.Where(s=>s.Daily==false && s.NNumberOfDays>=2).ToList();

            // Same one-sided pass as the weekday check: schedules on only one side of this kind do
            // not fail it.
            if(importedEveryNDays.Count==0 || manualEveryNDays.Count==0)
                return true;
            if(importedEveryNDays.Count!=manualEveryNDays.Count) {
                NonMatchReasons.Add(String.Format("Every Day Check does not match. Primary Schedule Count = {0}, Second Schedule Count = {1}", importedEveryNDays.Count, manualEveryNDays.Count));
                return false;
            }

            // Grouped on NNumberOfDays alone, as above: two every-3-days schedules on each side
            // count 2 against a count of 2.
            var days=importedEveryNDays.GroupBy(a=>a.NNumberOfDays)
                              .Join(manualEveryNDays.GroupBy(b=>b.NNumberOfDays),
                              a=>a.Key,
                              b=>b.Key,
                              (a, b)=>a.Count()==b.Count() ? a.Count() : 0);
            // Example: imported every 2, every 3 against manual every 3, every 3 gives counts 2
            // and 2; key 3 has groups of 1 and 2, adding 0, key 2 has no partner, so the sum 0 is
            // not 2 and the check fails.
            int count=days.Sum();
            bool retValue=count==importedEveryNDays.Count;
            if(retValue==false)
                NonMatchReasons.Add(String.Format("Every Day Check does not match. Primary Schedule Match Count = {0}, Second Schedule Count = {1}", count, importedEveryNDays.Count));
            return retValue;
        }

        public static bool IsAllDailyMatch(IList<TreatmentSchedule> importedSchedules,
                                           IList<TreatmentSchedule> manuallyEnteredSchedules) {

            if(importedSchedules == null || manuallyEnteredSchedules == null) {
                NonMatchReasons.Add ("Error: IsAllDailyMatch() : One or more schedules passed to this method are null");
                throw new NullReferenceException("Error: IsAllDailyMatch() : One or more schedules passed to this method are null");
            }

            // Unlike the two checks above, an empty side is not a pass: only the counts are
            // compared, so 2 imported against 0 manual fails, and dosage and times are not looked
            // at.
            var importedDaily=importedSchedules.Where(s=>s.Daily==true && s.NNumberOfDays<2).ToList();
            var manualDaily=manuallyEnteredSchedules.Where(s=>s.Daily==true && s.NNumberOfDays<2).ToList();

            bool retValue=importedDaily.Count==manualDaily.Count;
            if(retValue==false)
                NonMatchReasons.Add(String.Format("All Daily Match failed. Primary Schedule Count = {0}, Second Schedule Count = {1}", importedDaily.Count, manualDaily.Count));
            return retValue;
        }

        public static bool IsSchedulesMatch(IList<TreatmentSchedule> importedSchedules,
                                            IList<TreatmentSchedule> manuallyEnteredSchedules) {
            // Clearing first means that after this call the list holds only the reasons found by
            // this call.
            NonMatchReasons.Clear();

            if(importedSchedules == null || manuallyEnteredSchedules == null) {
                NonMatchReasons.Add("Error: SchedulesMatch() : One or more schedules passed to this method are null");
                throw new NullReferenceException("Error: SchedulesMatch() : One or more schedules passed to this method are null");
            }

            // The three checks run as separate statements before being combined, so every failing
            // kind leaves its reason even when an earlier kind already failed.
            bool daysOfWeekMatch=IsAllDaysOfWeekMatch(importedSchedules, manuallyEnteredSchedules);
            bool everyNDaysMatch=IsAllEveryNDaysMatch(importedSchedules, manuallyEnteredSchedules);
            bool dailyMatch=IsAllDailyMatch(importedSchedules, manuallyEnteredSchedules);

            // Each part has already been computed, so the plain & only combines the three results;
            // a single false makes the whole result false.
            bool overallMatch=daysOfWeekMatch&everyNDaysMatch&dailyMatch;

            if (overallMatch == false) {
                foreach (var reason in NonMatchReasons) {
                    // Reasons go to the configured Trace listeners and also stay in
                    // NonMatchReasons for the caller to read.
                    Trace.WriteLine(reason);
                }
            }
            return overallMatch;
        }

        public static bool IsSchedulesMatchDeeply(IList<TreatmentSchedule> importedSchedules,
                                                  IList<TreatmentSchedule> manuallyEnteredSchedules) {
            // Handle null cases
            if (importedSchedules == null || importedSchedules.Count == 0) {
                if (manuallyEnteredSchedules == null || manuallyEnteredSchedules.Count == 0) {
                    return true; // Both are null or empty, consider them matching
                }
            }

            // Null and empty are treated alike; reaching here with one side null or empty means
            // the other side has schedules, so the lists differ.
            if (importedSchedules == null || importedSchedules.Count == 0 ||
                manuallyEnteredSchedules == null || manuallyEnteredSchedules.Count == 0) {
                return false; // One is null/empty while the other is not
            }

            // Quick size check to avoid unnecessary processing
            if (importedSchedules.Count != manuallyEnteredSchedules.Count) {
                // Total counts include schedules of no kind, such as Daily false with
                // NNumberOfDays 1, which the per-kind checks filter out; this is the only test
                // those schedules take part in.
                return false;
            }

            // Match Days of Week Schedules with multiple criteria
            if (!IsAllDaysOfWeekMatchDeeply(importedSchedules, manuallyEnteredSchedules)) {
                return false;
            }

            // Match Every N Days Schedules with multiple criteria
            if (!IsAllEveryNDaysMatchDeeply(importedSchedules, manuallyEnteredSchedules)) {
                return false;
            }

            // Match Daily Schedules with multiple criteria
            if (!IsAllDailyMatchDeeply(importedSchedules, manuallyEnteredSchedules)) {
                return false;
            }

            return true; // All schedules match based on deeper criteria
        }

        /// <summary>
        /// Unlike IsAllDaysOfWeekMatch, a side with no days-of-week schedules passes only when the
        /// other side has none too, and the group key adds dosage plus start and end times of day,
        /// so the date part of Time and TimeEnd is ignored.
        /// </summary>
        private static bool IsAllDaysOfWeekMatchDeeply(IList<TreatmentSchedule> importedSchedules,
                                                       IList<TreatmentSchedule> manuallyEnteredSchedules) {
            // Filter schedules of type DaysOfWeek (not Daily and NNumberOfDays is 0)
            List<TreatmentSchedule> importedDaysOfWeek = importedSchedules
                .Where(s => s.Daily == false && s.NNumberOfDays == 0)
                .ToList();
            List<TreatmentSchedule> manualDaysOfWeek = manuallyEnteredSchedules
                .Where(s => s.Daily == false && s.NNumberOfDays == 0)
                .ToList();

            // Early exit if counts don't match
            if (importedDaysOfWeek.Count != manualDaysOfWeek.Count) return false;
            // Counts are already equal here, so zero on one side means zero on both.
            if (importedDaysOfWeek.Count == 0) return true; // Both lists are empty, they match

            // Perform a join using additional fields for deeper matching
            var matchingSchedules = importedDaysOfWeek.GroupBy(
                a => new { a.Sunday, a.Monday, a.Tuesday, a.Wednesday, a.Thursday, a.Friday, a.Saturday, a.Dosage, a.Time.TimeOfDay, TimeEnd = a.TimeEnd.HasValue ? (TimeSpan?)a.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }).Join(
                manualDaysOfWeek.GroupBy(
                b => new { b.Sunday, b.Monday, b.Tuesday, b.Wednesday, b.Thursday, b.Friday, b.Saturday, b.Dosage, b.Time.TimeOfDay, TimeEnd = b.TimeEnd.HasValue ? (TimeSpan?)b.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }),
                a => a.Key,
                b => b.Key,
                (a, b) => a.Count() == b.Count() ? a.Count() : 0); // Equal schedules match only as many equal ones

            // Compare match length to the expected count
            int matchCount = matchingSchedules.Sum();
            // A group of equal imported schedules counts only against as many equal manual ones, so
            // a true result here pairs each imported schedule with a distinct manual schedule.
            return matchCount == importedDaysOfWeek.Count;
        }

        /// <summary>
        /// The key holds NNumberOfDays, dosage and times of day but no weekday flags, which
        /// every-N-days schedules are not filtered or compared on.
        /// </summary>
        private static bool IsAllEveryNDaysMatchDeeply(IList<TreatmentSchedule> importedSchedules,
                                                       IList<TreatmentSchedule> manuallyEnteredSchedules) {
            // Filter schedules with NNumberOfDays >= 2 (Every N Days)
            List<TreatmentSchedule> importedEveryNDays = importedSchedules
                .Where(s => s.Daily == false && s.NNumberOfDays >= 2)
                .ToList();
            List<TreatmentSchedule> manualEveryNDays = manuallyEnteredSchedules
                .Where(s => s.Daily == false && s.NNumberOfDays >= 2)
                .ToList();

            // Early exit if counts don't match
            if (importedEveryNDays.Count != manualEveryNDays.Count) return false;
            // Counts are equal at this point, so a zero here means neither side has an
            // every-N-days schedule.
            if (importedEveryNDays.Count == 0) return true; // Both lists are empty, they match

            // Perform a join using additional fields for deeper matching
            var matchingSchedules = importedEveryNDays.GroupBy(
                a => new { a.NNumberOfDays, a.Dosage, a.Time.TimeOfDay, TimeEnd = a.TimeEnd.HasValue ? (TimeSpan?)a.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }).Join(
                manualEveryNDays.GroupBy(
                b => new { b.NNumberOfDays, b.Dosage, b.Time.TimeOfDay, TimeEnd = b.TimeEnd.HasValue ? (TimeSpan?)b.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }),
                a => a.Key,
                b => b.Key,
                (a, b) => a.Count() == b.Count() ? a.Count() : 0); // Equal schedules match only as many equal ones

            // Compare match length to the expected count
            int matchCount = matchingSchedules.Sum();
            // Example: imported every 2 days at 08:00 and every 2 days at 20:00 with the same
            // dosage, against manual with both at 08:00, gives key 08:00 groups of 1 and 2, adding
            // 0, and 20:00 with no partner, so 0 is not 2 and the result is false.
            return matchCount == importedEveryNDays.Count;
        }

        /// <summary>
        /// The key has no day fields, only dosage, start time of day and end time of day, with a
        /// missing TimeEnd matching only another missing TimeEnd.
        /// </summary>
        private static bool IsAllDailyMatchDeeply(IList<TreatmentSchedule> importedSchedules,
                                                  IList<TreatmentSchedule> manuallyEnteredSchedules) {
            // Filter schedules of type Daily (Daily is true and NNumberOfDays < 2)
            List<TreatmentSchedule> importedDaily = importedSchedules
                .Where(s => s.Daily == true && s.NNumberOfDays < 2)
                .ToList();
            List<TreatmentSchedule> manualDaily = manuallyEnteredSchedules
                .Where(s => s.Daily == true && s.NNumberOfDays < 2)
                .ToList();

            // Early exit if counts don't match
            if (importedDaily.Count != manualDaily.Count) return false;
            // Equal counts were checked just above, so zero means both sides lack daily schedules,
            // which passes.
            if (importedDaily.Count == 0) return true; // Both lists are empty, they match

            // Perform a join using additional fields for deeper matching
            var matchingSchedules = importedDaily.GroupBy(
                a => new { a.Dosage, a.Time.TimeOfDay, TimeEnd = a.TimeEnd.HasValue ? (TimeSpan?)a.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }).Join(
                manualDaily.GroupBy(
                b => new { b.Dosage, b.Time.TimeOfDay, TimeEnd = b.TimeEnd.HasValue ? (TimeSpan?)b.TimeEnd.Value.TimeOfDay : (TimeSpan?)null }),
                a => a.Key,
                b => b.Key,
                (a, b) => a.Count() == b.Count() ? a.Count() : 0); // Equal schedules match only as many equal ones

            // Compare match length to the expected count
            int matchCount = matchingSchedules.Sum();
            // Example: two imported daily doses at 08:00 against manual doses at 08:00 and 20:00
            // with the same dosage give key 08:00 groups of 2 and 1, adding 0, so 0 is not 2 and
            // the daily kind fails.
            return matchCount == importedDaily.Count;
        }
    }



}
