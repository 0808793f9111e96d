namespace GalsaNex.Pharmacy.DataInterface.Commands
{
	using System;

	/// <summary>
	/// One queued order change, holding both the parsed message and the raw text it came from.
	/// </summary>
	public class TreatmentQueueItem
	{
        /// <summary>
        /// The raw and parsed message come in as separate arguments and nothing here checks that
        /// they match.
        /// </summary>
        public TreatmentQueueItem(object Msg, string rawMsg, string transactionId, string orderId, TreatmentData orderData)
		{
            // All properties have protected setters, so they are fixed after construction except
            // in subclasses.
            OriginalMessage    = Msg;
            OriginalMessageRaw = rawMsg;
            TransactionId      = transactionId;
            Treatment          = orderData;
            OrderId            = orderId;
		}


        /// <summary>
        /// UPDATE only:  HL7 ORC.3, ORC.4, or ORC.5 value depending on order type
        /// 
        /// TransactionId + Status = a patient queue unique key we can use to reject
        /// OrderData that's an exact duplicate from event triggers.  We can't use
        /// old RXs because we want older versions to be able to get updated.
        /// </summary>
        public string TransactionId         { get; protected set; }

        /// <summary>
        /// UPDATE only: Unique Order ID, or "OldUniqueID" if processing type == OP
        /// </summary>
        public string OrderId               { get; protected set; }

        /// <summary>
        /// UPDATE only: The parsed Pharmacy HL7 order change message, if msg was processed as an HL7 changer
        /// </summary>
        public Object OriginalMessage       {get; protected set; }

        /// <summary>
        /// UPDATE only: The unparsed raw SingleOrder tag sent down from the pharmacy web service
        /// </summary>
        public string OriginalMessageRaw    {get; protected set; }

        /// <summary>
        /// Contains the parsed, validated data from the pharmacy
        /// </summary>
        public TreatmentData Treatment { get; protected set; }
	}
}
