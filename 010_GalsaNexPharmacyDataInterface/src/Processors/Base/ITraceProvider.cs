using System;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
namespace GalsaNex.Pharmacy.DataInterface.Processors.Base
{
    /// <summary>
    /// Interface used to register our own trace methods for processor classes
    /// so they can produce trace messages for client UI's.
    /// </summary>
    interface ITraceProvider
    {
        /// <summary>
        /// Describes a trace method to pass back status messages to client UI's
        /// </summary>
        void TraceMessage(int level, int? indentLevel, string traceMessage);

        /// <summary>
        /// Used by the update interface to transmit events back to the client UI.
        /// </summary>
        void FireStatusEvent(string msg, int level, StatusType statusType);

        /// <summary>
        /// Transmits a statu exception back to the server/client
        /// </summary>
        void FireStatusException(string msgFormat, Exception ex, int level, StatusType statusType);
        
    }
}
