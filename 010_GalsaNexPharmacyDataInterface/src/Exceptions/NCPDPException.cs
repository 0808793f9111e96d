/*
 * Exception whose message joins its three arguments: ("A", "B", "C") gives "A-B: C".
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface.Exceptions
{
    public class NCPDPException : Exception
    {
        public NCPDPException(string code, string descCode, string descText)
            : base(String.Format("{0}-{1}: {2}", code, descCode, descText))
        {
        }
    }
}
