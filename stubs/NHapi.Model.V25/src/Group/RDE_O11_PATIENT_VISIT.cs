// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_PATIENT_VISIT): the PATIENT_VISIT group of
// RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_PATIENT_VISIT : AbstractGroup
    {
        public RDE_O11_PATIENT_VISIT(IGroup parent) : base(parent)
        {
            add("PV1", true, false);
            add("PV2", false, false);
        }
    }
}
