/*
 * Fetches TreatmentInfoForWound lists in two ways: a patient's treatments not yet linked to a
 * given wound, and the treatments already linked to a wound. Each public method wraps its
 * arguments in its own criteria class and calls DataPortal.Fetch. The DataPortal_Fetch overload
 * that takes that criteria type loads SQL text from resources. It then hands that text to
 * FillList, together with name and value pairs and a lambda that turns a reader row into an item.
 */
using System;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]

    public class TreatmentInfoForWoundList : SQLProjectionList<TreatmentInfoForWoundList, TreatmentInfoForWound>
    {
        /// <summary>
        /// Carries the patient and wound ids for the not-linked query; both are registered for
        /// mobile serialization.
        /// </summary>
        [Serializable]
        internal class NotLinkedCriteria : MobileObject
        {
            private Guid _patientGuid;
            private Guid _woundId;

            public Guid PatientGuid { get { return _patientGuid; } }
            public Guid WoundId { get { return _woundId; } }

            private NotLinkedCriteria() { }

            public NotLinkedCriteria(Guid patienGuid, Guid woundId)
            {
                _patientGuid = patienGuid;
                _woundId = woundId;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_woundId", ref _woundId, getState);
            }

        }

        public static TreatmentInfoForWoundList GetNotLinkedToWound(Guid patientGuid, Guid woundId)
        {
            return DataPortal.Fetch<TreatmentInfoForWoundList>(new NotLinkedCriteria(patientGuid, woundId));
        }

        private void DataPortal_Fetch(NotLinkedCriteria criteria)
        {
            string sql = DortaRex.GalsaNex.Objects.Properties.Resources.SQLGetTreatmentsForLinkingToWound;

            // PatientGuid and WoundId are passed as alternating name and value arguments and must
            // match the names in the resource SQL.
            FillList(x => new TreatmentInfoForWound(x), sql, "PatientGuid", criteria.PatientGuid, "WoundId", criteria.WoundId);
        }

        /// <summary>
        /// Criteria for the linked query, holding only the wound Guid.
        /// </summary>
        [Serializable]
        internal class LinkedCriteria : MobileObject
        {
            private Guid _woundGuid;
            public Guid WoundGuid { get { return _woundGuid; } }

            private LinkedCriteria() { }

            public LinkedCriteria(Guid woundGuid)
            {
                _woundGuid = woundGuid;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_woundGuid", ref _woundGuid, getState);
            }
        }

        public static TreatmentInfoForWoundList GetLinkedToWound(Guid woundGuid)
        {
            return DataPortal.Fetch<TreatmentInfoForWoundList>(new LinkedCriteria(woundGuid));
        }

        private void DataPortal_Fetch(LinkedCriteria criteria)
        {
            string sql = DortaRex.GalsaNex.Objects.Properties.Resources.SQLGetTreatmentsForResolvingWound;

            // Uses the same item lambda as the not-linked fetch, so both lists hold items of the
            // same shape; only the SQL and its WoundGuid parameter differ.
            FillList(x => new TreatmentInfoForWound(x), sql, "WoundGuid", criteria.WoundGuid);
        }

        /// <summary>
        /// The list has no fields of its own, so only the base state is registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
