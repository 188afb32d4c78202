/*
 * A DesktopServerServiceException subtype. DesktopServerClientFactory catches it and returns null
 * instead of a hub service.
 */
using System;

namespace Client.ServiceReference.Exceptions
{
    [Serializable]
    public class DesktopServerServiceGeneralConnectionException : DesktopServerServiceException
    {
        public DesktopServerServiceGeneralConnectionException()
        {
        }
    }
}
