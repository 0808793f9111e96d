// Stand-in for NHapi (NHapi.Model.V25.Datatype.CQ): composite quantity with units.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class CQ : AbstractComposite
    {
        public CQ(IMessage message)
            : base(message, typeof(NM), typeof(CE))
        {
        }

        /// <summary>Component 1.</summary>
        public NM Quantity => (NM)Components[0];

        /// <summary>Component 2.</summary>
        public CE Units => (CE)Components[1];
    }
}
