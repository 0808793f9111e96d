// Stand-in for NHapi (NHapi.Model.V24.Segment.RXR): the pharmacy/treatment route segment.
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;

namespace NHapi.Model.V24.Segment
{
    public class RXR : AbstractSegment
    {
        public RXR(IGroup parent) : base(parent)
        {
            add(1, typeof(CE));
        }

        /// <summary>RXR-1.</summary>
        public CE Route => (CE)GetField(1, 0);
    }
}
