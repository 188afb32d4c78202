using System.Runtime.InteropServices;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RgbManaged.Capture.Native
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RgbNativeModeInfo
    {
        public uint Size;
        public CaptureState State;
        public uint RefreshRate;
        public uint LineRate;
        public uint TotalNumberOfLines;
        [MarshalAs(UnmanagedType.Bool)]
        public bool Interlaced;
        [MarshalAs(UnmanagedType.Bool)]
        public bool Dvi;
        public int SignalType;
        public uint VideoStandard;
        public uint InputFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RgbNativeModeChangedInfo
    {
        public uint Size;
        public uint RefreshRate;
        public uint LineRate;
        public uint TotalNumberOfLines;
        [MarshalAs(UnmanagedType.Bool)]
        public bool Interlaced;
        [MarshalAs(UnmanagedType.Bool)]
        public bool Dvi;
        public int SignalType;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RgbInputInfo
    {
        public uint Size;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RgbValueChangedInfo
    {
        public uint Size;
        public SignedValue Brightness;
        public SignedValue Contrast;
        public SignedValue Hue;
        public SignedValue Saturation;
        public UnsignedValue ColourDomain;
        public UnsignedValue Equalisation;
        public UnsignedValue LinkRate;
    }
}
