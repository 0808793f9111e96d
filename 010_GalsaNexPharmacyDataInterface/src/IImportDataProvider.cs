using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// The handler returns a string, so with several subscribers only the last one's return value
    /// reaches the caller.
    /// </summary>
    public delegate string ImportDataEventHandler(IImportDataProvider sender, string messageType, string message);

    /// <summary>
    /// Extended base interface for the ServerEngines
    /// </summary>
    public interface IImportDataProvider : ICoreProvider
    {
        /// <summary>
        /// Handlers return the result string back to the provider.
        /// </summary>
        event ImportDataEventHandler ImportData;                  // Fired when a data request has processed (used for file access type APIs) and requires a result back
        event LogExceptionEventHandler LogException;        // Called by the provider to log exceptions in the calling UI

        /// <summary>
        /// For monitored folders, processes all pending files in the mored folders
        /// </summary>
        void ProcessData(string facilityId, string[] patientIds);

        /// <summary>
        /// Pass a single flag; with All or combined flags the answer is up to the implementer.
        /// </summary>
        bool SupportsMethod(UploadMethods method);

        /// <summary>
        /// True when ProcessData needs explicit patient ids.
        /// </summary>
        bool RequiresPatientList();
    }
}
