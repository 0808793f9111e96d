using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Used by those data providers that implement an asynchronous data download load.
    /// These data providers cannot just process the ptient ids from the data update
    /// file, but actually have to manually check for the existence of the data separate
    /// from the query.
    /// </summary>
    public interface IPrimingDataProvider : IInteractiveDataProvider, IDataProvider, ICoreProvider
    {
        /// <summary>
        /// Called before querying so asynchronously downloaded data is requested ahead of time.
        /// </summary>
        void PreQueryData(string alcId);
        /// <summary>
        /// Count of items still pending from the priming step.
        /// </summary>
        int QueueCount { get; }
    }
}
