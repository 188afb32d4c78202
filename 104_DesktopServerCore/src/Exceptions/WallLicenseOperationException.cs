using System;

namespace DesktopServer.Core.Exceptions
{
    /// <summary>
    /// Thrown when the license does not allow a wall operation
    /// </summary>
    public class WallLicenseOperationException : Exception
    {
        public WallLicenseOperationException(string message) : base(message)
        {
        }
    }
}
