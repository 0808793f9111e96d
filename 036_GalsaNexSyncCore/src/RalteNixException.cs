using System;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// A failure of the local offline database (the RalteNix file) or of its synchronization.
    /// </summary>
    [Serializable]
    public class RalteNixException : Exception
    {
        public RalteNixException(string message) : base(message)
        {
        }

        public RalteNixException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public RalteNixException(Exception innerException) : base(innerException.Message, innerException)
        {
        }

        protected RalteNixException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
