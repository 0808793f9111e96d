// Stand-in for NHapi (NHapi.Model.V22.Datatype.CE): coded element: identifier, text and coding
// system, with an alternate.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CE : AbstractComposite
    {
        public CE(IMessage message)
            : base(message, typeof(ID), typeof(ST), typeof(ST), typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ID Identifier => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ST Text => (ST)Components[1];

        /// <summary>Component 3.</summary>
        public ST NameOfCodingSystem => (ST)Components[2];

        /// <summary>Component 5.</summary>
        public ST AlternateText => (ST)Components[4];
    }
}
