using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SocketAddressStorage
    {
        public ushort Family;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)]
        public byte[] Data;
    }
}
