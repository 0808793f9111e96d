// Stand-in for NHapi (NHapi.Model.V25.Group.RDE_O11_PATIENT): the PATIENT group of RDE_O11.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Group
{
    public class RDE_O11_PATIENT : AbstractGroup
    {
        /// <summary>
        /// This stub has no typed accessors, unlike NHapi's group, which offers PID and the others.
        /// </summary>
        public RDE_O11_PATIENT(IGroup parent) : base(parent)
        {
            add("PID", true, false);
            add("PD1", false, false);
            add("NTE", false, true);
            add(typeof(RDE_O11_PATIENT_VISIT), "PATIENT_VISIT", false, false);
            add(typeof(RDE_O11_INSURANCE), "INSURANCE", false, true);
            add("GT1", false, false);
            add("AL1", false, true);
        }
    }
}
