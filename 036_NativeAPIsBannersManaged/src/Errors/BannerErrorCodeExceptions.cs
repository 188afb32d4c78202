/*
 * Turns a native banner result into an exception: zero passes, and any other code throws with its
 * number, the sender and its name.
 */
using NativeAPIs.Shared.Banners;

namespace NativeAPIs.BannersManaged.Errors
{
    public static class BannerErrorCodeExceptions
    {
        public static void ThrowIfError(this BannerErrorCode value, string sender)
        {
            if ((int)value != 0) // success
            {
                throw new BannerComponentException((int)value, sender, value.ToString());
            }
        }
    }
}
