using GalsaNex.Pharmacy.DataInterface.Data;
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    /// <summary>
    /// PV1 segment, built the same way as PID: the fields the providers fill, each at its HL7 2.5
    /// position (3 location, 7 attending doctor, 38 diet, 44 admit and 45 discharge time), joined
    /// by "|" with trailing empty fields trimmed.
    /// </summary>
    public class Pv1Segment
    {
        public string SetId = "1";
        public string PatientClass { get; set; } = "I";
        public PlDataType AssignedPatientLocation { get; set; }
        public XcnDataType AttendingDoctor { get; set; }
        public string DietType { get; set; }
        public DateTime? AdmitDateTime { get; set; }
        public DateTime? DischargeDateTime { get; set; }

        public string ToHl7String()
        {
            var fields = new string[46];
            fields[0] = "PV1";
            fields[1] = SetId;
            fields[2] = PatientClass;
            fields[3] = AssignedPatientLocation?.ToString();
            fields[7] = AttendingDoctor?.ToString();
            fields[38] = DietType;
            fields[44] = AdmitDateTime?.ToString("yyyyMMddHHmmss");
            fields[45] = DischargeDateTime?.ToString("yyyyMMddHHmmss");
            return String.Join("|", fields).TrimEnd('|');
        }

        public override string ToString()
        {
            return ToHl7String();
        }

        /// <summary>
        /// The resident's room in the facility the reorder is for.
        /// </summary>
        public static Pv1Segment Get(ReorderData reorder)
        {
            return new Pv1Segment
            {
                AssignedPatientLocation = new PlDataType { Room = reorder.PatientRoomNumber, Facility = reorder.FacilityId }
            };
        }
    }
}
