/*
 * Holds a coded element as six string components. They are filled by splitting a caret-delimited
 * value and written back out as a caret-delimited string.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class CeDataType
    {
        public string Identifier { get; set; }
        public string Text { get; set; }
        public string NameOfCodingSystem { get; set; }
        public string AlternateIdentifier { get; set; }
        public string AlternateText { get; set; }
        public string NameOfAlternateCodingSystem { get; set; }

        /// <summary>
        /// A value containing '^' fills Identifier and Text from the first two parts, and fills
        /// later components only when present. A value without '^' becomes Text alone. Null or ""
        /// leaves all six properties null.
        /// </summary>
        public CeDataType(string value = "")
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Contains("^"))
                {
                    var parameterSet = value.Split('^');
                    Identifier = parameterSet[0];
                    Text = parameterSet[1];
                    if (parameterSet.Length > 2)
                    {
                        NameOfCodingSystem = parameterSet[2];
                    }
                    if (parameterSet.Length > 3)
                    {
                        AlternateIdentifier = parameterSet[3];
                    }
                    if (parameterSet.Length > 4)
                    {
                        AlternateText = parameterSet[4];
                    }
                    if (parameterSet.Length > 5)
                    {
                        NameOfAlternateCodingSystem = parameterSet[5];
                    }
                }
                else
                {
                    Text = value;
                }
            }
        }

        public override string ToString()
        {
            // The coding system names are blanked when their identifier is empty, so a coding
            // system is never written without its code.
            var nameOfCodingSystem = string.IsNullOrEmpty(Identifier) ? string.Empty : NameOfCodingSystem;
            var nameOfAlternateCodingSystem = string.IsNullOrEmpty(AlternateIdentifier) ? string.Empty : NameOfAlternateCodingSystem;
            // Identifiers are written unencoded, while both text components pass through
            // HL7Util.EncodeHL7.
            string rStr = Identifier + "^" + HL7Util.EncodeHL7(Text) + "^" + nameOfCodingSystem + "^" + AlternateIdentifier + "^" + HL7Util.EncodeHL7(AlternateText) + "^" + nameOfAlternateCodingSystem;
            // Trailing empty components are dropped. For example, Identifier "A" and Text "B" with
            // the rest null build "A^B^^^^", which trims to "A^B".
            while (rStr.EndsWith("^"))
                rStr = rStr.Substring(0, rStr.Length - 1);
            return rStr;
        }
    }
}
