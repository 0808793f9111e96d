// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_ELD): error location and description.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_ELD : AbstractComposite
    {
        public CM_ELD(IMessage message)
            : base(message, typeof(ST), typeof(NM), typeof(ST), typeof(CE))
        {
        }

        /// <summary>Component 1.</summary>
        public ST SegmentID => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public NM Sequence => (NM)Components[1];

        /// <summary>Component 4.</summary>
        public CE CodeIdentifyingError => (CE)Components[3];
    }
}
