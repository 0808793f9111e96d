// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_ORDER_DETAIL): the ORDER_DETAIL group of
// RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_ORDER_DETAIL : AbstractGroup
    {
        public RDS_O13_ORDER_DETAIL(IGroup parent) : base(parent)
        {
            add("RXO", true, false);
            add(typeof(RDS_O13_ORDER_DETAIL_SUPPLEMENT), "ORDER_DETAIL_SUPPLEMENT", false, false);
        }
    }
}
