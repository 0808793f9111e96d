namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Extended base interface for the ServerEngines
    /// </summary>
    public interface IIncrementalDataProvider : IInteractiveDataProvider, IDataProvider, ICoreProvider
    {
        /// <summary>
        /// Settable so the caller can save or rewind the sync point between runs.
        /// </summary>
        System.DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// SaveAll and SaveValid are separate flags, so both can be set at once.
        /// </summary>
        bool SaveAll { get; set; }
        bool SaveValid { get; set; }

        event UpdateDataEventHandler UpdateData;              // Fired when a data request has processed (used for file access type APIs) and requires a result back
    }
}
