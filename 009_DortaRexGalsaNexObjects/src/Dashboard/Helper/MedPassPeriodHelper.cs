/*
 * Turns medication-pass periods into short hour labels and sorts times into those periods. Only
 * From0AMTo7AM covers several hours (midnight to 7 AM); the other periods cover one hour each, and
 * the last runs from 10 PM to midnight. A given time is rounded to the nearest hour before it is
 * sorted, while the current period is found from the unrounded local clock. IsInPeriod builds on
 * GetCurrentPeriod by comparing enum values.
 */
using System;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class MedPassPeriodHelper
    {
        /// <summary>
        /// Maps each period to its display label; any value not listed, such as a cast integer,
        /// falls back to the enum's own ToString text.
        /// </summary>
        public static string ToString(MedPassPeriod medPassPeriod)
        {
            switch (medPassPeriod)
            {
                case MedPassPeriod.From0AMTo7AM: return "6 AM";
                case MedPassPeriod.From7AMTo8AM: return "7 AM";
                case MedPassPeriod.From8AMTo9AM: return "8 AM";
                case MedPassPeriod.From9AMTo10AM: return "9 AM";
                case MedPassPeriod.From10AMTo11AM: return "10 AM";
                case MedPassPeriod.From11AMTo12PM: return "11 AM";
                case MedPassPeriod.From12PMTo1PM: return "12 PM";
                case MedPassPeriod.From1PMTo2PM: return "1 PM";
                case MedPassPeriod.From2PMTo3PM: return "2 PM";
                case MedPassPeriod.From3PMTo4PM: return "3 PM";
                case MedPassPeriod.From4PMTo5PM: return "4 PM";
                case MedPassPeriod.From5PMTo6PM: return "5 PM";
                case MedPassPeriod.From6PMTo7PM: return "6 PM";
                case MedPassPeriod.From7PMTo8PM: return "7 PM";
                case MedPassPeriod.From8PMTo9PM: return "8 PM";
                case MedPassPeriod.From9PMTo10PM: return "9 PM";
                case MedPassPeriod.From10PMTo0AM: return "10 PM";
                default: return medPassPeriod.ToString();
            }
        }

        /// <summary>
        /// When the two times differ, endTime is classified; when they are equal, the shared value
        /// is, so the result always comes from endTime's clock time and its date is ignored.
        /// </summary>
        public static MedPassPeriod GetMedPassPeriodByTime(DateTime startTime, DateTime endTime)
        {
            var time = startTime != endTime ? endTime : startTime;
            var hour = time.Hour;
            // Rounds to the nearest hour, with a half hour rounding up. For example, 7:45 becomes
            // 8 and gives From8AMTo9AM, and 6:30 becomes 7 and gives From7AMTo8AM. Hour 23 is
            // never bumped, so 23:40 stays 23 and does not wrap to 0.
            if (time.Minute >= 30 && time.Hour < 23) hour++;
            hour %= 24;

            // Rounded hours 0 through 6 share one period, so 0:10 and 6:29 both give From0AMTo7AM.
            if (0 <= hour && hour < 7)
                return MedPassPeriod.From0AMTo7AM;
            if (7 <= hour && hour < 8)
                return MedPassPeriod.From7AMTo8AM;
            if (8 <= hour && hour < 9)
                return MedPassPeriod.From8AMTo9AM;
            if (9 <= hour && hour < 10)
                return MedPassPeriod.From9AMTo10AM;
            if (10 <= hour && hour < 11)
                return MedPassPeriod.From10AMTo11AM;
            if (11 <= hour && hour < 12)
                return MedPassPeriod.From11AMTo12PM;
            if (12 <= hour && hour < 13)
                return MedPassPeriod.From12PMTo1PM;
            if (13 <= hour && hour < 14)
                return MedPassPeriod.From1PMTo2PM;
            if (14 <= hour && hour < 15)
                return MedPassPeriod.From2PMTo3PM;
            if (15 <= hour && hour < 16)
                return MedPassPeriod.From3PMTo4PM;
            if (16 <= hour && hour < 17)
                return MedPassPeriod.From4PMTo5PM;
            if (17 <= hour && hour < 18)
                return MedPassPeriod.From5PMTo6PM;
            if (18 <= hour && hour < 19)
                return MedPassPeriod.From6PMTo7PM;
            if (19 <= hour && hour < 20)
                return MedPassPeriod.From7PMTo8PM;
            if (20 <= hour && hour < 21)
                return MedPassPeriod.From8PMTo9PM;
            if (21 <= hour && hour < 22)
                return MedPassPeriod.From9PMTo10PM;

            // Reached only for rounded hours 22 and 23.
            return MedPassPeriod.From10PMTo0AM;
        }

        /// <summary>
        /// Uses the local clock without rounding, so at 7:45 this returns From7AMTo8AM, while
        /// GetMedPassPeriodByTime for the same time returns From8AMTo9AM. Each range starts at the
        /// top of its hour and ends just before the next one.
        /// </summary>
        public static MedPassPeriod GetCurrentPeriod()
        {
            var currentTime = DateTime.Now;

            if (DateTime.Today <= currentTime && currentTime < DateTime.Today.AddHours(7))
                return MedPassPeriod.From0AMTo7AM;
            if (DateTime.Today.AddHours(7) <= currentTime && currentTime < DateTime.Today.AddHours(8))
                return MedPassPeriod.From7AMTo8AM;
            if (DateTime.Today.AddHours(8) <= currentTime && currentTime < DateTime.Today.AddHours(9))
                return MedPassPeriod.From8AMTo9AM;
            if (DateTime.Today.AddHours(9) <= currentTime && currentTime < DateTime.Today.AddHours(10))
                return MedPassPeriod.From9AMTo10AM;
            if (DateTime.Today.AddHours(10) <= currentTime && currentTime < DateTime.Today.AddHours(11))
                return MedPassPeriod.From10AMTo11AM;
            if (DateTime.Today.AddHours(11) <= currentTime && currentTime < DateTime.Today.AddHours(12))
                return MedPassPeriod.From11AMTo12PM;
            if (DateTime.Today.AddHours(12) <= currentTime && currentTime < DateTime.Today.AddHours(13))
                return MedPassPeriod.From12PMTo1PM;
            if (DateTime.Today.AddHours(13) <= currentTime && currentTime < DateTime.Today.AddHours(14))
                return MedPassPeriod.From1PMTo2PM;
            if (DateTime.Today.AddHours(14) <= currentTime && currentTime < DateTime.Today.AddHours(15))
                return MedPassPeriod.From2PMTo3PM;
            if (DateTime.Today.AddHours(15) <= currentTime && currentTime < DateTime.Today.AddHours(16))
                return MedPassPeriod.From3PMTo4PM;
            if (DateTime.Today.AddHours(16) <= currentTime && currentTime < DateTime.Today.AddHours(17))
                return MedPassPeriod.From4PMTo5PM;
            if (DateTime.Today.AddHours(17) <= currentTime && currentTime < DateTime.Today.AddHours(18))
                return MedPassPeriod.From5PMTo6PM;
            if (DateTime.Today.AddHours(18) <= currentTime && currentTime < DateTime.Today.AddHours(19))
                return MedPassPeriod.From6PMTo7PM;
            if (DateTime.Today.AddHours(19) <= currentTime && currentTime < DateTime.Today.AddHours(20))
                return MedPassPeriod.From7PMTo8PM;
            if (DateTime.Today.AddHours(20) <= currentTime && currentTime < DateTime.Today.AddHours(21))
                return MedPassPeriod.From8PMTo9PM;
            if (DateTime.Today.AddHours(21) <= currentTime && currentTime < DateTime.Today.AddHours(22))
                return MedPassPeriod.From9PMTo10PM;

            // Reached for times from 22:00 up to midnight.
            return MedPassPeriod.From10PMTo0AM;
        }

        /// <summary>
        /// Compares the underlying enum values: returns true when the given period's value is less
        /// than or equal to the current period's value, so the current period itself always counts.
        /// </summary>
        public static bool IsInPeriod(MedPassPeriod medPassPeriod)
        {
            return medPassPeriod <= GetCurrentPeriod();
        }
    }
}
