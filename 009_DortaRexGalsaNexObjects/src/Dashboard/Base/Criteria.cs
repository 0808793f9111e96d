/*
 * Criteria carries an ALCId, an ALC guid, a cart guid and a start and end date to a dashboard
 * fetch. It reaches the other side of mobile serialization intact because RegisterState lists
 * every field. Once built it cannot change: only the constructors set its fields, apart from when
 * state is restored.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Dashboard.Base
{
    /// <summary>
    /// Criteria of a facility dashboard list: the facility (id and guid), an optional cart
    /// (Guid.Empty for the whole facility) and a date range.
    /// </summary>
    [Serializable]
    public class Criteria : MobileObject
    {
        private int _alcId;
        private Guid _alcGuid;
        private Guid _cartGuid;
        private DateTime _startDate;
        private DateTime _endDate;

        protected Criteria() { }

        /// <summary>
        /// Only the id and start date are set here. ALCGuid and CartGuid stay Guid.Empty, and
        /// EndDate stays DateTime.MinValue.
        /// </summary>
        public Criteria(int alcId, DateTime startDate)
        {
            _alcId = alcId;
            _startDate = startDate;
        }

        public Criteria(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate)
        {
            _alcId = alcId;
            _alcGuid = alcGuid;
            _cartGuid = cartGuid;
            _startDate = startDate;
            _endDate = endDate;
        }

        public int ALCId { get { return _alcId; } }
        public Guid ALCGuid { get { return _alcGuid; } }
        public Guid CartGuid { get { return _cartGuid; } }
        public DateTime StartDate { get { return _startDate; } }
        public DateTime EndDate { get { return _endDate; } }

        /// <summary>
        /// Base state goes first, then one GetOrSet per field. The getState flag picks the
        /// direction, so these key strings must stay the same at both ends.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
        }
    }
}
