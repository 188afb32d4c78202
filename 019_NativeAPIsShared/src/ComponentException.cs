using System;
using System.Runtime.Serialization;

namespace NativeAPIs.Shared
{
    /// <summary>
    /// Raised when a call into a native SDK reports an error.
    /// </summary>
    [Serializable]
    public class ComponentException : Exception
    {
        public ComponentException()
        {
        }

        public ComponentException(int errorCode, string raisedBy, string message = "")
            : base(message)
        {
            ErrorCode = errorCode;
            RaisedBy = raisedBy;
        }

        public ComponentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ComponentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public int ErrorCode { get; set; }

        public string RaisedBy { get; set; }
    }
}
