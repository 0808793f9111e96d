// Stand-in for NHapi (NHapi.Model.V25.Segment.ORC): the common order segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class ORC : AbstractSegment
    {
        /// <summary>
        /// Adds twelve fields by number and type alone; NHapi's ORC constructor defines every ORC
        /// field, each with its required flag, repetition limit and length, none of which these
        /// calls carry.
        /// </summary>
        public ORC(IGroup parent) : base(parent)
        {
            add(1, typeof(ID));
            add(2, typeof(EI));
            add(3, typeof(EI));
            add(5, typeof(ID));
            add(7, typeof(TQ));
            add(9, typeof(TS));
            add(12, typeof(XCN));
            add(14, typeof(XTN));
            add(15, typeof(TS));
            add(16, typeof(CE));
            add(24, typeof(XAD));
            add(25, typeof(CWE));
        }

        /// <summary>ORC-1.</summary>
        public ID OrderControl => (ID)GetField(1, 0);

        /// <summary>ORC-2.</summary>
        public EI PlacerOrderNumber => (EI)GetField(2, 0);

        /// <summary>ORC-3.</summary>
        public EI FillerOrderNumber => (EI)GetField(3, 0);

        /// <summary>ORC-5.</summary>
        public ID OrderStatus => (ID)GetField(5, 0);

        /// <summary>ORC-7.</summary>
        public TQ GetQuantityTiming(int rep)
        {
            return (TQ)GetField(7, rep);
        }

        public int QuantityTimingRepetitionsUsed => GetTotalFieldRepetitionsUsed(7);

        /// <summary>ORC-9.</summary>
        public TS DateTimeOfTransaction => (TS)GetField(9, 0);

        /// <summary>ORC-12.</summary>
        public XCN GetOrderingProvider(int rep)
        {
            return (XCN)GetField(12, rep);
        }

        public XCN[] GetOrderingProvider()
        {
            return GetTypedField<XCN>(12);
        }

        public int OrderingProviderRepetitionsUsed => GetTotalFieldRepetitionsUsed(12);

        /// <summary>ORC-14.</summary>
        public XTN GetCallBackPhoneNumber(int rep)
        {
            return (XTN)GetField(14, rep);
        }

        public int CallBackPhoneNumberRepetitionsUsed => GetTotalFieldRepetitionsUsed(14);

        /// <summary>ORC-15.</summary>
        public TS OrderEffectiveDateTime => (TS)GetField(15, 0);

        /// <summary>ORC-16.</summary>
        public CE OrderControlCodeReason => (CE)GetField(16, 0);

        /// <summary>ORC-24.</summary>
        public XAD GetOrderingProviderAddress(int rep)
        {
            return (XAD)GetField(24, rep);
        }

        public int OrderingProviderAddressRepetitionsUsed => GetTotalFieldRepetitionsUsed(24);

        /// <summary>ORC-25.</summary>
        public CWE OrderStatusModifier => (CWE)GetField(25, 0);
    }
}
