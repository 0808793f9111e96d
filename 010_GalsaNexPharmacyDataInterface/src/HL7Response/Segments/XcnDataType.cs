/*
 * Renders an extended person name and identifier as one HL7 field and reports whether it carries
 * an identity. ToString joins the ID, name parts, identifier details and dates with ^, encoding
 * the text parts through HL7Util.EncodeHL7. It then appends the two CWE values and trims trailing
 * empty components. RxeSegment uses IsEmpty to choose between this value and a plain DEA string.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class XcnDataType
    {
        public string Id { get; set; }
        public string FamilyName { get; set; }
        public string FirstName { get; set; }
        public string SecondAndFurtherGivenNamesOrInitialsThereof { get; set; }
        public string Suffix { get; set; }
        public string Prefix { get; set; }
        public string Degree { get; set; }
        public string SourceTable { get; set; }
        public string AssigningAuthority { get; set; }
        public string NameTypeCode { get; set; }
        public string IdentifierCheckDigit { get; set; }
        public string CheckDigitScheme { get; set; }
        public string IdentifierTypeCode { get; set; }
        public string AssigningFacility { get; set; }
        public string NameRepresentationCode { get; set; }
        public string NameContext { get; set; }
        public string NameValidityRange { get; set; }
        public string NameAssemblyOrder { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public CweDataType AssigningJuristriction { get; set; }
        public CweDataType AssisgningAgencyOrDepartment { get; set; }

        /// <summary>
        /// Only Id, FirstName and FamilyName count, so a value with just Degree or Prefix set still
        /// reports empty.
        /// </summary>
        public bool IsEmpty()
        {
            return String.IsNullOrEmpty(Id) && String.IsNullOrEmpty(FirstName) && String.IsNullOrEmpty(FamilyName);
        }

        public override string ToString()
        {
            // Unlike the address type, dates here include the time as yyyyMMddHHmmss, fourteen
            // digits; a null date leaves its component empty.
            string effDate = EffectiveDate?.ToString("yyyyMMddHHmmss") ?? "";
            string expDate = ExpirationDate?.ToString("yyyyMMddHHmmss") ?? "";

            string ret = HL7Util.EncodeHL7(Id) + "^" +
                         HL7Util.EncodeHL7(FamilyName) + "^" +
                         HL7Util.EncodeHL7(FirstName) + "^" +
                         HL7Util.EncodeHL7(SecondAndFurtherGivenNamesOrInitialsThereof);
            ret += "^" + HL7Util.EncodeHL7(Suffix) + "^" +
                        HL7Util.EncodeHL7(Prefix) + "^" +
                        HL7Util.EncodeHL7(Degree) + "^" +
                        HL7Util.EncodeHL7(SourceTable);
            // After the expiration date, the tail adds one empty component and then the
            // jurisdiction and agency, so those two sit at positions 22 and 23. Null CWE values
            // interpolate as empty text.
            ret += "^" + HL7Util.EncodeHL7(AssigningAuthority) + "^" +
                        HL7Util.EncodeHL7(NameTypeCode) + "^" +
                        HL7Util.EncodeHL7(IdentifierCheckDigit) + "^" +
                        HL7Util.EncodeHL7(CheckDigitScheme) + "^" +
                        HL7Util.EncodeHL7(IdentifierTypeCode) + "^" +
                        HL7Util.EncodeHL7(AssigningFacility) + "^" +
                        HL7Util.EncodeHL7(NameRepresentationCode) + "^" +
                        HL7Util.EncodeHL7(NameContext) + "^" +
                        HL7Util.EncodeHL7(NameValidityRange) + "^" +
                        HL7Util.EncodeHL7(NameAssemblyOrder) + "^" +
                        effDate + "^" +
                        expDate +
                        $"^^{AssigningJuristriction}^{AssisgningAgencyOrDepartment}";

            // Trailing empty components are removed, so when both CWE values and both dates are
            // unset, the empty tail after the last filled component is not sent.
            while (ret.EndsWith("^"))
                ret = ret.Substring(0, ret.Length - 1);

            return ret;
        }
    }
}
