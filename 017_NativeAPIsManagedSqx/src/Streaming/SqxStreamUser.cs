/*
 * User-supplied source described by delegates that supply samples, return samples and handle
 * errors. These delegates marshal to native function pointers.
 */
using NativeAPIs.ManagedSqx.Native.Delegates;
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamUser
    {
        public uint Size;
        public SqxSupplySample SupplySample;
        public SqxReturnSample ReturnSample;
        public SqxStreamErrorHander ErrorHandler;
    }
}
