/*
 * Checks in with the server through the data portal. A caller builds the command with an
 * organization id and, optionally, a cart GUID, fills in the session fields and passes it to Send.
 * DataPortal_Execute runs where the portal executes it. It reads the current data revision and the
 * SQL server name, stamps the assembly version and optionally reads replication schema versions,
 * then logs client session data. RegisterState carries the fields across the portal. Send keeps
 * the returned copy on the original command as Result and publishes its assembly version to
 * EnvironmentInfo.
 */
using System;
using System.Data;
using System.Diagnostics;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Offline
{
	[OfflineClass(ForceRemoteCall = true)]
	[Serializable]
	public class RemoteServerPingCommand : CommandBase, INoAuthRequired
	{
		/// <summary>
		/// Process-wide cache, filled on the first GetThisAssemblyVersion call and null until then.
		/// </summary>
		private static string _serverAssmVersionCached;

		#region Public Members

		/// <summary>
		/// Returns the executed copy rather than cmd. Send copies nothing back into cmd except the
		/// reference in Result, so read DataRevisionNo and the other results from the returned
		/// object or from cmd.Result.
		/// </summary>
		public static RemoteServerPingCommand Send(RemoteServerPingCommand cmd)
		{
			RemoteServerPingCommand result = DataPortal.Execute(cmd);
			cmd._lastResult = result;
			EnvironmentInfo.ServerAssemblyVersion = result._serverAssmVersion;

			return result;
		}

		/// <summary>
		/// Static, so only the first command constructed in the process gets a prebuilt
		/// ClientSessionData. Later commands rely on their session fields instead (see
		/// DataPortal_Execute).
		/// </summary>
		private static bool _isFirstPing = true;


		#endregion






		#region Public Constructors

		private RemoteServerPingCommand()
		{
			/* require use of factory method */
		}

		public RemoteServerPingCommand(int organizationId)
			: this(organizationId, null)
		{ }

		/// <summary>
		/// cartGUID chooses which revision query DataPortal_Execute runs; null means the
		/// organization's revision.
		/// </summary>
		public RemoteServerPingCommand(int organizationId, Guid? cartGUID)
		{
			_organizationId = organizationId;
			_cartGuid = cartGUID;
			if (_isFirstPing)
			{
				_clientData = new ClientSessionData(false);
				_isFirstPing = false;
			}
		}

		#endregion

		#region Public Getters/Setters

		/// <summary>
		/// For a cart ping this is the fixed value -20, and it is 0 when no matching row was found.
		/// </summary>
		public int DataRevisionNo
		{ get { return _dataRevision; } }
		/// <summary>
		/// Set only when a cart GUID was given and its row was found; otherwise null.
		/// </summary>
		public int? CartRevisionNo
		{ get { return _cartDataRevision; } }
		public string CurrentSQLServer
		{ get { return _currentServer; } }
		public string ServerAssemblyVersion
		{ get { return _serverAssmVersion; } }

		public Guid SessionGuid
		{ get { return _sessionGuid; } set { _sessionGuid = value; } }
		public Guid? SubscriptionGuid
		{ get { return _subscriptionGuid; } set { _subscriptionGuid = value; } }
		public string ComputerName
		{ get { return _computerName; } set { _computerName = value; } }
		public DateTime LastSyncTime
		{ get { return _lastSyncTime; } set { _lastSyncTime = value; } }
		/// <summary>
		/// True only when LookupReplSchemaData read a subscriber schema version of -1. Without a
		/// subscription GUID the value stays 0, so this is false.
		/// </summary>
		public bool ReinitRequested
		{ get { return _clientSchemaVersion == -1; } }
		public int PendingUpdateCount
		{ get { return _pendingUpdateCount; } set { _pendingUpdateCount = value; } }

		/// <summary>
		/// Set by Send on the command passed in; null until Send completes.
		/// </summary>
		public RemoteServerPingCommand Result
		{ get { return _lastResult; } }


		/// <summary>
		/// Connection exception of the last pind ON CLIENT.  This WILL NOT return null if no SQL server is available!!
		/// </summary>
		public Exception Exception
		{ get { return _lastException; } }

		#endregion

		#region Data Access

		#region DB Command Text

		#endregion

		#region Protected Data Access Methods

		/// <summary>
		/// The steps run in a fixed order on one connection from DBMgr: first the revision query,
		/// then the assembly version, then the optional schema lookup, then session logging.
		/// </summary>
		protected override void DataPortal_Execute()
		{
			using (IDbConnection conn = DBMgr.GetDBConnection())
			{
				using (IDbCommand cmd = conn.CreateCommand())
				{
					cmd.CommandType = CommandType.Text;
					// A cart ping reads that cart's own revision counter. An organization ping
					// reads the revision of the center whose GUID matches the organization's GUID.
					if (_cartGuid.HasValue)
					{
						cmd.CommandText = "SELECT rc.DataRevision, @@SERVERNAME FROM tblRevisionCounter rc  WITH (NOLOCK) WHERE rc.CartGUID = @CartGUID";
						Database.BuildCommandParameters(cmd, new object[] { "@CartGUID", _cartGuid });
					}
					else
					{
						cmd.CommandText = "SELECT alc.DataRevision, @@SERVERNAME FROM tblAssistedLivingCenter alc  WITH (NOLOCK) "
							+ "INNER JOIN tblOrganization o  WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGUID "
							+ "WHERE o.OrganizationId = @OrganizationId";
						Database.BuildCommandParameters(cmd, new object[] { "@OrganizationId", _organizationId }, true);
					}
					using (IDataReader reader = cmd.ExecuteReader())
					{
						// With no matching row, the revision fields and the server name keep their
						// defaults (0 or null) and no error is raised.
						if (reader.Read())
						{
							if (_cartGuid.HasValue)
							{
								_cartDataRevision = reader.GetInt32(0);
								// A cart ping reports -20 in DataRevisionNo instead of an
								// organization revision, so callers comparing revisions must allow
								// for it.
								_dataRevision = -20;
							}
							else
							{
								_dataRevision = reader.GetInt32(0);
							}
							_currentServer = reader.GetString(1);
						}
						reader.Close();
					}
				}

				// Get application assembly version from this assembly

				_serverAssmVersion = GetThisAssemblyVersion();

				// Schema versions are read only for pings that carry a subscription GUID;
				// otherwise both stay 0.
				if (_subscriptionGuid != null)
				{
					LookupReplSchemaData(conn, _subscriptionGuid.Value, out _serverSchemaVersion, out _clientSchemaVersion);
				}

				// The first command in the process logs the session data it was built with. Later
				// commands log a ClientSessionData rebuilt from their own fields, and only when
				// SessionGuid is not empty.
				if (_clientData != null)
				{
					_clientData.LogData();
				}
				else if (_sessionGuid != Guid.Empty)
				{
					// Any failure while building or logging the session data is swallowed, so the
					// ping still returns its revision results.
					try
					{
						ClientSessionData
							clientData = new ClientSessionData(_organizationId, _computerName, _sessionGuid, _pendingUpdateCount, _lastSyncTime);
						if (_cartGuid != null)
						{
							clientData.CartGuid = _cartGuid;
						}

						clientData.LogData();
					}
					catch (Exception)
					{
					}
				}
				conn.Close();
			}
		}

		#endregion

		#endregion

		#region Utility Methods

		/// <summary>
		/// Reads the file version of the assembly that holds this class once and caches it. Later
		/// calls return the cached string without touching the file.
		/// </summary>
		public static string GetThisAssemblyVersion()
		{
			if (_serverAssmVersionCached == null)
			{
				try
				{
					_serverAssmVersionCached =
						FileVersionInfo.GetVersionInfo(typeof(RemoteServerPingCommand).Assembly.Location).FileVersion
							.ToString();
				}
				catch (Exception)
				{
					// Any failure yields the fixed text "???". That text is cached too, so the
					// lookup is not retried.
					_serverAssmVersionCached = "???";
				}
			}
			return _serverAssmVersionCached;
		}

		[Obsolete("This is no longer used since we removed Merge Replication.")]
		internal static void LookupReplSchemaData(IDbConnection conn, Guid subscriptionGuid, out int serverVersion, out int clientVersion)
		{
			using (IDbCommand cmd = conn.CreateCommand())
			{
				cmd.CommandType = CommandType.Text;
				// Reads the subscriber's and the publication's schema versions for schema change
				// type 52. The first column, last_sync_date, is selected but never read.
				cmd.CommandText =
					"SELECT  s.last_sync_date\r\n        ,s.schemaversion AS subscriber_schemaversion\r\n        ,sc.schemaversion AS server_schemaversion\r\nFROM sysmergesubscriptions s WITH (NOLOCK)\r\n    INNER JOIN sysmergeschemachange sc WITH (NOLOCK) ON sc.pubid = s.pubid AND sc.schematype=52\r\nWHERE s.subid = @SubscriberId";
				Database.BuildCommandParameters(cmd, new object[] { "@SubscriberId", subscriptionGuid });

				// Both outputs are set to 0 first, so callers get 0 when no subscription row
				// matches.
				serverVersion = clientVersion = 0;
				using (IDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						clientVersion = reader.GetInt32(1);
						serverVersion = reader.GetInt32(2);
					}
					reader.Close();
					return;
				}
			}
		}

		#endregion

		#region Private Members

		private int _organizationId;
		private int _dataRevision;
		private string _currentServer;
		private Guid _sessionGuid;
		private Guid? _subscriptionGuid;
		private string _computerName;

		private DateTime _lastSyncTime;
		private int _pendingUpdateCount;

		private int _clientSchemaVersion;
		private int _serverSchemaVersion;

		private Guid? _cartGuid;
		private int? _cartDataRevision;

		private string _serverAssmVersion;

		private ClientSessionData _clientData;

		[NonMobileSerialized]
		private RemoteServerPingCommand _lastResult;

		[NonMobileSerialized]
		private Exception _lastException;

		/// <summary>
		/// Lets code outside the class record a client-side connection failure for the Exception
		/// property. Nothing in this class sets it otherwise.
		/// </summary>
		internal void SetException(Exception ex)
		{
			_lastException = ex;
		}

		/// <summary>
		/// Each field listed here is written or read by name depending on getState. _lastResult and
		/// _lastException are not registered, and a field added to the class but left out of this
		/// list is not carried by this mechanism.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_dataRevision", ref _dataRevision, getState);
			GetOrSet(info, "_currentServer", ref _currentServer, getState);
			GetOrSet(info, "_sessionGuid", ref _sessionGuid, getState);
			GetOrSet(info, "_subscriptionGuid", ref _subscriptionGuid, getState);
			GetOrSet(info, "_computerName", ref _computerName, getState);
			GetOrSet(info, "_lastSyncTime", ref _lastSyncTime, getState);
			GetOrSet(info, "_pendingUpdateCount", ref _pendingUpdateCount, getState);
			GetOrSet(info, "_clientSchemaVersion", ref _clientSchemaVersion, getState);
			GetOrSet(info, "_serverSchemaVersion", ref _serverSchemaVersion, getState);
			GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
			GetOrSet(info, "_cartDataRevision", ref _cartDataRevision, getState);
			GetOrSet(info, "_serverAssmVersion", ref _serverAssmVersion, getState);
			GetOrSet(info, "_clientData", ref _clientData, getState);
		}



		#endregion
	}
}
