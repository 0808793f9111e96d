// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_COMPONENT): the COMPONENT group of RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_COMPONENT : AbstractGroup
    {
        public RDS_O13_COMPONENT(IGroup parent) : base(parent)
        {
            add("RXC", true, true);
            add("NTE", false, true);
        }
    }
}
