// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_ENCODING): the ENCODING group of RDS_O13.
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_ENCODING : AbstractGroup
    {
        /// <summary>
        /// This stub has no NTE, RXR or RXC accessors, which NHapi's group provides.
        /// </summary>
        public RDS_O13_ENCODING(IGroup parent) : base(parent)
        {
            add("RXE", true, false);
            add("NTE", false, true);
            add(typeof(RDS_O13_TIMING_ENCODED), "TIMING_ENCODED", true, true);
            add("RXR", true, true);
            add("RXC", false, true);
        }

        public RXE RXE => (RXE)GetStructure("RXE");

        public RDS_O13_TIMING_ENCODED GetTIMING_ENCODED(int rep)
        {
            return (RDS_O13_TIMING_ENCODED)GetStructure("TIMING_ENCODED", rep);
        }

        public int TIMING_ENCODEDRepetitionsUsed => GetAll("TIMING_ENCODED").Length;
    }
}
