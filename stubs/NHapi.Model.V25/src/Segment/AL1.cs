// Stand-in for NHapi (NHapi.Model.V25.Segment.AL1): the patient allergy segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class AL1 : AbstractSegment
    {
        public AL1(IGroup parent) : base(parent)
        {
            add(3, typeof(CE));
        }

        /// <summary>AL1-3.</summary>
        public CE AllergenCodeMnemonicDescription => (CE)GetField(3, 0);
    }
}
