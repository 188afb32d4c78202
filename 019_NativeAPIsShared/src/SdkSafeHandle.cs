using System;
using Microsoft.Win32.SafeHandles;

namespace NativeAPIs.Shared
{
    /// <summary>
    /// Holds a handle handed out by a native SDK. The SDK's own close or free call is made by the
    /// managed wrapper that owns the handle; releasing here only forgets the handle.
    /// </summary>
    public class SdkSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SdkSafeHandle() : base(true)
        {
        }

        public void SetSafeHandle(IntPtr sdkHandle)
        {
            SetHandle(sdkHandle);
        }

        protected override bool ReleaseHandle()
        {
            handle = IntPtr.Zero;
            return true;
        }
    }
}
