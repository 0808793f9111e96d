// Stand-in for NHapi (NHapi.Model.V22.Segment.ERR): the error segment.
using NHapi.Base.Model;
using NHapi.Model.V22.Datatype;

namespace NHapi.Model.V22.Segment
{
    public class ERR : AbstractSegment
    {
        /// <summary>
        /// NHapi also gives ERR-1 a required flag, repetition limit and length.
        /// </summary>
        public ERR(IGroup parent) : base(parent)
        {
            add(1, typeof(CM_ELD));
        }

        /// <summary>ERR-1.</summary>
        public CM_ELD GetErrorCodeAndLocation(int rep)
        {
            return (CM_ELD)GetField(1, rep);
        }

        public int ErrorCodeAndLocationRepetitionsUsed => GetTotalFieldRepetitionsUsed(1);
    }
}
