// Stand-in for NHapi (NHapi.Model.V25.Datatype.PL): person location.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class PL : AbstractComposite
    {
        public PL(IMessage message)
            : base(message, typeof(IS), typeof(IS), typeof(IS), typeof(HD), typeof(ST), typeof(ST),
                   typeof(ST), typeof(IS), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public IS PointOfCare => (IS)Components[0];

        /// <summary>Component 2.</summary>
        public IS Room => (IS)Components[1];

        /// <summary>Component 3.</summary>
        public IS Bed => (IS)Components[2];

        /// <summary>Component 4.</summary>
        public HD Facility => (HD)Components[3];

        /// <summary>Component 8.</summary>
        public IS Floor => (IS)Components[7];

        /// <summary>Component 9.</summary>
        public ST LocationDescription => (ST)Components[8];
    }
}
