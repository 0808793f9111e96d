// Stand-in for NHapi (NHapi.Model.V25.Datatype.HD): hierarchic designator.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class HD : AbstractComposite
    {
        public HD(IMessage message)
            : base(message, typeof(IS), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public IS NamespaceID => (IS)Components[0];

        /// <summary>Component 2.</summary>
        public ST UniversalID => (ST)Components[1];
    }
}
