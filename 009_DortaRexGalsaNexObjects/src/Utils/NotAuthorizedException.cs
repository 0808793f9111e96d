/*
 * An exception that carries the missing security right, which also appears in its message text.
 */
using System;
using System.Runtime.Serialization;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// Thrown when the logged-in user lacks a security right.
    /// </summary>
    [Serializable]
    public class NotAuthorizedException : Exception
    {
        public NotAuthorizedException(SecurityRight right)
            : base("You are not authorized to perform this action (" + right + ").")
        {
            Right = right;
        }

        protected NotAuthorizedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Lets callers read which right was missing without parsing the message.
        /// </summary>
        public SecurityRight Right { get; }
    }
}
