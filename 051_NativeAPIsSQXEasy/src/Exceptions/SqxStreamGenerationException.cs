/*
 * Exception raised when a stream cannot be started or its setup fails, carrying the underlying
 * error as the inner exception when there is one.
 */
using System;
using System.Runtime.Serialization;

namespace NativeAPIs.SQXEasy.Exceptions
{
  [Serializable]
  public class SqxStreamGenerationException : Exception
  {
    public SqxStreamGenerationException()
    {
    }

    public SqxStreamGenerationException(string message)
      : base(message)
    {
    }

    public SqxStreamGenerationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Rebuilds the exception during deserialization, as the Serializable attribute requires.
    /// </summary>
    protected SqxStreamGenerationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
