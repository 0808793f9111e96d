/*
 * Renders an extended address as one HL7 field. Fourteen components are joined with ^, the text
 * parts pass through HL7Util.EncodeHL7, and the two optional dates are written as yyyyMMdd.
 * Trailing empty components are then removed.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class XadDataType
    {
        public string StreetAddress { get; set; }
        public string OtherDesignation { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string AddressType { get; set; }
        public string OtherGeographicalDesignation { get; set; }
        public string CountyParishCode { get; set; }
        public string CensusTract { get; set; }
        public string AddressRepresentationCode { get; set; }
        public string AddressValidityRange { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? ExpirationDate { get; set; }

        public override string ToString()
        {
            // Dates carry day precision only and are not encoded; a null date leaves its component
            // empty.
            string effDate = EffectiveDate?.ToString("yyyyMMdd") ?? "";
            string expDate = ExpirationDate?.ToString("yyyyMMdd") ?? "";

            // The components are built in three pieces but joined in the same order as the
            // properties are declared, so position follows declaration order.
            string ret = HL7Util.EncodeHL7(StreetAddress) + "^" +
                         HL7Util.EncodeHL7(OtherDesignation) + "^" +
                         HL7Util.EncodeHL7(City) + "^" +
                         HL7Util.EncodeHL7(StateProvince);
            ret += "^" + HL7Util.EncodeHL7(PostalCode) + "^" +
                        HL7Util.EncodeHL7(Country) + "^" +
                        HL7Util.EncodeHL7(AddressType) + "^" +
                        HL7Util.EncodeHL7(OtherGeographicalDesignation);
            ret += "^" + HL7Util.EncodeHL7(CountyParishCode) + "^" +
                        HL7Util.EncodeHL7(CensusTract) + "^" +
                        HL7Util.EncodeHL7(AddressRepresentationCode) + "^" +
                        HL7Util.EncodeHL7(AddressValidityRange) + "^" +
                        effDate + "^" +
                        expDate;

            // Only trailing separators are stripped, so inner empty components keep their place.
            // With both dates null, their two components vanish from the end.
            while(ret.EndsWith("^"))
                ret = ret.Substring(0, ret.Length-1);

            return ret;
        }

    }
}
