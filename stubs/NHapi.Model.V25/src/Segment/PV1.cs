// Stand-in for NHapi (NHapi.Model.V25.Segment.PV1): the patient visit segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class PV1 : AbstractSegment
    {
        /// <summary>
        /// Adds eight fields only, by number and type; NHapi's PV1 defines every PV1 field with its
        /// required flag, repetition limit and length.
        /// </summary>
        public PV1(IGroup parent) : base(parent)
        {
            add(2, typeof(IS));
            add(3, typeof(PL));
            add(7, typeof(XCN));
            add(18, typeof(IS));
            add(38, typeof(CE));
            add(39, typeof(IS));
            add(44, typeof(TS));
            add(45, typeof(TS));
        }

        /// <summary>PV1-2.</summary>
        public IS PatientClass => (IS)GetField(2, 0);

        /// <summary>PV1-3.</summary>
        public PL AssignedPatientLocation => (PL)GetField(3, 0);

        /// <summary>PV1-7.</summary>
        public XCN[] GetAttendingDoctor()
        {
            return GetTypedField<XCN>(7);
        }

        public int AttendingDoctorRepetitionsUsed => GetTotalFieldRepetitionsUsed(7);

        /// <summary>PV1-18.</summary>
        public IS PatientType => (IS)GetField(18, 0);

        /// <summary>PV1-38.</summary>
        public CE DietType => (CE)GetField(38, 0);

        /// <summary>PV1-39.</summary>
        public IS ServicingFacility => (IS)GetField(39, 0);

        /// <summary>PV1-44.</summary>
        public TS AdmitDateTime => (TS)GetField(44, 0);

        /// <summary>PV1-45.</summary>
        public TS GetDischargeDateTime(int rep)
        {
            return (TS)GetField(45, rep);
        }

        public int DischargeDateTimeRepetitionsUsed => GetTotalFieldRepetitionsUsed(45);
    }
}
