using System;
using System.Runtime.Serialization;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// An error meant for the user (a rule the input broke), shown as a message rather than as a
    /// fault.
    /// </summary>
    [Serializable]
    public class InformationalException : Exception
    {
        public InformationalException(string message) : base(message) { }

        public InformationalException(string message, Exception innerException) : base(message, innerException) { }

        protected InformationalException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
