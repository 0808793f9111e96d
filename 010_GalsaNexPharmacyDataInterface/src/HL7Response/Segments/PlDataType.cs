/*
 * Holds a person location as eleven string components and writes them as a caret-delimited string.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class PlDataType
    {
        public string PointOfCare { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public string Facility { get; set; }
        public string LocationStatus { get; set; }
        public string PersonLocationType { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        public string LocationDescription { get; set; }
        public string ComprehensiveLocationIdentifier { get; set; }
        public string AssigningAuthorityForLocation { get; set; }

        public override string ToString()
        {
            // Concatenating nulls gives "", so an instance with no component set returns ""
            // without calling HL7Util.EncodeHL7.
            if ((PointOfCare + Room + Bed + Facility + LocationStatus + PersonLocationType + Building + Floor + LocationDescription + ComprehensiveLocationIdentifier + AssigningAuthorityForLocation) != "")
            {
                // Each component is encoded. With only PointOfCare "W1" and Room "12" set, the
                // string is "W1^12" followed by nine carets before trimming.
                var rStr = HL7Util.EncodeHL7(PointOfCare) + "^" +
                      HL7Util.EncodeHL7(Room) + "^" +
                      HL7Util.EncodeHL7(Bed) + "^" +
                      HL7Util.EncodeHL7(Facility) + "^" +
                      HL7Util.EncodeHL7(LocationStatus) + "^" +
                      HL7Util.EncodeHL7(PersonLocationType) + "^" +
                      HL7Util.EncodeHL7(Building) + "^" +
                      HL7Util.EncodeHL7(Floor) + "^" +
                      HL7Util.EncodeHL7(LocationDescription) + "^" +
                      HL7Util.EncodeHL7(ComprehensiveLocationIdentifier) + "^" +
                      HL7Util.EncodeHL7(AssigningAuthorityForLocation);
                // Trailing carets are removed, leaving "W1^12" in that example. Empty components
                // before the last one set keep their carets.
                while (rStr.EndsWith("^"))
                    rStr = rStr.Substring(0, rStr.Length - 1);
                return rStr;
            }
            return "";
         }
    }
}
