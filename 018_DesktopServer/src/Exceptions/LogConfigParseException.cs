/*
 * Exception for failures parsing the logging configuration, with a message-only constructor and
 * one that wraps the underlying cause.
 */
using System;

namespace DesktopServer.Exceptions
{
    [Serializable]
    public class LogConfigParseException : Exception
    {
        public LogConfigParseException(string message) : base(message)
        {

        }

        public LogConfigParseException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
