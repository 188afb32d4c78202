/*
 * Handle type for one capture object, returned by CreateDesktopCapture. Disposing it runs the base
 * disposal and then calls ReleaseHandle itself.
 */
using Microsoft.Win32.SafeHandles;
using NativeAPIs.DesktopCaptureManaged.Native;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Windows;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;

namespace NativeAPIs.DesktopCaptureManaged
{
    public class DesktopCaptureSafeHandle : SdkSafeHandle
    {        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            ReleaseHandle();
        }
    }
}
