/*
 * Read-only snapshot of a patient's vital readings, one row per vital code, loaded from the SQL
 * kept in the SQLGetPatientVitals resource. PatientVitalList.Get wraps the patient key in a
 * criteria object and passes it to DataPortal.Fetch. DataPortal_Fetch then runs the query, and
 * FillList builds one PatientVitalInfo per data-reader row. Both the record and the criteria pass
 * their fields through RegisterState so they can cross tiers.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Holds one vital row as returned by the patient-vitals query; every field is set once in the
    /// reader constructor.
    /// </summary>
    [Serializable]
    public class PatientVitalInfo : ReadOnlyBase<PatientVitalInfo>
    {
        private Guid _guid;
        private string _rawResult;
        private Guid _patientGuid;
        private string _vitalCode;
        private decimal? _numericVal1;
        private decimal? _numericVal2;
        private Guid? _lastContactGuid;
        private string _lastContactFullName;
        private DateTime? _lastRecordedTime;

        public Guid PatientGuid {
            get { return _patientGuid; }
        }

        public string VitalCode {
            get { return _vitalCode; }
        }

        public string RawResult {
            get { return _rawResult; }
            private set {
                _rawResult = value;
            }
        }

        public decimal? NumericVal1 {
            get { return _numericVal1; }
        }

        public decimal? NumericVal2 {
            get { return _numericVal2; }
        }

        public Guid? LastContactGuid {
            get { return _lastContactGuid; }
        }

        public string LastContactFullName {
            get { return _lastContactFullName; }
        }

        public DateTime? LastRecordedTime {
            get { return _lastRecordedTime; }
        }

#pragma warning disable S1144 // Unused private types or members should be removed
        private PatientVitalInfo()
        { /* require use of factory methods */ }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// The column names here must match the aliases in the SQL resource. The numeric, contact
        /// and time columns are read with a null default, so a NULL in the database becomes null
        /// rather than zero or a default date.
        /// </summary>
        internal PatientVitalInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _patientGuid = dr.GetGuid("PatientGUID");
            _vitalCode = dr.GetString("VitalCode");
            _rawResult = dr.GetString("RawResult");
            _numericVal1 = dr.GetDecimal("NumericResult1", (decimal?)null);
            _numericVal2 = dr.GetDecimal("NumericResult2", (decimal?)null);
            _lastContactGuid = dr.GetGuid("LastRecordedByContactGUID", (Guid?)null);
            _lastContactFullName = dr.GetString("LastRecordedByContactName");
            _lastRecordedTime = dr.GetDateTime("LastRecordedDateTime", (DateTime?)null);
        }

        /// <summary>
        /// Chooses the text to show. If both numbers are present with format "0.0", 120 and 80 give
        /// "120.0 / 80.0". If only the first is present, 98.6 gives "98.6". Otherwise RawResult is
        /// returned, including when only the second number is set. Formatting uses the current
        /// culture.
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
        /// Uses the row GUID as the identity, not the patient GUID that all rows share.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>
        /// Passes each field under its own key; the key strings tie the written and the read sides
        /// together.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);

            GetOrSet(info, "_rawResult", ref _rawResult, getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);

            GetOrSet(info, "_vitalCode", ref _vitalCode, getState);

            GetOrSet(info, "_numericVal1", ref _numericVal1, getState);

            GetOrSet(info, "_numericVal2", ref _numericVal2, getState);

            GetOrSet(info, "_lastContactGuid", ref _lastContactGuid, getState);

            GetOrSet(info, "_lastContactFullName", ref _lastContactFullName, getState);

            GetOrSet(info, "_lastRecordedTime", ref _lastRecordedTime, getState);
        }
    }

    [Serializable]
    public class PatientVitalList : SQLProjectionList<PatientVitalList, PatientVitalInfo>
    {
        /// <summary>
        /// The only public way to fill the list; all rows belong to the one patient given.
        /// </summary>
        public static PatientVitalList Get(Guid patientGuid)
        {
            return DataPortal.Fetch<PatientVitalList>(
                new PatientVitalListCriteria(patientGuid));
        }

#pragma warning disable S1144 // Unused private types or members should be removed
        private void DataPortal_Fetch(PatientVitalListCriteria criteria)
        {
            FillList(x => new PatientVitalInfo(x),
                Resources.SQLGetPatientVitals, 
                "@PatientGuid", criteria.PatientGuid);
        }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// Adds no state of its own; the list contents are handled by the base.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        public PatientVitalList()
        { }

        #region Criteria

        /// <summary>
        /// Carries the patient key to the fetch; it derives from MobileObject so it can be
        /// serialized along with the call.
        /// </summary>
        [Serializable]
        internal class PatientVitalListCriteria : MobileObject
        {
            private Guid _patientGuid;

            public Guid PatientGuid {
                get { return _patientGuid; }
            }

#pragma warning disable S1144 // Unused private types or members should be removed
            private PatientVitalListCriteria()
            { /* require use of factory methods */ }
#pragma warning restore S1144 // Unused private types or members should be removed

            public PatientVitalListCriteria(Guid patientGuid)
            {
                _patientGuid = patientGuid;
            }

            protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            }
        }

        #endregion
    }
}
