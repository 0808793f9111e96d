// Stand-in for NHapi (NHapi.Model.V22.Segment.PID): the patient identification segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class PID : AbstractSegment
    {
        /// <summary>
        /// Only six fields are declared here; NHapi declares every PID field with a required flag,
        /// repetition limit and length.
        /// </summary>
        public PID(IGroup parent) : base(parent)
        {
            add(2, typeof(CM_PAT_ID));
            add(4, typeof(ST));
            add(5, typeof(PN));
            add(7, typeof(TS));
            add(8, typeof(ID));
            add(19, typeof(ST));
        }

        /// <summary>PID-2.</summary>
        public CM_PAT_ID PatientIDExternalID => (CM_PAT_ID)GetField(2, 0);

        /// <summary>PID-4.</summary>
        public ST AlternatePatientID => (ST)GetField(4, 0);

        /// <summary>PID-5.</summary>
        public PN PatientName => (PN)GetField(5, 0);

        /// <summary>PID-7.</summary>
        public TS DateOfBirth => (TS)GetField(7, 0);

        /// <summary>PID-8.</summary>
        public ID Sex => (ID)GetField(8, 0);

        /// <summary>PID-19.</summary>
        public ST SocialSecurityNumberPatient => (ST)GetField(19, 0);
    }
}
