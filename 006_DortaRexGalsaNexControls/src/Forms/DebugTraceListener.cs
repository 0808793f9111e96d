/*
 * Passes every trace Write to the Trace event, and WriteLine adds CRLF first; with no subscriber
 * the message is dropped.
 */
using System.Diagnostics;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class DebugTraceListener : TraceListener
    {
        public delegate void TraceMessageReceivedEvent(string msg);
        public event TraceMessageReceivedEvent Trace;

        public DebugTraceListener()
            : base()
        {
        }
        public override void Write(string message)
        {
            if (Trace != null)
                Trace(message);
        }
        public override void WriteLine(string message)
        {
            Write(message + "\r\n");
        }
    }
}
