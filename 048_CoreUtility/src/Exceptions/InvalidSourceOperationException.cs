/*
 * An exception for a failed source operation, built from a message alone, a message with extra
 * failure text, or a message with an inner exception.
 */
namespace Core.Utility.Exceptions
{
    using System;

    [Serializable]
    public class InvalidSourceOperationException : Exception
    {
        public InvalidSourceOperationException(string message)
            : base(message)
        {
        }

        public InvalidSourceOperationException(string message, string sourceFailureInfo)
            : base(message)
        {
            this.SourceFailureInfo = sourceFailureInfo;
        }

        public InvalidSourceOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Only the two-string constructor sets this, so the other constructors leave it null.
        /// </summary>
        public string SourceFailureInfo { get; }
    }
}
