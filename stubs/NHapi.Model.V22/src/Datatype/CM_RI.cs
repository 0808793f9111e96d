// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_RI): repeat interval.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_RI : AbstractComposite
    {
        public CM_RI(IMessage message)
            : base(message, typeof(ID), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID RepeatPattern => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ID ExplicitTimeIntevall => (ID)Components[1];
    }
}
