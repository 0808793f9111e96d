using System;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// One log line sent through the OnLog delegate.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
