/*
 * Packages a list of treatment GUIDs, a date, a contact and a patient into a SessionCommand that
 * runs the SQLDCTreatmentsOfDischardedResident resource. GetCommand only builds the command and
 * returns it; execution belongs to the SessionCommand machinery, which calls InitCommand to set
 * the SQL text and parameters. RegisterState carries all four fields through serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class DCTreatmentsOfDischargedResidentCommand : SessionCommand
    {
        private DCTreatmentsOfDischargedResidentCommand() { }

        private MobileList<Guid> _treadmetsToDC;
        private DateTime _byDate;
        private Guid _contactGuid;
        private Guid _patientGuid;

        private DCTreatmentsOfDischargedResidentCommand(List<Guid> treadmetsToDC, DateTime byDate, Guid contactGuid, Guid patientGuid)
        {
            // The caller's list is wrapped in MobileList, the list type this command registers for
            // serialization.
            _treadmetsToDC = new MobileList<Guid>(treadmetsToDC);
            _byDate = byDate;
            _contactGuid = contactGuid;
            _patientGuid = patientGuid;
        }

        public static DCTreatmentsOfDischargedResidentCommand GetCommand(List<Guid> treadmetsToDC, DateTime byDate, Guid contactGuid, Guid patientGuid)
        {
            return new DCTreatmentsOfDischargedResidentCommand(treadmetsToDC, byDate, contactGuid, patientGuid);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_treadmetsToDC", ref _treadmetsToDC, getState);
            GetOrSet(info, "_byDate", ref _byDate, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
        }

        protected override void InitCommand(System.Data.IDbCommand command)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = Resources.SQLDCTreatmentsOfDischardedResident;
            // The GUIDs travel as one comma-joined string, e.g. two ids become "id1,id2" in Guid's
            // default hyphenated form, and an empty list gives an empty string; only the date part
            // of _byDate is sent.
            Database.BuildCommandParameters(command, new object[] { "@TreatmentGuids", string.Join(",", _treadmetsToDC), "@CurrentDate", _byDate.Date,
                "@ContactGuid", _contactGuid, "PatientGuid", _patientGuid }, true);
        }
    }
}
