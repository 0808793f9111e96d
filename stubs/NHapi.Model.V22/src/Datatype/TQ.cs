// Stand-in for NHapi (NHapi.Model.V22.Datatype.TQ): timing quantity.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class TQ : AbstractComposite
    {
        public TQ(IMessage message)
            : base(message, typeof(ST), typeof(CM_RI), typeof(ST), typeof(TS), typeof(TS), typeof(ST),
                   typeof(ST), typeof(TX))
        {
        }

        /// <summary>Component 2.</summary>
        public CM_RI Interval => (CM_RI)Components[1];

        /// <summary>Component 4.</summary>
        public TS StartDateTime => (TS)Components[3];

        /// <summary>Component 5.</summary>
        public TS EndDateTime => (TS)Components[4];

        /// <summary>Component 8.</summary>
        public TX Text => (TX)Components[7];
    }
}
