// Stand-in for NHapi (NHapi.Model.V25.Datatype.SAD): street address.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class SAD : AbstractComposite
    {
        public SAD(IMessage message)
            : base(message, typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST StreetOrMailingAddress => (ST)Components[0];
    }
}
