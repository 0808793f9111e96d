// Stand-in for NHapi (NHapi.Base.Model.Primitive): the HL7 time stamp value
// YYYY[MM[DD[HH[MM[SS[.S[S[S[S]]]]]]]]][+/-ZZZZ] read into its parts, and the time stamp primitive.
using System;
using System.Globalization;
using NHapi.Base.Model;

namespace NHapi.Base.Model.Primitive
{
    /// <summary>A time stamp read from its HL7 text. Parts the text leaves out are 0.</summary>
    public class CommonTS
    {
        private readonly string _value;
        private readonly int _hour, _minute, _second, _millisecond;
        private readonly TimeSpan? _offset;   // from UTC, when the text gives one

        public CommonTS(string value)
        {
            _value = value;
            if (string.IsNullOrEmpty(value))
                return;

            string digits = value;
            int zone = value.IndexOfAny(new[] { '+', '-' });
            if (zone >= 0)
            {
                string offset = value.Substring(zone);
                if (offset.Length != 5 || !IsDigits(offset.Substring(1)))
                    throw Invalid(value);
                int minutes = int.Parse(offset.Substring(1, 2)) * 60 + int.Parse(offset.Substring(3, 2));
                _offset = TimeSpan.FromMinutes(offset[0] == '-' ? -minutes : minutes);
                digits = value.Substring(0, zone);
            }

            string fraction = "";
            int dot = digits.IndexOf('.');
            if (dot >= 0)
            {
                fraction = digits.Substring(dot + 1);
                digits = digits.Substring(0, dot);
                if (digits.Length != 14 || fraction.Length == 0 || fraction.Length > 4 || !IsDigits(fraction))
                    throw Invalid(value);
            }
            if (!IsDigits(digits) || digits.Length < 4 || digits.Length > 14 || digits.Length % 2 != 0)
                throw Invalid(value);

            Year = Part(digits, 0, 4);
            Month = Part(digits, 4, 2);
            Day = Part(digits, 6, 2);
            _hour = Part(digits, 8, 2);
            _minute = Part(digits, 10, 2);
            _second = Part(digits, 12, 2);
            _millisecond = fraction.Length > 0 ? int.Parse(fraction.PadRight(3, '0').Substring(0, 3)) : 0;
            if ((digits.Length >= 6 && (Month < 1 || Month > 12)) || (digits.Length >= 8 && (Day < 1 || Day > DateTime.DaysInMonth(Year, Month)))
                || _hour > 23 || _minute > 59 || _second > 59)
                throw Invalid(value);
        }

        public int Year { get; }
        public int Month { get; }
        public int Day { get; }

        /// <summary>
        /// The time stamp as a local date and time; a missing month or day counts as the first. A
        /// time stamp with an offset is moved to the local time zone.
        /// </summary>
        public DateTime GetAsDate()
        {
            if (string.IsNullOrEmpty(_value))
                throw new HL7Exception("The time stamp is empty");
            var local = new DateTime(Year, Math.Max(Month, 1), Math.Max(Day, 1), _hour, _minute, _second, _millisecond);
            if (_offset == null)
                return local;
            return new DateTimeOffset(local, _offset.Value).LocalDateTime;
        }

        private static int Part(string digits, int start, int length)
        {
            return digits.Length >= start + length ? int.Parse(digits.Substring(start, length), CultureInfo.InvariantCulture) : 0;
        }

        private static bool IsDigits(string s)
        {
            foreach (char c in s)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }

        private static HL7Exception Invalid(string value)
        {
            return new HL7Exception(string.Format("\"{0}\" is not a valid HL7 time stamp", value));
        }
    }

    /// <summary>A time stamp held as a primitive (the first component of TS before version 2.5).</summary>
    public class TSComponentOne : AbstractPrimitive
    {
        public TSComponentOne(IMessage message) : base(message)
        {
        }

        public int Day => new CommonTS(Value).Day;

        public DateTime GetAsDate()
        {
            return new CommonTS(Value).GetAsDate();
        }
    }
}
