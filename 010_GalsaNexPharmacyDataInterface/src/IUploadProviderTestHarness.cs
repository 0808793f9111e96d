using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Used to stimulate various state changes for state -> reorder request transform messages
    /// </summary>
    public interface IUploadProviderTestHarness
    {
        /// <summary>
        /// Each method turns one command into the list of message strings it would produce.
        /// </summary>
        string[] GetReorderMessages(InsertReorderCommand cmd);
        string[] GetPatientMessages(InsertPatientChangeCommand cmd);
        string[] GetOrderMessages(InsertOrderChangeCommand cmd);
    }
}
