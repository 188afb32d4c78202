/*
 * Declares four serializable exception types, named for an aborted carousel rotation, a missing
 * provider, an already-initialised service and a missing source. All derive directly from
 * Exception and add no data of their own.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Service.WallController.Exceptions
{
    /// <summary>
    /// This is the only one of the four with an inner-exception constructor and the protected
    /// serialization constructor, so it can wrap a cause and be rebuilt from SerializationInfo.
    /// </summary>
    [Serializable]
    public class AbortCarouselRotationException : Exception
    {
        public AbortCarouselRotationException() 
        {}

        public AbortCarouselRotationException(string message) : base(message)
        {}

        public AbortCarouselRotationException(string message, Exception innerException) : base(message, innerException)
        {}

        protected AbortCarouselRotationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}
    }

    /// <summary>
    /// Like the two types below it, this offers only the parameterless and message constructors.
    /// </summary>
    [Serializable]
    public class ProviderNotFoundException : Exception
    {
        public ProviderNotFoundException() 
        {}

        public ProviderNotFoundException(string message) : base(message)
        {}
    }

    [Serializable]
    public class ServiceAlreadyInitialisedException : Exception
    {
        public ServiceAlreadyInitialisedException()
        {}
        public ServiceAlreadyInitialisedException(string message) : base(message)
        {}
    }
    
    [Serializable]
    public class SourceNotFoundException : Exception
    {
        public SourceNotFoundException() 
        {}
        public SourceNotFoundException(string message) : base(message)
        {}
    }
}
