/*
 * Progress callback taking an int and report text; SyncStatistics passes 0 with its errors.
 */
namespace GalsaNex.Sync.Core
{
    public delegate void SendProgessUpdate(int upd, string report);
}
