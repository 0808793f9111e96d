// Stand-in for NHapi (NHapi.Model.V25.Datatype.TQ): timing quantity.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class TQ : AbstractComposite
    {
        public TQ(IMessage message)
            : base(message, typeof(CQ), typeof(ST), typeof(ST), typeof(TS), typeof(TS))
        {
        }

        /// <summary>Component 1.</summary>
        public CQ Quantity => (CQ)Components[0];

        /// <summary>Component 4.</summary>
        public TS StartDateTime => (TS)Components[3];

        /// <summary>Component 5.</summary>
        public TS EndDateTime => (TS)Components[4];
    }
}
