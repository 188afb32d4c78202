using System;
using System.Runtime.InteropServices;
using Shared.Native.Enums;

namespace Shared.Native
{
    public class Kernel32 : IKernel32
    {
        private const uint ProcessQueryInformation = 0x0400;

        public uint ProcessQueryInformationAccessRights => ProcessQueryInformation;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", SetLastError = true)]
        private static extern IntPtr NativeOpenProcess(uint dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", EntryPoint = "IsWow64Process", SetLastError = true)]
        private static extern bool NativeIsWow64Process(IntPtr hProcess, ref bool wow64Process);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hReservedNull, LoadLibraryFlags dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        public IntPtr OpenProcess(uint processAccess, bool inheritHandle, uint processId)
        {
            return NativeOpenProcess(processAccess, inheritHandle, processId);
        }

        public bool IsWow64Process(IntPtr processHandle, ref bool wow64Process)
        {
            return NativeIsWow64Process(processHandle, ref wow64Process);
        }

        public bool LibraryExists(string libraryName)
        {
            var module = LoadLibraryEx(libraryName, IntPtr.Zero, LoadLibraryFlags.LOAD_LIBRARY_AS_DATAFILE);
            if (module == IntPtr.Zero)
            {
                return false;
            }

            FreeLibrary(module);
            return true;
        }
    }
}
