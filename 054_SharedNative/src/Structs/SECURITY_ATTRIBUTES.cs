/*
 * Security descriptor and handle-inheritance flag for object creation; Length holds the struct's
 * byte size.
 */
using System.Runtime.CompilerServices;

namespace Shared.Native.Structs
{
    public struct SECURITY_ATTRIBUTES
    {
        public int Length;
        public System.IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }
}
