// Stand-in for NHapi (NHapi.Model.V25.Datatype.*): the primitive data types, each holding one text
// value.
using System;
using NHapi.Base.Model;
using NHapi.Base.Model.Primitive;

namespace NHapi.Model.V25.Datatype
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

    /// <summary>A sequence id.</summary>
    public class SI : AbstractPrimitive
    {
        public SI(IMessage message) : base(message)
        {
        }
    }

    /// <summary>Text data.</summary>
    public class TX : AbstractPrimitive
    {
        public TX(IMessage message) : base(message)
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

    /// <summary>A time.</summary>
    public class TM : AbstractPrimitive
    {
        public TM(IMessage message) : base(message)
        {
        }
    }

    /// <summary>A date and time.</summary>
    public class DTM : AbstractPrimitive
    {
        public DTM(IMessage message) : base(message)
        {
        }

        public DateTime GetAsDate()
        {
            return new CommonTS(Value).GetAsDate();
        }
    }
}
