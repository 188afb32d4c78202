/*
 * Base of the OSD handles; disposing runs SdkSafeHandle's disposal, then calls ReleaseHandle
 * regardless of disposing.
 */
using NativeAPIs.Shared;

namespace NativeAPIs.VfxManaged.Osd.SafeHandles
{
    public class OsdSafeHandleBase : SdkSafeHandle
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.ReleaseHandle();
        }
    }
}
