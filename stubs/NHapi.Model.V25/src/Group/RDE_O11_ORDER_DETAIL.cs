// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_ORDER_DETAIL): the ORDER_DETAIL group of
// RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_ORDER_DETAIL : AbstractGroup
    {
        public RDE_O11_ORDER_DETAIL(IGroup parent) : base(parent)
        {
            add("RXO", true, false);
            add("NTE", false, true);
            add("RXR", true, true);
            add(typeof(RDE_O11_COMPONENT), "COMPONENT", false, false);
        }
    }
}
