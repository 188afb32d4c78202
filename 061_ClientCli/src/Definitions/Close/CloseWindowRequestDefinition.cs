/*
 * Adds a remote command that closes one window chosen by its command-line ID. ValidateContent
 * needs both the close option and a usable -id. ExecuteAsync then resolves that ID to window
 * details through the resolution service and closes the window by its handle. An ID that resolves
 * to nothing becomes a WindowDoesNotExist error.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Close
{    
    public class CloseWindowRequestDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        private readonly IWindowResolutionService windowResolutionService;

        [CliOption("-c", "-closewindow", "Closes the specified window", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -closewindow

It is also possible to use the short version of this which is -id=1 -c")]
        public string CloseWindow { get; set; }

        public CloseWindowRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.windowResolutionService = windowResolutionService;
            ProcessingOrder = 999;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Close;
        }

        [CliOption("-id", "-id", "Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID")]
        public string Id { get; set; }

        public override void ValidateContent()
        {
            // CloseWindow only has to be non-null, so an empty value still counts, but Id must be
            // non-empty and differ from FieldBlank.GetKey.
            AllCriteriaSatisfied = CloseWindow != null && !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey;
        }

        public async override Task<string> ExecuteAsync()
        {
            // The command-line ID is mapped to server-side window details; the close call needs
            // the resulting WindowHandle, not the ID itself.
            var windowDetails = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
            
            // A null result means no window with this ID is on the wall, and it is reported with
            // its own exit code before anything is sent.
            if( windowDetails == null )
            {
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"A window does not exist with the id {Id}");
            }

            Logger.Debug($"Executing: {GetType()}, Id={Id}");
            // The server is addressed by handle, so two windows resolved from different IDs are
            // closed independently.
            await serviceExecutionWrapper.CloseWindowAsync(windowDetails.WindowHandle);
            return string.Empty;
        }
    }
}
