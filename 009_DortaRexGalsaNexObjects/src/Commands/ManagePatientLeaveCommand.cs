/*
 * Inserts or updates a patient leave record from a PatientLeaveInfo. CreatePatientLeave and
 * UpdatePatientLeave only construct the command with the create flag set or cleared; they do not
 * run it. InitCommand overrides a SessionCommand member and fills the given database command with
 * the INSERT or UPDATE text and its parameters. RegisterState carries the leave data and the flag.
 */
using System;

using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	public class ManagePatientLeaveCommand : SessionCommand
	{
		private PatientLeaveInfo _leaveInfo;
		private Boolean _createNew;

		private ManagePatientLeaveCommand() { }
		private ManagePatientLeaveCommand(PatientLeaveInfo leaveInfo, Boolean createNew)
		{
			_leaveInfo = leaveInfo;
			_createNew = createNew;
		}

		public static ManagePatientLeaveCommand CreatePatientLeave(PatientLeaveInfo leaveInfo)
		{
			return new ManagePatientLeaveCommand( leaveInfo, true );
		}

		public static ManagePatientLeaveCommand UpdatePatientLeave(PatientLeaveInfo leaveInfo)
		{
			return new ManagePatientLeaveCommand( leaveInfo, false );
		}

		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_leaveInfo", ref _leaveInfo, getState );
			GetOrSet( info, "_createNew", ref _createNew, getState );
		}

		protected override void InitCommand(IDbCommand command)
		{
			command.CommandType = CommandType.Text;

			// Creating a record sets both the creator and the last modifier to the same user. All
			// three time columns come from the database's GETDATE() rather than the client clock.
			if ( _createNew )
			{
				command.CommandText = @"
INSERT INTO PatientLeave
    (Id, PatientId, PresenceCode, StartDateTime, EndDateTime, CreatedByUserId, CreatedDateTime, LastModifiedUserId, LastModifiedDateTime, CommentText, TimeStamp)
VALUES
    (@Id, @PatientId, @PresenceCode, @StartDateTime, @EndDateTime, @CreatedByUserId, GETDATE(), @LastModifiedUserId, GETDATE(), @CommentText, GETDATE())
";
				Database.BuildCommandParameters(command,
						"@Id", _leaveInfo.Id,
						"@PatientId", _leaveInfo.PatientId,
						"@PresenceCode", _leaveInfo.PresenceCode,
						"@StartDateTime", _leaveInfo.StartDateTime,
						"@EndDateTime", _leaveInfo.EndDateTime,
						"@CreatedByUserId", _leaveInfo.UserId,
						"@LastModifiedUserId", _leaveInfo.UserId,
						"@CommentText", _leaveInfo.CommentText);
			}
			else
			{
				// Rows are matched by Id only, and PatientId and PresenceCode are not changed.
				// LastModifiedDateTime and TimeStamp are reset to the database time, while the
				// created columns keep their values. An Id with no row makes the UPDATE affect no
				// rows.
				command.CommandText = @"
UPDATE PatientLeave
SET StartDateTime = @StartDateTime, EndDateTime = @EndDateTime, LastModifiedUserId = @LastModifiedUserId, LastModifiedDateTime = GETDATE(), CommentText = @CommentText, TimeStamp = GETDATE()
WHERE Id = @Id
";
				Database.BuildCommandParameters( command, "@Id", _leaveInfo.Id, "@PatientId", _leaveInfo.PatientId, "@StartDateTime", _leaveInfo.StartDateTime, "@EndDateTime", _leaveInfo.EndDateTime, "@LastModifiedUserId", _leaveInfo.UserId, "@CommentText", _leaveInfo.CommentText );
			}
		}
	}
}
