/*
 * Holds the three components of a message type and joins them with carets. For example,
 * MessageCode "ACK" and TriggerEvent "O01" with no structure give "ACK^O01^" before
 * EncodeHelper.CullTrailingCharacters is applied with '^'.
 */
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class MsgType
    {
        public string MessageCode { get; set; }
        public string TriggerEvent { get; set; }
        public string MessageStructure { get; set; }

        public override string ToString()
        {
            string structure = string.IsNullOrEmpty(MessageStructure) ? null : MessageStructure;
            string str = string.Format("{0}^{1}^{2}", MessageCode, TriggerEvent, structure);

            return EncodeHelper.CullTrailingCharacters(str, "^");
        }
    }
}
