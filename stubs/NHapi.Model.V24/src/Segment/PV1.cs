// Stand-in for NHapi (NHapi.Model.V24.Segment.PV1): the patient visit segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class PV1 : AbstractSegment
    {
        /// <summary>
        /// Only five fields are registered here, whereas NHapi's PV1 registers every field of the
        /// segment with length and repetition limits.
        /// </summary>
        public PV1(IGroup parent) : base(parent)
        {
            add(3, typeof(PL));
            add(7, typeof(XCN));
            add(38, typeof(CE));
            add(44, typeof(TS));
            add(45, typeof(TS));
        }

        /// <summary>PV1-3.</summary>
        public PL AssignedPatientLocation => (PL)GetField(3, 0);

        /// <summary>PV1-7.</summary>
        public XCN GetAttendingDoctor(int rep)
        {
            return (XCN)GetField(7, rep);
        }

        public XCN[] GetAttendingDoctor()
        {
            return GetTypedField<XCN>(7);
        }

        public int AttendingDoctorRepetitionsUsed => GetTotalFieldRepetitionsUsed(7);

        /// <summary>PV1-38.</summary>
        public CE DietType => (CE)GetField(38, 0);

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
