// Stand-in for NHapi (NHapi.Model.V24.Datatype.*): the primitive data types, each holding one text
// value.
using NHapi.Base.Model;

namespace NHapi.Model.V24.Datatype
{
    /// <summary>String data.</summary>
    public class ST : AbstractPrimitive
    {
        public ST(IMessage message) : base(message)
        {
        }
    }

    /// <summary>A coded value from an HL7 table.</summary>
    public class ID : AbstractPrimitive
    {
        public ID(IMessage message) : base(message)
        {
        }
    }

    /// <summary>A coded value from a user-defined table.</summary>
    public class IS : AbstractPrimitive
    {
        public IS(IMessage message) : base(message)
        {
        }
    }

    /// <summary>A number.</summary>
    public class NM : AbstractPrimitive
    {
        public NM(IMessage message) : base(message)
        {
        }
    }

    /// <summary>Formatted text.</summary>
    public class FT : AbstractPrimitive
    {
        public FT(IMessage message) : base(message)
        {
        }
    }
}
