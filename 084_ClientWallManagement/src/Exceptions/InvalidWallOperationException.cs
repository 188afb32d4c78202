/*
 * Exception for rejected wall operations; SetDisplayGroupCommand.Undo catches it when ResizeMove
 * cannot restore earlier bounds. It has the usual exception constructors, including the protected
 * serialization constructor used by the [Serializable] type.
 */
using System;
using System.Runtime.Serialization;

namespace Client.WallManagement.Exceptions
{
    [Serializable]
    internal class InvalidWallOperationException : Exception
    {
        public InvalidWallOperationException()
        {
        }

        public InvalidWallOperationException(string message) : base(message)
        {
        }

        public InvalidWallOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidWallOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
