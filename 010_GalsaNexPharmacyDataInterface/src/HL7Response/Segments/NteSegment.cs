/*
 * Renders a comment segment line that always writes all four fields, with defaults for the set id,
 * the source and the comment type.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class NteSegment
    {
        public int SetID { get; set; } = 1;
        public string SourceOfComment { get; set; } = "P";
        public string Comment { get; set; }
        public string CommentType { get; set; } = "RE";

        public string ToHl7String()
        {
            // Nothing is trimmed, so a null Comment still yields an empty field followed by the
            // comment type.
            return $"NTE|{SetID}|{HL7Util.EncodeHL7(SourceOfComment)}|{HL7Util.EncodeHL7(Comment)}|{HL7Util.EncodeHL7(CommentType)}";
        }
    }
}
