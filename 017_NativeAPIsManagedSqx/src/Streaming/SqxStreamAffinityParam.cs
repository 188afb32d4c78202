/*
 * Affinity setting with its own Size, an embedded IPv4 socket address, and an inline 112-character
 * padding buffer after the address.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamAffinityParam
    {
        public uint Size;
        public uint Affinity;
        public FriendlySocketStructs.FriendlySockAddrIn SocketAddressIn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 112)]
        public string Padding;
    }
}
