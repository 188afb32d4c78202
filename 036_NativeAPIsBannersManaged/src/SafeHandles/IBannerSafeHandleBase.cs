namespace NativeAPIs.BannersManaged.SafeHandles
{
    public interface IBannerSafeHandleBase
    {
        bool IsInvalid { get; }

        bool IsClosed { get; }
    }
}
