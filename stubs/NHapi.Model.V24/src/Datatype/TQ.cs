// Stand-in for NHapi (NHapi.Model.V24.Datatype.TQ): timing quantity.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class TQ : AbstractComposite
    {
        public TQ(IMessage message)
            : base(message, typeof(ST), typeof(RI), typeof(ST), typeof(TS), typeof(TS))
        {
        }

        /// <summary>Component 2.</summary>
        public RI Interval => (RI)Components[1];

        /// <summary>Component 3.</summary>
        public ST Duration => (ST)Components[2];

        /// <summary>Component 4.</summary>
        public TS StartDateTime => (TS)Components[3];

        /// <summary>Component 5.</summary>
        public TS EndDateTime => (TS)Components[4];
    }
}
