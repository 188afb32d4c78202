/*
 * Exposes only a library handle's invalid and closed states.
 */
namespace NativeAPIs.BannersManaged.SafeHandles
{
    public interface IBannerSafeLibraryHandle
    {
        bool IsInvalid { get; }

        bool IsClosed { get; }
    }
}
