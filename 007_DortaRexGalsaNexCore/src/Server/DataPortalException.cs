using System;

namespace DortaRex.GalsaNex.Core.Server
{
    /// <summary>
    /// Thrown by the server-side data portal when a business object's DataPortal_ method fails;
    /// the inner exception is the method's own error, and Result names the object it worked on.
    /// </summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception innerException, DataPortalResult result)
            : base(message, innerException)
        {
            Result = result;
        }

        protected DataPortalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        [NonSerialized]
        private DataPortalResult _result;

        public DataPortalResult Result
        {
            get { return _result; }
            private set { _result = value; }
        }
    }
}
