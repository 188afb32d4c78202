/*
 * Sends a command and its run time to the desktop server as a schedule request and returns a
 * confirmation message.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Infrastructure;
using Client.Cli.WebAPI.DesktopServer;

namespace Client.Cli.Services
{
    public class ScheduleService : IScheduleService
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public ScheduleService(IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        public async Task<string> ScheduleCommand(string command, DateTime scheduleTime)
        {
            // Awaited before the message is built, so if the request throws, no confirmation is
            // returned.
            await serviceExecutionWrapper.SetScheduleTaskAsync(new ScheduleTaskRequest
                                                               {
                                                                   Command      = command,
                                                                   ScheduleTime = scheduleTime
                                                               });
            // The message is built from the inputs, not from the server's reply, and formats
            // scheduleTime with its default ToString.
            return $"Command Scheduled for {scheduleTime} [wcmd.exe {command}]";

        }
    }
}
