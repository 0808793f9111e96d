// Stand-in for NHapi (NHapi.Model.V22.Segment.RXE): the pharmacy encoded order segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class RXE : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every RXE field in order, each with a required flag, repetition limit and
        /// length; this stub declares seven.
        /// </summary>
        public RXE(IGroup parent) : base(parent)
        {
            add(1, typeof(TQ));
            add(2, typeof(CE));
            add(3, typeof(NM));
            add(5, typeof(CE));
            add(6, typeof(CE));
            add(7, typeof(CE));
            add(15, typeof(ST));
        }

        /// <summary>RXE-1.</summary>
        public TQ GetQuantityTiming(int rep)
        {
            return (TQ)GetField(1, rep);
        }

        /// <summary>RXE-2.</summary>
        public CE GiveCode => (CE)GetField(2, 0);

        /// <summary>RXE-3.</summary>
        public NM GiveAmountMinimum => (NM)GetField(3, 0);

        /// <summary>RXE-5.</summary>
        public CE GiveUnits => (CE)GetField(5, 0);

        /// <summary>RXE-6.</summary>
        public CE GiveDosageForm => (CE)GetField(6, 0);

        /// <summary>RXE-7.</summary>
        public CE GetProviderSAdministrationInstructions(int rep)
        {
            return (CE)GetField(7, rep);
        }

        /// <summary>RXE-15.</summary>
        public ST PrescriptionNumber => (ST)GetField(15, 0);
    }
}
