// Stand-in for NHapi (NHapi.Model.V24.Message.ACK): the general acknowledgment message.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Message
{
    public class ACK : AbstractMessage
    {
        public ACK()
        {
            add("MSH", true, false);
            add("MSA", true, false);
            add("ERR", false, false);
        }
    }
}
