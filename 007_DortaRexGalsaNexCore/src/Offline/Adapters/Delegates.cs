/*
 * Holds a delegate type for handlers that receive a trace message string.
 */
namespace DortaRex.GalsaNex.Core.Offline.Adapters {
    public class Delegates {
        public delegate void OnTraceEventDelegate(string msg);
    }
}
