// Stand-in for NHapi (NHapi.Model.V25.Datatype.XTN): extended telecommunication number.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class XTN : AbstractComposite
    {
        public XTN(IMessage message)
            : base(message, typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST TelephoneNumber => (ST)Components[0];
    }
}
