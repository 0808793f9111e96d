// Stand-in for NHapi (NHapi.Model.V25.Segment.RXO): the pharmacy/treatment order segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class RXO : AbstractSegment
    {
        /// <summary>
        /// Only RXO-1 and RXO-20 are added; NHapi's RXO defines every field.
        /// </summary>
        public RXO(IGroup parent) : base(parent)
        {
            add(1, typeof(CE));
            add(20, typeof(CE));
        }

        /// <summary>RXO-1.</summary>
        public CE RequestedGiveCode => (CE)GetField(1, 0);

        /// <summary>RXO-20.</summary>
        public CE GetIndication(int rep)
        {
            return (CE)GetField(20, rep);
        }

        public int IndicationRepetitionsUsed => GetTotalFieldRepetitionsUsed(20);
    }
}
