// Stand-in for NHapi (NHapi.Model.V22.Datatype.CM_INTERNAL_LOCATION): internal location: nurse
// unit, room and bed.
using NHapi.Base.Model;

namespace NHapi.Model.V22.Datatype
{
    public class CM_INTERNAL_LOCATION : AbstractComposite
    {
        public CM_INTERNAL_LOCATION(IMessage message)
            : base(message, typeof(ID), typeof(ID), typeof(ID))
        {
        }

        /// <summary>Component 1.</summary>
        public ID NurseUnitStation => (ID)Components[0];

        /// <summary>Component 2.</summary>
        public ID Room => (ID)Components[1];

        /// <summary>Component 3.</summary>
        public ID Bed => (ID)Components[2];
    }
}
