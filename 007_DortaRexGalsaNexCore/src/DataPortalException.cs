using System;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Custom exception type thrown by the DataPortal when an exception
    /// occurs on the server.
    /// </summary>
    [Serializable()]
    public class DataPortalException : Exception
    {
        private readonly ErrorInfo _errorInfo;

        /// <summary>
        /// Property overridden for convenience.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                // Joins the server-side trace first and the local trace second, with one newline
                // between them, so the full path is readable.
                return string.Format("{0}{1}{2}", _errorInfo.StackTrace, Environment.NewLine, base.StackTrace);
            }
        }

        /// <summary>
        /// Gets the ErrorInfo information related to the server-
        /// side execption that has been thrown.
        /// </summary>
        public ErrorInfo ServerError
        {
            get
            {
                return _errorInfo;
            }
        }

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="errorInfo">Server error information.</param>
        public DataPortalException(string message, ErrorInfo errorInfo)
            : base(message)
        {
            // Server error details are kept unchanged and exposed through ServerError.
            _errorInfo = errorInfo;
        }
    }
}
