/*
 * Records one review of a treatment. DataPortal_Execute inserts a tblTreatmentReview row and a
 * matching tblTreatmentReviewLog row under one new comb GUID, and unless _notUpdateTreatment is
 * set it also updates the treatment row's review columns in the same batch. The public Log builds
 * the command with the current time, runs it through DataPortal.Execute and then mirrors the
 * status onto the in-memory Treatment. The internal Log takes an explicit review time, sets
 * _notUpdateTreatment, and touches neither the treatment row nor the object.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(CanUpdate = false, CanCreate = false, IncrementCount = false)]
    public class TreatmentReviewCommand : CommandBase
    {
        #region Members
        private Guid _commandGuid;
        private Treatment _treatment;
        private Guid _reviewContactGuid;
        private TreatmentReview.ReviewStatus _reviewStatus;
        private string _reviewNotes;
        private DateTime _reviewDateTime;
        /// <summary>
        /// Only the internal constructor sets this to true. RegisterState carries the flag, so the
        /// choice made at construction still applies after the command is serialized.
        /// </summary>
        private bool _notUpdateTreatment = false;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the guid that represents the result of executing the command.
        /// </summary>
        public Guid CommandGuid
        {
            get { return _commandGuid; }
        }

        public Treatment Treatment { get { return _treatment; } }
        public Guid ReviewContactGuid { get { return _reviewContactGuid; } }
        public TreatmentReview.ReviewStatus ReviewStatus { get { return _reviewStatus; } }
        public string ReviewNotes { get { return _reviewNotes; } }
        #endregion

        #region Constructors

        /// <summary>
        /// Deserialization Constructor.
        /// </summary>
        private TreatmentReviewCommand()
        {
        }

        public TreatmentReviewCommand(Treatment treatment, Guid reviewContactGuid, TreatmentReview.ReviewStatus reviewStatus, string reviewNotes)
        {
            if (treatment == null)
                throw new ArgumentNullException("treatment");

            // The review time is fixed when the command is built, not when it executes. The same
            // value later reaches both the database and the in-memory treatment.
            _reviewDateTime = DateTime.Now;
            _treatment = treatment;
            _reviewContactGuid = reviewContactGuid;
            _reviewStatus = reviewStatus;
            _reviewNotes = reviewNotes;
        }

        internal TreatmentReviewCommand(Treatment treatment, Guid reviewContactGuid, TreatmentReview.ReviewStatus reviewStatus, DateTime reviewDateTime, string reviewNotes)
        {
            if (treatment == null)
                throw new ArgumentNullException("treatment");

            // The caller's time is used as given, and the flag set below makes DataPortal_Execute
            // skip the tblTreatment update.
            _reviewDateTime = reviewDateTime;

            _treatment = treatment;
            _reviewContactGuid = reviewContactGuid;
            _reviewStatus = reviewStatus;
            _reviewNotes = reviewNotes;
            _notUpdateTreatment = true;
        }
        #endregion

        /// <summary>
        /// Static method to perform command execution in a mof way.
        /// </summary>
        /// <param name="treatment">The medication treatment involved in the treatment review.</param>
        /// <param name="reviewContactGuid">Guid of the contact reviewing the medication order.</param>
        /// <param name="reviewStatus">Review status of the medication order.</param>
        /// <param name="reviewNotes">Any pertinent notes about the medication order review.</param>
        /// <returns>The guid of the review associated with this command.</returns>
        public static Guid Log(Treatment treatment, Guid reviewContactGuid, TreatmentReview.ReviewStatus reviewStatus, string reviewNotes)
        {
            var result = new TreatmentReviewCommand(treatment, reviewContactGuid, reviewStatus, reviewNotes);
            var out_result = DataPortal.Execute(result);
            // The treatment is updated from the local command's _reviewDateTime, which matches the
            // @TimeStamp written because the constructor set it. The review GUID is read from the
            // command that DataPortal.Execute returned.
            treatment.SetReviewStatus(TreatmentReview.ToString(reviewStatus), reviewContactGuid, result._reviewDateTime);
            return out_result.CommandGuid;
        }

        internal static Guid Log(Treatment treatment, Guid reviewContactGuid, TreatmentReview.ReviewStatus reviewStatus, DateTime reviewDateTime, string reviewNotes)
        {
            TreatmentReviewCommand result = new TreatmentReviewCommand(treatment, reviewContactGuid, reviewStatus, reviewDateTime, reviewNotes);
            // No SetReviewStatus call is made here, which matches the skipped UPDATE of
            // tblTreatment on this path.
            return DataPortal.Execute(result).CommandGuid;
        }


        #region Mobile Serialization
        /// <summary>
        /// Used by MobileFormatter to serialize/deserialize this object.
        /// </summary>
        /// <param name="info"></param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_commandGuid", ref _commandGuid, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_reviewContactGuid", ref _reviewContactGuid, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_reviewNotes", ref _reviewNotes, getState);
            GetOrSet(info, "_reviewDateTime", ref _reviewDateTime, getState);
            GetOrSet(info, "_notUpdateTreatment", ref _notUpdateTreatment, getState);
        }
        #endregion

        #region DataPortal
        protected override void DataPortal_Execute()
        {
            using (var dbConnection = DBMgr.GetDBConnection())
            {
                // The treatment's RecordVersion is copied into the Version column of the new
                // review row.
                int version = _treatment.RecordVersion;

                using (var dbCommand = dbConnection.CreateCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    _commandGuid = Database.GenerateCombGUID();
                    // Both variants insert the review and its log row, linked by the same @GUID.
                    // Only the second variant also sets ReviewStatus, ReviewStatusDateTime and
                    // ReviewContactGUID on tblTreatment, using the review time as
                    // ReviewStatusDateTime.
                    dbCommand.CommandText = _notUpdateTreatment
                        ? @"Insert tblTreatmentReview 
(GUID, Version, TimeStamp, TreatmentGUID, ReviewType, ReviewStatus, ReviewNotes, ReviewContactGUID)
Values
(@GUID, @Version, @TimeStamp, @TreatmentGUID, @ReviewType, @ReviewStatus, @ReviewNotes, @ReviewContactGuid)

Insert tblTreatmentReviewLog
(ReviewGUID, ReviewStatus, ReviewNotes, ContactGUID)
Values
(@GUID, @ReviewStatus, @ReviewNotes, @ReviewContactGuid)"
                        : @"Insert tblTreatmentReview 
(GUID, Version, TimeStamp, TreatmentGUID, ReviewType, ReviewStatus, ReviewNotes, ReviewContactGUID)
Values
(@GUID, @Version, @TimeStamp, @TreatmentGUID, @ReviewType, @ReviewStatus, @ReviewNotes, @ReviewContactGuid)

Insert tblTreatmentReviewLog
(ReviewGUID, ReviewStatus, ReviewNotes, ContactGUID)
Values
(@GUID, @ReviewStatus, @ReviewNotes, @ReviewContactGuid)

UPDATE  tblTreatment
SET     ReviewStatus = @ReviewStatus
        ,ReviewStatusDateTime = @TimeStamp
        ,ReviewContactGUID = @ReviewContactGUID
WHERE   GUID = @TreatmentGUID";

                    // The review type comes from the treatment and the status from this command,
                    // both converted with TreatmentReview.ToString. The same @ReviewStatus and
                    // @ReviewContactGuid values feed every statement in the batch.
                    Database.BuildCommandParameters(dbCommand, "@GUID", _commandGuid, "@Version", version, "@TimeStamp", _reviewDateTime, "@TreatmentGUID", _treatment.GUID,
                                                             "@ReviewType", TreatmentReview.ToString(_treatment.ReviewType), 20, "@ReviewStatus", TreatmentReview.ToString(_reviewStatus), 20,
                                                             "@ReviewNotes", _reviewNotes, 80, "@ReviewContactGuid", _reviewContactGuid);

                    dbCommand.ExecuteNonQuery();
                }
                dbConnection.Close();
            }
        }
        #endregion
    }
}
