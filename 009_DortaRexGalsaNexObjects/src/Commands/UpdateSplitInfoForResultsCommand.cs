/*
 * Sets the split reference on the treatment results of one schedule in a single SQL batch.
 * UpdateForSchedule builds the command through the private constructor, attaches the optional
 * session and runs it through DataPortal. InitCommand supplies the statement and its two
 * parameters.
 */
using System;
using System.Data;
using System.Transactions;


using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core;

using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable()]
    public class UpdateSplitInfoForResultsCommand : SessionCommand
	{
        private Guid _scheduleGuid;
        /// <summary>
        /// Nullable because clearing the split is a valid request, not a missing value.
        /// </summary>
        private Guid? _splitGuid;
		
		private UpdateSplitInfoForResultsCommand() { }
		private UpdateSplitInfoForResultsCommand(Guid scheduleGuid, Guid? splitGuid)
		{
			_scheduleGuid = scheduleGuid;
			_splitGuid = splitGuid;
		}
		
		#region Factory Methods

		/// <summary>
		/// A null splitGuid writes NULL into SplitGUID for the matching results; a session given runs it in its transaction.
		/// </summary>
		public static void UpdateForSchedule(Guid scheduleGuid, Guid? splitGuid, NHibernate.ISession session = null)
		{ DataPortal.Execute(new UpdateSplitInfoForResultsCommand(scheduleGuid, splitGuid) { Session = session }); }

		#endregion

        #region Implementation

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
        }

		protected override void InitCommand(IDbCommand command)
		{
			// The batch first reads the schedule's TreatmentGUID, then updates only results that
			// match both the schedule and that treatment. If no schedule row has this GUID,
			// @TreatGUID stays NULL. Under standard NULL comparison, TreatmentGUID = NULL matches
			// no row, so nothing changes.
			command.CommandText = @"
DECLARE @TreatGUID uniqueidentifier
SELECT @TreatGUID = TreatmentGUID FROM tblTreatmentSchedule WHERE GUID = @scheduleGuid

UPDATE tblTreatmentResult SET SplitGUID = @splitGuid WHERE ScheduleGUID = @scheduleGuid AND TreatmentGUID = @TreatGUID";
			Utils.Database.BuildCommandParameters(command, new object[] { "@splitGuid", _splitGuid, "@scheduleGuid", _scheduleGuid});
		}

		#endregion
	}
}
