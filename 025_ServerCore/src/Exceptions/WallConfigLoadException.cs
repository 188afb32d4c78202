using System;

namespace Server.Core.Exceptions
{
    public class WallConfigLoadException : Exception
    {
        public WallConfigLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
