/*
 * Receives handles and ids of a newly created process and its main thread.
 */
namespace Shared.Native.Structs
{
    public struct PROCESS_INFORMATION
    {
        public System.IntPtr hProcess;
        public System.IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }
}
