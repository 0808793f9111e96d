// Stand-in for NHapi (NHapi.Model.V25.Datatype.XAD): extended address.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class XAD : AbstractComposite
    {
        public XAD(IMessage message)
            : base(message, typeof(SAD), typeof(ST), typeof(ST), typeof(ST), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public SAD StreetAddress => (SAD)Components[0];

        /// <summary>Component 3.</summary>
        public ST City => (ST)Components[2];

        /// <summary>Component 4.</summary>
        public ST StateOrProvince => (ST)Components[3];

        /// <summary>Component 5.</summary>
        public ST ZipOrPostalCode => (ST)Components[4];
    }
}
