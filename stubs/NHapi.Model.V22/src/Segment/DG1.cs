// Stand-in for NHapi (NHapi.Model.V22.Segment.DG1): the diagnosis segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class DG1 : AbstractSegment
    {
        /// <summary>
        /// NHapi declares every DG1 field in order, each with a required flag, repetition limit and
        /// length; this stub declares only five.
        /// </summary>
        public DG1(IGroup parent) : base(parent)
        {
            add(2, typeof(ID));
            add(3, typeof(ID));
            add(4, typeof(ST));
            add(6, typeof(ID));
            add(15, typeof(NM));
        }

        /// <summary>DG1-2.</summary>
        public ID DiagnosisCodingMethod => (ID)GetField(2, 0);

        /// <summary>DG1-3.</summary>
        public ID DiagnosisCode => (ID)GetField(3, 0);

        /// <summary>DG1-4.</summary>
        public ST DiagnosisDescription => (ST)GetField(4, 0);

        /// <summary>DG1-6.</summary>
        public ID DiagnosisDRGType => (ID)GetField(6, 0);

        /// <summary>DG1-15.</summary>
        public NM DiagnosisDRGPriority => (NM)GetField(15, 0);
    }
}
