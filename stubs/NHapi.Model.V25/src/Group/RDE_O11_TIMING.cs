// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_TIMING): the TIMING group of RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_TIMING : AbstractGroup
    {
        public RDE_O11_TIMING(IGroup parent) : base(parent)
        {
            add("TQ1", true, false);
            add("TQ2", false, true);
        }
    }
}
