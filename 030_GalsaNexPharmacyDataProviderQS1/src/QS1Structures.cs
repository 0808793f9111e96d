/*
 * Shared QS/1 value types: a weekday enum numbered Sunday=0 to Saturday=6, the same order as
 * System.DayOfWeek, and the per-split data of an RX.
 */
using System;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public enum DaysOfWeek
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }

    internal struct RXSplit
    {
        public DateTime? StartDate;
        public DateTime? EndDate;
        public string Instructions;
        public string HOACode;
        public string HOAFreq;
        public decimal Dosage;
        public int SeqNo;
        public bool? IsPRN;
    }
}
