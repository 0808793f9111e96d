/*
 * One entry of a patient's care history, with scheduled and administered times, caregiver,
 * comments and observation details. It is built either from a cached treatment result or from a
 * database row. Database rows branch on IsObservation: observation rows build Comments from the
 * observation code and notes, while other rows read Comments straight from the column. Items built
 * from the cache set no name, caregiver, observation notes or code. Name and Caregiver are the
 * only settable properties. RegisterState carries every field, and GetIdValue uses _id as
 * identity.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class CareHistoryItem : ReadOnlyBase<CareHistoryItem>
    {
        #region Constructors

        private CareHistoryItem() : base() { }
        /// <summary>
        /// Name, caregiver and the observation fields stay at their defaults here, and
        /// _isObservation is always false.
        /// </summary>
        internal CareHistoryItem(Offline.UploadCache.ResultData treatmentResult) : this()
        {
            _id = treatmentResult.GUID;
            _comments = treatmentResult.AdditionalComments;
            _scheduled = treatmentResult.ScheduledTime;
            _administered = treatmentResult.AdministeredTime;
            _exception = treatmentResult.Exception;
            _isObservation = false;
        }

        internal CareHistoryItem(SafeDataReader dr) : base()
        {
            _id = dr.GetGuid("Id");
            _name = dr.GetString("Name");
            // Scheduled is read as nullable, while Administered is read as a required DateTime.
            _scheduled = dr.GetDateTimeOrNull("Scheduled");
            _administered = dr.GetDateTime("Administered");
            _exception = dr.GetString("Exception");
            // First and last name are joined with one space, e.g. "Ann" and "Lee" give "Ann Lee".
            _caregiver = dr.GetString("CaregiverFName") + " " + dr.GetString("CaregiverLName");
            _isObservation = dr.GetBoolean("IsObservation");
            if (_isObservation)
            {
                _observationNotes = dr.GetString("ObservationNotes");
                // The code column is parsed into WoundObservationCode, with Undefined passed to
                // TryParse as the fallback.
                _observationCode = dr.GetString("ObservationCode").TryParse(WoundObservationCode.Undefined);
                // Comments become the code's Description() text, plus " - " and the notes when the
                // notes are not blank, e.g. description "Red" and notes "healing" give "Red -
                // healing", while whitespace-only notes give just "Red".
                _comments = $"{ObservationCode.Description()}{(string.IsNullOrWhiteSpace(ObservationNotes) ? string.Empty : $" - {ObservationNotes}")}";
            }
            else
            {
                // Non-observation rows leave _observationNotes and _observationCode at their
                // defaults.
                _comments = dr.GetString("Comments");
            }
        }
        #endregion

        #region Attributes

        private Guid _id;
        private string _name;
        private DateTime? _scheduled;
        private DateTime _administered;
        private string _caregiver;
        private string _comments;
        private bool _isObservation;
        private string _observationNotes;
        private string _exception;
        private WoundObservationCode _observationCode;

        #endregion

        #region Properties

        public Guid Id
        {
            get { return _id; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public DateTime? Scheduled
        {
            get { return _scheduled; }
        }

        public DateTime Administered
        {
            get { return _administered; }
        }

        public string Caregiver
        {
            get { return _caregiver; }
            set { _caregiver = value; }
        }

        public string Comments
        {
            get { return _comments; }
        }

        public bool IsObservation
        {
            get { return _isObservation; }
        }
        public string ObservationNotes
        {
            get { return _observationNotes; }
        }

        public string Exception
        {
            get { return _exception; }
        }

        public WoundObservationCode ObservationCode
        {
            get { return _observationCode; }
        }
        #endregion

        #region Mobile Framework

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// The field names passed by nameof are the serialization keys, so renaming a field changes
        /// its key.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_id), ref _id, getState);
            GetOrSet(info, nameof(_name), ref _name, getState);
            GetOrSet(info, nameof(_scheduled), ref _scheduled, getState);
            GetOrSet(info, nameof(_administered), ref _administered, getState);
            GetOrSet(info, nameof(_caregiver), ref _caregiver, getState);
            GetOrSet(info, nameof(_comments), ref _comments, getState);
            GetOrSet(info, nameof(_isObservation), ref _isObservation, getState);
            GetOrSet(info, nameof(_observationNotes), ref _observationNotes, getState);
            GetOrSet(info, nameof(_exception), ref _exception, getState);
            GetOrSet(info, nameof(_observationCode), ref _observationCode, getState);
        }

        #endregion
    }
}
