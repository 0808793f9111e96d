using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using GalsaNex.Sync.Client;
using GalsaNex.Sync.Core;

namespace DortaRex.GalsaNex.Core.Offline.Sync
{
    /// <summary>
    /// How the sync server packs its answer: the data portal's MobileFormatter, or WCF's binary
    /// data contract.
    /// </summary>
    public enum SerializationType
    {
        BinaryDataContract,
        CustomTextMobilePackager
    }

    /// <summary>
    /// One sync of the local database with the sync server: the client database (ClientProxy)
    /// states what it holds (Knowledge), the server (ISyncService through SqlSyncProviderProxy)
    /// answers with the schema and rows that changed since, the client applies them, and the
    /// statistics go back to the server.
    /// </summary>
    public class SyncManager
    {
        private readonly string _url;
        private readonly string _connectionString;
        private readonly Version _appVersion;
        private readonly Guid _partitionGuid;
        private readonly string _userName;
        private readonly string _auth;
        private readonly bool _debugMode;
        private readonly bool _localTestMode;
        private ClientProxy _client;
        private volatile bool _cancelled;

        public SyncManager(string url, string connectionString, Version appVersion, Guid partitionGuid,
            string userName, string auth, bool debugMode, bool localTestMode)
        {
            _url = url;
            _connectionString = connectionString;
            _appVersion = appVersion;
            _partitionGuid = partitionGuid;
            _userName = userName;
            _auth = auth;
            _debugMode = debugMode;
            _localTestMode = localTestMode;
            SerializationType = SerializationType.CustomTextMobilePackager;
        }

        public SerializationType SerializationType { get; set; }

        public Guid SessionGuid { get; set; }

        public Knowledge Knowledge { get; private set; }

        public SyncStatistics Statistics { get; private set; }

        public event SendProgessUpdate SyncUpdate;
        public event OnLog Log;
        public event MedSyncExceptionHandler MedSyncException;

        private ClientProxy GetClient()
        {
            if (_client == null)
            {
                SyncStatistics stats = Statistics ?? (Statistics = new SyncStatistics { SessionGuid = SessionGuid });
                _client = new ClientProxy(_connectionString, ref stats);
                _client.IsDiagnostics = _debugMode;
                _client.SyncUpdate += (upd, report) => SyncUpdate?.Invoke(upd, report);
                _client.Log += msg => Log?.Invoke(msg);
            }
            return _client;
        }

        private SqlSyncProviderProxy GetServer()
        {
            return new SqlSyncProviderProxy(_url, _userName, _auth, _debugMode, _localTestMode);
        }

        /// <summary>
        /// The server's answer to a connection test (or the error met).
        /// </summary>
        public string GetServerConnectivityStatus()
        {
            using (SqlSyncProviderProxy server = GetServer())
                return server.ConnectionTest();
        }

        public void Sync()
        {
            _cancelled = false;
            Statistics = new SyncStatistics { SessionGuid = SessionGuid, TransactionId = Guid.NewGuid(), SyncStart = DateTime.Now };
            _client = null;
            ClientProxy client = GetClient();
            var knowledge = new Knowledge
            {
                PartitionGuid = _partitionGuid,
                ClientVersion = _appVersion,
                SessionID = SessionGuid,
                TransactionId = Statistics.TransactionId
            };
            try
            {
                client.GetClientKnowledge(ref knowledge);
                Knowledge = knowledge;
                using (SqlSyncProviderProxy server = GetServer())
                {
                    Statistics.ServerSideSyncStart = DateTime.Now;
                    byte[] response = server.BinarySyncRequest(ref knowledge);
                    Statistics.ServerSideSyncEnd = DateTime.Now;
                    Knowledge = knowledge;
                    if (knowledge.SyncMessage == SyncMessage.Err)
                        throw new RalteNixException(knowledge.Message);
                    CheckCancelled();

                    Statistics.ClientSideSyncStart = DateTime.Now;
                    SyncronizationData package = Unpack(response);
                    client.ServerResponsePackage = package;
                    if (knowledge.SyncMessage == SyncMessage.InitClient || knowledge.SyncMessage == SyncMessage.ReInitClient)
                        client.Initialize(package.SchemaTables, knowledge.SyncMessage == SyncMessage.ReInitClient);
                    client.ProcessSchemaChanges();
                    CheckCancelled();
                    client.ProcessServerResponse();
                    client.UpdateClientLastSync(knowledge);
                    Statistics.ClientSideSyncEnd = DateTime.Now;

                    Statistics.SyncEnd = DateTime.Now;
                    Statistics.Successful = true;
                    SyncStatistics stats = Statistics;
                    server.LogStatistics(ref stats);
                }
            }
            catch (Exception ex)
            {
                Statistics.Error = ex.Message;
                MedSyncException?.Invoke(this, new MedSyncExceptionArgs(Knowledge, Statistics, ex));
                throw;
            }
        }

        private void CheckCancelled()
        {
            if (_cancelled) throw new OperationCanceledException("The sync has been cancelled.");
        }

        private SyncronizationData Unpack(byte[] response)
        {
            if (SerializationType == SerializationType.CustomTextMobilePackager)
                return (SyncronizationData)MobileFormatter.Deserialize(response);
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(response, XmlDictionaryReaderQuotas.Max))
                return (SyncronizationData)new DataContractSerializer(typeof(SyncronizationData)).ReadObject(reader);
        }

        public void DoCancel()
        {
            _cancelled = true;
            _client?.DoCancel();
        }

        public bool RepairDataBase()
        {
            return GetClient().RecoverDatabase();
        }

        public void Reinitialize()
        {
            GetClient().Reinitialize();
        }
    }
}
