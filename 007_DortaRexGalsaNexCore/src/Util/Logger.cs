using System;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Writes time-stamped detail lines to the trace listeners.
    /// </summary>
    public static class Logger
    {
        public static void WriteLine(string value)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, value));
        }
    }
}
