/*
 * Represents one entry of a patient's bowel health log, either a bowel movement or a medication
 * given. It is built from a database reader row, from an offline cached record or from a business
 * result. ActivityCode and Details turn the stored codes into display text, and IsMed picks the
 * medication or the movement form. RegisterState lists every field for mobile serialization, and
 * GetIdValue makes the record GUID its identity.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Security;
using static DortaRex.GalsaNex.Objects.Business.BowelMovement;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientBowelHealthInfo : ReadOnlyBase<PatientBowelHealthInfo>
    {
        private Guid _id;
        /// <summary>
        /// Only the reader constructor can set this, when the IsMed column is 1. Both result-object
        /// constructors leave it false, so those entries always display as bowel movements.
        /// </summary>
        private bool _isMed;
	    private ActivityType _activityType;
	    private ConsistencyType _consistncyType;
	    private SizeType _sizeType;
	    private Witness _witness;
        private string _medName;
        private string _medType;
        /// <summary>
        /// Holds dose text, set only when the Doses column is not null.
        /// </summary>
        private string _dose;
        private string _exception;
        private string _note;
        private bool _isPRN;
        private string _caregiver;
        private DateTime _eventDateTime;

        private PatientBowelHealthInfo()
        { }

        public PatientBowelHealthInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("GUID");
            // IsMed is read as an integer and compared with 1, so any other value gives a movement
            // entry.
            _isMed = dr.GetInt32("IsMed") == 1;
            _isPRN = dr.GetBoolean("IsPRN");
            _eventDateTime = dr.GetDateTime("EventDateTime");
            _note = dr.GetString("Note");
            _caregiver = dr.GetString("UserInitials");
            // Medication rows fill only the medication fields, and the movement enums keep their
            // default values.
            if (_isMed)
            {
                _medName = dr.GetString("Description");
                _medType = dr.GetString("MedType");
                // The nullable read lets a missing dose leave _dose null, which Details then
                // skips.
                decimal? d = dr.IsDBNull("Doses") ? (decimal?)null : dr.GetDecimal("Doses");
                if (d != null)
                {
                    // This format drops trailing zeros and keeps at most six decimals. For
                    // example, 2.500 becomes "2.5", 1.0 becomes "1" and 0.1234567 rounds to
                    // "0.123457".
                    _dose = ((decimal)d).ToString("0.######");
                }
                _exception = dr.GetString("Exception");
            }
            else
            {
                var code = dr.GetString("ActivityCode");
                // Unlike the three codes below, an activity code that does not parse throws here
                // and aborts building the entry.
                _activityType = (DortaRex.GalsaNex.Objects.Business.BowelMovement.ActivityType)Enum.Parse(typeof(ActivityType), code);
                code = dr.GetString("ConsistencyCode");
                // A consistency code that fails to parse falls back to None, and Details then
                // omits it.
                try
                {
                    _consistncyType = (DortaRex.GalsaNex.Objects.Business.BowelMovement.ConsistencyType)Enum.Parse(typeof(ConsistencyType), code);
                }
                catch (Exception)
                {
                    _consistncyType = DortaRex.GalsaNex.Objects.Business.BowelMovement.ConsistencyType.None;
                }

                // Witness and size use the same fallback to None when their codes fail to parse.
                code = dr.GetString("WitnessCode");
                try
                {
                    _witness = (DortaRex.GalsaNex.Objects.Business.BowelMovement.Witness)Enum.Parse(typeof(Witness), code);
                }
                catch (Exception)
                {
                    _witness = DortaRex.GalsaNex.Objects.Business.BowelMovement.Witness.None;
                }

                code = dr.GetString("SizeCode");
                try
                {
                    _sizeType = (DortaRex.GalsaNex.Objects.Business.BowelMovement.SizeType)Enum.Parse(typeof(SizeType), code);
                }
                catch (Exception)
                {
                    _sizeType = DortaRex.GalsaNex.Objects.Business.BowelMovement.SizeType.None;
                }
            }
        }

        /// <summary>
        /// Builds a movement entry from an offline cache record. TryParse leaves an enum at its
        /// default value when its code does not parse. The medication fields and the dose stay
        /// null.
        /// </summary>
        public PatientBowelHealthInfo(
            DortaRex.GalsaNex.Objects.Offline.UploadCache.PatientBowelResultData data,
            string userInitials)
        {
            _eventDateTime = data.EventDateTime;
            _id = data.Id;
            Enum.TryParse(data.ActivityCode, out _activityType);
            Enum.TryParse(data.WitnessCode, out _witness);
            Enum.TryParse(data.ConsistencyCode, out _consistncyType);
            Enum.TryParse(data.SizeCode, out _sizeType);
            _caregiver = userInitials;
            _note = data.Note;
        }

        /// <summary>
        /// Builds a movement entry from a business result whose codes are already enums, so nothing
        /// is parsed. The caller supplies the initials it looked up from its user list.
        /// </summary>
        public PatientBowelHealthInfo(
            DortaRex.GalsaNex.Objects.Business.PatientBowelResult data,
            string userInitials)
        {
            _eventDateTime = data.EventDateTime;
            _id = data.Id;
            _activityType = data.ActivityCode;
            _witness = data.WitnessCode;
            _consistncyType = data.ConsistencyCode;
            _sizeType = data.SizeCode;
            _caregiver = userInitials;
            _note = data.Note;
        }

        public string Caregiver
        {
            get { return _caregiver; }
        }

        public string Note
        {
            get { return _note; }
        }
        public bool IsMed
        {
            get { return _isMed; }
        }

        public bool IsPRN
        {
            get { return _isPRN; }
        }

        public DateTime EventDateTime
        {
            get { return _eventDateTime; }
        }
        public Guid Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Medication entries show a fixed label instead of an activity description.
        /// </summary>
        public string ActivityCode
        {
            get
            {
                if (_isMed)
                {
                    return "Med Given";
                }
                else
                {
                    return _activityType.Description();
                }
            }
        }
        
        /// <summary>
        /// Joins the non-blank parts with "; ". A medication with a type and a name but no dose or
        /// exception gives "type; name". For a movement, None values become empty and drop out, so
        /// an entry with only consistency and size set gives "consistency; size". Witness shows its
        /// Description, while consistency and size show the enum name.
        /// </summary>
        public string Details
        {
            get 
            {
                if (_isMed)
                {
                    return string.Join("; ", new string[] { _medType, _medName, _dose, _exception }.Where(x => !string.IsNullOrWhiteSpace(x)));
                }
                else
                {
                    return string.Join("; ", new string[] { (_witness == Witness.None ? string.Empty : _witness.Description()), (_consistncyType == ConsistencyType.None ? string.Empty : _consistncyType.ToString()), (_sizeType == SizeType.None ? string.Empty : _sizeType.ToString()) }.Where(x => !string.IsNullOrWhiteSpace(x)));
                }
            }
        }
        
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Registers every field after the base state, including those left null or at default for
        /// the entry's kind.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_isMed", ref _isMed, getState);
            GetOrSet(info, "_activityType", ref _activityType, getState);
            GetOrSet(info, "_consistncyType", ref _consistncyType, getState);
            GetOrSet(info, "_sizeType", ref _sizeType, getState);
            GetOrSet(info, "_witness", ref _witness, getState);
            GetOrSet(info, "_medName", ref _medName, getState);
            GetOrSet(info, "_medType", ref _medType, getState);
            GetOrSet(info, "_dose", ref _dose, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_caregiver", ref _caregiver, getState);
            GetOrSet(info, "_eventDateTime", ref _eventDateTime, getState);
        }
    }
}
