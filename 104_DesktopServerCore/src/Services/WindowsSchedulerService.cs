using System;
using System.IO;
using Microsoft.Win32.TaskScheduler;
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

            Logger.Info($"Scheduling CLI task {taskName}: {command}");
            TaskService.Instance.AddTask(taskName, new TimeTrigger(scheduleTime), new ExecAction(cliPath, command));
        }
    }
}
