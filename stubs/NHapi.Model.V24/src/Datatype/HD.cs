// Stand-in for NHapi (NHapi.Model.V24.Datatype.HD): hierarchic designator.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class HD : AbstractComposite
    {
        public HD(IMessage message)
            : base(message, typeof(IS))
        {
        }

        /// <summary>Component 1.</summary>
        public IS NamespaceID => (IS)Components[0];
    }
}
