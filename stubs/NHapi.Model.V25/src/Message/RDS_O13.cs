// Stand-in for NHapi (NHapi.Model.V25.Message.RDS_O13): the pharmacy/treatment dispense message.
using NHapi.Base.Model;
using NHapi.Model.V25.Group;

namespace NHapi.Model.V25.Message
{
    public class RDS_O13 : AbstractMessage
    {
        public RDS_O13()
        {
            add("MSH", true, false);
            add("NTE", false, true);
            add(typeof(RDS_O13_PATIENT), "PATIENT", false, false);
            add(typeof(RDS_O13_ORDER), "ORDER", true, true);
        }

        public RDS_O13_ORDER GetORDER()
        {
            return (RDS_O13_ORDER)GetStructure("ORDER");
        }

        /// <summary>
        /// NHapi's RDS_O13 also has ORDERRepetitionsUsed; this stub has no count.
        /// </summary>
        public RDS_O13_ORDER GetORDER(int rep)
        {
            return (RDS_O13_ORDER)GetStructure("ORDER", rep);
        }
    }
}
