/*
 * Answers -windowframestatus for one window. The -id value is resolved to a window through the
 * window resolution service, and an unknown window ends the request with WindowDoesNotExist.
 * Otherwise the window frame's colour style is reported as Source, as Specific with a #RRGGBB
 * colour, or as Default. Output ends with a blank line.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Definitions.Wall;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using ColourFrameStyle = Server.Domain.Models.Frame.ColourFrameStyle;

namespace Client.Cli.Definitions.Get
{
    public class GetWindowFrameStatusDefinition : RequestDefinition
    {
        private readonly IWindowResolutionService windowResolutionService;
        public GetWindowFrameStatusDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.windowResolutionService = windowResolutionService;
        }

        [CliOption("-id",
                   "-id",
                   "Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID",
                   @"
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

        [CliOption("-wfrs",
                   "-windowframestatus",
                   "Display the Window Frame information for the given window.",
                   @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframestatus")]
        public string FrameStatus { get; set; }

        public override void ValidateContent()
        {
            // Requires an Id that is not null, not empty and not equal to FieldBlank.GetKey; the
            // FrameStatus switch value is not checked.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            // Id is passed as the string typed on the command line.
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            if (window == null)
            {
                // The message quotes the Id exactly as it was given.
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }

            var frameStatusBuilder = new StringBuilder();

            var windowFrame = window.WindowFrame.ColourFrameStyle;
            // The Wall style prints Default. A style value outside these three cases adds no
            // colour line, leaving only the trailing blank line.
            switch (windowFrame)
            {
                case ColourFrameStyle.Source:
                    frameStatusBuilder.AppendLine("Window Frame Colour     :Source");
                    
                    break;
                case ColourFrameStyle.UserDefined:
                    // The user-defined colour is formatted the same way as in the wall frame
                    // report: FromRgb gives #FFRRGGBB, and removing the two characters after #
                    // leaves #RRGGBB, so #FF00FF00 becomes #00FF00.
                    var color = System.Windows.Media.Color.FromRgb((byte)window.WindowFrame.UserDefinedColour.R, (byte)window.WindowFrame.UserDefinedColour.G, (byte)window.WindowFrame.UserDefinedColour.B);

                    var colorName = color.ToString();

                    if (colorName.Length > 7)
                    {
                        colorName = colorName.Remove(1, 2);
                    }

                    // The UserDefined style is labelled Specific and is followed by the colour
                    // itself.
                    frameStatusBuilder.AppendLine("Window Frame Colour     :Specific");
                    frameStatusBuilder.AppendLine("Specific Colour         :" + colorName);

                    break;
                case ColourFrameStyle.Wall:
                    frameStatusBuilder.AppendLine("Window Frame Colour     :Default");

                    break;
            }

            frameStatusBuilder.AppendLine(string.Empty);

            return frameStatusBuilder.ToString();
        }
    }
}
