// Stand-in for NHapi (NHapi.Model.V25.Datatype.RPT): repeat pattern.
using NHapi.Base.Model;

namespace NHapi.Model.V25.Datatype
{
    public class RPT : AbstractComposite
    {
        public RPT(IMessage message)
            : base(message, typeof(CWE), typeof(ID), typeof(NM), typeof(NM))
        {
        }

        /// <summary>Component 1.</summary>
        public CWE RepeatPatternCode => (CWE)Components[0];

        /// <summary>Component 2.</summary>
        public ID CalendarAlignment => (ID)Components[1];

        /// <summary>Component 3.</summary>
        public NM PhaseRangeBeginValue => (NM)Components[2];

        /// <summary>Component 4.</summary>
        public NM PhaseRangeEndValue => (NM)Components[3];
    }
}
