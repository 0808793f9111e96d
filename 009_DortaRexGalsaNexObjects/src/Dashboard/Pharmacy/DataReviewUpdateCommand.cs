/*
 * Update captures the review fields, the current time and the logged-in user's contact guid on the
 * calling side. It then asks MultiServerUtils to run the command through the DataPortal on the
 * named source server. There, DataPortal_Execute sends one SQL batch. The batch updates the
 * matching tblDataReview row and appends a tblDataReviewLog row with the same time, status, notes
 * and contact. The fields are registered for mobile serialization so they reach the server
 * unchanged.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// Sets the status of one data review item of a pharmacy dashboard list, on the server the
    /// item came from, and logs the change. A finished item (completed or noted) no longer needs
    /// review.
    /// </summary>
    [Serializable]
    public class DataReviewUpdateCommand : CommandBase
    {
        private Guid _dataReviewGuid;
        private Guid _alcGuid;
        private Guid _objectGuid;
        private string _objectType;
        private string _reviewType;
        private string _reviewStatus;
        private string _reviewNotes;
        private bool _isFinished;
        private DateTime _reviewDateTime;
        private Guid _contactGuid;

        private DataReviewUpdateCommand() { }

        /// <summary>
        /// Callers pass the server the item was read from. RevisionToOrderInfo passes its
        /// SourceServer and sets isFinished equal to its noted flag.
        /// </summary>
        public static void Update(string sourceServer, Guid dataReviewGuid, Guid alcGuid, Guid objectGuid,
            string objectType, string reviewType, string reviewStatus, string reviewNotes, bool isFinished)
        {
            // The time and contact are fixed here, before the command is sent, so the update and
            // the log row carry the same ReviewDateTime.
            var command = new DataReviewUpdateCommand
            {
                _dataReviewGuid = dataReviewGuid,
                _alcGuid = alcGuid,
                _objectGuid = objectGuid,
                _objectType = objectType,
                _reviewType = reviewType,
                _reviewStatus = reviewStatus,
                _reviewNotes = reviewNotes,
                _isFinished = isFinished,
                _reviewDateTime = DateTime.Now,
                _contactGuid = UserIdentity.LoggedInUser.ContactGUID
            };
            // The lambda runs the DataPortal call on sourceServer, so the update lands in the
            // database the item came from.
            MultiServerUtils.ExecuteOnServer(sourceServer, () => DataPortal.Execute(command));
        }

        protected override void DataPortal_Execute()
        {
            // The UPDATE must match guid, ALC guid, object guid, object type and review type all
            // together. The INSERT runs regardless, so a log row is written even when no review
            // row matched.
            using (IDbConnection cn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = cn.CreateCommand())
            {
                // The row is the review item of this object and review type at this facility.
                cmd.CommandText = @"
UPDATE  tblDataReview
SET     ReviewStatus = @ReviewStatus
        ,ReviewDateTime = @ReviewDateTime
        ,LastReviewContactGUID = @ContactGUID
        ,NeedsReview = @NeedsReview
WHERE   GUID = @ReviewGUID AND AssistedLivingCenterGUID = @AlcGUID AND ObjectGUID = @ObjectGUID
        AND ObjectType = @ObjectType AND ReviewType = @ReviewType

INSERT  tblDataReviewLog (DataReviewGUID, ReviewDateTime, ReviewStatus, ReviewNotes, ContactGUID)
VALUES (@ReviewGUID, @ReviewDateTime, @ReviewStatus, @ReviewNotes, @ContactGUID)";

                // Parameters are passed as name and value pairs. @NeedsReview is "N" when
                // isFinished is true and "Y" otherwise, so noting an item writes "N".
                Database.BuildCommandParameters(cmd, new object[]
                {
                    "@ReviewGUID", _dataReviewGuid
                    , "@AlcGUID", _alcGuid
                    , "@ObjectGUID", _objectGuid
                    , "@ObjectType", _objectType
                    , "@ReviewType", _reviewType
                    , "@ReviewStatus", _reviewStatus
                    , "@ReviewNotes", _reviewNotes
                    , "@ReviewDateTime", _reviewDateTime
                    , "@ContactGUID", _contactGuid
                    , "@NeedsReview", _isFinished ? "N" : "Y"
                }, true);

                // Both statements, the update and the log insert, run in this single call.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All ten fields are listed, so the command reaches the server with the values Update
        /// captured.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_dataReviewGuid", ref _dataReviewGuid, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_objectGuid", ref _objectGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_reviewNotes", ref _reviewNotes, getState);
            GetOrSet(info, "_isFinished", ref _isFinished, getState);
            GetOrSet(info, "_reviewDateTime", ref _reviewDateTime, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }
    }
}
