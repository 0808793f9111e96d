using System;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// A date range with both bounds; MedPassTimeSlots tests a time against it.
    /// </summary>
    public class DateRange<TBegin, TEnd>
    {
        public DateRange(TBegin begin, TEnd end)
        {
            Begin = begin;
            End = end;
        }

        public TBegin Begin { get; }
        public TEnd End { get; }
    }

    /// <summary>
    /// The buffered window of a med pass on one day, from its begin to its end.
    /// </summary>
    public class TimeBeginEnd<TBegin, TEnd> : DateRange<TBegin, TEnd>
    {
        public TimeBeginEnd(TBegin begin, TEnd end) : base(begin, end) { }
    }

    /// <summary>
    /// The part of a day before a med pass window that still belongs to the previous pass: it
    /// ends at End.
    /// </summary>
    public class DeclinedBegin<T>
    {
        public DeclinedBegin(T end)
        {
            End = end;
        }

        public T End { get; }
    }

    /// <summary>
    /// The part of a day after a med pass window that already belongs to the next pass: it
    /// begins at Begin.
    /// </summary>
    public class DeclinedEnd<T>
    {
        public DeclinedEnd(T begin)
        {
            Begin = begin;
        }

        public T Begin { get; }
    }
}
