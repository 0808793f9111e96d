using System;
using System.Threading;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
    /// <summary>
    /// Called by StartThreadAsyncDelegate in a Thread pool dispatch mode
    /// </summary>
    public delegate void ThreadStartDelegate(object thread);

    /// <summary>
    /// Called when the timer is done executing
    /// </summary>
    public delegate void ThreadEndDelegate(TimeoutThread thread, int duration, Exception ex);

    /// <summary>
    /// Used by TimeoutThread
    /// </summary>
    internal delegate void StartThreadAsyncDelegate(ThreadStartDelegate startDel, ThreadEndDelegate endDel, int timeoutSeconds);


}
