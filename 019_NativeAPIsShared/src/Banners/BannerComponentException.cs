using System;

namespace NativeAPIs.Shared.Banners
{
    [Serializable]
    public class BannerComponentException : ComponentException
    {
        public BannerComponentException(int errorCode, string raisedBy, string message = "")
            : base(errorCode, raisedBy, message)
        {
        }
    }
}
