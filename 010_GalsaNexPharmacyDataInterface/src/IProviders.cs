using GalsaNex.Pharmacy.DataInterface.Commands;
using System.Windows.Forms;
using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Interface used to call methods contained within the (alc or server) basemessagelistner 
    /// and ISam thread class.
    /// </summary>
    public interface ICoreProvider
    {
        /// <summary>
        /// Handlers get a numeric level along with the text.
        /// </summary>
        event TraceMessageEventHandler TraceMessage;              // Fired when the UI should update with new data
        
        string Title { get; }

        ConfigData Config { get; }        
    }

    /// <summary>
    /// Level is a plain int and not tied to StatusType.
    /// </summary>
    public delegate void TraceMessageEventHandler(ICoreProvider sender, int level, string traceMessage);
    public delegate void LogExceptionEventHandler(ICoreProvider sender, Exception ex);
}
