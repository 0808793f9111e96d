// Stand-in for NHapi (NHapi.Model.V24.Segment.ORC): the common order segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class ORC : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every ORC field in order, each with a required flag, repetition limit and
        /// length; this stub declares only the ten below.
        /// </summary>
        public ORC(IGroup parent) : base(parent)
        {
            add(1, typeof(ID));
            add(2, typeof(EI));
            add(3, typeof(EI));
            add(5, typeof(ID));
            add(7, typeof(TQ));
            add(8, typeof(EIP));
            add(9, typeof(TS));
            add(12, typeof(XCN));
            add(15, typeof(TS));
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

        /// <summary>ORC-8.</summary>
        public EIP Parent => (EIP)GetField(8, 0);

        /// <summary>ORC-9.</summary>
        public TS DateTimeOfTransaction => (TS)GetField(9, 0);

        /// <summary>ORC-12.</summary>
        public XCN[] GetOrderingProvider()
        {
            return GetTypedField<XCN>(12);
        }

        /// <summary>ORC-15.</summary>
        public TS OrderEffectiveDateTime => (TS)GetField(15, 0);

        /// <summary>ORC-25.</summary>
        public CWE OrderStatusModifier => (CWE)GetField(25, 0);
    }
}
