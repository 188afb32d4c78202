/*
 * Privilege count followed by a fixed inline array of three ints when marshalled.
 */
using System.Runtime.InteropServices;

namespace Shared.Native.Structs
{
    public struct TOKEN_PRIVILEGES
    {
        public int PrivilegeCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] Privileges;
    }
}
