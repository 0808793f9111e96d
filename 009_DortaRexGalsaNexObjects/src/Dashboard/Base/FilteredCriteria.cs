using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Base
{
    /// <summary>
    /// Dashboard criteria with a treatment filter and the alternate med cart flag. ClientCurrTime
    /// is the client's clock when the criteria was built, so a fetch run on the server still
    /// measures "now" as the user saw it.
    /// </summary>
    [Serializable]
    public class FilteredCriteria : Criteria
    {
        private bool _altMedCartEnabled;
        private TreatmentFilter _filter;
        private DateTime? _clientCurrTime;

        protected FilteredCriteria() { }

        public FilteredCriteria(int alcId, Guid alcGuid, Guid cartGuid, bool altMedCartEnabled,
            DateTime startDate, DateTime endDate, TreatmentFilter filter)
            : base(alcId, alcGuid, cartGuid, startDate, endDate)
        {
            _altMedCartEnabled = altMedCartEnabled;
            _filter = filter;
            _clientCurrTime = DateTime.Now;
        }

        public bool AltMedCartEnabled { get { return _altMedCartEnabled; } }
        public TreatmentFilter Filter { get { return _filter; } }
        public DateTime? ClientCurrTime { get { return _clientCurrTime; } }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_altMedCartEnabled", ref _altMedCartEnabled, getState);
            GetOrSet(info, "_filter", ref _filter, getState);
            GetOrSet(info, "_clientCurrTime", ref _clientCurrTime, getState);
        }
    }
}
