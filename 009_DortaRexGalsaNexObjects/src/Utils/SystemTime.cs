/*
 * Reads the clock through replaceable delegates; assigning NowProxy or TodayProxy changes what Now
 * and Today return everywhere.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public static class SystemTime
    {
        public static DateTime Now { get { return NowProxy(); } }
        public static DateTime Today { get { return TodayProxy(); } }

        public static Func<DateTime> NowProxy = () => { return DateTime.Now; };
        public static Func<DateTime> TodayProxy = () => { return DateTime.Today; };
    }
}
