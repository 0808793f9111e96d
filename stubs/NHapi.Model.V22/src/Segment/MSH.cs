// Stand-in for NHapi (NHapi.Model.V22.Segment.MSH): the message header.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class MSH : AbstractSegment
    {
        public MSH(IGroup parent) : base(parent)
        {
            add(9, typeof(CM_MSG));
        }

        /// <summary>MSH-9.</summary>
        public CM_MSG MessageType => (CM_MSG)GetField(9, 0);
    }
}
