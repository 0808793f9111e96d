namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    /// <summary>
    /// RXR segment: the route of administration (RXR-1), as given.
    /// </summary>
    public class RxrSegment
    {
        public string Route { get; set; }

        public string ToHl7String()
        {
            return "RXR|" + Route;
        }

        public override string ToString()
        {
            return ToHl7String();
        }
    }
}
