// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_COMPONENT): the COMPONENT group of RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_COMPONENT : AbstractGroup
    {
        public RDE_O11_COMPONENT(IGroup parent) : base(parent)
        {
            add("RXC", true, true);
            add("NTE", false, true);
        }
    }
}
