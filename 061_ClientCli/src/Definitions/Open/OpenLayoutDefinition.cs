/*
 * Opens a layout, or reports which one is open, as a remote command at processing order 1. When
 * the layout value equals the blank marker, the current layout's name is returned as the command
 * result. A value that is a file path ending in .dplx or .dpl is opened from that path. Any other
 * value is matched case-insensitively against the server's layout names and opened by id.
 * Validation always succeeds, so every outcome is decided during execution.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Core.Utility.Interfaces;

namespace Client.Cli.Definitions.Open
{
    public class OpenLayoutDefinition : RequestDefinition
    {
        private readonly ILayoutResolutionService layoutResolutionService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        private readonly IFileHelper fileHelper;

        public OpenLayoutDefinition(IDtoRequestFactory requestFactory,
            IFileHelper fileHelper,
            ILayoutResolutionService layoutResolutionService,
            IServiceExecutionWrapper serviceExecutionWrapper,
            ISourceDefinitionService sourceDefinitionService) :
            base(requestFactory, sourceDefinitionService)
        {
            this.layoutResolutionService = layoutResolutionService;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.fileHelper = fileHelper;

            ProcessingOrder = 1;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Open;
        }

        [CliOption("-ol", "-layout", "Allows you to open a specified layout file, or returns the currently open layout", "\r\nTo open a specified layout\r\nWcmd.exe -machine=demo-machine:8081 -layout=\"Layout 1\"\r\n\r\nor\r\n\r\nTo return the currently open layout\r\nWcmd.exe -machine=demo-machine:8081 -layout")]
        public string LayoutName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            // When the value is the marker, the open layout's name becomes the command output
            // instead of the usual empty string.
            if (LayoutName == FieldBlank.GetKey)
            {
                return await layoutResolutionService.GetOpenLayoutNameAsync();
            }

            if (IsLocalLayoutFile())
            {
                // Only a NotFoundException from the path open is turned into a LayoutDoesNotExist
                // command error. Any other exception passes through unchanged.
                try
                {
                    await OpenLocalLayout();
                }
                catch (NotFoundException)
                {
                    throw new CommandException(ExitCodes.LayoutDoesNotExist, $"'{LayoutName}' Cannot be found");
                }
            }
            else
            {
                // Each layout's name is compared ignoring case. If two names differ only by case,
                // such as "layout 1" and "Layout 1", the first one in the list wins.
                var layout = (await layoutResolutionService.AllLayoutsAsync()).Find(l => l.LayoutName.Equals(LayoutName,StringComparison.InvariantCultureIgnoreCase));

                if (layout == null)
                {
                    throw new CommandException(ExitCodes.LayoutDoesNotExist, $"'{LayoutName}' Cannot be found");
                }

                await OpenServerLayout(layout);
            }

            return string.Empty;
        }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }

        private bool IsLocalLayoutFile()
        {
            // The extension check is case-sensitive, so "Plan.DPLX" is not treated as a local file
            // even when it is a path. Such a value falls through to the server name lookup
            // instead.
            return fileHelper.IsFilePath(LayoutName) && (LayoutName.EndsWith(".dplx") || LayoutName.EndsWith(".dpl"));
        }

        private async Task OpenLocalLayout()
        {
            Logger.Debug($"Executing: {GetType()}, LayoutName:{LayoutName}, LocalLayout:true");

            await serviceExecutionWrapper.OpenLayoutByFilepathAsync(LayoutName);
        }

        private async Task OpenServerLayout(WebAPI.WallServer.LayoutInformationDto layout)
        {
            Logger.Debug($"Executing: {GetType()}, LayoutName:{LayoutName}, LayoutId:{layout.LayoutId}, LocalLayout:{layout.IsLocalLayout}, ClientWallInstanceId:{layout.ClientWallInstanceId}");

            await serviceExecutionWrapper.OpenLayoutAsync(layout.LayoutId);
        }
    }
}
