/*
 * Holds one read-only patient leave record: the patient, a presence code, a start time, an
 * optional end time, a comment and a user id. Instances come from two places. The public
 * constructor fills in a fresh id when it is given Guid.Empty and stamps the logged-in user's
 * contact id. The internal reader constructor is used when a list is filled from a query result.
 * RegisterState moves the backing fields through mobile serialization, while the parsed presence
 * status is kept out of it and rebuilt lazily on the receiving side.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

using NHibernate.Criterion;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientLeaveInfo : ReadOnlyBase<PatientLeaveInfo>
    {
        private Guid _id;
        private Guid _patientId;
        private string _presenceCode;
        private DateTime _startDateTime;
        private DateTime? _endDateTime;
        private string _commentText;
        private Guid _userId;

        public Guid Id { get { return _id; } }
        public Guid PatientId { get { return _patientId; } }
        public string PresenceCode { get { return _presenceCode; } }
        public DateTime StartDateTime { get { return _startDateTime; } }
        public DateTime? EndDateTime { get { return _endDateTime; } }
        public string CommentText { get { return _commentText; } }
        public Guid UserId { get { return _userId; } }


        private PatientLeaveInfo() { }

        /// <summary>
        /// PresenceCode as parsed from DB to Enum (see UI InactivePatients.cs)
        /// </summary>
        [NonMobileSerialized]
        PresenceStatusCode? _presenceStatusCode;
        /// <summary>
        /// Parses PresenceCode into the enum on the first read and caches the result in the
        /// nullable field, passing PresenceStatusCode.Stub to the parse helper as its fallback
        /// value.
        /// </summary>
        public PresenceStatusCode PresenceStatusCode
        {
            get
            {
                if (!_presenceStatusCode.HasValue)
                    return (_presenceStatusCode = PresenceCode.TryParse<PresenceStatusCode>(PresenceStatusCode.Stub)).Value;
                return _presenceStatusCode.Value;
            }
        }
        #region Constructors and Factory Methods
        public PatientLeaveInfo(Guid id, Guid patientId, string presenceCode, DateTime startDateTime, DateTime? endDateTime, string commentText)
        {
            // Guid.Empty is treated as "no id yet" and replaced by a comb GUID from Database; any
            // other id is kept as given.
            _id = (id == Guid.Empty ? Database.GenerateCombGUID() : id);
            _patientId = patientId;
            _presenceCode = presenceCode;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
            _commentText = commentText;
            // The user id comes from the current signed-in identity, not from a parameter, so this
            // constructor depends on UserIdentity.LoggedInUser being set.
            _userId = UserIdentity.LoggedInUser.ContactGUID;

        }


        internal PatientLeaveInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _patientId = dr.GetGuid("PatientId");
            _presenceCode = dr.GetString("PresenceCode");
            _startDateTime = dr.GetDateTime("StartDateTime");
            // EndDateTime may be null in the result set; a DB null becomes a null end time,
            // otherwise the stored value is read.
            _endDateTime = dr.IsDBNull(dr.GetOrdinal("EndDateTime")) ? (DateTime?)null : dr.GetDateTime("EndDateTime");
        }
        #endregion

        protected override object GetIdValue()
        {
            return Id;
        }

        /// <summary>
        /// The same method serves both directions, selected by getState, so a new field needs one
        /// GetOrSet line here with a key that stays stable.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_presenceCode", ref _presenceCode, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_commentText", ref _commentText, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
        }
    }
}
