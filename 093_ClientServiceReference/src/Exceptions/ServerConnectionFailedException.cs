/*
 * Signals a failed server connection. It can also record whether an unauthorised connection was
 * the cause.
 */
using System;
using System.Runtime.Serialization;

namespace Client.ServiceReference.Exceptions
{
    [Serializable]
    public class ServerConnectionFailedException : Exception
    {
        public ServerConnectionFailedException()
        {
        }

        public ServerConnectionFailedException(string message) : base(message)
        {
        }

        /// <summary>
        /// This is the only constructor that sets CausedByUnauthorisedConnection. When the optional
        /// argument is omitted, the flag is false.
        /// </summary>
        public ServerConnectionFailedException(string message, Exception innerException, bool causedByUnauthorisedConnection = false) : base(message, innerException)
        {
            CausedByUnauthorisedConnection = causedByUnauthorisedConnection;
        }

        protected ServerConnectionFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The flag is false for the other constructors. The serialization constructor does not
        /// read it back, so a deserialized instance also reports false.
        /// </summary>
        public bool CausedByUnauthorisedConnection { get; }
    }
}
