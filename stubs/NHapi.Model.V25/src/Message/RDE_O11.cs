// Stand-in for NHapi (NHapi.Model.V25.Message.RDE_O11): the pharmacy/treatment encoded order
// message.
using NHapi.Base.Model;
using NHapi.Model.V25.Group;

namespace NHapi.Model.V25.Message
{
    public class RDE_O11 : AbstractMessage
    {
        public RDE_O11()
        {
            add("MSH", true, false);
            add("NTE", false, true);
            add(typeof(RDE_O11_PATIENT), "PATIENT", false, false);
            add(typeof(RDE_O11_ORDER), "ORDER", true, true);
        }

        /// <summary>
        /// NHapi also offers a parameterless GetORDER and ORDERRepetitionsUsed.
        /// </summary>
        public RDE_O11_ORDER GetORDER(int rep)
        {
            return (RDE_O11_ORDER)GetStructure("ORDER", rep);
        }
    }
}
