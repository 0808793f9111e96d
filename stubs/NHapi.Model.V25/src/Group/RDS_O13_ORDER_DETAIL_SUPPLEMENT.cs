// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_ORDER_DETAIL_SUPPLEMENT): the
// ORDER_DETAIL_SUPPLEMENT group of RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_ORDER_DETAIL_SUPPLEMENT : AbstractGroup
    {
        /// <summary>
        /// Unlike NHapi, this stub has no accessors.
        /// </summary>
        public RDS_O13_ORDER_DETAIL_SUPPLEMENT(IGroup parent) : base(parent)
        {
            add("NTE", true, true);
            add("RXR", true, true);
            add(typeof(RDS_O13_COMPONENT), "COMPONENT", false, false);
        }
    }
}
