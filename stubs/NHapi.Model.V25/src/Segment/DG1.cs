// Stand-in for NHapi (NHapi.Model.V25.Segment.DG1): the diagnosis segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class DG1 : AbstractSegment
    {
        /// <summary>
        /// Adds only four fields, by number; NHapi's DG1 defines every DG1 field.
        /// </summary>
        public DG1(IGroup parent) : base(parent)
        {
            add(2, typeof(ID));
            add(3, typeof(CE));
            add(4, typeof(ST));
            add(6, typeof(IS));
        }

        /// <summary>DG1-2.</summary>
        public ID DiagnosisCodingMethod => (ID)GetField(2, 0);

        /// <summary>DG1-3.</summary>
        public CE DiagnosisCodeDG1 => (CE)GetField(3, 0);

        /// <summary>DG1-4.</summary>
        public ST DiagnosisDescription => (ST)GetField(4, 0);

        /// <summary>DG1-6.</summary>
        public IS DiagnosisType => (IS)GetField(6, 0);
    }
}
