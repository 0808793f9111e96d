// Stand-in for NHapi (NHapi.Model.V24.Segment.RXO): the pharmacy/treatment order segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class RXO : AbstractSegment
    {
        /// <summary>
        /// Only six fields are registered here, whereas NHapi's RXO registers the whole segment
        /// with length and repetition limits.
        /// </summary>
        public RXO(IGroup parent) : base(parent)
        {
            add(1, typeof(CE));
            add(2, typeof(NM));
            add(5, typeof(CE));
            add(7, typeof(CE));
            add(18, typeof(NM));
            add(19, typeof(CE));
        }

        /// <summary>RXO-1.</summary>
        public CE RequestedGiveCode => (CE)GetField(1, 0);

        /// <summary>RXO-2.</summary>
        public NM RequestedGiveAmountMinimum => (NM)GetField(2, 0);

        /// <summary>RXO-5.</summary>
        public CE RequestedDosageForm => (CE)GetField(5, 0);

        /// <summary>RXO-7.</summary>
        public CE GetProviderSAdministrationInstructions(int rep)
        {
            return (CE)GetField(7, rep);
        }

        public int ProviderSAdministrationInstructionsRepetitionsUsed => GetTotalFieldRepetitionsUsed(7);

        /// <summary>RXO-18.</summary>
        public NM RequestedGiveStrength => (NM)GetField(18, 0);

        /// <summary>RXO-19.</summary>
        public CE RequestedGiveStrengthUnits => (CE)GetField(19, 0);
    }
}
