/*
 * Read-only record of one patient intake or output event: time, event type, route, intake type,
 * output type, amount, volume, caregiver and note. It can be filled from a database row, from a
 * cached bowel result, or from a cached upload item, so events held in the upload cache can be
 * shown in the same form as stored ones. Both bowel-result paths set the event type to BM, use the
 * size code as the amount and leave volume and the route and type fields null. The @this property
 * returns the instance itself for IThisBindable.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class PatientIntakeOutputInfo : DortaRex.GalsaNex.Core.ReadOnlyBase<PatientIntakeOutputInfo>, IThisBindable<PatientIntakeOutputInfo>
    {
        private Guid _id;
        private DateTime _eventDateTime;
        private IntakeOutputType? _eventType;
        private IntakeRoute? _intakeRoute;
        private IntakeType? _intakeType;
        private OutputType? _outputType;
        /// <summary>
        /// Amount and volume are kept as text: as read from the database, as the consumed percent
        /// and the volume in mL turned into strings for cached intake data, and as the size code
        /// for bowel results.
        /// </summary>
        private string _amount;
        private string _volume;
        private string _caregiver;
        private string _note;

        private PatientIntakeOutputInfo() { /* require use of factory methods */ }
        /// <summary>
        /// The caregiver here is the user's initials, while the ICachedItem constructor looks up
        /// the full name for the same kind of bowel data.
        /// </summary>
        public PatientIntakeOutputInfo(DortaRex.GalsaNex.Objects.Offline.UploadCache.PatientBowelResultData bowelResult)
        {
            this._id = bowelResult.Id;
            this._eventDateTime = bowelResult.EventDateTime;
            this._eventType = IntakeOutputType.BM;
            this._intakeRoute = null;
            this._intakeType = null;
            this._outputType = null;
            this._amount = bowelResult.SizeCode;
            this._volume = null;
            this._caregiver = bowelResult.UserInitials;
            this._note = bowelResult.Note;
        }

        public PatientIntakeOutputInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _eventDateTime = dr.GetDateTime("EventDateTime");
            // Each enum column goes through the TryParse extension to fill its nullable field.
            _eventType = dr.GetString("EventType").TryParse<IntakeOutputType>();
            _intakeRoute = dr.GetString("IntakeRoute").TryParse<IntakeRoute>();
            _intakeType = dr.GetString("IntakeType").TryParse<IntakeType>();
            _outputType = dr.GetString("OutputType").TryParse<OutputType>();
            _amount = dr.GetString("Amount");
            _volume = dr.GetString("Volume");
            // The caregiver is the first and last name joined by one space.
            _caregiver = dr.GetString("CaregiverFirstName") + " " + dr.GetString("CaregiverLastName");
            _note = dr.GetString("Note");
        }

        /// <summary>
        /// Handles two cached item kinds; any other item leaves every field at its default, such as
        /// Guid.Empty and DateTime.MinValue.
        /// </summary>
        public PatientIntakeOutputInfo(Core.Offline.UploadCache.ICachedItem item)
        {
            if (item is Offline.UploadCache.PatientIntakeOutputData ioData)
            {
                _id = ioData.Id;
                _eventDateTime = ioData.EventDateTime;
                _eventType = ioData.EventType;
                _intakeRoute = ioData.IntakeRoute;
                _intakeType = ioData.IntakeType;
                _outputType = ioData.OutputType;
                // A null percent or volume stays null through the ?. operator instead of becoming
                // text.
                _amount = ioData.ConsumedPct?.ToString();
                _volume = ioData.VolumeInML?.ToString();
                _caregiver = ioData.CaregiverFullName;
                _note = ioData.Note;
            }
            else if (item is Offline.UploadCache.PatientBowelResultData bowelResult)
            {
                _id = bowelResult.Id;
                _eventDateTime = bowelResult.EventDateTime;
                _eventType = IntakeOutputType.BM;
                _amount = bowelResult.SizeCode;
                _note = bowelResult.Note;
                // Fetches the full name by user id through UserInfo_Name.Get; route, intake type,
                // output type and volume are never assigned in this branch and stay null.
                _caregiver = ReadOnly.UserInfo_Name.Get(bowelResult.UserId).FullName;
            }
        }

        public PatientIntakeOutputInfo @this => this;
        public Guid Id => _id;
        public DateTime EventDateTime => _eventDateTime;
        public IntakeOutputType? EventType => _eventType;
        public IntakeRoute? IntakeRoute => _intakeRoute;
        public IntakeType? IntakeType => _intakeType;
        public OutputType? OutputType => _outputType;
        public string Amount => _amount;
        public string Volume => _volume;
        public string Caregiver => _caregiver;
        public string Note => _note;

        protected override object GetIdValue() { return _id; }

        /// <summary>
        /// Every field is registered, so the nullable enums and the text fields survive a round
        /// trip.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_eventDateTime", ref _eventDateTime, getState);
            GetOrSet(info, "_eventType", ref _eventType, getState);
            GetOrSet(info, "_intakeRoute", ref _intakeRoute, getState);
            GetOrSet(info, "_intakeType", ref _intakeType, getState);
            GetOrSet(info, "_outputType", ref _outputType, getState);
            GetOrSet(info, "_amount", ref _amount, getState);
            GetOrSet(info, "_volume", ref _volume, getState);
            GetOrSet(info, "_caregiver", ref _caregiver, getState);
            GetOrSet(info, "_note", ref _note, getState);
        }
    }
}
