/*
 * Records that the logged-in user has dismissed a home-screen alert by inserting one row into
 * HomeScreenAlertDismissal. Dismiss captures the alert id, the user's ContactGUID and the current
 * local time, then hands the command to DataPortal.Execute. DataPortal_Execute writes those three
 * values as the parameters of a single INSERT, and RegisterState lists the same three fields by
 * name.
 */
using System;

using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable()]
	public class DismissHomeScreenAlertCommand : DortaRex.GalsaNex.Core.CommandBase
	{
		private Guid _id;
		private Guid _userId;
		private DateTime _dismisDateTime;

		private DismissHomeScreenAlertCommand() { }

		public static void Dismiss(Guid alertId)
		{
			// The user and the time are taken here, when Dismiss is called, not when the INSERT
			// runs, so the stored time is the caller's DateTime.Now.
			DataPortal.Execute( new DismissHomeScreenAlertCommand() { _id = alertId,
																																_userId = UserIdentity.LoggedInUser.ContactGUID,
																																_dismisDateTime = DateTime.Now
			} );
		}


		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_id", ref _id, getState );
			GetOrSet( info, "_userId", ref _userId, getState );
			GetOrSet( info, "_dismisDateTime", ref _dismisDateTime, getState );
		}

		protected override void DataPortal_Execute()
		{
			String SQL = @"
INSERT HomeScreenAlertDismissal (AlertId, DismissDateTime, UserId)
VALUES (@AlertId, @DismissDateTime, @UserId)";

			using ( IDbConnection connection = DBMgr.GetDBConnection() )
			{
				using ( IDbCommand command = connection.CreateCommand() )
				{
					command.CommandText = SQL;

					// The array alternates parameter name and value, so each name must be followed
					// directly by its value.
					Database.BuildCommandParameters( command, new Object[] { "@AlertId", _id,
																																		 "@UserId", _userId,
																																		 "@DismissDateTime", _dismisDateTime }, true );

					command.ExecuteNonQuery();
				}

			}
		}
	}
}
