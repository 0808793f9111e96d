using System;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public static class TimeExtensions
    {
        public static String PeriodInDays(this TimeSpan @this)
        {
            // Days truncates toward zero: 1.9 days gives "1 day" and −0.5 days gives "0 days".
            // Only negative spans get " ago".
            return String.Format("{0} day{1}{2}", Math.Abs(@this.Days), Math.Abs(@this.Days) == 1 ? String.Empty : "s", @this.Days < 0 ? " ago" : String.Empty);
        }

        public static String PeriodInDays(this DateTime @this, DateTime? currentTime = null)
        {
            DateTime dtCurrentTime = currentTime ?? DateTime.Now;
            var dtToday = dtCurrentTime.Date;
            var dtYesterday = dtToday.AddDays(-1.0);
            var dtTomorrow = dtToday.AddDays(1.0);

            // Compares calendar dates only. Other dates fall back to the span between calendar
            // dates; 3 days ahead at 10:00 gives "3 days".
            return @this.Date == dtToday ? "Today" : @this.Date == dtYesterday ? "Yesterday" : @this.Date == dtTomorrow ? "Tomorrow" : (@this.Date - dtToday).PeriodInDays();
        }

        public static String ToFriendlyText(this DateTime @this, DateTime? currentTime = null)
        {
            DateTime dtCurrentTime = currentTime ?? DateTime.Now;
            var dtToday = dtCurrentTime.Date;
            var dtYesterday = dtToday.AddDays(-1.0);
            // Tomorrow is not special-cased. Date and time use the current culture's short
            // formats.
            return String.Format("{0} {1}", @this.Date == dtToday ? "Today at" : @this.Date == dtYesterday ? "Yesterday at" : @this.ToShortDateString(), @this.ToShortTimeString());
        }

        /// <summary>
        /// Rounds given time DateTime to nearest hour with 0 Seconds / 0 Minutes.  Example
        /// 7/4/2019 8:01 AM would round to 7/4/2019 8:00 AM
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static DateTime RoundToNearestHour(this DateTime @this)
        {
            // Adding 30 minutes and then dropping minutes rounds half up: 8:29 gives 8:00, 8:30
            // gives 9:00, and 23:30 rolls to the next day. Seconds are dropped and Kind becomes
            // Unspecified.
            var modTime = @this + TimeSpan.FromMinutes(30);

            return new DateTime(modTime.Year, modTime.Month, modTime.Day, modTime.Hour, 0, 0);
        }

        /// <summary>
        /// Rounds Given Time to the nearest half hour with 0 seconds/Minutes.  Example
        /// 7/4/2019 8:01 AM would round to 7/4/2019 8:00 AM
        /// 7/4/2019 8:30 AM would round to 7/4/2019 8:30 AM
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static DateTime RoundToNearestHalfHour(this DateTime @this)
        {
            var modTime = @this + TimeSpan.FromMinutes(15);

            return new DateTime(modTime.Year, modTime.Month, modTime.Day, modTime.Hour, modTime.Minute >= 30 ? 30 : 0, 0);
        }

        public static DateTime RoundDownToHour(this DateTime @this)
        {
            // Drops minutes, seconds and fractions; Kind becomes Unspecified.
            return new DateTime(@this.Year, @this.Month, @this.Day, @this.Hour, 0, 0);
        }

        public static DateTime RoundUpToHour(this DateTime @this)
        {
            // Always moves to the next hour, even from an exact hour: 8:00 gives 9:00.
            var modTime = @this.AddHours(1);

            return new DateTime(modTime.Year, modTime.Month, modTime.Day, modTime.Hour, 0, 0);
        }
    }
}
