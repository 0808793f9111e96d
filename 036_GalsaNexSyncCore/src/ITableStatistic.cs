/*
 * Declares one table's sync record: name, last sync timestamp and time, a failure flag with error
 * text and number, row counts, a reinit flag and a start time.
 */
using System;

namespace GalsaNex.Sync.Core
{
    public interface ITableStatistic
    {
        string TableName { get; set; }

        long LastSyncTimestamp { get; set; }

        DateTime LastSyncDateTime { get; set; }

        bool Failed { get; set; }

        int RowsInserted { get; set; }

        int RowsUpdated { get; set; }

        int RowsDeleted { get; set; }

        string Error { get; set; }
        
        int ErrorNo { get; set; }
        
        bool IsReinit { get; set; }
        
        DateTime StartSync { get; set; }
    }
}
