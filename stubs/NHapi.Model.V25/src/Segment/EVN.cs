// Stand-in for NHapi (NHapi.Model.V25.Segment.EVN): the event type segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class EVN : AbstractSegment
    {
        public EVN(IGroup parent) : base(parent)
        {
            add(1, typeof(ID));
            add(2, typeof(TS));
        }

        /// <summary>EVN-1.</summary>
        public ID EventTypeCode => (ID)GetField(1, 0);

        /// <summary>EVN-2.</summary>
        public TS RecordedDateTime => (TS)GetField(2, 0);
    }
}
