/*
 * Builds the TQ1 timing and quantity segment text. ToHl7String joins the set ID and thirteen
 * string fields with | after the TQ1 tag, then trims trailing empty fields; ToString returns the
 * same text.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class Tq1Segment
    {
        /// <summary>
        /// An int, so it defaults to 0 and is never blank: an otherwise empty segment renders as
        /// "TQ1|0".
        /// </summary>
        public int SetID { get; set; }
        public string Quantity { get; set; }
        public string RepeatPattern { get; set; }
        public string ExplicitTime { get; set; }
        public string RelativeTimeandUnits { get; set; }
        public string ServiceDuration { get; set; }
        public string Startdatetime { get; set; }
        public string Enddatetime { get; set; }
        public string Priority { get; set; }
        public string Conditiontext { get; set; }
        public string Textinstruction { get; set; }
        public string Conjunction { get; set; }
        public string Occurrenceduration { get; set; }
        public string Totaloccurrences { get; set; }

        public string ToHl7String()
        {
            string hl7 = "TQ1" + "|" +
                   SetID + "|" + 
                   Quantity + "|" +
                   RepeatPattern + "|" +
                   ExplicitTime + "|" +
                   RelativeTimeandUnits + "|" +
                   ServiceDuration + "|" +
                   Startdatetime + "|" +
                   Enddatetime + "|" +
                   Priority + "|" +
                   Conditiontext + "|" +
                   Textinstruction + "|" +
                   Conjunction + "|" +
                   Occurrenceduration + "|" +
                   Totaloccurrences;
            // Trailing empty fields are removed; with SetID 1 and only Quantity "2" set, the
            // result is "TQ1|1|2".
            while (hl7.EndsWith("|"))
                hl7 = hl7.Substring(0, hl7.Length - 1);
            return hl7;
        }

        public override string ToString()
        {
            return ToHl7String();
        }
    }
}
