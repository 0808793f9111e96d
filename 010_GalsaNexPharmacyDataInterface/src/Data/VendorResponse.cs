/*
 * Plain holder for one exchange with a vendor: the message sent, the raw reply, a key-value Data
 * map, any exception, and a success flag, all set by callers.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    public class VendorResponse
    {
        public string MessageSent { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Initialised to an empty dictionary so callers can add entries without a null check.
        /// </summary>
        public Dictionary<string, string> Data = new Dictionary<string,string>();
        public Exception Error { get; set; }
        public bool Successful { get;set;}
	}
}
