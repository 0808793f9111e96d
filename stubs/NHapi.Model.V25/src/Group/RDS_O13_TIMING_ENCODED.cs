// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_TIMING_ENCODED): the TIMING_ENCODED group of
// RDS_O13.
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_TIMING_ENCODED : AbstractGroup
    {
        public RDS_O13_TIMING_ENCODED(IGroup parent) : base(parent)
        {
            add("TQ1", true, false);
            add("TQ2", false, true);
        }

        public TQ1 TQ1 => (TQ1)GetStructure("TQ1");
    }
}
