// Stand-in for NHapi (NHapi.Model.V22.Segment.ORC): the common order segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class ORC : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every ORC field, each with its limits; this stub declares only five.
        /// </summary>
        public ORC(IGroup parent) : base(parent)
        {
            add(1, typeof(ID));
            add(3, typeof(CM_FILLER));
            add(7, typeof(TQ));
            add(12, typeof(CN));
            add(15, typeof(TS));
        }

        /// <summary>ORC-1.</summary>
        public ID OrderControl => (ID)GetField(1, 0);

        /// <summary>ORC-3.</summary>
        public CM_FILLER FillerOrderNumber => (CM_FILLER)GetField(3, 0);

        /// <summary>ORC-7.</summary>
        public TQ GetQuantityTiming(int rep)
        {
            return (TQ)GetField(7, rep);
        }

        /// <summary>ORC-12.</summary>
        public CN OrderingProvider => (CN)GetField(12, 0);

        /// <summary>ORC-15.</summary>
        public TS OrderEffectiveDateTime => (TS)GetField(15, 0);
    }
}
