/*
 * Enumerations choosing the local sync database engine and the sync mode.
 */
namespace DortaRex.GalsaNex.Core.Offline
{
    public enum SyncDbType { SqlCompact = 0x00, SQLite = 0x01 }
    public enum SyncMode { SQLReplication = 0x00, MedSync = 0x01 }
}
