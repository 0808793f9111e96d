/*
 * Holds the components of an HL7 extended person name and renders them as one caret-separated
 * field value. Text components are escaped through HL7Util.EncodeHL7, and the two dates are
 * written as yyyyMMdd.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments {
	public class XpnDataType {
		public string FamilyName { get; set; }
		public string FirstNameGivenName { get; set; }
		public string SecondAndFurtherGivenNamesOrInitialsThereof { get; set; }
		public string Suffix { get; set; }
		public string Prefix { get; set; }
		public string Degree { get; set; }
		public string NameTypeCode { get; set; }
		public string NameRepresentationCode { get; set; }
		public string NameContext { get; set; }
		public string NameValidityRange { get; set; }
		public string NameAssemblyOrder { get; set; }
		public DateTime? EffectiveDate { get; set; }
		public DateTime? ExpirationDate { get; set; }
		public string ProfessionalSuffix { get; set; }

		public override string ToString() {
			// A null date becomes an empty component rather than being dropped, so the later
			// components keep their positions.
			var effectiveDate = EffectiveDate?.ToString("yyyyMMdd") ?? "";
			var expirationDate = ExpirationDate?.ToString("yyyyMMdd") ?? "";
			var sb = HL7Util.EncodeHL7(FamilyName) + "^" +
					HL7Util.EncodeHL7(FirstNameGivenName) + "^" +
					HL7Util.EncodeHL7(SecondAndFurtherGivenNamesOrInitialsThereof);
			sb += "^" + HL7Util.EncodeHL7(Suffix) + "^" + HL7Util.EncodeHL7(Prefix) + "^" + HL7Util.EncodeHL7(Degree) +
					"^" + HL7Util.EncodeHL7(NameTypeCode);
			sb += "^" + HL7Util.EncodeHL7(NameRepresentationCode) + "^" + HL7Util.EncodeHL7(NameContext) + "^" +
					HL7Util.EncodeHL7(NameValidityRange) + "^" + HL7Util.EncodeHL7(NameAssemblyOrder);
			sb += "^" + effectiveDate + "^" + expirationDate + "^" + HL7Util.EncodeHL7(ProfessionalSuffix);
			// Components are positional, so empty inner ones keep their carets and only trailing
			// separators are removed; for example "Smith^Ann^^^" becomes "Smith^Ann".
			while (sb.EndsWith("^")) {
				sb = sb.Substring(0, sb.Length - 1);
			}

			return sb;
		}
	}
}
