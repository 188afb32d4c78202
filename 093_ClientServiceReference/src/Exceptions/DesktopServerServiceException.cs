/*
 * Base exception for the desktop server service, with the standard message and inner-exception
 * constructors. Catching this type also catches the subtypes that derive from it, such as the
 * authorisation and general connection exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace Client.ServiceReference.Exceptions
{
    [Serializable]
    public class DesktopServerServiceException : Exception
    {
        public DesktopServerServiceException()
        {
        }

        public DesktopServerServiceException(string message) : base(message)
        {
        }

        public DesktopServerServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// This serialization constructor rebuilds an instance from SerializationInfo, as the
        /// Serializable pattern requires.
        /// </summary>
        protected DesktopServerServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
