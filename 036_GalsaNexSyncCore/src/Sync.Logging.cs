/*
 * Log callback receiving a LogEventArgs; SyncStatistics sends its error text through it.
 */
namespace GalsaNex.Sync.Core
{
    public delegate void OnLog(LogEventArgs msg);
}
