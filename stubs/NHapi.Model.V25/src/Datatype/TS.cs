// Stand-in for NHapi (NHapi.Model.V25.Datatype.TS): time stamp.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class TS : AbstractComposite
    {
        public TS(IMessage message)
            : base(message, typeof(DTM))
        {
        }

        /// <summary>Component 1.</summary>
        public DTM Time => (DTM)Components[0];
    }
}
