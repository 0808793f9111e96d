// Stand-in for NHapi (NHapi.Model.V24.Datatype.MSG): message type.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class MSG : AbstractComposite
    {
        public MSG(IMessage message)
            : base(message, typeof(ID), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID MessageType => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ID TriggerEvent => (ID)Components[1];
    }
}
