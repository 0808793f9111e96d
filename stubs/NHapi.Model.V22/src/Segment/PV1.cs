// Stand-in for NHapi (NHapi.Model.V22.Segment.PV1): the patient visit segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class PV1 : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every PV1 field with its limits; this stub declares only four.
        /// </summary>
        public PV1(IGroup parent) : base(parent)
        {
            add(3, typeof(CM_INTERNAL_LOCATION));
            add(7, typeof(CN));
            add(39, typeof(ID));
            add(44, typeof(TS));
        }

        /// <summary>PV1-3.</summary>
        public CM_INTERNAL_LOCATION AssignedPatientLocation => (CM_INTERNAL_LOCATION)GetField(3, 0);

        /// <summary>PV1-7.</summary>
        public CN AttendingDoctor => (CN)GetField(7, 0);

        /// <summary>PV1-39.</summary>
        public ID ServicingFacility => (ID)GetField(39, 0);

        /// <summary>PV1-44.</summary>
        public TS AdmitDateTime => (TS)GetField(44, 0);
    }
}
