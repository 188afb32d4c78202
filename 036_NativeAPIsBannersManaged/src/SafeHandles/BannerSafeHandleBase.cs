/*
 * Shared base for both banner wrappers; Dispose runs the inherited disposal first, then calls
 * ReleaseHandle itself.
 */
using System.Runtime.ConstrainedExecution;
using System.Security;
using NativeAPIs.Shared;

namespace NativeAPIs.BannersManaged.SafeHandles
{
    public class BannerSafeHandleBase : SdkSafeHandle, IBannerSafeHandleBase
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.ReleaseHandle();
        }
    }
}
