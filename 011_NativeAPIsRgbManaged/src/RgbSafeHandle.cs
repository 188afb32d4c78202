/*
 * Handle whose disposal asks the owning RgbManaged instance to close the input first.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Core.Utility;
using NativeAPIs.Shared;

namespace NativeAPIs.RgbManaged
{
    public class RgbSafeHandle : SdkSafeHandle
    {
        public RgbSafeHandle(RgbManaged captureApi)
        {
            managedCaptureApi = captureApi;
        }

        protected override void Dispose(bool disposing)
        {
            // Throws when no owner was passed in, before any closing; errors from CloseInput are
            // discarded so base disposal and ReleaseHandle still run.
            ValueGuard.ThrowIfNull(managedCaptureApi, "managedCaptureApi");
            try
            {
                managedCaptureApi.CloseInput(this);
            }
            catch { }
            base.Dispose(disposing);
            ReleaseHandle();
        }

        #region Fields

        private readonly RgbManaged managedCaptureApi;

        #endregion
    }
}
