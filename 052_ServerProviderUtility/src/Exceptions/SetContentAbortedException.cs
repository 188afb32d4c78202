/*
 * Exception signalling an aborted SetContent operation; it adds no data of its own, so each
 * constructor forwards to Exception, including the serialization constructor that the
 * [Serializable] attribute relies on to restore an instance.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Provider.Utility.Exceptions
{
    /// <summary>
    /// Exception class for when the SetContent operation has been aborted.
    /// </summary>
    [Serializable]
    public class SetContentAbortedException : Exception
    {
        public SetContentAbortedException()
        {
        }

        public SetContentAbortedException(string message)
            : base(message)
        {
        }

        public SetContentAbortedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SetContentAbortedException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
