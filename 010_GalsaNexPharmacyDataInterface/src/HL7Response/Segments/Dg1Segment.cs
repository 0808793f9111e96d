/*
 * Holds a diagnosis segment as twenty-one string fields and renders them as one pipe-delimited
 * line beginning with "DG1".
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class Dg1Segment
    {
        /// <summary>
        /// Stays "1" unless the caller sets it, so several instances in one message all carry the
        /// same set id until each is assigned.
        /// </summary>
        public string SetId { get; set; } = "1";   //hard coded
        public string DiagnosisCodingMethod { get; set; }
        public string DiagnosisCode { get; set; }
        public string DiagNosisDescription { get; set; }
        public string DiagnosisDateTime { get; set; }
        public string DiagnosisType { get; set; }
        public string MajorDiagnosisCategory { get; set; }
        public string DiagnosticRelatedGroup { get; set; }
        public string DrgApprovalIndicator { get; set; }
        public string DrgGroupReviewCode { get; set; }
        public string OutlierType { get; set; }
        public string OutlierDays { get; set; }
        public string OutlierCost { get; set; }
        public string GrouperVersionAndType { get; set; }
        public string DiagnosisPriority { get; set; }
        public string DiagnosisClinician { get; set; }
        public string DiagnosisClassification { get; set; }
        public string ConfidentialIndicator { get; set; }
        public string AttestationDateTime { get; set; }
        public string DiagnosisIdentifier { get; set; }
        public string DiagnosisActionCode { get; set; }

        public string ToHl7String()
        {
            // Field values are concatenated as given, with no HL7Util.EncodeHL7 call. Callers must
            // therefore supply text that is already encoded, and that text may carry its own '^'
            // components.
            string rStr = "DG1|" + SetId + "|" + DiagnosisCodingMethod + "|" + DiagnosisCode + "|" + DiagNosisDescription + "|" +
                DiagnosisDateTime + "|" + DiagnosisType + "|" + MajorDiagnosisCategory + "|" + DiagnosticRelatedGroup +
                "|" + DrgApprovalIndicator + "|" + DrgGroupReviewCode + "|" + OutlierType + "|" + OutlierDays + "|" +
                OutlierCost + "|" + GrouperVersionAndType + "|" + DiagnosisPriority + "|" + DiagnosisClinician + "|" +
                DiagnosisClassification + "|" + ConfidentialIndicator + "|" + AttestationDateTime +
                "|" + DiagnosisIdentifier + "|" + DiagnosisActionCode;
            // Trailing empty fields are dropped, so an instance with only the default SetId gives
            // "DG1|1". Empty fields in the middle keep their pipes, so later fields stay in
            // position.
            while (rStr.EndsWith("|"))
                rStr = rStr.Substring(0, rStr.Length - 1);
            return rStr;
        }
    }
}
