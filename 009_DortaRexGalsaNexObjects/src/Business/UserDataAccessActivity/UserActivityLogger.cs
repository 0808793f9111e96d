using DortaRex.GalsaNex.Objects.Business.Security;
using System;
using System.Threading;
using System.Collections.Concurrent;
using DortaRex.GalsaNex.Objects.Commands;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity
{
    /// <summary>
    /// Make the log operation running internally and safety themed, to ensure the log process is running background and safety. 
    /// </summary>
	public class UserActivityLogger
	{
		private BlockingCollection<UserActivity> _data = new BlockingCollection<UserActivity>();

		Thread _thread;

		static UserActivityLogger _instance;

		UserActivityLogger()
		{
			_thread = new Thread(() =>
			{
				// Runs until CompleteAdding has been called and the queue is drained, so entries
				// queued before Stop are still written.
				while (!_data.IsCompleted)
				{
					UserActivity item = null;
					try
					{
						item = _data.Take();
					}
					catch (InvalidOperationException)
					{
						//InvalidOperationException is thrown when CompleteAdding() is called. 
					}
					if (item != null)
						LogDataToDatabase(item);
				}
			});

			_thread.Name = "UserActivityLogger";
			_thread.Start();
		}
		 
		/// <summary>
		/// Calling it again replaces the instance without stopping the previous thread.
		/// </summary>
		public static void Init()
			{
			_instance = new UserActivityLogger();
				}


		/// <summary>
		/// Blocks until the queue is written out; calls to LogActivity made after this are dropped.
		/// </summary>
		public static void Stop()
		{
			if (_instance != null)
			{
				_instance._data.CompleteAdding();
				_instance._thread.Join();
				_instance = null;

			}

		}

		

		public static void LogActivity(UserActivity item)
		{
			// Entries logged before Init or after Stop are silently discarded.
			if(_instance!=null)
			_instance.Log(item);
		}

		public static void LogActivity(ScreenNames screen)
		{
			LogActivity(screen, Guid.Empty);
		}

		public static void LogActivity(ScreenNames screen, Guid objectID)
		{


			// OrganizationId is left empty here, unlike the overload with a description.
			UserActivity newItem = new UserActivity
			{
				UserId = UserIdentity.LoggedInUser.ContactGUID,
				ScreenName = screen,
				ObjectID = objectID,
				ActionCode = ActionCodes.VIEWED,

				//Note: The user may not be assigned to this good facility yet, so I don't want to bind to this facilityid here, just log it for now. The could have their own organization created for tehir own use.  
				//The audit database will log all actions of users regardless of what facility they are in. Some secured features like patient needs UAC rights. 

			};


			LogActivity(newItem);
			}

		public static void LogActivity(ScreenNames screen, Guid objectID, string objectDescription, ActionCodes actionCode=ActionCodes.VIEWED)
		{

			UserActivity newItem = new UserActivity
			{
				UserId = UserIdentity.LoggedInUser.ContactGUID,
				ScreenName = screen,
				ObjectID = objectID,
				ObjectDescription = objectDescription,
				ActionCode = actionCode,

				OrganizationId = EnvironmentInfo.CurrentFacility.OrganizationGUID,

			};


			LogActivity(newItem);


		}



		void Log(UserActivity item)
{
	try
	{
		_data.Add(item);
	}
	catch (InvalidOperationException)
	{
		//Adding has been completed by Stop(); the entry is dropped.
	}
}

	/// <summary>
	/// Any failure writing an entry is swallowed so the logging thread keeps running and the entry
	/// is lost.
	/// </summary>
	private void LogDataToDatabase(UserActivity item)
{
	try
	{
         LogUserActivityCommand.Log(item); 
	}
	catch (Exception)
	 {
	}
}

}
}
