/*
 * Exception raised when a stream cannot be stopped, including when the encoder was never
 * initialised or no running stream matches the given URI.
 */
using System;
using System.Runtime.Serialization;

namespace NativeAPIs.SQXEasy.Exceptions
{
  [Serializable]
  public class SqxStreamStopException : Exception
  {
    public SqxStreamStopException()
    {
    }

    public SqxStreamStopException(string message)
      : base(message)
    {
    }

    public SqxStreamStopException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    protected SqxStreamStopException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
