// Stand-in for NHapi (NHapi.Model.V25.Message.ACK): the general acknowledgment message.
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;

namespace NHapi.Model.V25.Message
{
    public class ACK : AbstractMessage
    {
        /// <summary>
        /// NHapi's ACK also has MSA and ERR accessors.
        /// </summary>
        public ACK()
        {
            add("MSH", true, false);
            add("SFT", false, true);
            add("MSA", true, false);
            add("ERR", false, true);
        }

        public MSH MSH => (MSH)GetStructure("MSH");
    }
}
