using System;
using System.Threading.Tasks;

namespace Client.Cli.Services
{
    public interface IScheduleService
    {
        /// <summary>
        /// Prepares and schedules given command with relevant parameters
        /// </summary>
        /// <param name="command">Command to be called</param>
        /// <param name="scheduleTime">Time when command will be taking place</param>
        Task<string> ScheduleCommand(string command, DateTime scheduleTime);
    }
}
