/*
 * Holds one banner's native pointer, forwarding the interface's IsClosed to the inherited base
 * property.
 */
namespace NativeAPIs.BannersManaged.SafeHandles
{
    public class BannerSafeHandle : BannerSafeHandleBase, IBannerSafeHandle
    {
        public BannerSafeHandle()
        {
        }

        bool IBannerSafeHandle.IsClosed
        {
            get
            {
                return base.IsClosed;
            }
        }
    }
}
