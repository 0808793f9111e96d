// Stand-in for NHapi (NHapi.Model.V24.Segment.MSH): the message header.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class MSH : AbstractSegment
    {
        /// <summary>
        /// NHapi's MSH declares every field, starting with the field separator; this stub declares
        /// four.
        /// </summary>
        public MSH(IGroup parent) : base(parent)
        {
            add(5, typeof(HD));
            add(6, typeof(HD));
            add(8, typeof(ST));
            add(9, typeof(MSG));
        }

        /// <summary>MSH-5.</summary>
        public HD ReceivingApplication => (HD)GetField(5, 0);

        /// <summary>MSH-6.</summary>
        public HD ReceivingFacility => (HD)GetField(6, 0);

        /// <summary>MSH-8.</summary>
        public ST Security => (ST)GetField(8, 0);

        /// <summary>MSH-9.</summary>
        public MSG MessageType => (MSG)GetField(9, 0);
    }
}
