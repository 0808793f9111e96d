// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_ORDER): the ORDER group of RDS_O13.
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_ORDER : AbstractGroup
    {
        /// <summary>
        /// This stub has no accessors for TIMING, ORDER_DETAIL, NTE, RXC, OBSERVATION or FT1, which
        /// NHapi provides.
        /// </summary>
        public RDS_O13_ORDER(IGroup parent) : base(parent)
        {
            add("ORC", true, false);
            add(typeof(RDS_O13_TIMING), "TIMING", false, true);
            add(typeof(RDS_O13_ORDER_DETAIL), "ORDER_DETAIL", false, false);
            add(typeof(RDS_O13_ENCODING), "ENCODING", false, false);
            add("RXD", true, false);
            add("NTE", false, true);
            add("RXR", true, true);
            add("RXC", false, true);
            add(typeof(RDS_O13_OBSERVATION), "OBSERVATION", false, true);
            add("FT1", false, true);
        }

        public ORC ORC => (ORC)GetStructure("ORC");

        public RDS_O13_ENCODING ENCODING => (RDS_O13_ENCODING)GetStructure("ENCODING");

        public RXD RXD => (RXD)GetStructure("RXD");

        public RXR GetRXR()
        {
            return (RXR)GetStructure("RXR");
        }
    }
}
