// Stand-in for NHapi (NHapi.Model.V25.Datatype.ELD): error location and description.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class ELD : AbstractComposite
    {
        public ELD(IMessage message)
            : base(message, typeof(ST), typeof(NM), typeof(NM), typeof(CE))
        {
        }

        /// <summary>Component 1.</summary>
        public ST SegmentID => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public NM SegmentSequence => (NM)Components[1];

        /// <summary>Component 3.</summary>
        public NM FieldPosition => (NM)Components[2];

        /// <summary>Component 4.</summary>
        public CE CodeIdentifyingError => (CE)Components[3];
    }
}
