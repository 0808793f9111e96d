/*
 * Holds one recorded shift-change attempt as a read-only row. The row records the primary and
 * witness users, the entry time and the number of failed counts. It also holds an optional
 * medication title, manual and system counts, and the medication and patient filters. It is built
 * from one data reader row and afterwards only read. Two display properties turn the failure count
 * into table text, and RegisterState lists the fields so the row survives mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class ShiftChangeAttemptInfo : ReadOnlyBase<ShiftChangeAttemptInfo>
    {
        #region Constructor/Fetch

        private ShiftChangeAttemptInfo() { }

        /// <summary>
        /// Guid, contact, entry time, failed count and both user names are read directly. The other
        /// five columns may be null and are tested for DBNull first.
        /// </summary>
        internal ShiftChangeAttemptInfo(SafeDataReader dr)
        {
            Guid = dr.GetGuid("Guid");
            _contactGUID = dr.GetGuid("ContactGUID");

            EntryDateTime = dr.GetDateTime("EntryDateTime");
            FailedCount = dr.GetInt32("FailedCount");

            PrimaryUser = dr.GetString("PrimaryUser");
            WitnessUser = dr.GetString("WitnessUser");

            MedTitle = (dr.GetValue("Description") is DBNull) ? null : dr.GetString("Description");
            // A null count stays null rather than becoming zero, so a missing count can be told
            // apart from a count of zero.
            ManualCount = (dr.GetValue("ManualCount") is DBNull) ? (decimal?)null : dr.GetDecimal("ManualCount");
            SystemCount = (dr.GetValue("SystemCount") is DBNull) ? (decimal?)null : dr.GetDecimal("SystemCount");
            MedFilter = (dr.GetValue("MedFilter") is DBNull) ? null : dr.GetString("MedFilter");
            PatientFilter = (dr.GetValue("PatientFilter") is DBNull) ? null : dr.GetString("PatientFilter");
        }

        #endregion

        Guid _contactGUID;

        #region Properties

        public Guid Guid
        {
            get { return _guid; }
            private set { _guid = value; }
        }

        public string MedFilter
        {
            get { return _medFilter; }
            private set { _medFilter = value; }
        }

        public string PatientFilter
        {
            get { return _patientFilter; }
            private set { _patientFilter = value; }
        }

        public string PrimaryUser
        {
            get { return _primaryUser; }
            private set { _primaryUser = value; }
        }

        public string WitnessUser
        {
            get { return _witnessUser; }
            private set { _witnessUser = value; }
        }

        public int FailedCount
        {
            get { return _failedCount; }
            private set { _failedCount = value; }
        }

        public decimal? ManualCount
        {
            get { return _manualCount; }
            private set { _manualCount = value; }
        }

        public decimal? SystemCount
        {
            get { return _systemCount; }
            private set { _systemCount = value; }
        }

        public string MedTitle
        {
            get { return _medTitle; }
            private set { _medTitle = value; }
        }

        public DateTime EntryDateTime
        {
            get { return _entryDateTime; }
            private set { _entryDateTime = value; }
        }

        Guid _guid;
        string _medFilter;
        string _patientFilter;
        string _primaryUser;
        int _failedCount;
        decimal? _manualCount;
        decimal? _systemCount;
        string _medTitle;
        DateTime _entryDateTime;

        #endregion

        /// <summary>
        /// Zero shows as an empty cell instead of "0"; a count of 3 shows as "3".
        /// </summary>
        public string FailedCountDisplay
        {
            get { return FailedCount == 0 ? "" : FailedCount.ToString(); }
        }

        /// <summary>
        /// Any count above zero reads FAILED; zero, or a negative value, reads OK.
        /// </summary>
        public string ResultDisplay
        {
            get { return FailedCount > 0 ? "FAILED" : "OK"; }
        }

        string _witnessUser;

        /// <summary>
        /// The row's Guid is the identity value given to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return Guid;
        }

        #region Serialization

        /// <summary>
        /// Keys are the field names; a field added to the class needs a matching line here to be
        /// kept across serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_medFilter", ref _medFilter, getState);
            GetOrSet(info, "_patientFilter", ref _patientFilter, getState);
            GetOrSet(info, "_primaryUser", ref _primaryUser, getState);
            GetOrSet(info, "_failedCount", ref _failedCount, getState);
            GetOrSet(info, "_manualCount", ref _manualCount, getState);
            GetOrSet(info, "_systemCount", ref _systemCount, getState);
            GetOrSet(info, "_medTitle", ref _medTitle, getState);
            GetOrSet(info, "_entryDateTime", ref _entryDateTime, getState);
            GetOrSet(info, "_witnessUser", ref _witnessUser, getState);

        }
        #endregion
    }
}
