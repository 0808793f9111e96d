/*
 * Holds one read-only treatment result record and exposes it through ITreatmentResultInfo. The
 * record can be filled in three ways: by NHibernate through the field-access mapping attributes,
 * from a SafeDataReader row at basic, standard or extended depth, or from a ResultData object.
 * Once loaded, the state is fixed. The exceptions are the nurse name, which can be set once; the
 * archive flag; interventions; and three related objects that are fetched on first request and
 * then cached. RegisterState carries every field, including those caches, through mobile
 * serialization. BasicTreatmentResultInfo reuses the basic reader path and refuses access to vital
 * sign results.
 */
using System;
using System.Drawing;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [Class(Table = "tblTreatmentResult", Lazy = false)]
    public class TreatmentResultInfo : ReadOnlyBase<TreatmentResultInfo>, ITreatmentResultInfo
    {
        #region State Fields
        /// <summary>
        /// NHibernate creates new identifiers with the guid.comb generator. The same value is what
        /// GetIdValue reports as this object's identity.
        /// </summary>
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        [Property(3, Column = "UserName", Type = "String", Length = 50, Access = "field")]
        private string _userName;

        [Property(4, Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        private Guid _treatmentGuid;

        [Property(5, Column = "ScheduledTime", Type = "DateTime", Access = "field")]
        private DateTime _scheduledTime;

        [Property(6, Column = "AdministeredTime", Type = "DateTime", Access = "field")]
        private DateTime _administeredTime;

        [Property(7, Column = "Results", Type = "String", Length = 255, Access = "field")]
        private string _results;

        [Property(8, Column = "AdditionalComments", Type = "StringClob", Length = 255, Access = "field")]
        private string _additionalComments;

        /// <summary>
        /// This initializer only matters when the parameterless constructor is used, because both
        /// data constructors overwrite the field.
        /// </summary>
        [Property(9, Column = "Exception", Type = "String", Access = "field")]
        private string _exception = string.Empty;

        [Property(Column = "BodyLocationCode", Type = "String", Access = "field")]
        private string _bodyLocationCode = string.Empty;

        [Property(10, Column = "ScheduleGUID", Type = "Guid", Access = "field")]
        private Guid _scheduleGuid;

        [Property(11, Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;

        [Property(12, Column = "ScheduledTimeEnd", Type = "DateTime", Access = "field")]
        private DateTime _scheduledTimeEnd;

        /// <summary>
        /// Besides real durations, the values -2, -1, 0 and 1 act as markers that MoreOrLess turns
        /// into fixed labels instead of minutes.
        /// </summary>
        [Property(Column = "ElapsedSeconds", Type = "Int16", Access = "field", NotNull = false)]
        private short _elapsedSeconds;

        [Property(Column = "SplitGUID", Type = "Guid", Access = "field")]
        private Guid? _splitGuid;

        [Property(Column = "WitnessGUID", Type = "Guid", Access = "field")]
        private Guid? _witnessGuid;

        [Property(Column = "PatientGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _patientGuid;

        [Property(Column = "IsStockItem", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _stockItem;

        [Property(Column = "SessionGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _sessionGuid;

        [Property(Column = "IsOfflineResult", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _isOfflineResult;

        /// <summary>
        /// None of the fields from here down are mapped to columns. They are filled only by the two
        /// data constructors, by SetNurseName, by the Interventions setter or by RegisterState.
        /// </summary>
        private bool _isUpdated;
        private string _treatmentType;
        private DateTime _completedTime;
        private string _completionResults;
        private string _vitalSignResults;
        private string _vitalSignResults2;
        private string _vitalSignResults3;
        private string _vitalSignResults4;
        private string _vitalSignResults5;
        private string _vitalSignResults6;

        private string _reasonGiven;
        private decimal _dosesGiven;

        /// <summary>
        /// Keeps a missing dose apart from a dose of zero. _dosesGiven holds the same value with
        /// null turned into 0, and DosesGiven returns this nullable form.
        /// </summary>
        private decimal? _dosesGivenNullable;

        private string _nurseFullName;

        private string _witnessName;
        private decimal _scheduledDosage;

        private string _commonTimeAlias;
        /// <summary>
        /// These three fields cache the results of GetTreatmentResult, GetTask and GetTreatment, so
        /// each lookup runs once per instance while it returns non-null.
        /// </summary>
        private TreatmentResult _treatmentResult;
        private Task _task;
        private Treatment _treatment;
        /// <summary>
        /// Passed to TreatmentResult.GetResult. It only takes effect if it is set before the first
        /// GetTreatmentResult call.
        /// </summary>
        private bool _fromArchive;
        private bool _fromUpload;
        private string _interventions;
        #endregion

        /// <summary>
        /// Leaves every field at its initializer or default. The mapping uses field access, so
        /// state can be filled in after this constructor runs.
        /// </summary>
        protected TreatmentResultInfo()
        {
        }

        #region Factory Methods

        /// <summary>
        /// Always reads the standard column set. The extended task, vital and dose columns are read
        /// only when extendedProperties is true.
        /// </summary>
        internal TreatmentResultInfo(SafeDataReader dr, bool extendedProperties)
            : this(dr, extendedProperties, false)
        {
        }

        /// <summary>
        /// The reader must contain every column read on the chosen path. CommonTimeAlias is the
        /// only column whose absence is tolerated. With basicOnly set, only the identity, schedule,
        /// exception, body location, split, witness and patient columns are read, and everything
        /// else keeps its default.
        /// </summary>
        protected TreatmentResultInfo(SafeDataReader dr, bool extendedProperties, bool basicOnly)
        {
            _guid = dr.GetGuid("GUID");
            _treatmentGuid = dr.GetGuid("TreatmentGUID");
            _scheduledTime = dr.GetDateTime("ScheduledTime");
            _scheduleGuid = dr.GetGuid("ScheduleGUID");
            _administeredTime = dr.GetDateTime("AdministeredTime");
            _scheduledTimeEnd = dr.GetDateTime("ScheduledTimeEnd");

            // When no end time is read, the result is treated as a single point in time: a start
            // of 08:00 with an end equal to DateTime.MinValue gives an end of 08:00.
            if(_scheduledTimeEnd == DateTime.MinValue)
                _scheduledTimeEnd = _scheduledTime; 

            if (dr.FieldExists("CommonTimeAlias"))
                _commonTimeAlias = dr.GetString("CommonTimeAlias");

            _exception = dr.GetString("Exception");
            _bodyLocationCode = dr.GetString("BodyLocationCode");
            _splitGuid = dr.GetGuid("SplitGUID");
            _witnessGuid = dr.GetGuid("WitnessGuid");
            _patientGuid = dr.GetGuid("PatientGUID");

            if (!basicOnly)
            {
                _results = dr.GetString("Results");
                _additionalComments = dr.GetString("AdditionalComments");
                _contactGUID = dr.GetGuid("ContactGUID");
                _scheduledDosage = dr.GetDecimal("ScheduledDosage");
                _witnessName = dr.GetString("WitnessName");

                // The task, vital, reason, dose, nurse and treatment type values are only filled
                // here. Without extendedProperties, GetTreatment passes a null treatment type and
                // CompletedTime stays DateTime.MinValue.
                if (extendedProperties)
                {
                    _completedTime = dr.GetDateTime("TaskCompletedTime");
                    _completionResults = dr.GetString("TaskResults");
                    _vitalSignResults = dr.GetString("VitalResult1");
                    _vitalSignResults2 = dr.GetString("VitalResult2");
                    _vitalSignResults3 = dr.GetString("VitalResult3");
                    _vitalSignResults4 = dr.GetString("VitalResult4");
                    _vitalSignResults5 = dr.GetString("VitalResult5");
                    _vitalSignResults6 = dr.GetString("VitalResult6");
                    _reasonGiven = dr.GetString("Reason");
                    // A NULL Doses column gives DosesGiven null and _dosesGiven 0, while a stored
                    // 2.5 gives 2.5 in both.
                    _dosesGivenNullable = dr.IsDBNull("Doses") ? null : (decimal?)dr.GetDecimal("Doses");
                    _dosesGiven = _dosesGivenNullable ?? 0;
                    _nurseFullName = dr.GetString("NurseFullName");
                    _treatmentType = dr.GetString("treatmentType");
                    _elapsedSeconds = dr.GetInt16("ElapsedSeconds");
                }

                // Drives IsUpdated and the pencil image returned by IsUpdatedLabel.
                _isUpdated = dr.GetBoolean("IsModified");
                _sessionGuid = dr.GetGuid("SessionGUID");
                _isOfflineResult = dr.GetBoolean("IsOfflineResult");
            }
        }

        /// <summary>
        /// Marks the instance as coming from the upload cache. Values that ResultData does not
        /// carry are never set here and stay at their defaults: results, witness name, nurse name,
        /// scheduled dosage, treatment type, completed time, the time alias and the modified flag.
        /// Unlike the reader path, ScheduledTimeEnd gets no fallback to ScheduledTime.
        /// </summary>
        public TreatmentResultInfo(ResultData data)
        {
            _guid = data.GUID;
            _additionalComments = data.AdditionalComments;
            _administeredTime = data.AdministeredTime;
            _bodyLocationCode = data.BodyLocation;
            _contactGUID = data.ContactGuid;
            _dosesGiven = data.Doses ?? 0.0M;
            _dosesGivenNullable = data.Doses;
            _exception = data.Exception;
            _reasonGiven = data.Reason;
            _scheduledTime = data.ScheduledTime;
            _scheduledTimeEnd = data.ScheduledTimeEnd;
            // A missing schedule id becomes Guid.Empty because this field is not nullable.
            _scheduleGuid = data.ScheduleGuid.HasValue ? data.ScheduleGuid.GetValueOrDefault() : Guid.Empty;
            _splitGuid = data.SplitGuid;
            _treatmentGuid = data.TreatmentGuid;
            _completionResults = data.TaskCompletionResults;
            _vitalSignResults = data.Vital1;
            _vitalSignResults2 = data.Vital2;
            _vitalSignResults3 = data.Vital3;
            _vitalSignResults4 = data.Vital4;
            _vitalSignResults5 = data.Vital5;
            _vitalSignResults6 = data.Vital6;
            // A missing elapsed value becomes 0, which MoreOrLess shows as "0 Same".
            _elapsedSeconds = data.ElapsedSeconds ?? 0;
            _witnessGuid = data.WitnessGuid;
            _patientGuid = data.PatientGUID;
            _stockItem = data.IsStockItem;
            _sessionGuid = data.SessionGuid;
            _isOfflineResult = data.IsOfflineResult;
            _fromUpload = true;
        }

        #endregion

        #region Business Methods

        public string Description
        {
            // Formatted with the current culture's short date and time patterns, for example the
            // date followed by "2:30 PM".
            get { return _administeredTime.ToShortDateString() + " " + _administeredTime.ToShortTimeString(); }
        }

        public Guid TreatmentGUID
        {
            get { return _treatmentGuid; }
        }

        public Guid ScheduleGUID
        {
            get { return _scheduleGuid; }
        }

        public DateTime ScheduledTime
        {
            get { return _scheduledTime; }
        }

        /// <summary>
        /// The alias replaces the clock time only when it is non-blank and the current facility has
        /// EnablePtCenteredCare set. Reading this property therefore needs
        /// EnvironmentInfo.CurrentFacility to be available. With the alias "AM", the result is the
        /// short date followed by "AM".
        /// </summary>
        public string ScheduledTimeAsString
        {
            get
            {
                // If common time alias exists and facilities is time blind, then include the alias
                if (!string.IsNullOrWhiteSpace(_commonTimeAlias) && EnvironmentInfo.CurrentFacility.EnablePtCenteredCare)
                {
                    return _scheduledTime.ToShortDateString() + " " + _commonTimeAlias;
                }

                return _scheduledTime.ToShortDateString() + " " + _scheduledTime.ToShortTimeString();
            }
        }

        public virtual DateTime ScheduledTimeEnd
        {
            get { return _scheduledTimeEnd; }
        }

        public DateTime AdministeredTime
        {
            get { return _administeredTime; }
        }

        /// <summary>
        /// Must be set before GetTreatmentResult is first called, because the fetched result is
        /// cached and is not fetched again when the flag changes.
        /// </summary>
        internal bool FromArchive
        {
            get { return _fromArchive; }
            set { _fromArchive = value; }
        }
        /// <summary>
        /// True after the ResultData constructor, or when restored as true by RegisterState. False
        /// on the reader and mapping paths.
        /// </summary>
        public bool FromUploadCache
        {
            get { return _fromUpload; }
        }

        public virtual Guid ContactGUID
        {
            get { return _contactGUID; }
        }

        public virtual string Exception
        {
            get { return _exception; }
        }

        /// <summary>
        /// The base class uses this value as the object's identity, so two instances with the same
        /// GUID share one identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        //ITreatmentResultInfo

        public Guid GUID
        {
            get { return _guid; }
        }

        public Guid? PatientId
        {
            get { return _patientGuid; }
        }

        public DateTime CompletedTime
        {
            get { return _completedTime; }
        }

        public virtual string CompletionResults
        {
            get { return _completionResults; }
        }

        public virtual string VitalSignResults
        {
            get { return _vitalSignResults; }
        }

        public virtual string VitalSignResults2
        {
            get { return _vitalSignResults2; }
        }

        public virtual string VitalSignResults3
        {
            get { return _vitalSignResults3; }
        }

        public virtual string VitalSignResults4
        {
            get { return _vitalSignResults4; }
        }

        public virtual string VitalSignResults5
        {
            get { return _vitalSignResults5; }
        }

        public virtual string VitalSignResults6
        {
            get { return _vitalSignResults6; }
        }

        public virtual string ReasonGiven
        {
            get { return _reasonGiven; }
        }

        public virtual decimal? DosesGiven
        {
            get { return _dosesGivenNullable; }
        }

        public string NurseFullName
        {
            get { return _nurseFullName; }
        }

        /// <summary>
        /// Lets the nurse name be filled in later, once, for the contact this result belongs to. A
        /// null or empty current name counts as unset, so passing null or "" leaves the name still
        /// settable. A mismatched contact, or a second non-empty assignment, throws
        /// ArgumentException.
        /// </summary>
        public void SetNurseName(Guid contactGuid, string nurseFullName)
        {
            if (contactGuid != _contactGUID)
                throw new ArgumentException("Contact GUID does not match result", "contactGuid");

            if (!string.IsNullOrEmpty(_nurseFullName))
                throw new ArgumentException("Nurse Name already set.", "nurseFullName");

            _nurseFullName = nurseFullName;
        }

        public string WitnessName
        {
            get { return _witnessName; }
        }

        public virtual string BodyLocationCode
        {
            get { return _bodyLocationCode; }
        }

        public string AdditionalComments
        {
            get { return _additionalComments; }
        }

        public virtual decimal ScheduledDosage
        {
            get { return _scheduledDosage; }
        }

        public Guid? WitnessGuid
        {
            get { return _witnessGuid; }
        }

        public virtual Guid? SplitGuid
        {
            get { return _splitGuid; }
        }

        /// <summary>
        /// Returns the pencil resource image for modified results and null otherwise, so a bound
        /// grid column shows an icon only on changed rows.
        /// </summary>
        public Image IsUpdatedLabel
        {
            get { return _isUpdated == false ? null : Resources.fa_pencil; }
        }

        public bool IsUpdated
        {
            get { return _isUpdated; }
        }



        public Guid? SessionGuid
        {
            get { return _sessionGuid; }
        }

        public bool? IsOfflineResult
        {
            get { return _isOfflineResult; }
        }

        /// <summary>
        /// Fetches on first call with the current FromArchive value. If GetResult returns null, the
        /// ?? operator makes every later call fetch again.
        /// </summary>
        public TreatmentResult GetTreatmentResult()
        {
            return _treatmentResult ?? (_treatmentResult = TreatmentResult.GetResult(_guid, false, fromArchive: FromArchive));
        }

        /// <summary>
        /// Looked up by this result's own GUID, and cached the same way as GetTreatmentResult.
        /// </summary>
        public Task GetTask()
        {
            return _task ?? (_task = Task.GetTreatmentesultTask(_guid));
        }

        public Treatment GetTreatment()
        {
            // Relies on _treatmentType, which only the extended reader path or RegisterState sets.
            return _treatment ?? (_treatment = Treatment.GetByType(TreatmentGUID, _treatmentType));
        }

        /// <summary>
        /// Turns _elapsedSeconds into a label. The value -2 gives an empty string, -1 gives "-
        /// Less", 1 gives "+ More" and 0 gives "0 Same". Any other value is divided by 60 as an
        /// integer: 300 gives "5 minutes", 90 gives "1 minutes", 45 gives "0 minutes" and -120
        /// gives "-2 minutes".
        /// </summary>
        public string MoreOrLess
        {
            get
            {
                return _elapsedSeconds == -2
                    ? ""
                    : _elapsedSeconds == -1
                        ? "- Less"
                        : _elapsedSeconds == 1
                            ? "+ More"
                            : _elapsedSeconds == 0
                                ? "0 Same"
                                : String.Format("{0} minutes", _elapsedSeconds / 60);
            }
        }

        #endregion

        /// <summary>
        /// No constructor loads this value. It stays null until a caller sets it, and RegisterState
        /// carries it across.
        /// </summary>
        public string Interventions
        {
            get { return _interventions; }
            set { _interventions = value; }
        }

        public TreatmentResultInfo @this
        {
            get { return this; }
        }

        #region Mobile Object Methods

        /// <summary>
        /// One method serves both directions: getState selects whether each field is written to or
        /// read from info. The keys must match on both sides, and a newly added field is only
        /// carried if a line is added here. The base state is handled first.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            GetOrSet(info, "_results", ref _results, getState);
            GetOrSet(info, "_additionalComments", ref _additionalComments, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_bodyLocationCode", ref _bodyLocationCode, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_scheduledTimeEnd", ref _scheduledTimeEnd, getState);
            GetOrSet(info, "_elapsedSeconds", ref _elapsedSeconds, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_witnessGuid", ref _witnessGuid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_stockItem", ref _stockItem, getState);
            GetOrSet(info, "_isUpdated", ref _isUpdated, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_completedTime", ref _completedTime, getState);
            GetOrSet(info, "_completionResults", ref _completionResults, getState);
            GetOrSet(info, "_vitalSignResults", ref _vitalSignResults, getState);
            GetOrSet(info, "_vitalSignResults2", ref _vitalSignResults2, getState);
            GetOrSet(info, "_vitalSignResults3", ref _vitalSignResults3, getState);
            GetOrSet(info, "_vitalSignResults4", ref _vitalSignResults4, getState);
            GetOrSet(info, "_vitalSignResults5", ref _vitalSignResults5, getState);
            GetOrSet(info, "_vitalSignResults6", ref _vitalSignResults6, getState);
            GetOrSet(info, "_reasonGiven", ref _reasonGiven, getState);
            GetOrSet(info, "_dosesGiven", ref _dosesGiven, getState);
            GetOrSet(info, "_dosesGivenNullable", ref _dosesGivenNullable, getState);
            GetOrSet(info, "_nurseFullName", ref _nurseFullName, getState);
            GetOrSet(info, "_witnessName", ref _witnessName, getState);
            GetOrSet(info, "_scheduledDosage", ref _scheduledDosage, getState);
            GetOrSet(info, "_commonTimeAlias", ref _commonTimeAlias, getState);
            GetOrSet(info, "_fromUpload", ref _fromUpload, getState);
            GetOrSet(info, "_fromArchive", ref _fromArchive, getState);
            GetOrSet(info, "_interventions", ref _interventions, getState);

            // The lazily fetched objects travel too, so a restored copy does not repeat the
            // lookups that were already made.
            GetOrSet(info, "_treatmentResult", ref _treatmentResult, getState);
            GetOrSet(info, "_task", ref _task, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);

            GetOrSet(info, "_sessionGuid", ref _sessionGuid, getState);
            GetOrSet(info, "_isOfflineResult", ref _isOfflineResult, getState);
        }
        #endregion
    }

    /// <summary>
    /// A lightweight variant whose reader constructor reads only the basic columns.
    /// VitalSignResults throws instead of returning null, while the other unread properties
    /// silently return their defaults.
    /// </summary>
    [Serializable]
    public class BasicTreatmentResultInfo : TreatmentResultInfo
    {
        private BasicTreatmentResultInfo()
        {
        }

        /// <summary>
        /// Passes basicOnly as true, so extendedProperties has no effect and only the identity and
        /// schedule columns are required.
        /// </summary>
        internal BasicTreatmentResultInfo(SafeDataReader dr) : base(dr, false, true)
        {
        }

        /// <summary>
        /// Copies all ResultData values, including the vitals, but VitalSignResults still throws on
        /// this type.
        /// </summary>
        internal BasicTreatmentResultInfo(ResultData data)
            : base(data)
        {
        }

        /// <summary>
        /// Always throws NotSupportedException. The message names the property so the caller can
        /// see which value was not populated.
        /// </summary>
        private void ThrowException(string propertyName)
        {
            throw new NotSupportedException("Property '" + propertyName + "' not populated for BasicTreatmentResultInfo");
        }

        public override string VitalSignResults
        {
            get
            {
                ThrowException("VitalSignResults");
                return null;
            }
        }
    }
}
