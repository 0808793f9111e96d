// Stand-in for NHapi (NHapi.Model.V24.Datatype.EIP): parent order.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class EIP : AbstractComposite
    {
        public EIP(IMessage message)
            : base(message, typeof(EI))
        {
        }

        /// <summary>Component 1.</summary>
        public EI ParentSPlacerOrderNumber => (EI)Components[0];
    }
}
