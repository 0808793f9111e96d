/*
 * Wraps one item a processor works on with its ID, an optional batch group and the outcome
 * recorded once it has been handled.
 */
namespace GalsaNex.Pharmacy.DataInterface.Processors.Base
{
    public class ProcessItem<T>
    {
        public ProcessItem(T baseItem, string id)
            : this(baseItem, id, null)
        {
        }

        public ProcessItem(T baseItem, string id, string batchGroup)
        {
            Item = baseItem;
            ID = id;
            BatchGroup = batchGroup;
        }

        public string ID { get; private set; }

        public bool Success { get; private set; }

        public string ErrorMessage { get; private set; }

        public bool Processed { get; private set; }

        public T Item { get; private set; }

        public string BatchGroup { get; private set; }

        public string NewStatus { get; private set; }



        /// <summary>
        /// Marks the item processed whatever the outcome. Callers test Processed to avoid
        /// overwriting a status that is already set.
        /// </summary>
        public void SetStatus(bool success, string errMsg, string newStatusCode)
        {
            Processed = true;
            Success = success;
            ErrorMessage = errMsg;
            NewStatus = newStatusCode;
        }

    }
}
