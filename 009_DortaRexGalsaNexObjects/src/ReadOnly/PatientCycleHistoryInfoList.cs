/*
 * Loads the cycle reviews recorded for one patient, each with the reviewer's name and completion
 * time. Get wraps the patient id in a nested criteria object and fetches through the data portal.
 * The fetch runs the cycle history SQL resource with that id and builds a
 * PatientCycleReviewWithUserName from each returned row.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientCycleHistoryInfoList : ValmenexHibernateROBusinessListBase<PatientCycleHistoryInfoList, PatientCycleReviewWithUserName>
    {
        public static PatientCycleHistoryInfoList Get(Guid patientGuid)
        {
            CycleHistoryCriteria criteria = new CycleHistoryCriteria(patientGuid);
            return DataPortal.Fetch<PatientCycleHistoryInfoList>(criteria);
        }

        private void DataPortal_Fetch(CycleHistoryCriteria criteria)
        {
            // Adds are possible only between these two assignments, and the list becomes read-only
            // again once the rows are added.
            IsReadOnly = false;
            foreach (SafeDataReader drInner in Database.GetSqlData(0, Resources.SQLGetPatientCycleHistory,
                    "PatientId", criteria.PatientId))
            {
                Add(new PatientCycleReviewWithUserName(drInner));
            }
            IsReadOnly = true;
        }
        
        [Serializable]
        class CycleHistoryCriteria : CriteriaBase
        {
            private Guid _patientId;
            private CycleHistoryCriteria() : base(typeof(PatientCycleHistoryInfoList))
            {
            }

            public CycleHistoryCriteria(Guid patienId) : base(typeof(PatientCycleHistoryInfoList))
            {
                _patientId = patienId;
            }

            public Guid PatientId
            {
                get { return _patientId; }
            }

            /// <summary>
            /// Only the patient id travels with the criteria, registered under its field name after
            /// the base state.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_patientId", ref _patientId, getState);
            }
        }
    }
}
