/*
 * Defines a serializable exception with the standard constructors: empty, message, message with
 * inner exception, and the protected one used when deserializing.
 */
namespace Core.Utility.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ServiceDisposedException : Exception
    {
        public ServiceDisposedException()
        {
        }

        public ServiceDisposedException(string message)
            : base(message)
        {
        }

        public ServiceDisposedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization.
        /// </summary>
        protected ServiceDisposedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
