/*
 * Read-only view of one wound record joined with resident, treatment and latest observation and
 * assessment data. The reader constructor parses the enum columns with explicit defaults. It also
 * precomputes display strings (full location, care providers, resident label and description), so
 * they are stored and serialized through RegisterState rather than rebuilt later. GetIdValue
 * reports the wound Id as identity, and the @this property returns the instance itself for
 * IThisBindable.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Data;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientWoundInfo : ReadOnlyBase<PatientWoundInfo>, ReadOnly.Base.IThisBindable<PatientWoundInfo>
    {
        private Guid _id;
        private Guid _patientId;
        private Guid? _treatmentId;
        private Business.Enums.WoundStatus _status;
        private Business.Enums.WoundType _type;
        private DateTime _aquiredDateTime;
        private string _locationGeneral;
        private string _locationDetail;
        private string _locationArea;
        /// <summary>
        /// Cached join of the area, general and detail locations, computed only at construction
        /// time.
        /// </summary>
        private string _fullLocation;
        private string _description;
        private string _careProviders;
        private string _residentName;
        private DateTime? _lastObservation;
        private Business.Enums.WoundObservationCode _lastObservationResult;
        private DateTime? _lastAssessment;
        private DateTime? _nextAssessment;

        private PatientWoundInfo() { }

        public PatientWoundInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _patientId = dr.GetGuid("PatientId");
            _locationGeneral = dr.GetString("LocationGeneral");
            _locationDetail = dr.GetString("LocationDetail");
            _locationArea = dr.GetString("LocationArea");
            // This reads the properties backed by the three fields assigned just above, so those
            // assignments must stay first. Blank parts are dropped before joining: area "Left",
            // general "Leg" and a blank detail give "Left - Leg". All parts blank gives an empty
            // string.
            _fullLocation = string.Join(" - ", new[] { LocationArea, LocationGeneral, LocationDetail }.Where(x => !string.IsNullOrWhiteSpace(x)));
            // Each enum column goes through the TryParse extension with a default passed in: New
            // for status, ArterialUlcer for type, and Undefined for the last observation result.
            _status = dr.GetString("Status").TryParse<Business.Enums.WoundStatus>(Business.Enums.WoundStatus.New);
            _type = dr.GetString("Type").TryParse<Business.Enums.WoundType>(Business.Enums.WoundType.ArterialUlcer);
            _aquiredDateTime = dr.GetDateTime("AquiredDateTime");
            _careProviders = GetCareProvider(dr);
            _residentName = GetResidentName(dr);
            // A DB null treatment becomes null rather than Guid.Empty, so wounds without a
            // treatment stay distinguishable.
            _treatmentId = dr.IsDBNull("TreatmentId") ? (Guid?)null : dr.GetGuid("TreatmentId");
            // GetDateTimeOrNull keeps missing observation and assessment times as null rather than
            // a default date.
            _lastObservation = dr.GetDateTimeOrNull("LastObservationTime");
            _lastObservationResult = dr.GetString("LastObservationResult").TryParse<Business.Enums.WoundObservationCode>(Business.Enums.WoundObservationCode.Undefined);
            _lastAssessment = dr.GetDateTimeOrNull("LastAssessmentTime");
            _nextAssessment = dr.GetDateTimeOrNull("NextAssessmentTime");
            // Must run after _type and _fullLocation are set, because it joins the type's
            // Description() text and the full location with " : ".
            _description = Type.Description() + " : " + FullLocation;
        }

        /// <summary>
        /// Builds the care provider label from two flag columns. Both set gives "Facility, Home
        /// Health/Outside Agency", one set gives just that label, and neither gives an empty
        /// string.
        /// </summary>
        private string GetCareProvider(SafeDataReader dr)
        {
            var careProviders = new List<string>();
            if (dr.GetBoolean("IsCareByFacility")) { careProviders.Add("Facility"); }
            if (dr.GetBoolean("IsCareByOutsideAgency")) { careProviders.Add("Home Health/Outside Agency"); }
            return string.Join(", ", careProviders);
        }

        /// <summary>
        /// Formats the resident as "LName, FName: RM Room" from those three columns, concatenating
        /// the parts as read.
        /// </summary>
        private string GetResidentName(SafeDataReader dr)
        {
            return dr.GetString("LName") + ", " + dr.GetString("FName") + ": RM " + dr.GetString("Room");
        }

        public Guid Id
        {
            get { return _id; }
        }

        public Guid PatientId
        {
            get { return _patientId; }
        }

        public Guid? TreatmentId
        {
            get { return _treatmentId; }
        }

        public Business.Enums.WoundStatus Status
        {
            get { return _status; }
        }

        public Business.Enums.WoundType Type
        {
            get { return _type; }
        }

        public DateTime AquiredDateTime
        {
            get { return _aquiredDateTime; }
        }

        public string LocationGeneral
        {
            get { return _locationGeneral; }
        }

        public string LocationDetail
        {
            get { return _locationDetail; }
        }

        public string LocationArea
        {
            get { return _locationArea; }
        }

        public string FullLocation
        {
            get { return _fullLocation; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string CareProviders
        {
            get { return _careProviders; }
        }

        public string ResidentName
        {
            get { return _residentName; }
        }

        public DateTime? LastObservation
        {
            get { return _lastObservation; }
        }

        public Business.Enums.WoundObservationCode LastObservationResult
        {
            get { return _lastObservationResult; }
        }

        public DateTime? LastAssessment
        {
            get { return _lastAssessment; }
        }

        public DateTime? NextAssessment
        {
            get { return _nextAssessment; }
        }

        /// <summary>
        /// Identity is the wound Id, not the patient, so one patient's several wounds stay
        /// distinct.
        /// </summary>
        protected override object GetIdValue()
        {
            return this.Id;
        }

        #region [ Implementation Details ]

        #region [ IMobileObject ]

        /// <summary>
        /// Also registers the derived strings (_fullLocation, _description, _careProviders,
        /// _residentName), since they are built only in the reader constructor.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_treatmentId", ref _treatmentId, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_aquiredDateTime", ref _aquiredDateTime, getState);
            GetOrSet(info, "_locationGeneral", ref _locationGeneral, getState);
            GetOrSet(info, "_locationDetail", ref _locationDetail, getState);
            GetOrSet(info, "_locationArea", ref _locationArea, getState);
            GetOrSet(info, "_fullLocation", ref _fullLocation, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_careProviders", ref _careProviders, getState);
            GetOrSet(info, "_residentName", ref _residentName, getState);
            GetOrSet(info, "_lastObservation", ref _lastObservation, getState);
            GetOrSet(info, "_lastObservationResult", ref _lastObservationResult, getState);
            GetOrSet(info, "_lastAssessment", ref _lastAssessment, getState);
            GetOrSet(info, "_nextAssessment", ref _nextAssessment, getState);            
        }

        #endregion [ IMobileObject ] 
        #endregion [ Implementation Details ]

        #region IThisBindable<PatientWoundInfo> Members

        /// <summary>
        /// Returns the instance itself, satisfying IThisBindable without a copy.
        /// </summary>
        public PatientWoundInfo @this
        {
            get { return this; }
        }

        #endregion
    }
}
