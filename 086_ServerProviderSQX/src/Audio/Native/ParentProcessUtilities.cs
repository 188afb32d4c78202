namespace Server.Provider.SQX.Audio.Sessions
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Finds the parent of a process through the native process information of ntdll.
    /// </summary>
    public static class ParentProcessUtilities
    {
        private const int ProcessBasicInformationClass = 0;

        /// <summary>
        /// Gets the process that started the given process.
        /// </summary>
        /// <param name="processId">The id of the child process.</param>
        /// <returns>The parent process, or null when it no longer runs.</returns>
        public static Process GetParentProcess(int processId)
        {
            using (var process = Process.GetProcessById(processId))
            {
                var information = new ProcessBasicInformation();
                var status = NtQueryInformationProcess(process.Handle, ProcessBasicInformationClass, ref information, Marshal.SizeOf(information), out _);
                if (status != 0)
                {
                    throw new Win32Exception(status);
                }

                try
                {
                    return Process.GetProcessById(information.InheritedFromUniqueProcessId.ToInt32());
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
        }

        [DllImport("ntdll.dll")]
        private static extern int NtQueryInformationProcess(IntPtr processHandle, int processInformationClass, ref ProcessBasicInformation processInformation, int processInformationLength, out int returnLength);

        [StructLayout(LayoutKind.Sequential)]
        private struct ProcessBasicInformation
        {
            public IntPtr Reserved1;
            public IntPtr PebBaseAddress;
            public IntPtr Reserved2_0;
            public IntPtr Reserved2_1;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }
    }
}
