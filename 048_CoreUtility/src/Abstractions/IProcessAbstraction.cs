/*
 * Exposes one running process's identity, main window, threads, main module, title and exit code.
 * It also offers control calls to refresh, close the main window, close, kill, or wait a bounded
 * time for exit.
 */
using System;
using System.Collections.Generic;

namespace Core.Utility.Abstractions
{
    public interface IProcessAbstraction
    {
        /// <summary>
        /// Exited is declared next to the settable EnableRaisingEvents flag that goes with it.
        /// </summary>
        event EventHandler Exited;
        bool EnableRaisingEvents { get; set; }
        IntPtr MainWindowHandle { get; }
        IntPtr Handle { get; }
        int Id { get; }
        IEnumerable<ProcessThreadAbstraction> Threads { get; }
        string MainWindowTitle { get; }
        IModuleAbstraction MainModule { get; }
        int ExitCode { get; }
        void Refresh();
        void CloseMainWindow();
        void Close();
        /// <summary>
        /// HasExited is a method here, so each check is an explicit call.
        /// </summary>
        bool HasExited();
        void Kill();
        /// <summary>
        /// The wait is bounded in milliseconds and returns a bool.
        /// </summary>
        bool WaitForExit(int milliSeconds);
    }
}
