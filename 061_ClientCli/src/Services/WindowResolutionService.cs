/*
 * Fetches the current windows through the service execution wrapper and finds one by the number
 * given on the command line. The id is parsed before any fetch, and each lookup fetches the full
 * window list again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Infrastructure;
using Client.Cli.WebAPI.WallServer;
using NLog;

namespace Client.Cli.Services
{
    public class WindowResolutionService : IWindowResolutionService
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        /// <summary>
        /// Falls back to a null logger when NLog logging is disabled, so the Debug calls below need
        /// no checks.
        /// </summary>
        private readonly ILogger                  logger = LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();

        public WindowResolutionService(IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        public async Task<List<DisplayRegionDto>> AllWindowsAsync()
        {
            logger.Debug("AllWindowsAsync");
            return await serviceExecutionWrapper.GetWindowsAsync();
        }

        public async Task<DisplayRegionDto?> GetWindowByCommandLineIdAsync(string id)
        {
            // A non-numeric id such as "abc" ends the command with InvalidCommandValue before any
            // window list is fetched, while "3" parses to 3.
            if (!int.TryParse(id, out var windowId))
            {
                throw new CommandException(exitCode: ExitCodes.InvalidCommandValue, $"'{id}' Cannot be found");
            }

            var window = (await AllWindowsAsync()).Find(match:
                                                        w => w.WindowPropertiesDto
                                                              .CommandLineWindowNumber == windowId);
            // A valid number that matches no window returns null rather than throwing, leaving the
            // caller to decide.
            if (window == null)
            {
                logger.Debug($"Exists, Id:{id} Does not exist");
                return null;
            }
            logger.Debug($"GetWindowByCommandLineIdAsync, Id:{id} WindowHandle:{window.WindowHandle}, X:{window.WindowRect.X}, Y:{window.WindowRect.Y}, Width:{window.WindowRect.Width}, Height:{window.WindowRect.Height}");
            return window;
        }
    }
}
