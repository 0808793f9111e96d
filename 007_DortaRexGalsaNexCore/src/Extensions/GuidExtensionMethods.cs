using System;

namespace DortaRex.GalsaNex.Core.Extensions
{
    /// <summary>
    /// Extension on Guid so it reads as Guid.Empty.NewCombGUID(); the instance value is ignored and
    /// each call returns a new key.
    /// </summary>
    public static class GuidExtensionMethods
    {
        /// <summary>
        /// Method to Generate a COMB Guid based on a C# sample
        /// Creates Sequential Guid which could improve efficiency when used 
        /// as PrimaryKey in SQL DB Tables
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Guid NewCombGUID(this Guid value)
        {

            // SQL compatible GUID structure:
            // first 10 bytes are random
            // last 6 bytes based on DateTime:
            // – 2 bytes of day count from 01/01/1900, until today
            // – 4 bytes of 1/300 second count from midnight

            // getting random bytes from .net GUID
            byte[] random = Guid.NewGuid().ToByteArray();

            // creating date for SQL Server GUID type from January 1, 1900
            DateTime sqldatetime = new DateTime(1900, 1, 1);
            // current
            DateTime now = DateTime.Now;

            // getting span between
            TimeSpan span = new TimeSpan(now.Ticks - sqldatetime.Ticks);

            // getting timespan between current time
            // and midnight
            TimeSpan timeOfDay = now.TimeOfDay;

            // getting bytes from number of days as integer
            byte[] daysBytes = BitConverter.GetBytes(span.Days);
            // converting day count to SQL format - most significant first
            Array.Reverse(daysBytes);

            // getting count of 1/300 ticks from timespan above
            byte[] tickBytes = BitConverter.GetBytes(
                (long)(timeOfDay.TotalMilliseconds / 3.333333));
            // converting tick count to SQL format - most significant first
            Array.Reverse(tickBytes);

            // Overwrites bytes 10-11 with the low two bytes of the day count, most significant
            // first, so SQL Server sorts these keys by date; the day count wraps every 65536 days.
            Array.Copy(daysBytes, daysBytes.Length - 2, random, random.Length - 6, 2); // puts last 2 bytes into the array
            // Bytes 12-15 take the 1/300-second count since midnight, e.g. 12:00:00 is 43,200,000
            // ms / 3.333333, about 12,960,001; the first ten bytes stay random.
            Array.Copy(tickBytes, tickBytes.Length - 4, random, random.Length - 4, 4);

            // Keys made within the same 1/300 second share their time bytes and are ordered only
            // by the random part.
            return new Guid(random);
        }


    }
}
