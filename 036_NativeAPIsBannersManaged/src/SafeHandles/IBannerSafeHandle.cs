/*
 * Exposes only a banner handle's invalid and closed states.
 */
namespace NativeAPIs.BannersManaged.SafeHandles
{
    public interface IBannerSafeHandle
    {
        bool IsInvalid { get; }

        bool IsClosed { get; }
    }
}
