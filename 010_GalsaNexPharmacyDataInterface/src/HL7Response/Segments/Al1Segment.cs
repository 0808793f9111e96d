/*
 * Holds an HL7 AL1 allergy segment as plain string fields and renders it as one pipe-delimited
 * line.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class Al1Segment
    {
        public string SetId { get; set; } = "1";
        public string AllergenTypeCode { get; set; }
        public string AllergenCodeMnemonicDescription { get; set; }

        public string AllergySeverityCode { get; set; }
        public string AllergyReactionCode { get; set; }
        public string IdentificationDate { get; set; }

        public string ToHl7String()
        {
            // Null fields join as empty and trailing pipes are stripped, so SetId "1" with type
            // "DA" alone gives "AL1|1|DA", not "AL1|1|DA||||".
            var result = "AL1|" + SetId + "|" + AllergenTypeCode + "|" + AllergenCodeMnemonicDescription + "|" + AllergySeverityCode + "|" + AllergyReactionCode + "|" + IdentificationDate;
            while (result.EndsWith("|")) result = result.Substring(0, result.Length - 1);
            return result;
        }
    }
}
