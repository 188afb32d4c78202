/*
 * Native-layout interface description with sequential 8-byte packing. Port therefore starts at
 * offset 8, after Size and four bytes of padding.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxInterfaceSpec
    {
        public uint Size;
        public ulong Port;
        public SocketAddressStorage MultiCastAddress;
        public SqxStreamAffinityParam StreamAffinity;
    }
}
