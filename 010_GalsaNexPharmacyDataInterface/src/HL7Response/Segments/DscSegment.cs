/*
 * Holds a continuation pointer and a continuation style as two settable strings.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class DscSegment
    {
        public DscSegment()
        {
        }

        public DscSegment(string rawMessage)
        {
        }

        public string ContinuationPointer { get; set; }
        public string ContinuationStyle { get; set; }
    }
}
