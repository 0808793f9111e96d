// Stand-in for NHapi (NHapi.Model.V25.Segment.NTE): the notes and comments segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class NTE : AbstractSegment
    {
        /// <summary>
        /// Only NTE-3 and NTE-4 are added; NHapi's NTE defines all four.
        /// </summary>
        public NTE(IGroup parent) : base(parent)
        {
            add(3, typeof(FT));
            add(4, typeof(CE));
        }

        /// <summary>NTE-3.</summary>
        public FT GetComment(int rep)
        {
            return (FT)GetField(3, rep);
        }

        public int CommentRepetitionsUsed => GetTotalFieldRepetitionsUsed(3);

        /// <summary>NTE-4.</summary>
        public CE CommentType => (CE)GetField(4, 0);
    }
}
