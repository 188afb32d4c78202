/*
 * Moves or resizes an existing window addressed by -id to the rectangle given with -window.
 * ExecuteAsync resolves the Id to a window, builds a ChangeWindowPositionRequest from the raw
 * -window text through the base class RequestFactory, logs the call, and sends the move for the
 * window's handle. The constructor marks the definition as a remote command in the Set category.
 */
using System;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Set
{
    public class SetMoveOrResizeWindowRequestDefinition : RequestDefinition
    {
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        readonly IWindowResolutionService windowResolutionService;

        public SetMoveOrResizeWindowRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.windowResolutionService = windowResolutionService;
            // These base class properties classify the definition, and their values are fixed for
            // every instance.
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-id", "-id", "Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID", @"
Wcmd.exe -machine=demo-machine:8081 -id=<window id>

You will use this with any command that interacts with a window.  An example of its usage could be

Wcmd.exe -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

You can also set various window properties using only the Id, an example of these is shown below


Wcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90
Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=on
Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back
Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=borderandtitlebar
Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false
")]
        public string Id { get; set; }

        [CliOption("-w", "-window", "Sets the size and position of a window the format x, y, width, height should be used (for example: -Window=100,239,450,500). Used with the -ID command switch", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To move or resize a window the following example can be used Wcmd.exe -id=1 -window=500,500,500,500")]
        public string Window { get; set; }

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To retrieve a list of all providers please see the -providers command switch for more information", true)]
        public string Provider { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            // The window is resolved before the -window text is converted, so an unknown Id is
            // reported even when the rectangle text is malformed.
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            if (window == null)
            {
                // Exit code WindowDoesNotExist; no move request is sent.
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }

            // Conversion of the x,y,width,height text, for example "500,500,500,500", happens
            // inside the factory.
            var changeWindowPositionRequest = RequestFactory.GetChangeWindowPositionRequest(Window);

            Logger.Debug($"Executing: {GetType()}, Id:{Id}, Window:{Window}, WindowHandle:{window.WindowHandle}");
            // The server call is keyed by the window handle, not by the command-line Id.
            await serviceExecutionWrapper.MoveWindowAsync(window.WindowHandle, changeWindowPositionRequest);

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Both Id and Window are required and may not equal FieldBlank.GetKey. Provider is not
            // part of this check.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Window) && Window != FieldBlank.GetKey;
        }
    }
}
