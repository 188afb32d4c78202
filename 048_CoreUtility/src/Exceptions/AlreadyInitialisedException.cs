/*
 * A plain exception with an optional message, and unlike most types here it has no Serializable
 * attribute.
 */
namespace Core.Utility.Exceptions
{
    using System;

    public class AlreadyInitialisedException : Exception
    {
        public AlreadyInitialisedException()
        {
        }

        public AlreadyInitialisedException(string message)
            : base(message)
        {
        }
    }
}
