/*
 * Applies one user action to a notification: a single dismiss, a dismiss-all, or a comment. Each
 * public static method builds the command with the matching private constructor and hands it to
 * PostUpdateNotificationCommand. That method runs the command on the notification's source server
 * when one is named, and otherwise through the local DataPortal. DataPortal_Execute then picks one
 * SQL text from the resources according to the flags and binds parameters taken from the
 * notification.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	public class UpdateNotificationCommand : CommandBase
	{
		/// <summary>
		/// Holds an organization type and id, which are set only through the public constructor.
		/// RegisterState stores them under their field names.
		/// </summary>
		[Serializable]
		public class Criteria : MobileObject
		{
			#region Properties

			private int _orgId;
			private string _orgType;

			public int OrgId
			{
				get { return _orgId; }
				private set
				{
					_orgId = value;
				}
			}

			public string OrgType
			{
				get { return _orgType; }
				private set
				{
					_orgType = value;
				}
			}
			#endregion

			#region Constructors
			// ReSharper disable UnusedMember.Local
			private Criteria()
			// ReSharper restore UnusedMember.Local
			{ }

			public Criteria(string orgType, int orgId)
			{
				OrgType = orgType;
				OrgId = orgId;
			}

			#endregion

			#region MobileObject

			#region Serialization

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				GetOrSet(info, "_orgId", ref _orgId, getState);
				GetOrSet(info, "_orgType", ref _orgType, getState);
			}
			#endregion

			#endregion


		}

		#region Fields

		private UserNotificationInfo _notification;
		/// <summary>
		/// DataPortal_Execute checks _commentOnly before _dismissAll, so if both were set the
		/// comment path would run.
		/// </summary>
		private bool _commentOnly;
		private bool _dismissAll;
		/// <summary>
		/// Starts as an empty string, so the dismiss-all constructor, which takes no comment,
		/// leaves a non-null value.
		/// </summary>
		private string _comment = string.Empty;

		#endregion

		#region Constructors
		// ReSharper disable UnusedMember.Local
		private UpdateNotificationCommand()
			// ReSharper restore UnusedMember.Local
		{ }

		/// <summary>
		/// Dismiss calls this with the defaults, leaving both flags false, which selects the
		/// single-dismiss SQL.
		/// </summary>
		private UpdateNotificationCommand(UserNotificationInfo notification, string comment = "", bool commentOnly = false)
		{
			_notification = notification;
			_commentOnly = commentOnly;
			_comment = comment;
		}

		private UpdateNotificationCommand(UserNotificationInfo notification, bool dismissAll)
		{
			_notification = notification;
			_dismissAll = dismissAll;
		}

		#endregion

		#region Static Methods

		public static void Dismiss(UserNotificationInfo notification)
		{
			PostUpdateNotificationCommand(new UpdateNotificationCommand(notification));
		}

		public static void DismissAll(UserNotificationInfo notification)
		{
			PostUpdateNotificationCommand(new UpdateNotificationCommand(notification, true));
		}

		public static void PostComment(UserNotificationInfo notification, string comment)
		{
			PostUpdateNotificationCommand(new UpdateNotificationCommand(notification, comment, true));
		}

		private static void PostUpdateNotificationCommand(UpdateNotificationCommand cmd)
		{
			// A null notification throws NullReferenceException here, before anything is sent.
			if (!String.IsNullOrEmpty(cmd._notification.SourceServer))
			{
				// The portal call is wrapped in a lambda and handed to ExecuteOnServer together
				// with the server name, so the call runs within whatever context that method sets
				// up.
				MultiServerUtils.ExecuteOnServer(cmd._notification.SourceServer, () => DataPortal.Execute(cmd));
			}
			else
			{
				DataPortal.Execute(cmd);
			}
		}
		#endregion

		#region Command Execution

		/// <summary>
		/// this function is called by the server when the command
		/// has been requested to run on the server.
		/// </summary>
		protected override void DataPortal_Execute()
		{
			using (var conn = DBMgr.GetDBConnection())
			{
				using (var comm = conn.CreateCommand())
				{
					// The comment path binds @NotificationId and no contact, while both dismiss
					// paths bind @Id and the current user's contact. Each parameter set must match
					// its resource SQL text.
					if (_commentOnly)
					{
						comm.CommandText = Resources.SQLUpdateNotificationComment;
						Database.BuildCommandParameters(comm,
						                                new object[]
						                                {
							                                "@Comment", _comment,
							                                "@NotificationRuleId", _notification.NotificationRuleId,
							                                "@RowTimeStampUTC", _notification.RowTimeStampUTC,
							                                "@NotificationId", _notification.Id
						                                }, true);
					}
					else if (_dismissAll)
					{
						comm.CommandText = Resources.SQLUpdateNotificationDismissAll;
						// ContactGuid is read from the logged-in user at execution time, on
						// whichever side runs DataPortal_Execute, not from the notification.
						Database.BuildCommandParameters(comm,
						                                new object[]
						                                {
							                                "@ContactGuid", UserIdentity.LoggedInUser.ContactGUID,
							                                "@NotificationRuleId", _notification.NotificationRuleId,
							                                "@RowTimeStampUTC", _notification.RowTimeStampUTC,
							                                "@Id", _notification.Id
						                                }, true);
					}
					else
					{
						comm.CommandText = Resources.SQLUpdateNotificationDismiss;
						Database.BuildCommandParameters(comm,
						                                new object[]
						                                {
							                                "@ContactGuid", UserIdentity.LoggedInUser.ContactGUID,
							                                "@NotificationRuleId", _notification.NotificationRuleId,
							                                "@RowTimeStampUTC", _notification.RowTimeStampUTC,
							                                "@Id", _notification.Id
						                                }, true);
					}

					comm.ExecuteNonQuery();
				}
			}
		}

		#endregion


		#region Serialization
		/// <summary>
		/// Registers every field the constructors set, so the mode flags and the comment reach the
		/// executing side together with the notification.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_notification", ref _notification, getState);
			GetOrSet(info, "_commentOnly", ref _commentOnly, getState);
			GetOrSet(info, "_comment", ref _comment, getState);
			GetOrSet(info, "_dismissAll", ref _dismissAll, getState);


		}
		#endregion
	}
}
