/*
 * Looks up display layouts by name in the list fetched through the service execution wrapper, and
 * reports which layout is currently open. Each lookup calls AllLayoutsAsync again, so no list is
 * kept between calls and every check costs one fetch. Name matching ignores case under the
 * invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Infrastructure;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Services
{
    public class LayoutResolutionService : ILayoutResolutionService
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public LayoutResolutionService(IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        public async Task<List<LayoutInformationDto>> AllLayoutsAsync()
        {
            return await serviceExecutionWrapper.GetLayoutsAsync();
        }

        public async Task<bool> DoesLayoutExistAsync(string layoutName)
        {
            // True when any layout name matches ignoring case; for example "Main" matches a layout
            // named "MAIN".
            return (await AllLayoutsAsync()).Exists(match:
                                                    l => l.LayoutName
                                                          .Equals(layoutName, StringComparison.InvariantCultureIgnoreCase));
        }

        public async Task<LayoutInformationDto> GetLayoutByNameAsync(string layoutName)
        {
            var layout = (await AllLayoutsAsync()).Find(match:
                                                        l => l.LayoutName
                                                              .Equals(layoutName, StringComparison.InvariantCultureIgnoreCase));
            // Find took the first case-insensitive match; no match ends the command with the
            // LayoutDoesNotExist exit code instead of returning null.
            if (layout == null)
            {
                throw new CommandException(exitCode: ExitCodes.LayoutDoesNotExist, $"'{layoutName}' Cannot be found");
            }

            return layout;
        }

        public async Task<string> GetOpenLayoutNameAsync()
        {
            return (await serviceExecutionWrapper.GetOpenLayoutInfoAsync()).LayoutName;

        }
    }
}
