// Stand-in for NHapi (NHapi.Model.V24.Datatype.CE): coded element: identifier, text and coding
// system, with an alternate.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class CE : AbstractComposite
    {
        public CE(IMessage message)
            : base(message, typeof(ST), typeof(ST), typeof(ID), typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST Identifier => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public ST Text => (ST)Components[1];

        /// <summary>Component 3.</summary>
        public ID NameOfCodingSystem => (ID)Components[2];

        /// <summary>Component 5.</summary>
        public ST AlternateText => (ST)Components[4];
    }
}
