/*
 * Read-only history of one vital for a patient across a date range, with who recorded each
 * reading, the linked treatment order and its sync and lock flags. PatientVitalResultList.Get
 * packs the patient, vital code and dates into a criteria object and passes it to
 * DataPortal.Fetch. DataPortal_Fetch runs an inline SQL query joining results to contacts,
 * treatments and treatment results, and FillList turns each row into a PatientVitalResultInfo
 * through the reader constructor. The column aliases in that query and the names read in the
 * constructor must stay in step. Record and criteria both pass their fields through RegisterState
 * for mobile serialization.
 */
using System;
using System.Drawing;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// One recorded reading of a vital; apart from Note, all values are fixed once loaded from a
    /// row.
    /// </summary>
    [Serializable]
    public class PatientVitalResultInfo : ReadOnlyBase<PatientVitalResultInfo>
    {
        #region Properties and Fields

        private Guid _guid;
        private string _note;
        private Guid _patientGuid;
        private string _vitalCode;
        private string _rawResult;
        private decimal? _numericVal1;
        private decimal? _numericVal2;
        private Guid? _contactGuid;
        private string _contactFullName;
        private DateTime? _recordedTime;
        private Guid? _treatmentGuid;
        private string _rXNumber;
        private string _orderTitle;
        /// <summary>
        /// The modified, locked and synced flags are read as plain booleans, so the query must
        /// never return NULL for them.
        /// </summary>
        private bool _isModified;
        private bool _isLocked;
        private bool _isSynced;
        private string _externalId;

        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }

        public string VitalCode
        {
            get { return _vitalCode; }
        }

        public string RawResult
        {
            get { return _rawResult; }
        }

        public decimal? NumericVal1
        {
            get { return _numericVal1; }
        }

        public decimal? NumericVal2
        {
            get { return _numericVal2; }
        }

        public Guid? ContactGuid
        {
            get { return _contactGuid; }
        }

        public string ContactFullName
        {
            get { return _contactFullName; }
        }

        public DateTime? RecordedTime
        {
            get { return _recordedTime; }
        }

        public Guid? TreatmentGuid
        {
            get { return _treatmentGuid; }
        }

        public string RXNumber
        {
            get { return _rXNumber; }
        }

        public string OrderTitle
        {
            get { return _orderTitle; }
        }

        /// <summary>
        /// The only writable property; a change stays on this object, since nothing in this class
        /// saves it.
        /// </summary>
        public string Note
        {
            get => _note;
            set => _note = value;
        }

        public bool IsModified => _isModified;

        public bool IsLocked => _isLocked;

        public bool IsSynced => _isSynced;

        public string ExternalId => _externalId;

        /// <summary>
        /// Derived from IsModified: a pencil image for modified readings and null otherwise, so a
        /// grid cell for an unmodified row shows nothing.
        /// </summary>
        public Image IsModifiedImage => IsModified ? Resources.fa_pencil : null;

        #endregion

        #region Constructor(s)

