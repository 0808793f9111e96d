using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// The client's sync state sent to the server with each request (ISyncService.BinarySyncRequest
    /// passes it by ref, so the server can hand it back with its SyncMessage). OptionData carries
    /// named flags for the server's configuration, such as "ForceValidation".
    /// </summary>
    [Serializable]
    [DataContract]
    public class Knowledge : IKnowledge
    {
        public Knowledge()
        {
            ReinitTables = new List<string>();
            Tables = new Dictionary<string, long>();
            OptionData = new Dictionary<string, object>();
            SyncMessage = SyncMessage.None;
        }

        [DataMember]
        public long LastSyncTimeStamp { get; set; }

        [DataMember]
        public int SchemaVersion { get; set; }

        [DataMember]
        public Version ClientVersion { get; set; }

        [DataMember]
        public Guid PartitionGuid { get; set; }

        [DataMember]
        public SyncMessage SyncMessage { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public List<string> ReinitTables { get; set; }

        [DataMember]
        public Dictionary<string, long> Tables { get; set; }

        [DataMember]
        public Guid SessionID { get; set; }

        [DataMember]
        public Guid TransactionId { get; set; }

        /// <summary>
        /// When the client last validated its tables against the server, in UTC.
        /// </summary>
        [DataMember]
        public DateTime LastValidatedDateTimeUTC { get; set; }

        /// <summary>
        /// Version of the sync client assembly, as opposed to ClientVersion, the program's version.
        /// </summary>
        [DataMember]
        public Version SyncClientVersion { get; set; }

        [DataMember]
        public Dictionary<string, object> OptionData { get; set; }

        /// <summary>
        /// Sets a named option for the server; a name given twice keeps the last value.
        /// </summary>
        public void AddOptionData(string name, object value)
        {
            if (OptionData == null)
            {
                OptionData = new Dictionary<string, object>();
            }

            OptionData[name] = value;
        }
    }
}
