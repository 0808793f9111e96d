// Stand-in for NHapi (NHapi.Model.V24.Datatype.RI): repeat interval.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    public class RI : AbstractComposite
    {
        public RI(IMessage message)
            : base(message, typeof(IS), typeof(ST))
        {
        }

        /// <summary>Component 1.</summary>
        public IS RepeatPattern => (IS)Components[0];

        /// <summary>Component 2.</summary>
        public ST ExplicitTimeInterval => (ST)Components[1];
    }
}
