// Stand-in for NHapi (NHapi.Model.V24.Datatype.CWE): coded with exceptions: identifier and text.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class CWE : AbstractComposite
    {
        public CWE(IMessage message)
            : base(message, typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public ST Identifier => (ST)Components[0];
    }
}
