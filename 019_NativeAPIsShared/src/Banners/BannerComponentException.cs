using System;
using System.Runtime.Serialization;

namespace NativeAPIs.Shared.Banners
{
    [Serializable]
    public class BannerComponentException : ComponentException
    {
        public BannerComponentException(int errorCode, string raisedBy, string message = "")
            : base(errorCode, raisedBy, message)
        {
        }

        protected BannerComponentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
