/*
 * Holds a coded value with nine components, including version ids and original text, and renders
 * it as an encoded, caret-delimited string. The constructors that take a value set only
 * Identifier.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class CweDataType
    {
        public CweDataType(string value)
        {
            Identifier = value;
        }

        /// <summary>
        /// The int is stored as its decimal text, so 5 becomes Identifier "5".
        /// </summary>
        public CweDataType(int value)
        {
            Identifier = value.ToString();
        }

        public CweDataType()
        {
        }

        public string Identifier { get; set; }
        public string Text { get; set; }
        public string NameOfCodingSystem { get; set; }
        public string AlternateIdentifier { get; set; }
        public string AlternateText { get; set; }
        public string NameOfAlternateCodingSystem { get; set; }

        public string CodingSystemVersionId { get; set; }
        public string AlternateCodingSystemVersionId { get; set; }
        public string OriginalText { get; set; }

        public override string ToString()
        {
            // Every component passes through HL7Util.EncodeHL7, including Identifier. An instance
            // with only Identifier "5" builds "5" followed by eight carets.
            string rStr = HL7Util.EncodeHL7(Identifier) + "^" + HL7Util.EncodeHL7(Text) + "^" +
                      HL7Util.EncodeHL7(NameOfCodingSystem) + "^" + HL7Util.EncodeHL7(AlternateIdentifier) + "^" +
                      HL7Util.EncodeHL7(AlternateText) + "^" +
                      HL7Util.EncodeHL7(NameOfAlternateCodingSystem) + "^" +
                      HL7Util.EncodeHL7(CodingSystemVersionId) + "^" + HL7Util.EncodeHL7(AlternateCodingSystemVersionId) + "^" +
                      HL7Util.EncodeHL7(OriginalText);
            // Trimming removes those trailing carets, so that example returns "5".
            while (rStr.EndsWith("^"))
                rStr = rStr.Substring(0, rStr.Length - 1);
            return rStr;
        }
    }
}
