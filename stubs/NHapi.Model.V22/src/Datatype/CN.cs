// Stand-in for NHapi (NHapi.Model.V22.Datatype.CN): composite id number and name.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CN : AbstractComposite
    {
        public CN(IMessage message)
            : base(message, typeof(ID), typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ID IDNumber => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ST FamilyName => (ST)Components[1];

        /// <summary>Component 3.</summary>
        public ST GivenName => (ST)Components[2];
    }
}
