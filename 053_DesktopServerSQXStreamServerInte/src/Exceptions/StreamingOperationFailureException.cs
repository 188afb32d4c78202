using System;

namespace DesktopServer.SQXStreamServer.Interface.Exceptions
{
    /// <summary>
    /// Custom exception to indicate a failure during the stream operation
    /// </summary>
    [Serializable]
    public class StreamingOperationFailureException : Exception
    {
        public StreamingOperationFailureException()
        {
        }

        public StreamingOperationFailureException(string message)
            : base(message)
        {
        }

        public StreamingOperationFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
