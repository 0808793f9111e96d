/*
 * Sends a batch of data-review status changes to the server in one call and reports failures per
 * item. Callers queue items with AddItem and then call Execute. Execute passes the command through
 * DataPortal.Execute so that DataPortal_Execute runs each item through LogReviewStatus. A failing
 * item is flagged with its error message and the loop moves on, so one bad item does not stop the
 * others. RegisterState carries the item list both ways, including the failure fields the server
 * sets. Callers read the results through FailedItems on the instance Execute returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class UpdateDataReviewStatusCommand : CommandBase
    {
        #region Properties

        /// <summary>
        /// Created with the command, but RegisterState can replace it, so the server and
        /// FailedItems still check for null.
        /// </summary>
        private MobileList<ReviewData> _reviewItems = new MobileList<ReviewData>();

        /// <summary>
        /// ReviewDateTime is stamped when the item is queued, not when the server processes it.
        /// Description is stored and serialized but not written by LogReviewStatus.
        /// </summary>
        public void AddItem(Guid reviewGuid, Guid contactGuid, string desc, string newStatus, string statusDetail)
        {
            this._reviewItems.Add(new ReviewData()
            {
                ReviewGuid = reviewGuid
                , ReviewDateTime = DateTime.Now
                , ContactGuid = contactGuid
                , Description = desc
                , NewStatus = newStatus
                , StatusDetails = statusDetail
            });



        }

        /// <summary>
        /// Builds a new array on each read, in the order items were added. It is empty when nothing
        /// failed or the list is null.
        /// </summary>
        public ReviewData[] FailedItems
        {
            get
            {
                List<ReviewData> failures = new List<ReviewData>();

                if (this._reviewItems != null)
                {
                    foreach (ReviewData r in this._reviewItems)
                    {
                        if (r.UpdateFailed)
                        {
                            failures.Add(r);
                        }
                    }
                }

                return failures.ToArray();
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Returns the instance produced by DataPortal.Execute. The UpdateFailed flags set on the
        /// server are read from that returned instance.
        /// </summary>
        public UpdateDataReviewStatusCommand Execute()
        {
            return DataPortal.Execute(this);
        }

        #endregion

        #region Updates

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState)
        {
            base.RegisterState(info, getState);

            this.GetOrSet<MobileList<ReviewData>>(info, "_reviewItems", ref this._reviewItems, getState);
        }

        #endregion

        #region Server-side code

        /// <summary>
        /// The catch is inside the loop. For example, if the second of three items throws, only
        /// that item gets UpdateFailed and UpdateError, and the third is still processed.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            if (this._reviewItems != null)
            {
                foreach (ReviewData reviewData in this._reviewItems)
                {
                    try
                    {
                        LogReviewStatus(reviewData);
                    }
                    catch (Exception ex)
                    {
                        reviewData.UpdateFailed = true;
                        reviewData.UpdateError = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Opens one connection per item. If no tblDataReview row matches ReviewGUID, the UPDATE
        /// changes nothing without raising an error, the log INSERT still runs, and the item is not
        /// marked failed.
        /// </summary>
        private void LogReviewStatus(ReviewData review)
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                string sql = @"
UPDATE  tblDataReview
SET     ReviewStatus = @ReviewStatus
        ,ReviewDateTime = @ReviewDateTime
        ,LastReviewContactGUID = @ContactGUID
WHERE   GUID = @ReviewGUID

INSERT  tblDataReviewLog (DataReviewGUID, ReviewDateTime, ReviewStatus, ReviewNotes, ContactGUID)
VALUES (@ReviewGUID, @ReviewDateTime, @ReviewStatus, @ReviewNotes, @ContactGUID)";

                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;

                    // NewStatus fills ReviewStatus in both tables, and StatusDetails becomes
                    // ReviewNotes on the log row.
                    Database.BuildCommandParameters(cmd, new object[] 
                    {
                        "@ReviewGUID", review.ReviewGuid
                        , "@ReviewDateTime", review.ReviewDateTime
                        , "@ReviewStatus", review.NewStatus
                        , "@ReviewNotes", review.StatusDetails
                        , "@ContactGUID", review.ContactGuid
                    }, true);

                    cmd.ExecuteNonQuery();
                }
            }
        }


        #endregion

        #region Data Classes

        /// <summary>
        /// Fields up to ReviewDateTime are input from the caller. UpdateFailed and UpdateError are
        /// output written only by DataPortal_Execute.
        /// </summary>
        [Serializable]
        public class ReviewData : MobileObject
        {
            public Guid ReviewGuid;
            public Guid ContactGuid;
            public string Description;
            public string NewStatus;
            public string StatusDetails;
            public DateTime ReviewDateTime;

            public bool UpdateFailed;
            public string UpdateError;

            /// <summary>
            /// The two result fields are registered too, so the failure state travels back with the
            /// command.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState)
            {
                base.RegisterState(info, getState);

                this.GetOrSet<Guid>(info, "ReviewGuid", ref this.ReviewGuid, getState);
                this.GetOrSet<Guid>(info, "ContactGuid", ref this.ContactGuid, getState);
                this.GetOrSet<string>(info, "Description", ref this.Description, getState);
                this.GetOrSet<string>(info, "NewStatus", ref this.NewStatus, getState);
                this.GetOrSet<string>(info, "StatusDetails", ref this.StatusDetails, getState);
                this.GetOrSet<DateTime>(info, "ReviewDateTime", ref this.ReviewDateTime, getState);
                this.GetOrSet<bool>(info, "UpdateFailed", ref this.UpdateFailed, getState);
                this.GetOrSet<string>(info, "UpdateError", ref this.UpdateError, getState);
            }
        }


        #endregion

        #endregion
    }
}
