/*
 * Represents one stock item treatment result row, which StockResultList fills from a data reader
 * in one of two modes: a basic mode that reads only four columns, or a full mode that reads every
 * column. Values are set only in the constructor and are read-only afterwards. Several extra
 * properties reshape values for a data grid, such as blank doses or completion times, a caregiver
 * name and a joined vitals text. GetTreatmentResult, GetTask and GetTreatment load related
 * business objects on first use and cache them in fields. RegisterState carries those caches along
 * with every row value.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Represents a stock item treatment result.
    /// </summary>
    [Serializable()]
    public class StockResultInfo : ReadOnlyBase<StockResultInfo>, ITreatmentResultInfo
    {
        #region Private Fields

        /// <summary>
        /// Cache for GetTreatmentResult; null until that method first loads it.
        /// </summary>
        private Business.TreatmentResult _treatmentResult;
        /// <summary>
        /// Cache for GetTask; null until that method first loads it.
        /// </summary>
        private Task _task;
        /// <summary>
        /// Cache for GetTreatment; null until that method first loads it.
        /// </summary>
        private Treatment _treatment;
        /// <summary>
        /// Set by StockResultList when the row came from a table whose name contains "archive", and
        /// passed on when the treatment result is loaded.
        /// </summary>
        private bool _fromArchive = false;
        private string _exception;

        private Guid _gUID;

        private Guid _treatmentGUID;
        /// <summary>
        /// Not read from the data reader, so it stays DateTime.MinValue unless it is restored by
        /// RegisterState.
        /// </summary>
        private DateTime _scheduledTime = DateTime.MinValue;

        private Guid? _splitGuid;

        private Guid? _witnessGuid;

        private string _description;

        private DateTime _administeredTime;

        private string _reason;

        private decimal _doses;

        private string _resultTypeCode;

        private string _additionalComments;

        private string _bodyLocationCode;

        private bool _isModified;

        private Guid _contactGUID;

        private string _lastName;

        private string _firstName;

        private string _treatmentType;

        private string _vital1;

        private string _vital2;

        private string _vital3;

        private string _vital4;

        private string _vital5;

        private string _vital6;

        private string _vitalSignResults;

        private string _vitalSignResults2;

        private string _vitalSignResults3;

        private string _vitalSignResults4;

        private string _vitalSignResults5;

        private string _vitalSignResults6;

        private DateTime _completedTime;

        private string _completionResults;
        #endregion

        #region Factory Methods
        private StockResultInfo()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// Reads one row of the stock result query. When getOnlyBasicData is true, only GUID,
        /// TreatmentGUID, AdministeredTime and BodyLocationCode are read. Every other field then
        /// keeps its default: null strings, null or empty guids, DateTime.MinValue and zero doses.
        /// </summary>
        internal StockResultInfo(SafeDataReader dr, bool getOnlyBasicData)
        {
            GUID = dr.GetGuid("GUID");
            TreatmentGUID = dr.GetGuid("TreatmentGUID");
            AdministeredTime = dr.GetDateTime("AdministeredTime");
            BodyLocationCode = dr.GetString("BodyLocationCode");
            // In basic mode the constructor returns here, before reading any of the remaining
            // columns.
            if (getOnlyBasicData)
                return;

            // From here on every column of the full query is read, and the names must match the
            // full query text in the resources.
            SplitGuid = dr.GetGuid("SplitGUID");

            TreatmentType = dr.GetString("TreatmentType");
            WitnessGuid = dr.GetGuid("WitnessGUID");
            Description = dr.GetString("Description");
            AdditionalComments = dr.GetString("AdditionalComments");

            ContactGUID = dr.GetGuid("ContactGUID");
            CompletedTime = dr.GetDateTime("CompletedTime");
            CompletionResults = dr.GetString("CompletionResults");
            Reason = dr.GetString("Reason");
            Doses = dr.GetDecimal("Doses");
            ResultTypeCode = dr.GetString("ResultTypeCode");

            LastName = dr.GetString("LastName");
            FirstName = dr.GetString("FirstName");
            IsModified = dr.GetBoolean("IsModified");
            Vital1 = dr.GetString("Vital1");
            Vital2 = dr.GetString("Vital2");
            Vital3 = dr.GetString("Vital3");
            Vital4 = dr.GetString("Vital4");
            Vital5 = dr.GetString("Vital5");
            Vital6 = dr.GetString("Vital6");
            // In the query the result columns are named VitalResult1 to VitalResult6, but here
            // they are stored in VitalSignResults through VitalSignResults6.
            VitalSignResults = dr.GetString("VitalResult1");
            VitalSignResults2 = dr.GetString("VitalResult2");
            VitalSignResults3 = dr.GetString("VitalResult3");
            VitalSignResults4 = dr.GetString("VitalResult4");
            VitalSignResults5 = dr.GetString("VitalResult5");
            VitalSignResults6 = dr.GetString("VitalResult6");

            Exception = dr.GetString("Exception");
        }

        #endregion

        #region Properties
        public string Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }
        public Guid GUID
        {
            get { return _gUID; }
            private set { _gUID = value; }
        }
        public Guid TreatmentGUID
        {
            get { return _treatmentGUID; }
            private set { _treatmentGUID = value; }
        }
        public Guid? SplitGuid {
            get { return _splitGuid; }
            private set { _splitGuid = value; }
        }
        public Guid? WitnessGuid
        {
            get { return _witnessGuid; }
            private set { _witnessGuid = value; }
        }
        public string Description
        {
            get { return _description; }
            private set { _description = value; }
        }
        public DateTime AdministeredTime
        {
            get { return _administeredTime; }
            private set { _administeredTime = value; }
        }
        public string Reason
        {
            get { return _reason; }
            private set { _reason = value; }
        }
        public decimal Doses
        {
            get { return _doses; }
            private set { _doses = value; }
        }
        public string ResultTypeCode
        {
            get { return _resultTypeCode; }
            private set { _resultTypeCode = value; }
        }
        public string AdditionalComments
        {
            get { return _additionalComments; }
            private set { _additionalComments = value; }
        }
        public string BodyLocationCode
        {
            get { return _bodyLocationCode; }
            private set { _bodyLocationCode = value; }
        }
        public bool IsModified
        {
            get { return _isModified; }
            private set { _isModified = value; }
        }
        public Guid ContactGUID
        {
            get { return _contactGUID; }
            private set { _contactGUID = value; }
        }
        public string LastName
        {
            get { return _lastName; }
            private set { _lastName = value; }
        }
        public string FirstName
        {
            get { return _firstName; }
            private set { _firstName = value; }
        }
        public string TreatmentType
        {
            get { return _treatmentType; }
            private set { _treatmentType = value; }
        }
        public string Vital1
        {
            get { return _vital1; }
            private set { _vital1 = value; }
        }
        public string Vital2
        {
            get { return _vital2; }
            private set { _vital2 = value; }
        }
        public string Vital3
        {
            get { return _vital3; }
            private set { _vital3 = value; }
        }
        public string Vital4
        {
            get { return _vital4; }
            private set { _vital4 = value; }
        }
        public string Vital5
        {
            get { return _vital5; }
            private set { _vital5 = value; }
        }
        public string Vital6
        {
            get { return _vital6; }
            private set { _vital6 = value; }
        }
        public string VitalSignResults
        {
            get { return _vitalSignResults; }
            private set { _vitalSignResults = value; }
        }
        public string VitalSignResults2
        {
            get { return _vitalSignResults2; }
            private set { _vitalSignResults2 = value; }
        }
        public string VitalSignResults3
        {
            get { return _vitalSignResults3; }
            private set { _vitalSignResults3 = value; }
        }
        public string VitalSignResults4
        {
            get { return _vitalSignResults4; }
            private set { _vitalSignResults4 = value; }
        }
        public string VitalSignResults5
        {
            get { return _vitalSignResults5; }
            private set { _vitalSignResults5 = value; }
        }
        public string VitalSignResults6
        {
            get { return _vitalSignResults6; }
            private set { _vitalSignResults6 = value; }
        }
        public DateTime CompletedTime
        {
            get { return _completedTime; }
            private set { _completedTime = value; }
        }
        public string CompletionResults
        {
            get { return _completionResults; }
            private set { _completionResults = value; }
        }
        public DateTime ScheduledTime
        {
            get { return _scheduledTime; }
        }
        /// <summary>
        /// Gets the modified indicator image.
        /// </summary>
        public Image IsModifiedImage
        {
            // Returns no image for unmodified rows, so the grid cell stays blank, and the pencil
            // icon for modified ones.
            get {
                if (!IsModified)
                    return null;
                return Properties.Resources.fa_pencil;
            }
        }
        /// <summary>
        /// Internal, so only this assembly can set it; StockResultList sets it right after building
        /// each item.
        /// </summary>
        internal bool FromArchive {
            get { return _fromArchive; }
            set { _fromArchive = value; }
        }
        /// <summary>
        /// gets the combined caregiver name
        /// </summary>
        public String CaregiverName
        {
            // String.Concat treats null as empty, so in basic mode, where neither name is loaded,
            // the result is just ", ".
            get {
                return String.Concat(LastName, ", ", FirstName);
            }
        }
        /// <summary>
        /// hack because we NEED a NULLABLE type for the data grid or else we get a stupid formatting exception
        /// </summary>
        public decimal? DosesDisplay
        {
            // Zero doses become null so the grid shows an empty cell: 2.5 stays 2.5, while 0
            // becomes null.
            get
            {
                if (Doses != 0.0M)
                    return Doses;
                else
                    return null;
            }
        }
        /// <summary>
        /// hack because we NEED a NULLABLE type for the data grid or else we get a stupid formatting exception
        /// </summary>
        public DateTime? CompletedTimeDisplay
        {
            // Any completion year of 1900 or earlier counts as not completed and becomes null.
            // This includes DateTime.MinValue, the value left in basic mode.
            get
            {
                if (CompletedTime.Year > 1900)
                    return CompletedTime;
                else
                    return null;
            }
        }
        /// <summary>
        /// Pairs each vital name with the result of the same number and joins the pairs with ", ".
        /// Pairs whose name is null or whitespace are skipped, but a blank result is kept. For
        /// example, Vital1 "BP" with "120/80", an empty Vital2, and Vital3 "Pulse" with "72" give
        /// "BP=120/80, Pulse=72". When no names are set, the result is an empty string.
        /// </summary>
        public String VitalsDisplay
        {
            get
            {
                List<string> vitals = new List<string>();
                // The two arrays must stay in the same order because the loop matches them by
                // index.
                string[] vitalsList = { Vital1, Vital2, Vital3, Vital4, Vital5, Vital6 };
                string[] resultsList = { VitalSignResults, VitalSignResults2, VitalSignResults3, VitalSignResults4, VitalSignResults5, VitalSignResults6 };
                for (int x = 0; x < vitalsList.Length; x++)
                {
                    if (!string.IsNullOrWhiteSpace(vitalsList[x]))
                        vitals.Add(String.Format("{0}={1}", vitalsList[x], resultsList[x]));
                }
                return String.Join(", ", vitals.ToArray());
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Uses the result GUID as this object's identity value.
        /// </summary>
        protected override object GetIdValue()
        {
            return this.GUID;
        }

        #endregion

        /// <summary>
        /// Loads the treatment result on the first call and returns the cached object after that;
        /// FromArchive is passed as the last argument to the loader. If the loader returns null,
        /// the cache stays empty and the next call tries again.
        /// </summary>
        public Business.TreatmentResult GetTreatmentResult()
        {
            if (_treatmentResult == null)
                _treatmentResult = Business.TreatmentResult.GetResult(GUID, false, FromArchive);
            return _treatmentResult;
        }

        /// <summary>
        /// Same caching pattern as GetTreatmentResult, looking up the task by this result's GUID.
        /// </summary>
        public Business.Task GetTask()
        {
            if (_task == null)
                _task = Task.GetTreatmentesultTask(GUID);
            return _task;
        }
        /// <summary>
        /// Same caching pattern, keyed by TreatmentGUID and TreatmentType. TreatmentType is only
        /// read in full mode, so for rows built in basic mode it is null here.
        /// </summary>
        public Business.Treatment GetTreatment()
        {
            if (_treatment == null)
                _treatment = Business.Treatment.GetByType(TreatmentGUID, TreatmentType);
            return _treatment;
        }
        /// <summary>
        /// Carries every field, including the three caches and the FromArchive flag, so related
        /// objects that were already loaded come back with a restored copy.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_treatmentResult", ref _treatmentResult, getState);
            this.GetOrSet(info, "_task", ref _task, getState);
            this.GetOrSet(info, "_treatment", ref _treatment, getState);
            this.GetOrSet(info, "_fromArchive", ref _fromArchive, getState);
            this.GetOrSet(info, "_exception", ref _exception, getState);
            this.GetOrSet(info, "_gUID", ref _gUID, getState);
            this.GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            this.GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            this.GetOrSet(info, "_witnessGuid", ref _witnessGuid, getState);
            this.GetOrSet(info, "_description", ref _description, getState);
            this.GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            this.GetOrSet(info, "_reason", ref _reason, getState);
            this.GetOrSet(info, "_doses", ref _doses, getState);
            this.GetOrSet(info, "_resultTypeCode", ref _resultTypeCode, getState);
            this.GetOrSet(info, "_additionalComments", ref _additionalComments, getState);
            this.GetOrSet(info, "_bodyLocationCode", ref _bodyLocationCode, getState);
            this.GetOrSet(info, "_isModified", ref _isModified, getState);
            this.GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            this.GetOrSet(info, "_lastName", ref _lastName, getState);
            this.GetOrSet(info, "_firstName", ref _firstName, getState);
            this.GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            this.GetOrSet(info, "_vital1", ref _vital1, getState);
            this.GetOrSet(info, "_vital2", ref _vital2, getState);
            this.GetOrSet(info, "_vital3", ref _vital3, getState);
            this.GetOrSet(info, "_vital4", ref _vital4, getState);
            this.GetOrSet(info, "_vital5", ref _vital5, getState);
            this.GetOrSet(info, "_vital6", ref _vital6, getState);
            this.GetOrSet(info, "_vitalSignResults", ref _vitalSignResults, getState);
            this.GetOrSet(info, "_vitalSignResults2", ref _vitalSignResults2, getState);
            this.GetOrSet(info, "_vitalSignResults3", ref _vitalSignResults3, getState);
            this.GetOrSet(info, "_vitalSignResults4", ref _vitalSignResults4, getState);
            this.GetOrSet(info, "_vitalSignResults5", ref _vitalSignResults5, getState);
            this.GetOrSet(info, "_vitalSignResults6", ref _vitalSignResults6, getState);
            this.GetOrSet(info, "_completedTime", ref _completedTime, getState);
            this.GetOrSet(info, "_completionResults", ref _completionResults, getState);
            this.GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
        }
    }
}
