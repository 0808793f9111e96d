// Stand-in for NHapi (NHapi.Model.V24.Segment.NTE): the notes and comments segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class NTE : AbstractSegment
    {
        public NTE(IGroup parent) : base(parent)
        {
            add(3, typeof(FT));
        }

        /// <summary>NTE-3.</summary>
        public FT GetComment(int rep)
        {
            return (FT)GetField(3, rep);
        }

        public int CommentRepetitionsUsed => GetTotalFieldRepetitionsUsed(3);
    }
}
