/*
 * An exception that records the name of the source involved beside its message. The name is stored
 * unchecked.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class StreamingOperationException : Exception
    {
        public StreamingOperationException(string message, string sourceName)
            : base(message)
        {
            this.SourceName = sourceName;
        }

        public string SourceName { get; }
    }
}
