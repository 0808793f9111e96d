// Stand-in for NHapi (NHapi.Model.V25.Datatype.ERL): error location.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class ERL : AbstractComposite
    {
        public ERL(IMessage message)
            : base(message, typeof(ST), typeof(NM), typeof(NM))
        {
        }

        /// <summary>Component 1.</summary>
        public ST SegmentID => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public NM SegmentSequence => (NM)Components[1];

        /// <summary>Component 3.</summary>
        public NM FieldPosition => (NM)Components[2];
    }
}
