using System;

namespace NativeAPIs.ManagedSqx.Native.Delegates
{
    public delegate void SqxErrorCallback(IntPtr sqxOpenCaptureHandle, SqxErrorCode sqxErrorCode, IntPtr userData);
}
