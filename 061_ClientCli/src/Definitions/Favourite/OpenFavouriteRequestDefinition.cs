/*
 * Opens a named favourite into the window addressed by -id, or switches that window's content if
 * the window already exists. ExecuteAsync checks support, looks up the favourite by exact name,
 * turns the optional -window text into a RectangleDto, then resolves Id to a live window through
 * IWindowResolutionService. A missing window leads to an open request that carries the numeric Id.
 * An existing window leads to a switch in its display region, followed by a move when a rectangle
 * was given.
 */
using System.Linq;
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
    public class OpenFavouriteRequestDefinition : RequestDefinition
    {
        /// <summary>
        /// Kept alongside the base class copy so ExecuteAsync can call ToRectangleDto directly.
        /// </summary>
        readonly IDtoRequestFactory requestFactory;
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        readonly IWindowResolutionService windowResolutionService;

        public OpenFavouriteRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService) : base(requestFactory, sourceDefinitionService)
        {
            this.requestFactory = requestFactory;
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

        [CliOption("-w", "-window", "Sets the size and position of a window the format x, y, width, height should be used (for example: -Window=100,239,450,500). Used with the -ID command switch", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To move or resize a window the following example can be used Wcmd.exe -id=1 -window=500,500,500,500", true)]
        public string Window { get; set; }

        [CliOption("-fvo", "-favouriteopen", "Open Favourite with given name or switch window content.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favouriteopen=<favourite name> -id=1
or
Wcmd.exe -machine=demo-machine:8081 -favouriteopen=<favourite name> -id=1 -window=0,0,1920,1080")]
        public string FavouriteName { get;  set; }

        public override void ValidateContent()
        {
            // Both Id and FavouriteName are required. Window is not checked, so a missing
            // rectangle is allowed.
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
            var definitions = await serviceExecutionWrapper.GetFavouriteDefinitionsAsync();
            // The first definition with an exactly matching, case-sensitive name wins.
            var definition = definitions.FirstOrDefault(x => x.Name == FavouriteName);
            if (definition == null)
            {
                throw new CommandException(ExitCodes.FavouriteNotFound, $"The {"Favourite"} was not found");
            }

            // Stays null when -window is absent or whitespace, which later selects the favourite's
            // own stored area.
            RectangleDto rectDto = null;
            if (!string.IsNullOrWhiteSpace(Window))
            {
                // The factory's result is copied field by field into a new WallServer
                // RectangleDto, so the request carries only X, Y, Width and Height.
                var convertedDto = requestFactory.ToRectangleDto(Window);
                rectDto = new RectangleDto
                {
                    X = convertedDto.X,
                    Y = convertedDto.Y,
                    Width = convertedDto.Width,
                    Height = convertedDto.Height
                };
            }

            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
            
            if (window == null)
            {
                // The parse result is not checked: "7" gives 7, while a non-numeric Id such as
                // "abc" leaves windowIndex at 0.
                int.TryParse(Id, out var windowIndex);

                // UseFavouriteInternalArea is true only when no rectangle was supplied, so an
                // explicit -window always overrides the favourite's saved area.
                var newFavouriteRequest = new NewFavouriteRequest
                {
                    LockToRegion = false, 
                    FavouriteDefinitionId = definition.Id, 
                    OpenArea = rectDto, 
                    RegionName =  string.Empty, 
                    UseFavouriteInternalArea = rectDto == null,
                    CliId = windowIndex
                };

                await serviceExecutionWrapper.OpenFavouriteAsync(newFavouriteRequest);
            }
            else
            {
                // The switch targets the display region of the resolved window rather than its
                // handle.
                var newFavouriteRequest = new SwitchFavouriteRequest {FavouriteDefinitionId = definition.Id, DisplayRegionId = window.DisplayRegionId};
                await serviceExecutionWrapper.SwitchFavouriteAsync(newFavouriteRequest);

                // The move runs after the switch so the new content ends up at the requested
                // rectangle. Without -window the window keeps its current position.
                if (rectDto != null)
                {
                    await serviceExecutionWrapper.MoveWindowAsync(window.WindowHandle,
                        new ChangeWindowPositionRequest {Position = rectDto});
                }
            }

            return string.Empty;
        }
    }
}
