/*
 * An exception type with default, message and serialization constructors. The nullable context is
 * enabled here, so the message parameter is declared as possibly null.
 */
using System;
using System.Runtime.Serialization;
#nullable enable

namespace Client.ServiceReference.Exceptions
{
    [Serializable]
    public class ServerOEMMismatchException : Exception
    {
        public ServerOEMMismatchException()
        {
            
        }
        
        public ServerOEMMismatchException(string? message ) : base(message)
        {
            
        }
        
        protected ServerOEMMismatchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
