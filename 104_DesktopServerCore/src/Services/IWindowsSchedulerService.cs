using System;

namespace DesktopServer.Core.Services
{
    public interface IWindowsSchedulerService
    {
        void ScheduleCliTask(string command, DateTime scheduleTime);
    }
}
