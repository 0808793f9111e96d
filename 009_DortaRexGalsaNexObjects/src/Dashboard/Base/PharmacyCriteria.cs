using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Dashboard.Base
{
    /// <summary>
    /// Criteria of a pharmacy dashboard list: the pharmacy (0 for any), an optional facility
    /// (Guid.Empty for all) and a date range. ClientDateTime is the client's clock when the
    /// criteria was built, so the server can compare its own times with the user's.
    /// </summary>
    [Serializable]
    public class PharmacyCriteria : MobileObject
    {
        private int _pharmacyId;
        private Guid _alcGuid;
        private DateTime _startDate;
        private DateTime _endDate;
        private DateTime _clientDateTime;

        protected PharmacyCriteria() { _clientDateTime = DateTime.Now; }

        public PharmacyCriteria(int pharmacyId) : this()
        {
            _pharmacyId = pharmacyId;
        }

        public PharmacyCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate) : this()
        {
            _pharmacyId = pharmacyId;
            _alcGuid = alcGuid;
            _startDate = startDate;
            _endDate = endDate;
        }

        public int PharmacyId { get { return _pharmacyId; } }
        public Guid AlcGuid { get { return _alcGuid; } }
        public DateTime StartDate { get { return _startDate; } }
        public DateTime EndDate { get { return _endDate; } }
        public DateTime ClientDateTime { get { return _clientDateTime; } }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_clientDateTime", ref _clientDateTime, getState);
        }
    }
}
