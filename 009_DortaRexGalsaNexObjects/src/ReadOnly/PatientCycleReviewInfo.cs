/*
 * Holds one read-only cycle review comment: the review id, patient, cycle date, comment text and
 * creating user's id. It is filled from a reader row and also carries NHibernate mapping
 * attributes for the PatientCycleReview table. RegisterState lists all five fields for mobile
 * serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Text;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    [NHibernate.Mapping.Attributes.Class(Table = "PatientCycleReview", Lazy = false)]
    public class PatientCycleReviewInfo : ReadOnlyBase<PatientCycleReviewInfo>
    {
        /// <summary>
        /// Mapped as the identifier, accessed directly on the field, with new values produced by
        /// the guid.comb generator.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field"),
        NHibernate.Mapping.Attributes.Generator(2, Class = "guid.comb")]
        private Guid _guid;
        private Guid _patientId;
        private DateTime _cycleDate;
        private string _commentText;
        private Guid _createdByUser;

        protected PatientCycleReviewInfo()
        { }

        /// <summary>
        /// Expects the row to carry Id, PatientId, CycleDate, CommentText and CreatedByUserId.
        /// PatientCycleReviewWithUserName passes its own reader row here, so its query must return
        /// these columns too.
        /// </summary>
        public PatientCycleReviewInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Id");
            _patientId = dr.GetGuid("PatientId");
            _cycleDate = dr.GetDateTime("CycleDate");
            _commentText = dr.GetString("CommentText");
            _createdByUser = dr.GetGuid("CreatedByUserId");
        }

        public Guid PatientId
        {
            get { return _patientId; }
        }

        public DateTime CycleDate
        {
            get { return _cycleDate; }
        }

        public string CommentText
        {
            get { return _commentText; }
        }

        public Guid Id
        {
            get { return _guid; }
        }

        protected override object GetIdValue()
        {
            return _guid;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_cycleDate", ref _cycleDate, getState);
            GetOrSet(info, "_commentText", ref _commentText, getState);
            GetOrSet(info, "_createdByUser", ref _createdByUser, getState);
        }
    }
}
