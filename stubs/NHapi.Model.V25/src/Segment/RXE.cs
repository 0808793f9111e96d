// Stand-in for NHapi (NHapi.Model.V25.Segment.RXE): the pharmacy/treatment encoded order segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class RXE : AbstractSegment
    {
        /// <summary>
        /// Adds eighteen fields only, by number and type; NHapi's RXE defines every RXE field with
        /// its required flag, repetition limit and length, none of which these calls pass.
        /// </summary>
        public RXE(IGroup parent) : base(parent)
        {
            add(1, typeof(TQ));
            add(2, typeof(CE));
            add(3, typeof(NM));
            add(4, typeof(NM));
            add(6, typeof(CE));
            add(7, typeof(CE));
            add(9, typeof(ID));
            add(10, typeof(NM));
            add(13, typeof(XCN));
            add(15, typeof(ST));
            add(25, typeof(NM));
            add(26, typeof(CE));
            add(27, typeof(CE));
            add(32, typeof(TS));
            add(35, typeof(CWE));
            add(37, typeof(CWE));
            add(40, typeof(CWE));
            add(44, typeof(ID));
        }

        /// <summary>RXE-1.</summary>
        public TQ QuantityTiming => (TQ)GetField(1, 0);

        /// <summary>RXE-2.</summary>
        public CE GiveCode => (CE)GetField(2, 0);

        /// <summary>RXE-3.</summary>
        public NM GiveAmountMinimum => (NM)GetField(3, 0);

        /// <summary>RXE-4.</summary>
        public NM GiveAmountMaximum => (NM)GetField(4, 0);

        /// <summary>RXE-6.</summary>
        public CE GiveDosageForm => (CE)GetField(6, 0);

        /// <summary>RXE-7.</summary>
        public CE GetProviderSAdministrationInstructions(int rep)
        {
            return (CE)GetField(7, rep);
        }

        public int ProviderSAdministrationInstructionsRepetitionsUsed => GetTotalFieldRepetitionsUsed(7);

        /// <summary>RXE-9.</summary>
        public ID SubstitutionStatus => (ID)GetField(9, 0);

        /// <summary>RXE-10.</summary>
        public NM DispenseAmount => (NM)GetField(10, 0);

        /// <summary>RXE-13.</summary>
        public XCN[] GetOrderingProviderSDEANumber()
        {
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

        /// <summary>RXE-32.</summary>
        public TS OriginalOrderDateTime => (TS)GetField(32, 0);

        /// <summary>RXE-35.</summary>
        public CWE ControlledSubstanceSchedule => (CWE)GetField(35, 0);

        /// <summary>RXE-37.</summary>
        public CWE GetPharmaceuticalSubstanceAlternative(int rep)
        {
            return (CWE)GetField(37, rep);
        }

        public int PharmaceuticalSubstanceAlternativeRepetitionsUsed => GetTotalFieldRepetitionsUsed(37);

        /// <summary>RXE-40.</summary>
        public CWE DispensingPharmacy => (CWE)GetField(40, 0);

        /// <summary>RXE-44.</summary>
        public ID PharmacyOrderType => (ID)GetField(44, 0);
    }
}
