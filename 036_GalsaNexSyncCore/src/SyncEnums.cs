/*
 * Enumerations shared by the sync core: message codes, validation kinds, database server kinds and
 * SqlCmd statement kinds.
 */
namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// The values are set explicitly, so their numbers stay fixed even if members are reordered.
    /// </summary>
    public enum SyncMessage
    {
        None = 0,
        InitClient = 1,
        ReInitClient = 2,
        Err = 3
    }

    public enum ValidateType
    {
        Checksum,
        RowCount,
        ChecksumPK,
        SelectPK,
        None
    }

    public enum ServerType
    {
        MS_SQL,
     
        Oracle,

        MySQL
    }

    /// <summary>
    /// Enumeration for use with the ISqlStatement interface
    /// </summary>
    public enum SqlCmd
    {
        Select,
        Insert,
        Update,
        Delete,
        InsertUpdate,
        Exec,
        InsertTempTable,
        None
    }
}
