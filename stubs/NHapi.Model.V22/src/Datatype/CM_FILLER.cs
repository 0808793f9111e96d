// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_FILLER): filler order number.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_FILLER : AbstractComposite
    {
        public CM_FILLER(IMessage message)
            : base(message, typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID UniqueFillerId => (ID)Components[0];
    }
}
