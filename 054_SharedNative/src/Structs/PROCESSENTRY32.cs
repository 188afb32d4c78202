/*
 * One process entry from a Toolhelp snapshot; only dwSize is writable, set to the struct size
 * before Process32First.
 */
using System.Runtime.InteropServices;

namespace Shared.Native.Structs
{
    public struct PROCESSENTRY32
    {
        public uint dwSize;
        public readonly uint cntUsage;
        public readonly uint th32ProcessID;
        public readonly System.IntPtr th32DefaultHeapID;
        public readonly uint th32ModuleID;
        public readonly uint cntThreads;
        public readonly uint th32ParentProcessID;
        public readonly int pcPriClassBase;
        public readonly uint dwFlags;
        /// <summary>
        /// The exe name arrives as an inline, fixed 260-character buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public readonly string szExeFile;
    }
}
