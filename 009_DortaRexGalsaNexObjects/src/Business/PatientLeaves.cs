/*
 * Loads all leave records of one patient as an editable list. Static helpers open a new leave
 * record or close the patient's current one.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable]
	public class PatientLeaves : BusinessListBase<PatientLeaves, PatientLeave>
	{
		private PatientLeaves()
		{
			AllowEdit = true;
			AllowNew = true;
			AllowRemove = true;
		}

		public static PatientLeaves Get(Guid patientId)
		{
			return DataPortal.Fetch<PatientLeaves>(new ListCriteria(typeof(PatientLeaves))
				{
					Filter = ExtraFilter.Equals("PatientId", patientId)
				});
		}

        public static PatientLeave FinishRecord(Patient patient, DateTime periodStart, DateTime periodEnd, string reason)
        {
            PatientLeave Record = null;

            // When CurrentLeaveId is null or no record is fetched for it, a new record is created
            // with the end already set, so a closed record comes back either way. Nothing here
            // saves it.
            if (patient.CurrentLeaveId.HasValue)
            {
                Record = DataPortal.Fetch<PatientLeave>(new IdentityCriteria(typeof(PatientLeave),patient.CurrentLeaveId.Value));
            }

            if (Record != null)
            {
                Record.UpdateRecord(periodStart, periodEnd, reason);
            }
            else
            {
                Record = StartRecord(patient, periodStart, periodEnd, reason);
            }

            return Record;
        }

        /// <summary>
        /// The end is optional here, so a leave can start open-ended with a null EndDateTime.
        /// </summary>
        public static PatientLeave StartRecord(Patient patient, DateTime periodStart, DateTime? periodEnd, string reason)
        {
            return PatientLeave.Create(patient, periodStart, periodEnd, reason);
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
	}
}
