using System;
using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Enums;
using NativeAPIs.ManagedSqx.Native;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxDeviceOpenInfoEx
    {
        public SqxDeviceType DeviceType;
        public uint DeviceIndex;
        public IntPtr PUrl;
        public SqxEncryptionType EncryptionType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxDeviceOpenInfoEx3
    {
        public SqxDeviceOpenInfoEx DeviceOpenInfo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxDeviceOpenInfoEx4
    {
        public uint Size;
        public uint Version;
        public SqxDeviceOpenInfoEx3 DeviceOpenInfoEx3;
    }
}
