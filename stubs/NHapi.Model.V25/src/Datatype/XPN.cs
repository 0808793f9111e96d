// Stand-in for NHapi (NHapi.Model.V25.Datatype.XPN): extended person name.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class XPN : AbstractComposite
    {
        public XPN(IMessage message)
            : base(message, typeof(FN), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public FN FamilyName => (FN)Components[0];

        /// <summary>Component 2.</summary>
        public ST GivenName => (ST)Components[1];
    }
}
