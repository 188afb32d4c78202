using System;
using System.Runtime.InteropServices;

namespace NativeAPIs.RgbManaged.Capture.Native
{
    /// <summary>
    /// The callbacks the RGB Easy library invokes.
    /// </summary>
    public class CaptureDelegates
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbFrameCaptureCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr bitmapInfo, IntPtr bitmapBits, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbFrameCaptureCallBackEx(IntPtr winHandle, IntPtr rgbHandle, IntPtr rgbFrameData, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbMediaSampleCaptureCallBackEx(IntPtr winHandle, IntPtr rgbHandle, IntPtr mediaSample, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbModeChangeCallBack(IntPtr winHandle, IntPtr rgbHandle, ref RgbNativeModeChangedInfo modeChangedInfo, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbValueChangedCallBack(IntPtr winHandle, IntPtr rgbHandle, ref RgbValueChangedInfo valueChangedInfo, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbNoSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbDrawNoSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbInvalidSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, uint horClock, uint verClock, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbDrawInvalidSignalCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbErrorCallback(IntPtr winHandle, IntPtr rgbHandle, uint error, IntPtr userData, ref IntPtr reserved);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbOwnerDrawnOsdCallBack(IntPtr winHandle, IntPtr rgbHandle, IntPtr deviceContext, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void RgbBitmapSnapshotCallBack(IntPtr rgbHandle, uint error, ref RgbFrameData frameData, ulong userData);
    }
}
