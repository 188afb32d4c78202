/*
 * Flat native layout of an affinity value followed by an IPv4 socket address spelled out byte by
 * byte. Inline string buffers hold the zero field and the trailing reserved space.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamAffinity
    {
        public uint Affinity;
        public ushort SinFamily;
        public ushort SinPort;
        public byte S_b1;
        public byte S_b2;
        public byte S_b3;
        public byte S_b4;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Sin_zero;
        /// <summary>
        /// ByValTStr reserves 116 characters inline, and the resulting byte count depends on the
        /// marshalling character set.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 116)]
        public string ReservedPaddingToFillOutSocketAddressStorageStructure;
    }
}
