/*
 * Network source whose Uri is marshalled as a pointer to an ANSI null-terminated string.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamNetworkSource
    {
        public uint Size;
        [MarshalAs(UnmanagedType.LPStr)]
        public string Uri;
    }
}
