/*
 * Wraps a failed method's name, numeric error code, description and optional detail in an
 * exception whose message is rebuilt from those fields on each read.
 */
using System;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    public class ZENVORIAMethodException : Exception
    {
        private string _methodName;
        private string _errorDesc;
        private string _errorDetail;
        private long _errorCode;

        public ZENVORIAMethodException(string methodName, long errorCode, string errorDesc, string errorDetail)
        {
            _methodName = methodName;
            _errorCode = errorCode;
            _errorDesc = errorDesc;
            _errorDetail = errorDetail;
        }

        /// <summary>
        /// Passes null as the detail, which the Message format renders as empty brackets.
        /// </summary>
        public ZENVORIAMethodException(string methodName, long errorCode, string errorDesc) : this(methodName, errorCode, errorDesc, null)
        {
        }

        /// <summary>
        /// Overrides the base message, since no text reaches the base constructor; for example
        /// "GetStock", 5, "Not found" with no detail gives "Method 'GetStock' failed with error 5 -
        /// Not found []".
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format("Method '{0}' failed with error {1} - {2} [{3}]", _methodName, _errorCode, _errorDesc, _errorDetail);
            }
        }

        public long ErrorCode
        { 
            get { return _errorCode; }
        }
    }
}
