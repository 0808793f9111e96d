// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_PATIENT_VISIT): the PATIENT_VISIT group of
// RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_PATIENT_VISIT : AbstractGroup
    {
        public RDS_O13_PATIENT_VISIT(IGroup parent) : base(parent)
        {
            add("PV1", true, false);
            add("PV2", false, false);
        }
    }
}
