using System;

namespace Shared.Native
{
    public interface IKernel32
    {
        uint ProcessQueryInformationAccessRights { get; }

        IntPtr OpenProcess(uint processAccess, bool inheritHandle, uint processId);

        bool IsWow64Process(IntPtr processHandle, ref bool wow64Process);

        bool LibraryExists(string libraryName);
    }
}
