// Stand-in for NHapi (NHapi.Model.V25.Group.RDS_O13_PATIENT): the PATIENT group of RDS_O13.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDS_O13_PATIENT : AbstractGroup
    {
        /// <summary>
        /// Unlike NHapi's group, this stub has no accessors.
        /// </summary>
        public RDS_O13_PATIENT(IGroup parent) : base(parent)
        {
            add("PID", true, false);
            add("PD1", false, false);
            add("NTE", false, true);
            add("AL1", false, true);
            add(typeof(RDS_O13_PATIENT_VISIT), "PATIENT_VISIT", false, false);
        }
    }
}
