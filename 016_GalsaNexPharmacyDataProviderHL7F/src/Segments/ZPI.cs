using System;
using System.Linq;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework.Segments
{
    /// <summary>
    /// Framework LTC's pharmacy order segment (ZPI), read by field number.
    /// </summary>
    public class ZPI : BaseSegment
    {
        public ZPI(GenericSegment seg) : base(seg) { }

        public int? TimesPerDay => GetIntValue(11);
        public DateTime? DateWritten => GetDateValue(12);
        public string[] RXTypes => GetAllStringValues(24);
        public string LinkedRONumber => GetStringValue(25);
        public bool IsExtraDose => GetStringValue(26, 0, "N") == "Y";
        public string[] AllAdminTimes => GetAllStringValues(30).Select(value => value ?? "").ToArray();
        public bool IsTreatment => GetStringValue(32, 0, "N") == "Y";
        public string RXNumber => GetStringValue(34);

        /// <summary>
        /// Component 2 of the first repetition of field 23 whose component 1 is "9" or whose
        /// component 4 holds "E-Rx"; null when none does.
        /// </summary>
        public string OrderRequestId
        {
            get
            {
                for (var rep = 0; rep < GetFieldRepititionsUsed(23); rep++)
                {
                    var requestId = GetStringValue(23, rep, 0, "");
                    if (string.IsNullOrWhiteSpace(requestId))
                        break;
                    if (requestId == "9" || GetStringValue(23, rep, 3, "").Contains("E-Rx"))
                        return GetStringValue(23, rep, 1);
                }
                return null;
            }
        }
    }
}
