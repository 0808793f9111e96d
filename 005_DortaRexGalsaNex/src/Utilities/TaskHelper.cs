using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace DortaRex.GalsaNex.Utilities
{
    /// <summary>
    /// Runs work that nothing waits for on a pool thread; a failure is written to the trace
    /// instead of being lost in the task.
    /// </summary>
    public static class TaskHelper
    {
        public static Task RunBg(Action action)
        {
            return Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Background task failed: " + ex);
                }
            });
        }
    }
}
