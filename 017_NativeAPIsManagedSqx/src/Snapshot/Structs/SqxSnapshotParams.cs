using System;
using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.ManagedSqx.Native.Delegates;

namespace NativeAPIs.ManagedSqx.Snapshot.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxSnapshotParams
    {
        public int Size;
        public SqxSnapShotCallback SnapshotCallback;
        public ulong UserData;
        public UIntPtr CaptureHandle;
        public IntPtr UrlInAnsi;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string UrlInUnicode;
        public SqxDeviceType DeviceTypes;
        public SqxErrorCode Error;
        public IntPtr BitmapInfoHeaderPointer;
        public IntPtr BitmapPointer;
    }
}
