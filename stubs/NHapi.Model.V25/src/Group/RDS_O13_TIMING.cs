// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_TIMING): the TIMING group of RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_TIMING : AbstractGroup
    {
        public RDS_O13_TIMING(IGroup parent) : base(parent)
        {
            add("TQ1", true, false);
            add("TQ2", false, true);
        }
    }
}
