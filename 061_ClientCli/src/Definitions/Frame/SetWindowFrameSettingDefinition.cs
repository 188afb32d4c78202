/*
 * Sets how a single window's frame is coloured: the wall default, the window's source, or a
 * user-defined colour. ExecuteAsync resolves the -id option to the window's details. It then
 * builds an UpdateWindowPropertiesRequest whose frame style comes from the -windowframemode text.
 * It applies the mode-specific checks and parses a colour only for the "window" mode before
 * sending the update by window handle. The colour parsing works the same way as the wall frame
 * definition: an opaque alpha is prefixed and the text is parsed as a WPF Rect.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ColourFrameStyle = Server.Domain.Models.Frame.ColourFrameStyle;
using WindowStyle = Server.WebAPI.Interface.Models.Enums.WindowStyle;

namespace Client.Cli.Definitions.Frame
{
    public class SetWindowFrameSettingDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        private readonly IWindowResolutionService windowResolutionService;

        public SetWindowFrameSettingDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService) : base(requestFactory, sourceDefinitionService)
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

        [CliOption("-wfrm", "-windowframemode", "Set the Window Frame Colour Mode using the format value, \"default\", \"source\" or \"window\".", @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframemode=default")]
        public string FrameMode { get; set; }

        [CliOption("-wfrc", "-windowframecolour", "Set the Window Frame Colour using format \"red,green,blue\", when selecting the Window Frame Colour Mode to \"window\".",
        @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframemode=window -windowframecolour=255,0,0", true)]
        public string Colour { get; set; }

        public override void ValidateContent()
        {
            // Both the window ID and the frame mode must be given and differ from
            // FieldBlank.GetKey; the colour is optional at this stage.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) &&
                                    Id != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(FrameMode) &&
                                    FrameMode != FieldBlank.GetKey;
        }

        public async override Task<string> ExecuteAsync()
        {
            // The window is resolved before the mode text is interpreted, so an unknown ID is
            // reported even when the mode value is also invalid.
            DisplayRegionDto displayRegion = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            if (displayRegion == null)
            {
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }

            // UserDefinedColour starts as opaque red (255,255,0,0) and is sent as-is unless the
            // "window" mode replaces it below. HasBorders is true only when the window's style is
            // ThreeDBorderWindow.
            UpdateWindowPropertiesRequest updateWindowPropertiesRequest = new UpdateWindowPropertiesRequest()
            { 
                WindowFrame = new WindowFrameDto()
                {
                    ColourFrameStyle = GetColourMode(),
                    UserDefinedColour = new ColourDto() { A = 255, R = 255, G = 0, B = 0 }
                },
                HasBorders = displayRegion.WindowStyle == WindowStyle.ThreeDBorderWindow
            };

            // Source colouring is refused for a window that has any entries in Regions, which the
            // error message describes as a templated window.
            if (updateWindowPropertiesRequest.WindowFrame.ColourFrameStyle == ColourFrameStyle.Source && displayRegion.Regions.Any())
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, "Window Frame Colour Mode can not be set to \"Source\" with a templated window.");
            }

            else if (updateWindowPropertiesRequest.WindowFrame.ColourFrameStyle == ColourFrameStyle.UserDefined)
            {
                // A user-defined colour mode without a usable colour value is an error rather than
                // a silent fall back to the red default.
                if (string.IsNullOrEmpty(Colour) || Colour == FieldBlank.GetKey)
                {
                    throw new CommandException(ExitCodes.InvalidCommand, "Window Frame Colour Mode set to \"Window\" must specify a colour.");
                }

                // The user's "R,G,B" text becomes "255,R,G,B", so the frame colour is always fully
                // opaque.
                updateWindowPropertiesRequest.WindowFrame.UserDefinedColour = GetColourDto("255," + Colour, "Window specific colour");
            }

            await serviceExecutionWrapper.UpdateWindowPropertiesAsync(displayRegion.WindowHandle, updateWindowPropertiesRequest);
            return string.Empty;
        }

        /// <summary>
        /// Matching is case-insensitive through ToLower, so "Window" and "WINDOW" both give
        /// UserDefined; "default" maps to the Wall style, not a style named Default.
        /// </summary>
        private ColourFrameStyle GetColourMode()
        {
            switch (FrameMode.ToLower())
            {
                case "default":
                    return ColourFrameStyle.Wall;
                case "window":
                    return ColourFrameStyle.UserDefined;
                case "source":
                    return ColourFrameStyle.Source;
            }

            throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Window Frame Colour Mode format value, default, source or window.");
        }

        /// <summary>
        /// Identical to the wall frame parser: "255,10,20,30" gives A=255, R=10, G=20, B=30, and
        /// anything Rect.Parse rejects becomes an InvalidCommandValue error.
        /// </summary>
        private ColourDto GetColourDto(string colour, string errorText)
        {
            ColourDto colourDto;	

            try
            {
                var rect = Rect.Parse(colour);
                colourDto = new ColourDto() { A = (int)rect.X, R = (int)rect.Y, G = (int)rect.Width, B = (int)rect.Height };
            }
            catch
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, $"'{errorText}' must be integer in the format \"0,0,0\"");
            }

            if (IsOutsideColourRange(colourDto.A) ||
                IsOutsideColourRange(colourDto.R) ||
                IsOutsideColourRange(colourDto.G) ||
                IsOutsideColourRange(colourDto.B))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Each section of the colour range must between 0 and 255");
            }

            return colourDto;
        }

        /// <summary>
        /// Valid channels are 0 to 255 inclusive; 255 passes and 256 fails.
        /// </summary>
        private bool IsOutsideColourRange(int part)
        {
            return part < 0 || part > 255;
        }
    }
}
