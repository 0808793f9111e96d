// Stand-in for NHapi (NHapi.Model.V25.Datatype.XCN): extended composite id number and name for
// persons.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class XCN : AbstractComposite
    {
        public XCN(IMessage message)
            : base(message, typeof(ST), typeof(FN), typeof(ST), typeof(ST), typeof(ST), typeof(ST),
                   typeof(ST), typeof(IS), typeof(ST), typeof(ST), typeof(ST), typeof(ST), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ST IDNumber => (ST)Components[0];

        /// <summary>Component 2.</summary>
        public FN FamilyName => (FN)Components[1];

        /// <summary>Component 3.</summary>
        public ST GivenName => (ST)Components[2];

        /// <summary>Component 8.</summary>
        public IS SourceTable => (IS)Components[7];

        /// <summary>Component 13.</summary>
        public ID IdentifierTypeCode => (ID)Components[12];
    }
}
