/*
 * Starts a process from ProcessStartInfo, kills processes by name, and returns the current process
 * or all processes as IProcessAbstraction values.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Core.Utility.Abstractions
{
    public interface IProcessUtility
    {
        IProcessAbstraction Start(ProcessStartInfo info);
        void Kill(string nameOfProcess);
        IProcessAbstraction GetCurrentProcess();
        IEnumerable<IProcessAbstraction> GetProcesses();
    }
}
