/*
 * Holds an identifier with ten components and writes them as one caret-delimited string, with the
 * two dates reduced to yyyyMMdd.
 */
using System;
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class CxDataType
    {
        public string IdNumber { get; set; }
        public string CheckDigit { get; set; }
        public string CheckDigitScheme { get; set; }
        public string AssigningAuthority { get; set; }
        public string IdentifierTypeCode { get; set; }
        public string AssigningFacility { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string AssigningJurisdiction { get; set; }
        public string AssigningAgencyOrDepartment { get; set; }

        public override string ToString()
        {
            // The time of day is dropped, and a null date becomes an empty component.
            var effectiveDateStr = EffectiveDate?.ToString("yyyyMMdd") ?? "";
            var expirationDateStr = ExpirationDate?.ToString("yyyyMMdd") ?? "";
            // String components pass through HL7Util.EncodeHL7, while the dates are inserted as
            // already formatted.
            string rStr = HL7Util.EncodeHL7(IdNumber) + "^" + HL7Util.EncodeHL7(CheckDigit) + "^" + HL7Util.EncodeHL7(CheckDigitScheme) + "^" + HL7Util.EncodeHL7(AssigningAuthority) + "^" + HL7Util.EncodeHL7(IdentifierTypeCode) + "^" + HL7Util.EncodeHL7(AssigningFacility) + "^" + effectiveDateStr + "^" + expirationDateStr + "^" + HL7Util.EncodeHL7(AssigningJurisdiction) + "^" + HL7Util.EncodeHL7(AssigningAgencyOrDepartment);
            // Trailing empty components are removed. With only IdNumber set, the result is that
            // number alone; with nothing set, it is "".
            while (rStr.EndsWith("^"))
                rStr = rStr.Substring(0, rStr.Length - 1);
            return rStr;
        }
    }
}
