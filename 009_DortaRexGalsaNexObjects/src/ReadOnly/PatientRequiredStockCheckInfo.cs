/*
 * Read-only row describing a patient's recurring stock check. The reader constructor loads the
 * patient's names and room and the schedule columns. NextDueTime turns that schedule into the next
 * due moment, and RegisterState carries the stored fields through mobile serialization. Identity
 * is the patient id, reported to the base class through GetIdValue.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientRequiredStockCheckInfo : ReadOnlyBase<PatientRequiredStockCheckInfo>
    {
        /// <summary>
        /// Interval in days between checks, added to the last completion to get the next due time.
        /// </summary>
        private int _daysCount;
        private DateTime? _lastCompleted;
        private DateTime _startDateTime;
        private string _patientFirstName;
        private Guid _patientId;
        private string _patientLastName;
        private string _patientNickName;
        private string _patientRoomNumber;

        private PatientRequiredStockCheckInfo() { }

        internal PatientRequiredStockCheckInfo(SafeDataReader dr)
        {
            _patientId = dr.GetGuid("PatientGUID");
            _patientFirstName = dr.GetString("FirstName");
            _patientLastName = dr.GetString("LastName");
            _patientNickName = dr.GetString("NickName");
            _patientRoomNumber = dr.GetString("RoomNumber");
            _daysCount = dr.GetInt32("StockCheckDaysCount");
            _startDateTime = dr.GetDateTime("StockCheckStartDate");
            // A DB null in StockCheckLastCompleted becomes a null value, which NextDueTime reads
            // as never completed.
            _lastCompleted = dr.IsDBNull("StockCheckLastCompleted") ? (DateTime?)null : dr.GetDateTime("StockCheckLastCompleted");
        }

        public int DaysCount
        {
            get { return _daysCount; }
        }

        public DateTime? LastCompleted
        {
            get { return _lastCompleted; }
        }

        public DateTime StartDateTime
        {
            get { return _startDateTime; }
        }

        public string PatientFirstName
        {
            get { return _patientFirstName; }
        }

        public Guid PatientId
        {
            get { return _patientId; }
        }

        public string PatientLastName
        {
            get { return _patientLastName; }
        }

        public string PatientNickName
        {
            get { return _patientNickName; }
        }

        public string PatientRoomNumber
        {
            get { return _patientRoomNumber; }
        }

        /// <summary>
        /// The patient GUID is the only key used, so two instances for the same patient report the
        /// same id value.
        /// </summary>
        protected override object GetIdValue()
        {
            return this.PatientId;
        }

        public DateTime NextDueTime
        {
            get
            {
                // Before any completion the start time is due; afterwards the due time is the last
                // completion plus DaysCount days. For example, completed at day 10 with DaysCount
                // 7 gives day 17. A zero count returns the last completion itself, and a negative
                // count moves the due time earlier.
                return !LastCompleted.HasValue ? StartDateTime : LastCompleted.Value.AddDays(DaysCount);
            }
        }

        #region [ Implementation Details ]
        #region [ IMobileObject ]

        /// <summary>
        /// Only stored fields are registered; NextDueTime is recomputed from them after transfer.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_daysCount", ref _daysCount, getState);
            GetOrSet(info, "_lastCompleted", ref _lastCompleted, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_patientFirstName", ref _patientFirstName, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_patientLastName", ref _patientLastName, getState);
            GetOrSet(info, "_patientNickName", ref _patientNickName, getState);
            GetOrSet(info, "_patientRoomNumber", ref _patientRoomNumber, getState);
        }

        #endregion [ IMobileObject ] 
        #endregion [ Implementation Details ]
    }
}
