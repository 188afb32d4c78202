using System;

namespace Server.Core.Exceptions
{
    public class WallConfigNotFoundException : Exception
    {
        public WallConfigNotFoundException(string message) : base(message)
        {
        }
    }
}
