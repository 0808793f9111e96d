// Stand-in for NHapi (NHapi.Model.V25.Datatype.EI): entity identifier.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class EI : AbstractComposite
    {
        public EI(IMessage message)
            : base(message, typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST EntityIdentifier => (ST)Components[0];
    }
}
