// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_OBSERVATION): the OBSERVATION group of RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_OBSERVATION : AbstractGroup
    {
        public RDE_O11_OBSERVATION(IGroup parent) : base(parent)
        {
            add("OBX", true, false);
            add("NTE", false, true);
        }
    }
}
