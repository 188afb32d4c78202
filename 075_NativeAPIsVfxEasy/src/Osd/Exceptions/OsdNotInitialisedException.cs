/*
 * Exception raised when on-screen text is updated before it has a live drawing context.
 */
using System;

namespace NativeAPIs.VfxEasy.Osd.Exceptions
{
    public class OsdNotInitialisedException : Exception
    {
        public OsdNotInitialisedException()
        {
        }
    }
}
