// Stand-in for NHapi (NHapi.Model.V24.Segment.ERR): the error segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class ERR : AbstractSegment
    {
        /// <summary>
        /// NHapi also gives ERR-1 a repetition limit and length.
        /// </summary>
        public ERR(IGroup parent) : base(parent)
        {
            add(1, typeof(ELD));
        }

        /// <summary>ERR-1.</summary>
        public ELD GetErrorCodeAndLocation(int rep)
        {
            return (ELD)GetField(1, rep);
        }

        public int ErrorCodeAndLocationRepetitionsUsed => GetTotalFieldRepetitionsUsed(1);
    }
}
