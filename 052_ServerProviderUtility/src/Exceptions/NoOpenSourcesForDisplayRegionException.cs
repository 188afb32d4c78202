/*
 * Exception type with the usual four constructors; the protected one taking SerializationInfo lets
 * this [Serializable] type be rebuilt on deserialization, and the others pass message and inner
 * exception straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Provider.Utility.Exceptions
{
    [Serializable]
    public class NoOpenSourcesForDisplayRegionException : Exception
    {
        public NoOpenSourcesForDisplayRegionException()
        {
        }

        public NoOpenSourcesForDisplayRegionException(string message)
            : base(message)
        {
        }

        public NoOpenSourcesForDisplayRegionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NoOpenSourcesForDisplayRegionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
