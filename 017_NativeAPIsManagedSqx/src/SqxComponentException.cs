using System;
using System.Runtime.Serialization;
using NativeAPIs.Shared;

namespace NativeAPIs.ManagedSqx
{
    [Serializable]
    public class SqxComponentException : ComponentException, ISerializable
    {
        public SqxComponentException()
        {
        }

        public SqxComponentException(int errorCode, string raisedBy, string message = "")
            : base(errorCode, raisedBy, message)
        {
        }

        public SqxComponentException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected SqxComponentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
