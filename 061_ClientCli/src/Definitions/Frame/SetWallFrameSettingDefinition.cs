/*
 * Turns wall frames on or off from the command line. Turning them on needs a thickness and an RGB
 * colour. These are checked and parsed into a WallFrameModelDto with frames enabled, and that DTO
 * is sent in place of the current settings. Turning them off first fetches the current wall frame
 * settings and changes only FramesEnabled, so the stored thickness and colour are kept. Colour
 * text is parsed through WPF Rect.Parse, because a four-number comma list maps onto X, Y, Width
 * and Height.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using System;
using System.Threading.Tasks;
using System.Windows;
using ValueGuard = Core.Utility.ValueGuard;

namespace Client.Cli.Definitions.Frame
{
    public class SetWallFrameSettingDefinition : RequestDefinition
    {
        private readonly IDtoRequestFactory requestFactory;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetWallFrameSettingDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.requestFactory = requestFactory;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-fr", "-frames", "Display Frames \"true\" or \"false\"", @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0")]
        public string Frame { get; set; }

        [CliOption("-frt", "-framesthickness", "Set the Frame Thickness, required if turning frame on and ignored if turning off.",
        @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0", true)]
        public string Thickness { get; set; }

        [CliOption("-frc", "-framescolour", "Set the Default Frame Colour using format \"red,green,blue\", required if turning frame on and ignored if turning off.",
        @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0", true)]
        public string Colour { get; set; }

        public override void ValidateContent()
        {
            // Only -frames is required for validation; thickness and colour are checked later in
            // ExecuteAsync, and only when frames are being enabled.
            this.AllCriteriaSatisfied = !string.IsNullOrEmpty(Frame) && Frame != FieldBlank.GetKey;
        }

        public async override Task<string> ExecuteAsync()
        {
            // The factory decides how the text maps to a boolean; any value it treats as false
            // takes the disable path below.
            if (requestFactory.ConvertInputToBool(Frame))
            {
                // Both companion options must be present before enabling, so a half-specified
                // frame is rejected as an invalid command.
                if (ValueGuard.IsNullOrEmpty(Thickness) || ValueGuard.IsNullOrEmpty(Colour))
                {
                    throw new CommandException(ExitCodes.InvalidCommand, "Unknown command provided");
                }

                // Non-numeric text fails TryParse, and so does a negative number, for example
                // "-3"; "0" and "15" both pass.
                if (!int.TryParse(Thickness, out var thickness) || thickness < 0)
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"{nameof(Thickness)} value must be a positive integer.");
                }

                // The alpha channel is forced to opaque by prefixing "255," to the user's
                // red,green,blue text before parsing.
                var frameSettings = new WallFrameModelDto()
                {
                    Thickness =  thickness,
                    WallFrameColour = GetColourDto("255," + Colour, "Default Frame Colour"),
                    FramesEnabled = true
                };

                await serviceExecutionWrapper.UpdateWallFrameSettingsAsync(frameSettings);
                return string.Empty;
            }

            // Disabling reads the settings back and resends them with only FramesEnabled flipped,
            // so a later enable without new values is not needed to restore them.
            var allFrameSettings = await serviceExecutionWrapper.GetWallFrameSettingsAsync();
            allFrameSettings.FramesEnabled = false;
            await serviceExecutionWrapper.UpdateWallFrameSettingsAsync(allFrameSettings);
            return string.Empty;
        }

        /// <summary>
        /// Parses "A,R,G,B" text into a ColourDto. For "255,0,128,255", Rect.Parse gives X=255,
        /// Y=0, Width=128, Height=255, which becomes A=255, R=0, G=128, B=255.
        /// </summary>
        private ColourDto GetColourDto(string colour, string errorText)
        {
            ColourDto colourDto;

            try
            {
                // Text with the wrong number of parts, such as "255,0,0" from a two-part user
                // colour, makes Rect.Parse throw; the catch turns that into an InvalidCommandValue
                // error.
                var rect = Rect.Parse(colour);
                colourDto = new ColourDto() { A = (int)rect.X, R = (int)rect.Y, G = (int)rect.Width, B = (int)rect.Height };
            }
            catch
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, $"'{errorText}' must be integer in the format \"0,0,0\"");
            }

            // Each channel is range-checked after parsing, so "255,300,0,0" parses fine but is
            // rejected here because R=300.
            if (IsOutsideColourRange(colourDto.A) ||
                IsOutsideColourRange(colourDto.R) ||
                IsOutsideColourRange(colourDto.G) ||
                IsOutsideColourRange(colourDto.B))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Each section of the colour range must between 0 and 255");
            }

            return colourDto;
        }

        private bool IsOutsideColourRange(int part)
        {
            return part < 0 || part > 255;
        }
    }
}
