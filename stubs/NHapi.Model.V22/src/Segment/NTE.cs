// Stand-in for NHapi (NHapi.Model.V22.Segment.NTE): the notes and comments segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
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
    }
}
