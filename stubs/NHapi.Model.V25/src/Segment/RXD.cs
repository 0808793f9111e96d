// Stand-in for NHapi (NHapi.Model.V25.Segment.RXD): the pharmacy/treatment dispense segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class RXD : AbstractSegment
    {
        /// <summary>
        /// Only RXD-16 and RXD-17 are added; NHapi defines all.
        /// </summary>
        public RXD(IGroup parent) : base(parent)
        {
            add(16, typeof(NM));
            add(17, typeof(CE));
        }

        /// <summary>RXD-16.</summary>
        public NM ActualStrength => (NM)GetField(16, 0);

        /// <summary>RXD-17.</summary>
        public CE ActualStrengthUnit => (CE)GetField(17, 0);
    }
}
