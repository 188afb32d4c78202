/*
 * Mirrors an IPv4 socket address layout: family, port, address and zero padding.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming.FriendlySocketStructs
{

    public struct FriendlySockAddrIn
    {
        public ushort sinFamily;
        public ushort sinPort;
        public FriendlyInAddr sin_addr;
        /// <summary>
        /// Marshalled as an inline fixed buffer of 8 characters rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string sin_zero;
    }
}
