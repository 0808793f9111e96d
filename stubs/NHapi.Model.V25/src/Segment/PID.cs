// Stand-in for NHapi (NHapi.Model.V25.Segment.PID): the patient identification segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class PID : AbstractSegment
    {
        /// <summary>
        /// Adds nine fields only, by number and type; NHapi's PID defines every PID field with its
        /// required flag, repetition limit and length, none of which these calls pass.
        /// </summary>
        public PID(IGroup parent) : base(parent)
        {
            add(2, typeof(CX));
            add(3, typeof(CX));
            add(4, typeof(CX));
            add(5, typeof(XPN));
            add(7, typeof(TS));
            add(8, typeof(IS));
            add(9, typeof(XPN));
            add(18, typeof(CX));
            add(19, typeof(ST));
        }

        /// <summary>PID-2.</summary>
        public CX PatientID => (CX)GetField(2, 0);

        /// <summary>PID-3.</summary>
        public CX GetPatientIdentifierList(int rep)
        {
            return (CX)GetField(3, rep);
        }

        public CX[] GetPatientIdentifierList()
        {
            return GetTypedField<CX>(3);
        }

        public int PatientIdentifierListRepetitionsUsed => GetTotalFieldRepetitionsUsed(3);

        /// <summary>PID-4.</summary>
        public CX GetAlternatePatientIDPID(int rep)
        {
            return (CX)GetField(4, rep);
        }

        /// <summary>PID-5.</summary>
        public XPN GetPatientName(int rep)
        {
            return (XPN)GetField(5, rep);
        }

        public int PatientNameRepetitionsUsed => GetTotalFieldRepetitionsUsed(5);

        /// <summary>PID-7.</summary>
        public TS DateTimeOfBirth => (TS)GetField(7, 0);

        /// <summary>PID-8.</summary>
        public IS AdministrativeSex => (IS)GetField(8, 0);

        /// <summary>PID-9.</summary>
        public XPN[] GetPatientAlias()
        {
            return GetTypedField<XPN>(9);
        }

        /// <summary>PID-18.</summary>
        public CX PatientAccountNumber => (CX)GetField(18, 0);

        /// <summary>PID-19.</summary>
        public ST SSNNumberPatient => (ST)GetField(19, 0);
    }
}
