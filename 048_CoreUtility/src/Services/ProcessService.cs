/*
 * Looks up, lists, starts and kills operating-system processes, returning each process it finds or
 * starts wrapped in a ProcessAbstraction. The current process is wrapped lazily once per service
 * instance. Lookups return null, not an exception, when a process is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;

namespace Core.Utility.Services
{
    public class ProcessService : IProcessService
    {
        /// <summary>
        /// Built on first access of CurrentProcess and reused after that; Lazy's default mode runs
        /// the factory at most once across threads.
        /// </summary>
        private readonly Lazy<IProcessAbstraction> currentProcess;

        public ProcessService()
        {
            this.currentProcess = new Lazy<IProcessAbstraction>(() => GetProcessAbstractionForProcess(Process.GetCurrentProcess()));
        }

        public IProcessAbstraction CurrentProcess => this.currentProcess.Value;

        public IProcessAbstraction GetProcessById(int processId)
        {
            // Only zero is rejected here. A negative id reaches Process.GetProcessById, which
            // throws ArgumentException, so the method returns null.
            if (processId == 0)
            {
                throw new ArgumentException("ProcessID must be greater than zero", nameof(processId));
            }

            Process process;
            try
            {
                process = Process.GetProcessById(processId);
            }
            catch (ArgumentException)
            {
                // Since there is no documented error event for the method the handling has been included
                // for the ArgumentException being thrown
                // https://msdn.microsoft.com/en-us/library/system.diagnostics.process.getprocessbyid(v=vs.110).aspx#Anchor_4
                return null;
            }

            return GetProcessAbstractionForProcess(process);
        }

        public IProcessAbstraction GetProcessByName(string processName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(processName, nameof(processName));

            // Expects the friendly name without ".exe". When several processes match, only the
            // first one the system returns is wrapped.
            var process = Process.GetProcessesByName(processName).FirstOrDefault();

            if (process == null)
            {
                return null;
            }

            return GetProcessAbstractionForProcess(process);
        }

        [DebuggerNonUserCode]
        public IEnumerable<IProcessAbstraction> GetProcesses(string processName = null)
        {
            var processAbstractions = new List<IProcessAbstraction>();

            // Session 0 holds services, so only processes in interactive sessions are listed. A
            // given processName is compared exactly with the full executable path (for example
            // C:\Tools\app.exe), not the short name. Processes whose path cannot be read compare
            // as empty and drop out.
            foreach (Process process in Process.GetProcesses().Where(p => p.SessionId != 0 && (processName == null || GetModulePathFromProcess(p) == processName)))
            {
                try
                {
                    processAbstractions.Add(GetProcessAbstractionForProcess(process));
                }
                catch (Win32Exception)
                {
                }
            }

            return processAbstractions;
        }

        /// <summary>
        /// Kills every process with that friendly name; if none match, nothing happens.
        /// </summary>
        public void KillProcess(string nameOfProcess)
        {
            foreach (Process p in Process.GetProcessesByName(nameOfProcess))
            {
                p.Kill();
            }
        }

        /// <summary>
        /// Wraps the new process with waitForInputIdle set to true, then applies
        /// EnableRaisingEvents. Process.Start returns null when no new process was started, for
        /// example when shell execute hands off to a running instance.
        /// </summary>
        public IProcessAbstraction StartProcess(ProcessStartInfo info, bool enableRaisingEvents = false)
        {
            ValueGuard.ThrowIfNull(info, nameof(info));

            Process process = Process.Start(info);
            var abstraction = GetProcessAbstractionForProcess(process, true);
            abstraction.EnableRaisingEvents = enableRaisingEvents;
            return abstraction;
        }

        private static ProcessAbstraction GetProcessAbstractionForProcess(Process process, bool waitForInputIdle = false)
        {
            return new ProcessAbstraction(process, waitForInputIdle);
        }

        /// <summary>
        /// Reading MainModule can fail for processes the caller cannot inspect; any such exception
        /// maps to an empty string.
        /// </summary>
        internal static string GetModulePathFromProcess(Process process)
        {
            try
            {
                return process.MainModule.FileName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
