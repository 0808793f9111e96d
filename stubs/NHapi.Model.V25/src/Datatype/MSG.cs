// Stand-in for NHapi (NHapi.Model.V25.Datatype.MSG): message type.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class MSG : AbstractComposite
    {
        public MSG(IMessage message)
            : base(message, typeof(ID), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID MessageCode => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ID TriggerEvent => (ID)Components[1];
    }
}
