// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_PAT_ID): patient id: id, check digit, check digit
// scheme, facility and type.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_PAT_ID : AbstractComposite
    {
        public CM_PAT_ID(IMessage message)
            : base(message, typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST PatientID => (ST)Components[0];
    }
}
