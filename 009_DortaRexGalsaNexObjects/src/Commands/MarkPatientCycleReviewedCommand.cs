/*
 * Records or removes a review mark for one patient on one cycle date by preparing a single SQL
 * statement on a database command. The constructor a factory calls sets _markPatient and so picks
 * the statement: the four-argument form marks and the two-argument form unmarks. MarkPatient and
 * UnMarkPatient run the command at once through DataPortal. GetCommandForMarkPatient returns an
 * unexecuted command for the caller to run.
 */
using System;
using System.Data;
using System.Security.Cryptography;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class MarkPatientCycleReviewedCommand : SessionCommand
    {
        private Guid _patientGuid;
        private DateTime _cycleDate;
        private Guid _userId;
        private string _comment;
        /// <summary>
        /// True selects the INSERT in InitCommand and false selects the DELETE.
        /// </summary>
        private bool _markPatient;

        private MarkPatientCycleReviewedCommand()
        { }

        protected MarkPatientCycleReviewedCommand(Guid patientGuid, DateTime cycleDate, Guid userId, string comment)
        {
            _patientGuid = patientGuid;
            _cycleDate = cycleDate;
            _userId = userId;
            _comment = comment;
            _markPatient = true;
        }

        /// <summary>
        /// Leaves _userId as Guid.Empty and _comment as null. InitCommand still binds both, but the
        /// DELETE text does not read them.
        /// </summary>
        protected MarkPatientCycleReviewedCommand(Guid patientGuid, DateTime cycleDate)
        {
            _patientGuid = patientGuid;
            _cycleDate = cycleDate;
            _markPatient = false;
        }


        public static void MarkPatient(Guid patientGuid, DateTime cycleDate, Guid userId, string comment)
        {
            DataPortal.Execute(new MarkPatientCycleReviewedCommand(patientGuid, cycleDate, userId, comment));
        }

        public static SessionCommand GetCommandForMarkPatient(Guid patientGuid, DateTime cycleDate, Guid userId, string comment)
        {
            return new MarkPatientCycleReviewedCommand(patientGuid, cycleDate, userId, comment);
        }

        public static void UnMarkPatient(Guid patientGuid, DateTime cycleDate)
        {
            DataPortal.Execute(new MarkPatientCycleReviewedCommand(patientGuid, cycleDate));
        }


        /// <summary>
        /// Each field is written or read under a fixed key, so the key names must be the same on
        /// both ends of the transfer.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_cycleDate", ref _cycleDate, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_comment", ref _comment, getState);
            GetOrSet(info, "_markPatient", ref _markPatient, getState);
        }

        protected override void InitCommand(IDbCommand command)
        {
            // One @CreatedDateTime value fills both CreatedDateTime and TimeStamp, so these two
            // columns of a new row always agree.
            string commandText =
                @"
INSERT PatientCycleReview ( PatientId, CycleDate, CommentText, CreatedByUserId, CreatedDateTime, TimeStamp)
VALUES (@PatientId, @CycleDate, @CommentText, @UserId, @CreatedDateTime, @CreatedDateTime)";

            // Unmarking removes every row for the patient and date, not just one chosen row.
            if (!_markPatient)
                commandText =
                    @"DELETE FROM PatientCycleReview WHERE PatientId = @PatientId AND CycleDate = @CycleDate";

            command.CommandText = commandText;
            // DateTime.Now is read in local time when the command is prepared. One parameter list
            // serves both statements.
            Database.BuildCommandParameters(command, new object[]{"@PatientId", _patientGuid, "@CycleDate", _cycleDate,
                "@CommentText", _comment,"@UserId", _userId, "@CreatedDateTime", DateTime.Now});
        }
    }
}
