// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_OBSERVATION): the OBSERVATION group of RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_OBSERVATION : AbstractGroup
    {
        public RDS_O13_OBSERVATION(IGroup parent) : base(parent)
        {
            add("OBX", true, false);
            add("NTE", false, true);
        }
    }
}
