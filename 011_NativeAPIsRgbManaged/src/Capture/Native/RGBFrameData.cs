/*
 * Defines byte-packed, sequential structs for passing data to and from native code: a frame record
 * with bitmap header and pixel pointers, flags and a timestamp, plus signed and unsigned values
 * paired with a changed flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NativeAPIs.RgbManaged.Capture.Native
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RgbFrameData
    {
        public int Size;
        public IntPtr BitmapInfoHeader;
        public IntPtr BitmapBits;
        public int FrameFlags;
        public ulong TimeStamp;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SignedValue
    {
        /// <summary>
        /// UnmanagedType.Bool marshals Changed as a 4-byte Win32 BOOL, not one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool Changed;
        public Int32 Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UnsignedValue
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool Changed;
        public UInt32 Value;
    }
}
