using System;
using System.Runtime.InteropServices;

namespace NativeAPIs.Shared.Windows
{
    public static class NativeMsvcrt
    {
        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
        public static extern IntPtr Memcpy(IntPtr dest, IntPtr src, UIntPtr count);
    }
}
