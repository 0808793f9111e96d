/*
 * Carries the patient, date range and optional movement filter from PatientBowelHealthList.Get
 * through the data portal to its fetch, and then to the cache merge. The constructor fixes the
 * values, which are exposed read-only, and RegisterState hands the four fields to the mobile
 * serializer.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    class BowelHealthCriteria : MobileObject
    {
        private Guid _patientGuid;
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Null means no filtering, and CheckFiltration then accepts every record.
        /// </summary>
        private BowelMovementFilter? _filter;

        private BowelHealthCriteria()
        {
        }

        public BowelHealthCriteria(Guid patientGuid, DateTime startDate, DateTime endDate, BowelMovementFilter? filter)
        {
            _patientGuid = patientGuid;
            _startDate = startDate;
            _endDate = endDate;
            _filter = filter;
        }

        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
        }

        public BowelMovementFilter? Filter
        {
            get { return _filter; }
        }

        /// <summary>
        /// The base state is registered first, then each field under its own string key.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_filter", ref _filter, getState);
        }
    }
}
