// Stand-in for NHapi (NHapi.Model.V24.Segment.DG1): the diagnosis segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class DG1 : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every DG1 field; this stub declares two.
        /// </summary>
        public DG1(IGroup parent) : base(parent)
        {
            add(3, typeof(CE));
            add(4, typeof(ST));
        }

        /// <summary>DG1-3.</summary>
        public CE DiagnosisCodeDG1 => (CE)GetField(3, 0);

        /// <summary>DG1-4.</summary>
        public ST DiagnosisDescription => (ST)GetField(4, 0);
    }
}
