// Stand-in for NHapi (NHapi.Model.V24.Datatype.TS): time stamp.
using NHapi.Base.Model.Primitive;
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    /// <summary>
    /// NHapi's TS also has a second component, degree of precision.
    /// </summary>
    public class TS : AbstractComposite
    {
        public TS(IMessage message)
            : base(message, typeof(TSComponentOne))
        {
        }

        /// <summary>Component 1.</summary>
        public TSComponentOne TimeOfAnEvent => (TSComponentOne)Components[0];
    }
}
