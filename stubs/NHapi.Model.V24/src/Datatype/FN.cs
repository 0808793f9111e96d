// Stand-in for NHapi (NHapi.Model.V24.Datatype.FN): family name.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class FN : AbstractComposite
    {
        public FN(IMessage message)
            : base(message, typeof(ST), typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST Surname => (ST)Components[0];

        /// <summary>Component 3.</summary>
        public ST OwnSurname => (ST)Components[2];
    }
}
