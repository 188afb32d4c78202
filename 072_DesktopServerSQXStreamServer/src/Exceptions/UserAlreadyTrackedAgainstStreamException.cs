/*
 * Defines a serializable exception type whose constructors only forward to Exception, so it
 * carries nothing beyond a message and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace DesktopServer.SQXStreamServer.Exceptions
{
    [Serializable]
    public class UserAlreadyTrackedAgainstStreamException : Exception
    {
        public UserAlreadyTrackedAgainstStreamException()
        { }

        public UserAlreadyTrackedAgainstStreamException(string message)
            : base(message)
        { }

        public UserAlreadyTrackedAgainstStreamException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Serialization constructor that lets the [Serializable] type be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected UserAlreadyTrackedAgainstStreamException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
