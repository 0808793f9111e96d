/*
 * Gives typed, read-only access to the fields of a custom ZPI segment held in a GenericSegment.
 * Each property reads its field number through the BaseSegment helpers on every call. Several
 * fields have two views: field 7 through TotalQuantityDispensed and QtyDispensed, 14 through
 * Cyclefill and CycleFill, and 25 under two reorder-number names. Fields 26 and 32 appear as raw
 * text and as Y/N flags, and field 30 as two identical time arrays. OrderRequestId scans the
 * repetitions of field 23, the same field CustomField reads.
 */
using System;
using System.Linq;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses
{
    public class ZPI : BaseSegment
    {
        public ZPI(GenericSegment seg) : base(seg) { }

        public string PackageType => GetStringValue(1, 0, "");
        public int? NumberOfLabels => GetIntValue(2, 0, 0);
        public string Zone => GetStringValue(4, 0, "");
        public string BinLocation => GetStringValue(5, 0, "");
        public decimal? TotalQuantityWritten => GetDecimalValue(6);
        public decimal? TotalQuantityDispensed => GetDecimalValue(7);
        public decimal? FillQuantityWritten => GetDecimalValue(8);
        public decimal? MaximumDailyQuantity => GetDecimalValue(9);
        public decimal? DaysSupply => GetDecimalValue(10);
        public int? TimesPerDay => GetIntValue(11);
        public DateTime? DateWritten => GetDateValue(12);
        /// <summary>
        /// A missing field defaults to N, so only an exact uppercase Y makes the flag true.
        /// Cyclefill and the other flags follow the same rule.
        /// </summary>
        public bool Prepack => GetStringValue(13, 0, "N") == "Y";
        public bool Cyclefill => GetStringValue(14, 0, "N") == "Y";
        public string MARGroupLevel => GetStringValue(15);
        public string MARGroup => GetStringValue(16);
        public string PartialStatus => GetStringValue(17);
        public decimal? IntendedQuantity => GetDecimalValue(18);
        public decimal? IntendedDaysSupply => GetDecimalValue(19);
        public string OriginCode => GetStringValue(20);
        public string RxGUID => GetStringValue(21);
        public string ToteID => GetStringValue(22);
        public string CustomField => GetStringValue(23);
        public string[] RXTypes => GetAllStringValues(24);
        public string LinkedReorderNumber => GetStringValue(25);
        public string ExtraDoseIndicator => GetStringValue(26);
        public string LeaveOfAbsenceIndicator => GetStringValue(27);
        public string DeliveryID => GetStringValue(28);
        public string PartialTabletIndicator => GetStringValue(29);
        /// <summary>
        /// Null repetitions become empty strings, so callers can use each element without null
        /// checks.
        /// </summary>
        public string[] RawAdministrationTime => GetAllStringValues(30).Select(value => value ?? "").ToArray();
        public string ProductType => GetStringValue(31);
        public string Treatment => GetStringValue(32);
        public DateTime? PhRxExpireDate => GetDateValue(33);
        public string RxNumber => GetStringValue(34);

        /// <summary>
        /// Same field 7 as TotalQuantityDispensed.
        /// </summary>
        public decimal? QtyDispensed => GetDecimalValue(7);
        /// <summary>
        /// Reads field 14, the same field as Cyclefill.
        /// </summary>
        public bool CycleFill => GetStringValue(14, 0, "N") == "Y";
        public string LinkedRONumber => GetStringValue(25);
        /// <summary>
        /// Flag view of field 26; ExtraDoseIndicator returns the raw text.
        /// </summary>
        public bool IsExtraDose => GetStringValue(26, 0, "N") == "Y";
        public bool IsTreatment => GetStringValue(32, 0, "N") == "Y";
        public string[] AllAdminTimes => GetAllStringValues(30).Select(value => value ?? "").ToArray();

        /// <summary>
        /// Returns index 1 of the first repetition of field 23 whose index 0 is exactly 9 or whose
        /// index 3 contains E-Rx, and null if none matches. The seed "x" lets the loop start. A
        /// repetition with a blank index 0 is still tested, then ends the scan. For example,
        /// repetitions 4^A then 9^B give B, while ^C then 9^D give null.
        /// </summary>
        public string OrderRequestId
        {
            get
            {
                var rep = 0;
                var requestId = "x";
                var ct = GetFieldRepititionsUsed(23);
                while (!string.IsNullOrWhiteSpace(requestId) && ct > rep)
                {
                    requestId = GetStringValue(23, rep, 0, "");
                    var adjCodeList = GetStringValue(23, rep, 3, "");
                    if (requestId == "9" || adjCodeList.Contains("E-Rx"))
                    {
                        return GetStringValue(23, rep, 1);
                    }
                    rep++;
                }
                return null;
            }
        }
    }
}
