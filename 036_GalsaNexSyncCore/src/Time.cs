using System;
using System.Linq;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// Represents a time, decoupled from date, or DateTime
    /// </summary>
    public class Time
    {
        /// <summary>
        /// The date part is kept, but comparisons and equality use only the time of day, except in
        /// ToDateTime and Add.
        /// </summary>
        private DateTime _time;

        /// <summary>
        /// Gets the hours
        /// </summary>
        public int Hour { get { return _time.Hour; } }

        /// <summary>
        /// Gets the minutes
        /// </summary>
        public int Minute { get { return _time.Minute; } }

        /// <summary>
        /// Gets the seconds
        /// </summary>
        public int Second { get { return _time.Second; } }

        /// <summary>
        /// Gets the miliseconds
        /// </summary>
        public int MiliSecond { get { return _time.Millisecond; } }


        /// <summary>
        /// Gets the Time as current time
        /// </summary>
        public Time()
        {
            _time = DateTime.Now;
        }

        /// <summary>
        /// Gets the Time with the specified options
        /// </summary>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <param name="milisecond"></param>
        public Time(int hour, int minute = 0, int second = 0, int milisecond = 0)
        {
            // Out-of-range parts, such as hour 24 or minute 60, throw ArgumentOutOfRangeException.
            // They do not roll over.
            _time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second, milisecond);
        }

        /// <summary>
        /// Gets the Time that is passed as a valid time string with only ':' and '.' characters
        /// it should not contain any spaces, parentethis or special characters
        /// <code>
        /// Time t = new Time( "12:32");
        /// Time t1 = new Time( "13:30:15");
        /// Time t2 = new Time( "23:00:15.023");
        /// </code>
        /// </summary>
        /// <param name="timeValue"></param>
        public Time(string timeValue)
        {
            int hours = 0, minutes = 0, seconds = 0, miliseconds = 0;

            // Null or empty input gives the current time rather than midnight.
            if (string.IsNullOrEmpty(timeValue))
            {
                _time = DateTime.Now;
                return;
            }

            var segments = timeValue.Split(new char[] { ':', '.' });
            int ret;
            // Validation only checks that the segments joined together parse as an int. A long
            // string like "23:59:59.999" joins to 235959999 and still fits. Negative signs also
            // pass, and bad ranges fail later in the DateTime constructor.
            if (!int.TryParse(segments.Aggregate(string.Empty, (current, p) => current + p), out ret) || segments.Length > 4)
            {
                throw new InvalidCastException("Invalid cast. Value must be a valid time string containing only numbers and ':' (simicolons) and a '.' (period), and only 4 segments");
            }

            for (int seg = 0; seg < segments.Length; seg++)
            {
                switch (seg)
                {
                    case 0:
                        hours = int.Parse(segments[seg]);
                        continue;
                    case 1:
                        minutes = int.Parse(segments[seg]);
                        continue;
                    case 2:
                        seconds = int.Parse(segments[seg]);
                        continue;
                    case 3:
                        // The fourth segment is read as milliseconds, not as a fraction. "…15.5"
                        // means 5 ms, not 500 ms.
                        miliseconds = int.Parse(segments[seg]);
                        continue;
                    default:
                        continue;
                }
            }

            _time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours, minutes, seconds, miliseconds);
        }

        /// <summary>
        /// Gets the time from the specified date.
        /// </summary>
        /// <param name="value"></param>
        public Time(DateTime value)
        {
            this._time = value;
        }

        /// <summary>
        /// Determines whether the specified string evals to a valid time. The string must be a time in string format
        /// (Ex. Time.TryParse("12:50"), Time.TryParse("12:30.048"), or Time.TryParse("13:23.00", out time))
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="time">The time.</param>
        /// <returns>
        ///   <c>true</c> if [is valid time string] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        public static bool TryParse(string value, out Time time)
        {
            // Returns false for any exception, including out-of-range parts.
            try
            {
                time = new Time(value);
                return true;
            }
            catch { time = null; return false; }
        }

        /// <summary>
        /// Determines whether the  current Time is between the specified start time and endtime
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <returns>
        ///   <c>true</c> if the current time is between [the specified start time] and [the specified end time]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBetween(Time startTime, Time endTime)
        {
            return IsBetween(DateTime.Now, startTime, endTime);
        }

        /// <summary>
        /// Determines whether the Given time is between the specified start time and end time.
        /// </summary>
        /// <param name="timeToCheck">The time to check.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <exception cref="System.InvalidOperationException">Start time must be less than End time</exception>
        /// <returns>
        ///   <c>true</c> if the specified time to check is between [the specified start time] and [the specified end time]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBetween(Time timeToCheck, Time startTime, Time endTime)
        {
            // Unlike the DateTime overload, a window that crosses midnight throws here instead of
            // wrapping.
            var curr = timeToCheck.ToToday();
            var start = startTime.ToToday();
            var end = endTime.ToToday();
            if (start > end)
            {
                throw new InvalidOperationException("Start time must be less than End time");
            }

            return curr >= start && curr <= end;
        }

        /// <summary>
        /// Determines whether the Given time is between the specified start time and end time.
        /// </summary>
        /// <param name="timeToCheck">The time to check.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <returns>
        ///   <c>true</c> if the specified time to check is between [the specified start time] and [the specified end time]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBetween(DateTime timeToCheck, Time startTime, Time endTime)
        {
            var start = new DateTime(timeToCheck.Year, timeToCheck.Month, timeToCheck.Day, startTime.Hour, startTime.Minute, startTime.Second, startTime.MiliSecond);
            var end = new DateTime(timeToCheck.Year, timeToCheck.Month, timeToCheck.Day, endTime.Hour, endTime.Minute, endTime.Second, endTime.MiliSecond);
            // Handles windows that cross midnight, such as 22:00 to 06:00. The side of the window
            // on the checked day is extended by one day.
            if (start > end)
            {
                if (timeToCheck >= start)
                {
                    end = end.AddDays(1);
                }
                else if (timeToCheck <= end)
                {
                    start = start.AddDays(-1);
                }
            }

            // Both ends are inclusive.
            return timeToCheck >= start && timeToCheck <= end;
        }

        /// <summary>
        /// Adds the specified hour to the current Time and returns the result
        /// </summary>
        /// <param name="hour">The hour to add.</param>
        /// <param name="minute">The minute to add.</param>
        /// <param name="second">The second to add.</param>
        /// <param name="milisecond">The miliseconds to add.</param>
        /// <returns>A Time that has had the specfied amount of time added to it</returns>
        public Time Add(int hour, int minute = 0, int second = 0, int milisecond = 0)
        {
            // The result can roll into another day. Only its time of day matters for comparisons.
            var day = this._time.AddHours(hour);
            day = day.AddMinutes(minute);
            day = day.AddSeconds(second);
            day = day.AddMilliseconds(milisecond);
            return new Time(day);
        }

        /// <summary>
        /// Gets the Time as full date
        /// </summary>
        /// <returns></returns>
        public DateTime ToDateTime()
        {
            return _time;
        }

        /// <summary>
        /// Gets the current date time for the specified time
        /// </summary>
        /// <returns></returns>
        public DateTime ToToday()
        {
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.Hour, this.Minute, this.Second, this.MiliSecond);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is DateTime)
            {
                var dt = (DateTime)obj;
                return _time.ToString("HH:mm:ss.fff") == dt.ToString("HH:mm:ss.fff");
            }
            else if (obj is string)
            {
                // A string compares as a prefix of "HH:mm:ss.fff", so "12:3" matches 12:30:00. A
                // string longer than 12 characters throws.
                return _time.ToString("HH:mm:ss.fff").Substring(0, obj.ToString().Length) == obj.ToString();
            }
            else if(obj is Time)
            {
                return ((Time)obj).ToString() == this.ToString();
            }
            

            // Any other type falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // This is consistent with Equals for Time values, since both use the same millisecond
            // text.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Converts the current instance to a string represenation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _time.ToString("HH:mm:ss.fff");
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="t1">The t1.</param>
        /// <param name="t2">The t2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(Time t1, Time t2)
        {
            // Neither operator handles null, and a null operand throws.
            return t1.ToToday() < t2.ToToday();
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="t1">The t1.</param>
        /// <param name="t2">The t2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(Time t1, Time t2)
        {
            return t1.ToToday() > t2.ToToday();
        }
    }
}
