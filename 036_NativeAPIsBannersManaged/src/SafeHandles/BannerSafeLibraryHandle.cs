/*
 * Holds the native library pointer from LoadLibrary, forwarding the interface's IsClosed to the
 * inherited base property.
 */
namespace NativeAPIs.BannersManaged.SafeHandles
{
    public class BannerSafeLibraryHandle : BannerSafeHandleBase, IBannerSafeLibraryHandle
    {
        public BannerSafeLibraryHandle()
        {
        }

        bool IBannerSafeLibraryHandle.IsClosed
        {
            get
            {
                return base.IsClosed;
            }
        }
    }
}
