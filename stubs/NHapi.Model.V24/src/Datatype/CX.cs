// Stand-in for NHapi (NHapi.Model.V24.Datatype.CX): extended composite id with check digit.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class CX : AbstractComposite
    {
        public CX(IMessage message)
            : base(message, typeof(ST), typeof(ST), typeof(ST), typeof(ST), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ST ID => (ST)Components[0];

        /// <summary>Component 5.</summary>
        public ID IdentifierTypeCode => (ID)Components[4];
    }
}
