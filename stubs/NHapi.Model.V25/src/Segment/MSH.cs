// Stand-in for NHapi (NHapi.Model.V25.Segment.MSH): the message header.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class MSH : AbstractSegment
    {
        /// <summary>
        /// Adds six fields only, none of MSH-1, MSH-2 or MSH-10; NHapi's MSH defines every field.
        /// </summary>
        public MSH(IGroup parent) : base(parent)
        {
            add(5, typeof(HD));
            add(6, typeof(HD));
            add(8, typeof(ST));
            add(9, typeof(MSG));
            add(14, typeof(ST));
            add(16, typeof(ID));
        }

        /// <summary>MSH-5.</summary>
        public HD ReceivingApplication => (HD)GetField(5, 0);

        /// <summary>MSH-6.</summary>
        public HD ReceivingFacility => (HD)GetField(6, 0);

        /// <summary>MSH-8.</summary>
        public ST Security => (ST)GetField(8, 0);

        /// <summary>MSH-9.</summary>
        public MSG MessageType => (MSG)GetField(9, 0);

        /// <summary>MSH-14.</summary>
        public ST ContinuationPointer => (ST)GetField(14, 0);

        /// <summary>MSH-16.</summary>
        public ID ApplicationAcknowledgmentType => (ID)GetField(16, 0);
    }
}
