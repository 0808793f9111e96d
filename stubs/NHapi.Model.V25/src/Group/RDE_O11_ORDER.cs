// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_ORDER): the ORDER group of RDE_O11.
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_ORDER : AbstractGroup
    {
        /// <summary>
        /// This stub has no accessors for ORDER_DETAIL, NTE, RXC, OBSERVATION, FT1, BLG, CTI or
        /// indexed RXR, all of which NHapi's group provides.
        /// </summary>
        public RDE_O11_ORDER(IGroup parent) : base(parent)
        {
            add("ORC", true, false);
            add(typeof(RDE_O11_TIMING), "TIMING", false, true);
            add(typeof(RDE_O11_ORDER_DETAIL), "ORDER_DETAIL", false, false);
            add("RXE", true, false);
            add("NTE", false, true);
            add(typeof(RDE_O11_TIMING_ENCODED), "TIMING_ENCODED", true, true);
            add("RXR", true, true);
            add("RXC", false, true);
            add(typeof(RDE_O11_OBSERVATION), "OBSERVATION", false, true);
            add("FT1", false, true);
            add("BLG", false, false);
            add("CTI", false, true);
        }

        public ORC ORC => (ORC)GetStructure("ORC");

        public RDE_O11_TIMING TIMING => (RDE_O11_TIMING)GetStructure("TIMING");

        public RXE RXE => (RXE)GetStructure("RXE");

        public RDE_O11_TIMING_ENCODED GetTIMING_ENCODED(int rep)
        {
            return (RDE_O11_TIMING_ENCODED)GetStructure("TIMING_ENCODED", rep);
        }

        public int TIMING_ENCODEDRepetitionsUsed => GetAll("TIMING_ENCODED").Length;

        public RXR GetRXR()
        {
            return (RXR)GetStructure("RXR");
        }
    }
}
