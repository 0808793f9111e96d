/*
 * Summarizes one data import run as a read-only row. It is filled from one reader row and turns
 * its fields into display text: a duration from the start and end times, a multi-line summary of
 * the nonzero counters, and flags for data and application errors. The patient name and both time
 * stamps are optional and stay null unless their columns carry values. The UTC stamp arrives as
 * text and is parsed in a fixed format. RegisterState lists all fifteen fields.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	#region ImportLogInfo

	/// <summary>
	/// ImportLogInfo object (read-only object).
	/// Provides summary information about a data import.
	/// </summary>
	[Serializable]
    public class ImportLogInfo : ReadOnlyBase<ImportLogInfo>
	{
        #region Business Methods

        private Guid _guid;
        private string _appVersion;
        private string _pcName;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _importType;
        private string _importOptions;
        private int _patientChanges;
        private int _orderChanges;
        private int _dataErrors;
        private int _appErrors;
        private string _patientName;
        private string _facilityName;
        private DateTime? _timeStamp;
        private DateTime? _timeStampUtc;

        private ImportLogInfo() { }

		#endregion

		#region Factory Methods

		/// <summary>
		/// Column names differ from the field names: ProgramVersion fills _appVersion, ComputerName
		/// fills _pcName and ImportEndTime fills _endDate. The SQL must return these exact column
		/// names.
		/// </summary>
		internal ImportLogInfo(SafeDataReader dr)
		{
            _guid = dr.GetGuid("GUID");
            _appVersion = dr.GetString("ProgramVersion");
            _pcName = dr.GetString("ComputerName");
            _startDate = dr.GetDateTime("ImportStartDate");
            _endDate = dr.GetDateTime("ImportEndTime");
            _importType = dr.GetString("ImportType");
            _patientChanges = dr.GetInt32("PatientChanges");
            _orderChanges = dr.GetInt32("OrderChanges");
            _dataErrors = dr.GetInt32("DataErrors");
            _appErrors = dr.GetInt32("ApplicationErrors");
            _importOptions = dr.GetString("ImportOptions");

            // The patient name is built as "Last, First" only when the reader's value for
            // PatientLastName is not null; otherwise _patientName stays null and Patient returns
            // null.
            if (dr.GetValue("PatientLastName") != null)
                _patientName = string.Format("{0}, {1}", dr.GetString("PatientLastName"), dr.GetString("PatientFirstName"));

            _facilityName = dr.GetString("OrganizationName");
            // FieldExists lets this constructor accept queries that do not return the time stamp
            // columns at all; both time stamps then stay null.
            if (dr.FieldExists("TimeStamp") && dr.GetValue("TimeStamp") != null)
                _timeStamp = dr.GetDateTime("TimeStamp");
            
            if (dr.FieldExists("TimeStampUtc") && dr.GetValue("TimeStampUtc") != null)
            {
                // TimeStampUtc is read as text and parsed with ParseExact using the current
                // culture. The text must match "yyyy-MM-dd HH:mm:ss.fff" exactly, including three
                // fractional digits, or a FormatException aborts the whole list load. The parsed
                // value has DateTimeKind.Unspecified.
                var timeStampUtcText = dr.GetString("TimeStampUtc");
                _timeStampUtc = DateTime.ParseExact(timeStampUtcText, "yyyy-MM-dd HH:mm:ss.fff", null);
            }
		}

        protected override object GetIdValue()
        {
            return _guid;
        }
		#endregion
        #region Properties

        public Guid Guid
        {
            get { return _guid; }
        }

        public string AppVersion
        {
            get { return _appVersion; }
        }

        public string PCName
        {
            get { return _pcName; }
        }

        public DateTime ImportDateTime
        {
            get { return _startDate; }
        }

        public string ImportDuration
        {
            get
            {
                // Durations under 60 seconds show rounded whole seconds: 42.6 s gives "43 sec."
                // and 59.6 s gives "60 sec.". Longer durations show floored minutes and two-digit
                // seconds: 125 s gives "2:05", and 3725 s gives "62:05" because hours are folded
                // into the minutes. An end time before the start falls into the first branch, for
                // example "-5 sec.".
                var dur =  _endDate.Subtract(_startDate);
                return dur.TotalSeconds < 60 ? dur.TotalSeconds.ToString("0") + " sec."
                    : Math.Floor(dur.TotalMinutes).ToString("0") + ":" + dur.Seconds.ToString("00");                
            }
        }

        public string Patient
        {
            get { return _patientName; }
        }

        public string FacilityName
        {
            get { return _facilityName; }
        }

        public string ImportType
        {
            get { return _importType; }
        }

        public string ChangeSummary
        {
            get
            {
                // Only positive counters are listed, one per line in a fixed order. For example, 3
                // patient changes, 0 order changes and 1 data error give "3 Patients" and "1 Data
                // Errors" on separate lines. When all four counters are zero or negative, the
                // result is "--".
                var changes = new List<string>();

                if (_patientChanges > 0)
                    changes.Add(String.Format("{0} Patients", _patientChanges));
                if (_orderChanges > 0)
                    changes.Add(String.Format("{0} Orders", _orderChanges));
                if (_dataErrors > 0)
                    changes.Add(String.Format("{0} Data Errors", _dataErrors));
                if (_appErrors > 0)
                    changes.Add(String.Format("{0} App Errors", _appErrors));

                if (changes.Count == 0)
                    changes.Add("--");
                    
                return String.Join(Environment.NewLine, changes.ToArray());
            }
        }

        public string DetailsButtonTitle
        {
            get
            {
                // Every row returns the same caption.
                return "Details...";
            }
        }

        /// <summary>
        /// This is true only for a positive count, matching the rule ChangeSummary uses to list
        /// data errors.
        /// </summary>
        public bool HasDataErrors
        {
            get { return _dataErrors > 0;}
        }

        public bool HasAppErrors
        {
            get { return _appErrors > 0;}
        }

        public DateTime? TimeStamp
        {
            get { return _timeStamp; }
        }
        
        public DateTime? TimeStampUtc
        {
            get {  return _timeStampUtc; }
        }
        #endregion

        #region Serialization

		/// <summary>
		/// Override this method to fetch additional fields from SerializationInfo 
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

            // Each key must stay identical across the get and set passes; _timeStamp and
            // _timeStampUtc are registered as nullable values.
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_appVersion", ref _appVersion, getState);
            GetOrSet(info, "_pcName", ref _pcName, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_importType", ref _importType, getState);
            GetOrSet(info, "_importOptions", ref _importOptions, getState);
            GetOrSet(info, "_patientChanges", ref _patientChanges, getState);
            GetOrSet(info, "_orderChanges", ref _orderChanges, getState);
            GetOrSet(info, "_dataErrors", ref _dataErrors, getState);
            GetOrSet(info, "_appErrors", ref _appErrors, getState);
            GetOrSet(info, "_patientName", ref _patientName, getState);
            GetOrSet(info, "_facilityName", ref _facilityName, getState);
            GetOrSet(info, "_timeStamp", ref _timeStamp, getState);
            GetOrSet(info, "_timeStampUtc", ref _timeStampUtc, getState);
        }
        #endregion
	}

	#endregion
}
