// Stand-in for NHapi (NHapi.Model.V22.Datatype.PN): person name.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class PN : AbstractComposite
    {
        public PN(IMessage message)
            : base(message, typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST FamilyName => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public ST GivenName => (ST)Components[1];
    }
}
