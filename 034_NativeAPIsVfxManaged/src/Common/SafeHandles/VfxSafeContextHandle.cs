using NativeAPIs.Shared;

namespace NativeAPIs.VfxManaged.Common.SafeHandles
{
    public class VfxSafeContextHandle : SdkSafeHandle
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.ReleaseHandle();
        }
    }
}
