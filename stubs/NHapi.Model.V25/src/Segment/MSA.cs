// Stand-in for NHapi (NHapi.Model.V25.Segment.MSA): the message acknowledgment segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class MSA : AbstractSegment
    {
        /// <summary>
        /// Adds MSA-1 and MSA-3 only; NHapi defines all.
        /// </summary>
        public MSA(IGroup parent) : base(parent)
        {
            add(1, typeof(ID));
            add(3, typeof(ST));
        }

        /// <summary>MSA-1.</summary>
        public ID AcknowledgmentCode => (ID)GetField(1, 0);

        /// <summary>MSA-3.</summary>
        public ST TextMessage => (ST)GetField(3, 0);
    }
}
