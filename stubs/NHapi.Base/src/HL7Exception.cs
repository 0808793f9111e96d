// Stand-in for NHapi (NHapi.Base.HL7Exception): the error raised when a message cannot be parsed or read.
using System;

namespace NHapi.Base
{
    public class HL7Exception : Exception
    {
        public HL7Exception(string message) : base(message)
        {
        }
    }
}
