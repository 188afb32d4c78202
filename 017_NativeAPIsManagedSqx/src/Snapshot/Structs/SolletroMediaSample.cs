using System;
using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Snapshot.Enums;

namespace NativeAPIs.ManagedSqx.Snapshot.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SolletroMediaSample
    {
        public uint Size;
        public SolletroMediaSampleType Type;
        public SolletroMediaSampleSubType SubType;
        public SolletroBufferHeaderType BufferHeaderType;
        public IntPtr BufferHeader;
    }
}
