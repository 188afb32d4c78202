using System;
using System.Diagnostics;
using System.IO;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Schedules a command of the command line client (WCmd.exe) with the Windows task scheduler
    /// </summary>
    public class WindowsSchedulerService : IWindowsSchedulerService
    {
        private const string CliExecutable = "WCmd.exe";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void ScheduleCliTask(string command, DateTime scheduleTime)
        {
            string cliPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CliExecutable);
            string taskName = $"WCmd {scheduleTime:yyyyMMddHHmmss}";
            string arguments = $"/Create /F /SC ONCE /TN \"{taskName}\" /TR \"\\\"{cliPath}\\\" {command.Replace("\"", "\\\"")}\" " +
                               $"/SD {scheduleTime:dd/MM/yyyy} /ST {scheduleTime:HH:mm}";

            Logger.Info($"Scheduling CLI task {taskName}: {command}");
            using (var process = Process.Start(new ProcessStartInfo("schtasks.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process?.WaitForExit();
            }
        }
    }
}
