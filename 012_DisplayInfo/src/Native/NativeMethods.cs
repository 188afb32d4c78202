/*
 * Declares two Cdecl P/Invoke entry points into a native library: DGCDTLoad returns a handle
 * through an out parameter, and DGCDTGetScreenInformation fills a caller-supplied struct passed by
 * ref for a screen index; both return a uint status.
 */
using System;
using System.Runtime.InteropServices;

namespace DisplayInfo.Native
{
    internal static class NativeMethods
    {
        [DllImport("SOLLETRODesktop.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern uint DGCDTLoad(out IntPtr dllHandle);

        [DllImport("SOLLETRODesktop.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern uint DGCDTGetScreenInformation(uint screenIndex, [In, Out]ref NativeDGCDTScreenInfo nativeScreenInfo);
    }
}
