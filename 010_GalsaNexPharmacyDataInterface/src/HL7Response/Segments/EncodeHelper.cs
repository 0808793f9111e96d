namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    /// <summary>
    /// Text helpers for writing HL7 segments and fields.
    /// </summary>
    public static class EncodeHelper
    {
        /// <summary>
        /// Drops trailing separators, so "MSA|AA|123||" becomes "MSA|AA|123" and unset optional
        /// fields at the end of a segment add nothing.
        /// </summary>
        public static string CullTrailingCharacters(string str, string separators)
        {
            return str == null ? null : str.TrimEnd(separators.ToCharArray());
        }

        /// <summary>
        /// Cuts the text to at most maxLength characters; null stays null.
        /// </summary>
        public static string TruncString(string str, int maxLength)
        {
            return (str != null && str.Length > maxLength) ? str.Substring(0, maxLength) : str;
        }
    }
}
