using System;

namespace NativeAPIs.BannersManaged.Errors
{
    public class InvalidBannerHandleException : Exception
    {
        public InvalidBannerHandleException(string raisedBy)
            : base($"{raisedBy}: the banner handle is invalid or closed")
        {
        }
    }
}
