/*
 * A DesktopServerServiceException subtype that callers can catch on its own. It has only a
 * parameterless constructor, so Message is the default.
 */
using System;

namespace Client.ServiceReference.Exceptions
{
    [Serializable]
    public class DesktopServerServiceAuthorisationException : DesktopServerServiceException
    {
        public DesktopServerServiceAuthorisationException()
        {
        }
    }
}
