/*
 * Reads a QS1 ZMT segment held by BaseSegment, exposing cycle dates, prescription details and up
 * to five dosing schedules by fixed field position. Skip days for the first schedule sit at 21.
 * Schedules 2 to 5 each pair a ZMT_QT timing wrapper with dosage, instructions and skip-days
 * fields, at positions 1–3 with 22, 4–6 with 23, 28–31 and 32–35. Each QuantityTiming getter
 * builds a new ZMT_QT over the same segment, which then reads components of the given field for
 * code, times, days and dates.
 */
using System;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments
{
    /// <summary>
    /// QS1 Pharmacy HL7 Custom Segment.
    /// </summary>
    class ZMT : BaseSegment
    {
        public ZMT(GenericSegment seg)
            : base(seg)
        {
        }

        public string DispenseCode
        {
            get { return GetStringValue(1, 0, ""); }
        }

        public DateTime? CycleStartDate
        {
            get { return GetDateValue(2, 0); }
        }

        public DateTime? CycleEndDate
        {
            get { return GetDateValue(6, 0); }
        }

        public string GroupCode
        {
            get { return GetStringValue(15, 0, ""); }
        }

        public string DrugClass
        {
            get { return GetStringValue(9, 0, ""); }
        }

        public int? HOASkipDays1
        {
            get { return GetIntValue(21, 0); }
        }

        public ZMT_QT QuantityTiming2
        {
            // A new wrapper is made on each get; it holds only the field index and reads from the
            // same segment as this object.
            get { return new ZMT_QT(_seg, 1); }
        }

        /// <summary>
        /// Returned as a nullable decimal, so callers must allow for no dosage being present.
        /// </summary>
        public decimal? Dosage2
        {
            get { return GetDecimalValue(2, 0); }
        }

        public string Instructions2
        {
            get { return GetStringValue(3, 0, ""); }
        }

        public int? HOASkipDays2
        {
            get { return GetIntValue(22, 0); }
        }

        public ZMT_QT QuantityTiming3
        {
            get { return new ZMT_QT(_seg, 4); }
        }

        public decimal? Dosage3
        {
            get { return GetDecimalValue(5, 0); }
        }

        public string Instructions3
        {
            get { return GetStringValue(6, 0, ""); }
        }

        public int? HOASkipDays3
        {
            get { return GetIntValue(23, 0); }
        }


        public ZMT_QT QuantityTiming4
        {
            // From the fourth schedule on, positions run in blocks of four: timing 28, dosage 29,
            // instructions 30, skip days 31; the fifth follows at 32–35.
            get { return new ZMT_QT(_seg, 28); }
        }

        public decimal? Dosage4
        {
            get { return GetDecimalValue(29, 0); }
        }

        public string Instructions4
        {
            get { return GetStringValue(30, 0, ""); }
        }

        public int? HOASkipDays4
        {
            get { return GetIntValue(31, 0); }
        }


        public ZMT_QT QuantityTiming5
        {
            get { return new ZMT_QT(_seg, 32); }
        }

        public decimal? Dosage5
        {
            get { return GetDecimalValue(33, 0); }
        }

        public string Instructions5
        {
            get { return GetStringValue(34, 0, ""); }
        }

        public int? HOASkipDays5
        {
            get { return GetIntValue(35, 0); }
        }

        public string RXMned
        {
            get { return GetStringValue(24, 0, ""); }
        }

        public string RXStat
        {
            get { return GetStringValue(44, 0, ""); }
        }

        public string OldRXNumber
        {
            get { return GetStringValue(45, 0, ""); }
        }

        public string RXOrigIDAndDate
        {
            // Unlike the getters above it, this one and the next two pass no "" third argument.
            // The two-argument GetStringValue overload therefore decides what an empty field
            // returns.
            get { return GetStringValue(27, 0); }
        }

        public string Diagnosis
        {
            get { return GetStringValue(47, 0); }
        }

        public string PatientDOB
        {
            // The date of birth is returned as the raw string and is not parsed through
            // GetDateValue.
            get { return GetStringValue(42, 0); }
        }

    }
}
