// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_MSG): message type.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_MSG : AbstractComposite
    {
        public CM_MSG(IMessage message)
            : base(message, typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID MessageType => (ID)Components[0];
    }
}
