/*
 * Defines the exception that signals application startup should be abandoned. It offers the usual
 * four constructors: empty, message, message with inner exception, and serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Core.Utility.Exceptions
{
    [Serializable]
    public class AbortApplicationStartupException : Exception
    {
        public AbortApplicationStartupException()
        {
        }

        public AbortApplicationStartupException(string message)
            : base(message)
        {
        }

        public AbortApplicationStartupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets a formatter rebuild the exception from SerializationInfo, which together with the
        /// Serializable attribute keeps the exception usable across serialization.
        /// </summary>
        protected AbortApplicationStartupException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
