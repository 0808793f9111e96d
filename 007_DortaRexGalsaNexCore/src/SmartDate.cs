using System;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// A date that may be empty. An empty date is kept as DateTime.MinValue or DateTime.MaxValue,
    /// whichever the date was told stands for "empty", so that it sorts first or last.
    /// </summary>
    [Serializable]
    public struct SmartDate
    {
        /// <summary>
        /// The value an empty date holds.
        /// </summary>
        public enum EmptyValue
        {
            MinDate,
            MaxDate
        }

        private readonly DateTime _date;
        private readonly bool _emptyIsMin;

        /// <summary>
        /// An empty date.
        /// </summary>
        public SmartDate(EmptyValue emptyValue)
        {
            _emptyIsMin = emptyValue == EmptyValue.MinDate;
            _date = _emptyIsMin ? DateTime.MinValue : DateTime.MaxValue;
        }

        /// <summary>
        /// A date that is empty when it is DateTime.MinValue.
        /// </summary>
        public SmartDate(DateTime value) : this(value, true)
        {
        }

        /// <summary>
        /// A date that is empty when it is DateTime.MinValue (emptyIsMin) or DateTime.MaxValue.
        /// </summary>
        public SmartDate(DateTime value, bool emptyIsMin)
        {
            _date = value;
            _emptyIsMin = emptyIsMin;
        }

        public DateTime Date
        {
            get { return _date; }
        }

        public bool IsEmpty
        {
            get { return _date == (_emptyIsMin ? DateTime.MinValue : DateTime.MaxValue); }
        }
    }
}
