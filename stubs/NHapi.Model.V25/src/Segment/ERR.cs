// Stand-in for NHapi (NHapi.Model.V25.Segment.ERR): the error segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class ERR : AbstractSegment
    {
        /// <summary>
        /// Adds only ERR-1, ERR-2, ERR-3 and ERR-8, by number; NHapi's ERR defines every ERR field.
        /// </summary>
        public ERR(IGroup parent) : base(parent)
        {
            add(1, typeof(ELD));
            add(2, typeof(ERL));
            add(3, typeof(CWE));
            add(8, typeof(TX));
        }

        /// <summary>ERR-1.</summary>
        public ELD GetErrorCodeAndLocation(int rep)
        {
            return (ELD)GetField(1, rep);
        }

        public int ErrorCodeAndLocationRepetitionsUsed => GetTotalFieldRepetitionsUsed(1);

        /// <summary>ERR-2.</summary>
        public ERL GetErrorLocation(int rep)
        {
            return (ERL)GetField(2, rep);
        }

        public int ErrorLocationRepetitionsUsed => GetTotalFieldRepetitionsUsed(2);

        /// <summary>ERR-3.</summary>
        public CWE HL7ErrorCode => (CWE)GetField(3, 0);

        /// <summary>ERR-8.</summary>
        public TX UserMessage => (TX)GetField(8, 0);
    }
}
