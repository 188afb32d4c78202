/*
 * Saves the content of an existing window as a new favourite definition. ExecuteAsync checks
 * support, resolves the -id value to a window, and sends a NewFavouriteDefinitionRequest named
 * after FavouriteName that records the window's display region. The optional -shared flag chooses
 * where the favourite is stored. Unlike opening a favourite, saving fails when the window cannot
 * be found.
 */
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Favourite
{
    public class SaveFavouriteRequestDefinition : RequestDefinition
    {
        /// <summary>
        /// The wrapper makes the server calls, and the resolution service maps the command-line Id
        /// to a window.
        /// </summary>
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        readonly IWindowResolutionService windowResolutionService;

        public SaveFavouriteRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService,
            IWindowResolutionService windowResolutionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.windowResolutionService = windowResolutionService;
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

        [CliOption("-fvs", "-favouritesave", "Save selected window as a favourite, specifying the name of the favourite.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -favouritesave=<favourite name>")]
        public string FavouriteName { get; set; }

        [CliOption("-sh", "-shared", @"Used in conjunction with the -addinput or -banneradd switch. Used to specify a global or local wall content repository", @"
The following example adds a new source, favourite or banner and sets the shared switch to false which constrains the element to the specified wall
Setting the -shared switch to true would mean that the element is a shared resource across walls

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true

or

Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -shared=false", true)]
        public string Shared { get; set; }

        public override void ValidateContent()
        {
            // Both Id and FavouriteName must be present and not equal to FieldBlank.GetKey. Shared
            // may be omitted.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(FavouriteName) && FavouriteName != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var supported = await serviceExecutionWrapper.GetBannerSupportedAsync();

            if (!supported)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, $"The servers license or driver does not support {"Favourites"}");
            }
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            if (window == null)
            {
                // Nothing is sent to the server when the window is missing; the command ends with
                // ExitCodes.WindowDoesNotExist.
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }
            // The favourite is tied to the region that displays the window, taken from the
            // resolved window rather than from Id.
            var newFavouriteDefinitionRequest = new NewFavouriteDefinitionRequest { Name = FavouriteName, DisplayRegion = window.DisplayRegionId };

            // bool.TryParse ignores case and surrounding whitespace, so "True" and " false " both
            // work. A null or any other value leaves MediaLocation at the request object's
            // default.
            if (bool.TryParse(Shared, out var shared))
            {
                // true maps to MediaLocation.Wall and false maps to MediaLocation.Local.
                newFavouriteDefinitionRequest.MediaLocation = shared ? MediaLocation.Wall : MediaLocation.Local;
            }

            await serviceExecutionWrapper.AddFavouriteDefinitionAsync(newFavouriteDefinitionRequest);
            // Success prints nothing.
            return string.Empty;
        }
    }
}
