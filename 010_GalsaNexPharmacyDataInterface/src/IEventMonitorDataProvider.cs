using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    ///  Called for all server -> alc data update requests
    /// </summary>
    public delegate string UpdateDataEventHandler(IDataProvider sender, string messageType, string message);

    /// <summary>
    /// Extended base interface for the ServerEngines
    /// </summary>
    public interface IEventMonitorDataProvider : IDataProvider, ICoreProvider
    {
        /// <summary>
        /// Only the return value of the last subscriber is used.
        /// </summary>
        event UpdateDataEventHandler UpdateData;              // Fired when a data request has processed (used for file access type APIs) and requires a result back
        event LogExceptionEventHandler LogException;        // Called by the provider to log exceptions in the calling UI

        bool IsMonitorActive { get; }
        void StartMonitor();
        void StopMonitor();

        /// <summary>
        /// Settable so the host can change these facility lists while running.
        /// </summary>
        string[] UploadEnabledFacilityIds { get; set; }
        string[] ActiveFacilityIDs { get; set; }

        /// <summary>
        /// The event data is passed by ref, so the provider can rewrite it along with returning a
        /// result.
        /// </summary>
        string GetUploadEventData(ref string eventData);

        /// <summary>
        /// Called by the HL7_IB32 Server Eng to allow the HL7 to use the provider
        /// pharmacies.  The provider must return the same results as server command
        /// based insert messages.
        /// </summary>
        string GetHl7Response(UpdateDataResult result);
    }
}
