// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_INSURANCE): the INSURANCE group of RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_INSURANCE : AbstractGroup
    {
        public RDE_O11_INSURANCE(IGroup parent) : base(parent)
        {
            add("IN1", true, false);
            add("IN2", false, false);
            add("IN3", false, false);
        }
    }
}
