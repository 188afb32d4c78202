/*
 * Exception with no message, thrown when a banner handle is null, invalid or closed.
 */
using System;

namespace NativeAPIs.BannersEasy.Exceptions
{
    public class BannerNotInitialisedException : Exception
    {
        public BannerNotInitialisedException() { }
    }
}