#pragma warning disable S1144 // Unused private types or members should be removed
        private PatientVitalResultInfo()
        { /* require use of factory methods */ }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// Reads the aliases produced by the query below; Note may hold the treatment result's
        /// comments when the reading has none. ContactName, PharmacyRXCode and Description come
        /// from outer joins, so they can be absent on rows with no contact or treatment.
        /// </summary>
        internal PatientVitalResultInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _patientGuid = dr.GetGuid("PatientGUID");
            _vitalCode = dr.GetString("VitalCode");
            _numericVal1 = dr.GetDecimal("NumericResult1", (decimal?)null);
            _numericVal2 = dr.GetDecimal("NumericResult2", (decimal?)null);
            _contactGuid = dr.GetGuid("ContactGUID", (Guid?)null);
            _contactFullName = dr.GetString("ContactName");
            _recordedTime = dr.GetDateTime("RecordedDateTime", (DateTime?)null);
            _treatmentGuid = dr.GetGuid("TreatmentGUID", (Guid?)null);
            _rXNumber = dr.GetString("PharmacyRXCode");
            _orderTitle = dr.GetString("Description");
            _rawResult = dr.GetString("RawResult");
            _note = dr.GetString("Note");
            _isModified = dr.GetBoolean("IsModified");
            _isLocked = dr.GetBoolean("IsLocked");
            _isSynced = dr.GetBoolean("IsSynced");
            _externalId = dr.GetString("ExternalId");
        }

        /// <summary>
        /// Same choice as in the vitals snapshot. Format "0" with 130 and 85 gives "130 / 85", and
        /// with no first number RawResult is returned as is.
        /// </summary>
        public string GetValueToDisplay(string numFormat)
        {
            if (NumericVal1.HasValue)
            {
                if (NumericVal2.HasValue)
                {
                    return string.Format("{0:" + numFormat + "} / {1:" + numFormat + "}", NumericVal1, NumericVal2);
                }
                return string.Format("{0:" + numFormat + "}", NumericVal1);
            }

            return RawResult;
        }



        /// <summary>
        /// Gets the Guid.
        /// </summary>
        public Guid Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// The result row GUID serves as the identity, so two readings with equal values stay
        /// distinct.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        /// <summary>
        /// Passes each field under its own key, so the order of lines does not have to match the
        /// order of fields.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);

            GetOrSet(info, "_note", ref _note, getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);

            GetOrSet(info, "_vitalCode", ref _vitalCode, getState);

            GetOrSet(info, "_rawResult", ref _rawResult, getState);

            GetOrSet(info, "_numericVal1", ref _numericVal1, getState);

            GetOrSet(info, "_numericVal2", ref _numericVal2, getState);

            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);

            GetOrSet(info, "_contactFullName", ref _contactFullName, getState);

            GetOrSet(info, "_recordedTime", ref _recordedTime, getState);

            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);

            GetOrSet(info, "_rXNumber", ref _rXNumber, getState);

            GetOrSet(info, "_orderTitle", ref _orderTitle, getState);

            GetOrSet(info, "_isModified", ref _isModified, getState);

            GetOrSet(info, "_isLocked", ref _isLocked, getState);

            GetOrSet(info, "_isSynced", ref _isSynced, getState);

            GetOrSet(info, "_externalId", ref _externalId, getState);
        }
    }

    /// <summary>
    /// Read-only list of vital results, filled only through Get.
    /// </summary>
    [Serializable]
    public class PatientVitalResultList : SQLProjectionList<PatientVitalResultList, PatientVitalResultInfo>
    {
        /// <summary>
        /// Both dates are passed through unchanged and the query treats them as inclusive bounds.
        /// </summary>
        public static PatientVitalResultList Get(Guid patientGuid, string vitalCode, DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<PatientVitalResultList>(
                new PatientVitalResultListCriteria(patientGuid, vitalCode, startDate, endDate));
        }

#pragma warning disable S1144 // Unused private types or members should be removed
        /// <summary>
        /// LEFT OUTER JOINs keep readings that lack a contact, treatment or treatment result. In
        /// SQL Server, joining names with + yields NULL if either name is NULL under the default
        /// setting. BETWEEN includes both ends, so with EndDate at midnight a reading later that
        /// same day is left out. NOLOCK reads may include uncommitted rows. Results come back
        /// oldest first.
        /// </summary>
        private void DataPortal_Fetch(PatientVitalResultListCriteria criteria)
        {
            const string sql = @"SELECT
    pvr.GUID,
    pvr.PatientGUID,
    pvr.VitalCode,
    pvr.RawResult,
    pvr.NumericResult1,
    pvr.NumericResult2,
    pvr.ContactGUID,
    pvr.RecordedDateTime,
    pvr.TreatmentResultGUID,
    pvr.TreatmentGUID,
    pvr.IsModified,
    pvr.IsSynced,
    pvr.IsLocked,
    pvr.ExternalId,
    COALESCE(pvr.Note,tr.AdditionalComments) as Note,
    c.FirstName + ' ' + c.LastName AS ContactName,
    t.PharmacyRXCode,
    t.Description
FROM dbo.tblPatientVitalResult AS pvr WITH (NOLOCK)
LEFT OUTER JOIN dbo.tblContact AS c WITH (NOLOCK) ON c.Guid = pvr.ContactGuid
LEFT OUTER JOIN dbo.tblTreatment AS t WITH (NOLOCK) ON t.Guid = pvr.TreatmentGuid
LEFT OUTER JOIN dbo.tblTreatmentResult AS tr WITH (NOLOCK) ON tr.Guid = pvr.TreatmentResultGuid
WHERE pvr.PatientGuid = @PatientGuid
    AND pvr.VitalCode = @VitalCode
    AND pvr.RecordedDateTime BETWEEN @StartDate AND @EndDate
ORDER BY pvr.RecordedDateTime";
            // Parameters are passed as name/value pairs in sequence, and each name has to match a
            // placeholder in the query.
            FillList(x => new PatientVitalResultInfo(x), sql, "PatientGuid", criteria.PatientGuid, "VitalCode", criteria.VitalCode, "StartDate",
                criteria.StartDate, "EndDate", criteria.EndDate);

        }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// Adds no state; the list items are handled by the base.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        public PatientVitalResultList()
        { }

        #region Criteria

        /// <summary>
        /// Carries the four query inputs across the data portal.
        /// </summary>
        [Serializable]
        internal class PatientVitalResultListCriteria : MobileObject
        {
            private Guid _patientGuid;
            private DateTime _startDate;
            private string _vitalCode;
            private DateTime _endDate;

            public Guid PatientGuid
            {
                get { return _patientGuid; }
            }
            public string VitalCode
            {
                get { return _vitalCode; }
            }
            public DateTime StartDate
            {
                get { return _startDate; }
            }
            public DateTime EndDate
            {
                get { return _endDate; }
            }

#pragma warning disable S1144 // Unused private types or members should be removed
            private PatientVitalResultListCriteria()
            { /* require use of factory methods */ }
#pragma warning restore S1144 // Unused private types or members should be removed


            /// <summary>
            /// Stores the inputs unchanged; nothing checks whether StartDate comes before EndDate,
            /// and if it does not, BETWEEN matches nothing.
            /// </summary>
            public PatientVitalResultListCriteria(Guid patientGuid, string vitalCode, DateTime startDate, DateTime endDate)
            {
                _patientGuid = patientGuid;
                _vitalCode = vitalCode;
                _startDate = startDate;
                _endDate = endDate;
            }

            /// <summary>
            /// The key strings, not the call order, pair each value with its field.
            /// </summary>
            protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_vitalCode", ref _vitalCode, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
            }
        }


        #endregion
    }
}
