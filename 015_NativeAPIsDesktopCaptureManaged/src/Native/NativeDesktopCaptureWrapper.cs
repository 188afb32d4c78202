/*
 * P/Invoke declarations for the native capture library, used by DesktopCaptureManaged in the order
 * load, create capture, configure, update, free capture, free library. Each function uses cdecl
 * and returns a DeskCaptErrorCode, aliased here as DeskCaptReturnError, which callers check with
 * ThrowIfError. The library handle from DCaptLoad goes to DCaptCreateCapture and DCaptFree, and
 * the capture handle goes to the other three.
 */
using NativeAPIs.Shared.Windows;
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

#region UnconventionalStrings

using CallingConvention = System.Runtime.InteropServices.CallingConvention;
using CharSet = System.Runtime.InteropServices.CharSet;
using DeskCaptFlags = NativeAPIs.DesktopCaptureManaged.Native.DeskCaptFlags;
using DeskCaptReturnError = NativeAPIs.DesktopCaptureManaged.DeskCaptErrorCode;
using Int32 = System.Int32;
using IntPtr = System.IntPtr;
using Win32Size = System.Drawing.Size;

#endregion

namespace NativeAPIs.DesktopCaptureManaged.Native
{
    
    internal class NativeDesktopCaptureWrapper
    {
        /// <summary>
        /// Resolved on the first call. If the file is missing, a DllNotFoundException is raised,
        /// which Load rethrows with its own message.
        /// </summary>
        private const string DllLocation = "capt.dll";
        
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCaptLoad")]
        public static extern DeskCaptReturnError DCaptLoad(out IntPtr captDllHandle);
        
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCaptFree")]
        public static extern DeskCaptReturnError DCaptFree(IntPtr captDllHandle);
        
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCaptCreateCapture")]
        public static extern DeskCaptReturnError DCaptCreateCapture(IntPtr captDllHandle, out IntPtr captureHandle);
        
        /// <summary>
        /// Win32Size aliases System.Drawing.Size for the output bitmap dimensions. bitmapBits and
        /// bitmapInfo are passed by ref so the native side can return the buffer and info pointers.
        /// </summary>
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCaptConfigureCapture")]
        public static extern DeskCaptReturnError DCaptConfigureCapture(IntPtr captureHandle, ref Win32Rect sourceRect, ref Win32Size bufferSize, Int32 bitsPerPixel, 
                                                                       DeskCaptFlags flags, ref IntPtr bitmapBits, ref IntPtr bitmapInfo);
        
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCaptUpdate")]
        public static extern DeskCaptReturnError DCaptUpdate(IntPtr captureHandle);
        
        [DllImport(DllLocation, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCaptFreeCapture")]
        public static extern DeskCaptReturnError DCaptFreeCapture(IntPtr captureHandle);
    }
}
