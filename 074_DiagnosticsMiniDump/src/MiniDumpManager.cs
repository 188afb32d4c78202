/*
 * Writes diagnostic data for the running process to files: a Windows minidump through the native
 * MiniDumpWriteDump call in dbghelp.dll, or an exception's text. The public entry points all end
 * in the three-argument Write, which gathers the current process handle, process id and native
 * thread id. When exception pointers are requested and available, Write passes them in the
 * exception-information struct; otherwise it calls the overload that passes a null pointer
 * instead.
 */
namespace Diagnostics.MiniDump;

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

public static class MiniDumpManager
{
    /// <summary>
    /// Flags are combined with | and handed to the native call unchanged as its uint dump type.
    /// ValidTypeFlags covers the bits up to IgnoreInaccessibleMemory (0x00020000), so the three
    /// members above that bit lie outside it.
    /// </summary>
    [Flags]
    public enum Option : uint
    {
        Normal                         = 0x00000000,
        WithDataSegments               = 0x00000001,
        WithFullMemory                 = 0x00000002,
        WithHandleData                 = 0x00000004,
        FilterMemory                   = 0x00000008,
        ScanMemory                     = 0x00000010,
        WithUnloadedModules            = 0x00000020,
        WithIndirectlyReferencedMemory = 0x00000040,
        FilterModulePaths              = 0x00000080,
        WithProcessThreadData          = 0x00000100,
        WithPrivateReadWriteMemory     = 0x00000200,
        WithoutOptionalData            = 0x00000400,
        WithFullMemoryInfo             = 0x00000800,
        WithThreadInfo                 = 0x00001000,
        WithCodeSegments               = 0x00002000,
        WithoutAuxiliaryState          = 0x00004000,
        WithFullAuxiliaryState         = 0x00008000,
        WithPrivateWriteCopyMemory     = 0x00010000,
        IgnoreInaccessibleMemory       = 0x00020000,
        WithTokenInformation           = 0x00040000,
        WithModuleHeaders              = 0x00080000,
        DumpFilterTriage               = 0x00100000,
        ValidTypeFlags                 = 0x0003ffff
    }

    // Overload requiring MiniDumpExceptionInformation.
    [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump",
        ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true,
        CallingConvention = CallingConvention.StdCall)]
    private static extern bool MiniDumpWriteDump(IntPtr processPointer,
        uint processId, SafeHandle fileHandle, uint dumpType,
        ref MiniDumpExceptionInformation expParam,
        IntPtr userStreamParam, IntPtr callbackParam);

    // Overload supporting MiniDumpExceptionInformation == NULL.
    [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump",
        ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true,
        CallingConvention = CallingConvention.StdCall)]
    private static extern bool MiniDumpWriteDump(IntPtr processPointer,
        uint processId, SafeHandle fileHandle, uint dumpType,
        IntPtr expParam, IntPtr userStreamParam, IntPtr callbackParam);

    /// <summary>
    /// Returns the operating system's id for the calling thread, which is not the managed thread
    /// id.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId",
        ExactSpelling = true)]
    private static extern uint GetCurrentThreadId();

    /// <summary>
    /// Present makes Write try to capture the pointers for the exception currently being handled.
    /// </summary>
    public enum ExceptionInfo
    {
        None = 0,
        Present
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)] // Pack=4 is important! So it works also for x64!
    public struct MiniDumpExceptionInformation
    {
        public uint ThreadId;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ClientPointers;
        internal IntPtr ExceptionPointers;
    }

    /// <summary>
    /// Writes a dump with no exception information, so the native call receives a null exception
    /// parameter.
    /// </summary>
    public static bool Write(SafeHandle fileHandle, Option dumpType)
    {
        return Write(fileHandle, dumpType, ExceptionInfo.None);
    }

    /// <summary>
    /// FileMode.Create replaces any existing file. The dump includes full memory, handles, process
    /// thread data and thread info.
    /// </summary>
    public static void WriteDumpFile(string fileName)
    {
        using FileStream fileStream = new(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Write);

        Write(fileStream.SafeFileHandle,
              Option.WithFullMemory | Option.WithHandleData | Option.WithProcessThreadData | Option.WithThreadInfo);
    }

    /// <summary>
    /// Writes the exception's ToString output, which carries its message and stack trace, replacing
    /// any existing file.
    /// </summary>
    public static void WriteToTextFile(string fileName, Exception exception)
    {
        using FileStream   fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        using StreamWriter writer     = new(fileStream);
        writer.WriteLine($"{exception}");
    }

    public static bool Write(SafeHandle fileHandle, Option options, ExceptionInfo exceptionInfo)
    {
        // The handle and id both come from the current process, so the dump always describes the
        // process running this code.
        Process process           = Process.GetCurrentProcess();
        IntPtr  processHandle     = process.Handle;
        uint    processId         = (uint)process.Id;
        MiniDumpExceptionInformation mdei = new();

        mdei.ThreadId          = GetCurrentThreadId();
        // False tells the native call that the exception pointer refers to memory in this calling
        // process.
        mdei.ClientPointers    = false;
        mdei.ExceptionPointers = IntPtr.Zero;
        if (exceptionInfo == ExceptionInfo.Present)
        {
            // If no exception is being handled, this can still be zero, and the branch below then
            // falls back to the null-parameter overload.
            mdei.ExceptionPointers = Marshal.GetExceptionPointers();
        }

        bool bRet = false;
        // Passing the struct with a zero pointer is avoided by using the IntPtr overload, so the
        // native side gets a real null instead.
        if (mdei.ExceptionPointers == IntPtr.Zero)
        {
            // Overload without a valid MiniDumpExceptionInformation.
            bRet = MiniDumpWriteDump(processHandle,
                                     processId,
                                     fileHandle,
                                     (uint)options,
                                     IntPtr.Zero,
                                     IntPtr.Zero,
                                     IntPtr.Zero);
        }
        else
        {
            // Overload with a valid MiniDumpExceptionInformation.
            bRet = MiniDumpWriteDump(processHandle,
                                     processId,
                                     fileHandle,
                                     (uint)options,
                                     ref mdei,
                                     IntPtr.Zero,
                                     IntPtr.Zero);
        }

        return bRet;
    }
}
