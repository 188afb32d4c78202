/*
 * Finds processes by id, by name, or as a list, exposes the current process, kills processes by
 * name, and starts a process from ProcessStartInfo. Every process it returns is an
 * IProcessAbstraction.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Core.Utility.Abstractions;
using Diagnostics.Logging;

namespace Core.Utility.Services
{
    public interface IProcessService
    {
        IProcessAbstraction CurrentProcess { get; }
        IProcessAbstraction GetProcessById(int processId);
        IProcessAbstraction GetProcessByName(string processName);
        /// <summary>
        /// processName defaults to null.
        /// </summary>
        IEnumerable<IProcessAbstraction> GetProcesses(string processName = null);
        void KillProcess(string nameOfProcess);
        /// <summary>
        /// enableRaisingEvents defaults to false; it matches
        /// IProcessAbstraction.EnableRaisingEvents, which goes with the Exited event.
        /// </summary>
        IProcessAbstraction StartProcess(ProcessStartInfo info, bool enableRaisingEvents = false);
    }
}
