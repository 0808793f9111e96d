/*
 * Pairs a cycle review with the name of the user who created it and the time it was completed, for
 * the patient cycle history list. The inner PatientCycleReviewInfo and the extra fields come from
 * the same reader row. Patient, cycle date, comment and identity are passed through from the inner
 * review.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientCycleReviewWithUserName : ReadOnlyBase<PatientCycleReviewWithUserName>
    {
        private string _createdByUserName;
        private DateTime _completed;
        private PatientCycleReviewInfo _info;

        private PatientCycleReviewWithUserName()
        { }

        public PatientCycleReviewWithUserName(SafeDataReader dr)
        {
            _info = new PatientCycleReviewInfo(dr);
            // The name puts the last name first, separated by one space: LastName "A" and
            // FirstName "B" give "A B".
            _createdByUserName = string.Join(" ", dr.GetString("LastName"), dr.GetString("FirstName"));
            _completed = dr.GetDateTime("CreatedDateTime");
        }

        public string CreatedByUserName
        {
            get { return _createdByUserName; }
        }

        public DateTime Completed
        {
            get { return _completed; }
        }

        public Guid PatientId
        {
            get { return _info.PatientId; }
        }

        public DateTime CycleDate
        {
            get { return _info.CycleDate; }
        }

        public string CommentText
        {
            get { return _info.CommentText; }
        }

        /// <summary>
        /// The identity is the wrapped review's id, so two wrappers of the same review share it.
        /// </summary>
        protected override object GetIdValue()
        {
            return _info.Id;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_createdByUserName", ref _createdByUserName, getState);
            GetOrSet(info, "_completed", ref _completed, getState);
            GetOrSet(info, "_info", ref _info, getState);
        }
    }
}
