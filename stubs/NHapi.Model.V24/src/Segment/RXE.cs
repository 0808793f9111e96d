// Stand-in for NHapi (NHapi.Model.V24.Segment.RXE): the pharmacy/treatment encoded order segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class RXE : AbstractSegment
    {
        /// <summary>
        /// Only these thirteen fields are registered here, whereas NHapi's RXE registers the whole
        /// segment.
        /// </summary>
        public RXE(IGroup parent) : base(parent)
        {
            add(1, typeof(TQ));
            add(2, typeof(CE));
            add(3, typeof(NM));
            add(5, typeof(CE));
            add(6, typeof(CE));
            add(7, typeof(CE));
            add(12, typeof(NM));
            add(13, typeof(XCN));
            add(15, typeof(ST));
            add(25, typeof(NM));
            add(26, typeof(CE));
            add(27, typeof(CE));
            add(31, typeof(CE));
        }

        /// <summary>RXE-1.</summary>
        public TQ QuantityTiming => (TQ)GetField(1, 0);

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

        /// <summary>RXE-12.</summary>
        public NM NumberOfRefills => (NM)GetField(12, 0);

        /// <summary>RXE-13.</summary>
        public XCN[] GetOrderingProviderSDEANumber()
        {
            // Only the array form exists in this stub, whereas NHapi also offers an indexed
            // overload and a repetition count.
            return GetTypedField<XCN>(13);
        }

        /// <summary>RXE-15.</summary>
        public ST PrescriptionNumber => (ST)GetField(15, 0);

        /// <summary>RXE-25.</summary>
        public NM GiveStrength => (NM)GetField(25, 0);

        /// <summary>RXE-26.</summary>
        public CE GiveStrengthUnits => (CE)GetField(26, 0);

        /// <summary>RXE-27.</summary>
        public CE GetGiveIndication(int rep)
        {
            return (CE)GetField(27, rep);
        }

        public int GiveIndicationRepetitionsUsed => GetTotalFieldRepetitionsUsed(27);

        /// <summary>RXE-31.</summary>
        public CE GetSupplementaryCode(int rep)
        {
            return (CE)GetField(31, rep);
        }

        public int SupplementaryCodeRepetitionsUsed => GetTotalFieldRepetitionsUsed(31);
    }
}
