/*
 * Computes the time window for day-scope reminders from a given now and an optional forward span,
 * and describes that window as text. From 6:00 on, the window begins at midnight of now's date.
 * Before 6:00 it begins at 5:00 PM of the day before. The end is now plus the span, or eight hours
 * if no span is given.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Day scope worklists include medications due since 12:00 AM today, or since 5:00 PM yesterday before 6:00 AM.
    /// </summary>
    public struct ReminderTimeFrame
    {
        public static ReminderTimeFrame Create(DateTime now, TimeSpan? timeSpan = null)
        {
            // Begin uses the date of now, so a now from another day begins on that day or the
            // day before it.
            DateTime today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Local);
            DateTime thisDayDivider = new DateTime(now.Year, now.Month, now.Day, 6, 0, 0, DateTimeKind.Local);

            // Exactly 6:00 counts as the later case. For example, now at 9:15 gives 0:00 to 17:15,
            // and now at 3:30 gives 17:00 the previous day to 11:30. DateTime comparison ignores
            // Kind, so only the clock readings are compared.
            if (now >= thisDayDivider)
            {
                return new ReminderTimeFrame
                       {
                           Span = SpanType.From12AmToday,
                           Begin = today,
                           End = now.Add(timeSpan ?? _defaultFutureWindow)
                       };
            }

            DateTime yesterday = today.AddDays(-1);

            return new ReminderTimeFrame
                   {
                       Span = SpanType.From5PmYesterday,
                       Begin = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day, 17, 0, 0, DateTimeKind.Local),
                       End = now.Add(timeSpan ?? _defaultFutureWindow)
                   };
        }

        public SpanType Span { get; private set; }
        public DateTime Begin { get; private set; }
        public DateTime End { get; private set; }

        public enum SpanType
        {
            From5PmYesterday,
            From12AmToday
        }

        /// <summary>
        /// A zero span passed in makes End equal to now, because only null falls back to this
        /// default.
        /// </summary>
        private static readonly TimeSpan _defaultFutureWindow = new TimeSpan(8, 0, 0);
    }

    public static class ReminderTimeFrameExtensions
    {
        /// <summary>
        /// A null frame, or a span with no case here, yields an empty string.
        /// </summary>
        public static String Description(this ReminderTimeFrame? timeFrame)
        {
            if (timeFrame == null)
            {
                return String.Empty;
            }

            switch (timeFrame.Value.Span)
            {
                case ReminderTimeFrame.SpanType.From5PmYesterday:
                    return "since 5PM yesterday";
                case ReminderTimeFrame.SpanType.From12AmToday:
                    return "since 12AM today";
            }

            return String.Empty;
        }
    }
}
