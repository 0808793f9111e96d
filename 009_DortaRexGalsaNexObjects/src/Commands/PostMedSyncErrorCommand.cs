/*
 * Records a sync error or event, reported through MedSyncExceptionArgs, in the database. Execute
 * copies the event values into a serializable Criteria and sends the command through the data
 * portal, swallowing any failure so reporting never disturbs the caller. On the executing side,
 * DataPortal_Execute binds each Criteria value to a named parameter of SQL text held in resources
 * and runs it once. Criteria is registered as a single state slot and registers its own eight
 * fields, so the whole payload crosses the portal.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Sync.Core;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false, ForceRemoteCall = true)]
	public class PostMedSyncErrorCommand : CommandBase
	{
		private Criteria _criteria;

		/// <summary>
		/// Leaves _criteria null. DataPortal_Execute reads it without a check, so such an instance
		/// can run only after RegisterState has restored _criteria.
		/// </summary>
		private PostMedSyncErrorCommand()
		{
		}

		/// <summary>
		/// Copies each value out of the event args, so the command does not hold on to e.
		/// </summary>
		private PostMedSyncErrorCommand(MedSyncExceptionArgs e)
		{
			_criteria = new Criteria
			{
				TransactionId = e.TransactionId,
				SessionGUID = e.SessionGUID,
				LastSyncTimeStamp = e.LastSyncTimeStamp,
				SchemaVersion = e.SchemaVersion,
				ClientVersion = e.ClientVersion,
				PartitionGuid = e.PartitionGuid,
				IsError = e.IsError,
				Message = e.Message
			};
		}

		/// <summary>
		/// Every exception from the portal call is swallowed, so the caller gets no signal whether
		/// the record was written.
		/// </summary>
		public static void Execute(MedSyncExceptionArgs e)
		{
			var command = new PostMedSyncErrorCommand(e);
			try
			{
				DataPortal.Execute(command);
			}
			catch (Exception)
			{
				// Ignore exceptions
			}
		}

		protected override void DataPortal_Execute()
		{
			using (var conn = DBMgr.GetDBConnection())
			{
				using (var cmd = conn.CreateCommand())
				{
					// The statement text comes from resources, and each parameter name bound below
					// must appear in it.
					cmd.CommandText = Resources.SQLPostMedSyncErrorCommand;
					Database.BuildCommandParameters(cmd, "@TransactionId", _criteria.TransactionId);
					Database.BuildCommandParameters(cmd, "@SessionGUID", _criteria.SessionGUID);
					Database.BuildCommandParameters(cmd, "@LastSyncTimeStamp", _criteria.LastSyncTimeStamp);
					Database.BuildCommandParameters(cmd, "@SchemaVersion", _criteria.SchemaVersion);
					Database.BuildCommandParameters(cmd, "@ClientVersion", _criteria.ClientVersion);
					Database.BuildCommandParameters(cmd, "@PartitionGuid", _criteria.PartitionGuid);
					Database.BuildCommandParameters(cmd, "@IsError", _criteria.IsError);
					Database.BuildCommandParameters(cmd, "@Message", _criteria.Message);

					cmd.ExecuteNonQuery();
				}
			}
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			base.GetOrSet(info, "_criteria", ref _criteria, getState);
		}

		/// <summary>
		/// A property bag for the reported values. As a MobileObject it serializes through its own
		/// RegisterState, which must list any field added here.
		/// </summary>
		[Serializable]
		public class Criteria : MobileObject
		{
			private Guid _transactionId;
			private Guid _sessionGUID;
			private long _lastSyncTimeStamp;
			private int _schemaVersion;
			private string _clientVersion;
			private Guid _partitionGuid;
			private bool _isError;
			private string _message;

			public Guid TransactionId
			{
				get => _transactionId;
				set => _transactionId = value;
			}

			public Guid SessionGUID
			{
				get => _sessionGUID;
				set => _sessionGUID = value;
			}

			public long LastSyncTimeStamp
			{
				get => _lastSyncTimeStamp;
				set => _lastSyncTimeStamp = value;
			}

			public int SchemaVersion
			{
				get => _schemaVersion;
				set => _schemaVersion = value;
			}

			public string ClientVersion
			{
				get => _clientVersion;
				set => _clientVersion = value;
			}

			public Guid PartitionGuid
			{
				get => _partitionGuid;
				set => _partitionGuid = value;
			}

			public bool IsError
			{
				get => _isError;
				set => _isError = value;
			}

			public string Message
			{
				get => _message;
				set => _message = value;
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);
				GetOrSet(info, "_transactionId", ref _transactionId, getState);
				GetOrSet(info, "_sessionGUID", ref _sessionGUID, getState);
				GetOrSet(info, "_lastSyncTimeStamp", ref _lastSyncTimeStamp, getState);
				GetOrSet(info, "_schemaVersion", ref _schemaVersion, getState);
				GetOrSet(info, "_clientVersion", ref _clientVersion, getState);
				GetOrSet(info, "_partitionGuid", ref _partitionGuid, getState);
				GetOrSet(info, "_isError", ref _isError, getState);
				GetOrSet(info, "_message", ref _message, getState);
			}
		}
	}
}
