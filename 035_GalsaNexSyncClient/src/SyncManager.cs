using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using GalsaNex.Sync.Core;

namespace GalsaNex.Sync.Client
{
    /// <summary>
    /// Runs one synchronization of the local database with the sync service: sends the client's
    /// Knowledge, applies the server's package through ClientProxy, validates, records the new
    /// timestamps and reports the statistics back. A failed sync does not throw: the error is kept
    /// in Statistics.Error and raised through MedSyncException.
    /// </summary>
    public class SyncManager
    {
        private readonly string _syncUrl;
        private readonly string _connectionString;
        private readonly Version _clientVersion;
        private readonly Guid _partitionGuid;
        private readonly string _userName;
        private readonly string _auth;
        private readonly bool _debugMode;
        private readonly bool _localTestServerMode;
        private volatile ClientProxy _client;

        public event SendProgessUpdate SyncUpdate;
        public event OnLog Log;
        public event MedSyncExceptionHandler MedSyncException;

        public SyncManager(string syncUrl, string connectionString, Version clientVersion, Guid partitionGuid, string userName, string auth, bool debugMode, bool localTestServerMode)
        {
            _syncUrl = syncUrl;
            _connectionString = connectionString;
            _clientVersion = clientVersion;
            _partitionGuid = partitionGuid;
            _userName = userName;
            _auth = auth;
            _debugMode = debugMode;
            _localTestServerMode = localTestServerMode;
        }

        public SerializationType SerializationType { get; set; }

        public Guid SessionGuid { get; set; }

        /// <summary>
        /// The Knowledge of the last sync, as the server returned it.
        /// </summary>
        public Knowledge Knowledge { get; private set; }

        public SyncStatistics Statistics { get; private set; }

        public void Sync()
        {
            var statistics = new SyncStatistics { SessionGuid = SessionGuid, TransactionId = Guid.NewGuid() };
            statistics.SyncUpdate += SendSyncUpdate;
            statistics.Log += SendLog;
            Statistics = statistics;
            Knowledge = new Knowledge { ClientVersion = _clientVersion, PartitionGuid = _partitionGuid, SessionID = SessionGuid, TransactionId = statistics.TransactionId };
            var client = NewClient(ref statistics);
            _client = client;
            try
            {
                statistics.ClientSideSyncStart = DateTime.Now;
                if (!client.DoesExist)
                {
                    client.Initialize(new List<SchemaTable>(), false);
                }

                var knowledge = Knowledge;
                client.GetClientKnowledge(ref knowledge);

                using (var proxy = new SqlSyncProviderProxy(_syncUrl, _userName, _auth, _debugMode, _localTestServerMode))
                {
                    statistics.ServerSideSyncStart = DateTime.Now;
                    var package = proxy.BinarySyncRequest(ref knowledge);
                    statistics.ServerSideSyncEnd = DateTime.Now;
                    Knowledge = knowledge;
                    if (knowledge.SyncMessage == SyncMessage.Err)
                    {
                        throw new RalteNixException("The sync server refused the request: " + knowledge.Message);
                    }

                    var response = Unpack(package);
                    client.ServerResponsePackage = response;
                    if (knowledge.SyncMessage == SyncMessage.InitClient || knowledge.SyncMessage == SyncMessage.ReInitClient)
                    {
                        client.Initialize(response.SchemaTables, knowledge.SyncMessage == SyncMessage.ReInitClient);
                    }
                    else
                    {
                        client.ProcessSchemaChanges();
                    }

                    client.BackupDatabase();
                    var errors = client.ProcessServerResponse();
                    if (response.Data.Tables.Contains("Validation"))
                    {
                        client.PerformFullValidation(response.Data.Tables["Validation"], response.LastSyncTimestamp);
                    }

                    // A table that failed puts the database back as it was before this sync; the
                    // failed tables are then fetched whole on the next one.
                    if (errors.Length > 0)
                    {
                        client.RestoreDatabase();
                        statistics.Error = errors.ToString();
                    }
                    else
                    {
                        client.UpdateClientLastSyncTimestamps(_clientVersion);
                    }

                    statistics.Successful = errors.Length == 0;
                    statistics.ClientSideSyncEnd = DateTime.Now;
                    statistics.SyncEnd = DateTime.Now;
                    proxy.LogStatistics(ref statistics);
                }
            }
            catch (Exception ex)
            {
                statistics.Error = ex.Message;
                statistics.SyncEnd = DateTime.Now;
                MedSyncException?.Invoke(this, new MedSyncExceptionArgs(Knowledge, statistics, ex));
            }
            finally
            {
                _client = null;
            }
        }

        /// <summary>
        /// Stops the running sync at its next row or statement.
        /// </summary>
        public void DoCancel()
        {
            _client?.DoCancel();
        }

        /// <summary>
        /// Opens the local database, repairing or recovering the file when it will not open; true
        /// when it opens afterwards.
        /// </summary>
        public bool RepairDataBase()
        {
            var statistics = new SyncStatistics();
            return NewClient(ref statistics).VerifiyCompactDatabase();
        }

        /// <summary>
        /// Marks every local table for a full download on the next sync.
        /// </summary>
        public void Reinitialize()
        {
            var statistics = new SyncStatistics();
            NewClient(ref statistics).Reinitialize();
        }

        /// <summary>
        /// The sync service's answer to a connection test with the server certificate, or the
        /// error text when it cannot be reached.
        /// </summary>
        public string GetServerConnectivityStatus()
        {
            using (var proxy = new SqlSyncProviderProxy(_syncUrl, _userName, _auth, _debugMode, _localTestServerMode))
            {
                return proxy.ConnectionTest();
            }
        }

        private ClientProxy NewClient(ref SyncStatistics statistics)
        {
            var client = new ClientProxy(_connectionString, ref statistics) { IsDiagnostics = _debugMode };
            client.SyncUpdate += SendSyncUpdate;
            client.Log += SendLog;
            return client;
        }

        private SyncronizationData Unpack(byte[] package)
        {
            using (var stream = new MemoryStream(package))
            {
                return (SyncronizationData)new DataContractSerializer(typeof(SyncronizationData)).ReadObject(stream);
            }
        }

        private void SendSyncUpdate(int upd, string report)
        {
            SyncUpdate?.Invoke(upd, report);
        }

        private void SendLog(LogEventArgs msg)
        {
            Log?.Invoke(msg);
        }
    }
}
