/*
 * Answers -framestatus by reading the wall frame settings through the service execution wrapper.
 * It returns three lines, whether frames are on, the thickness, and the colour as a #RRGGBB hex
 * string, followed by a blank line. Validation always passes.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media;
using Client.Cli.Attributes;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetWallFrameStatusDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public GetWallFrameStatusDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-frs",
                   "-framestatus",
                   "Display the Frame information.",
                   @"
Target:
Wcmd -machine=demo-machine -framestatus")]
        public string FrameStatus { get; set; }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }

        public override async Task<string> ExecuteAsync()
        {
            var frameModelDto = await serviceExecutionWrapper.GetWallFrameSettingsAsync();

            // The enabled flag is shown as On or Off rather than True or False.
            var frameStatusString = frameModelDto.FramesEnabled ? "On" : "Off";

            // Each channel is cast to byte and FromRgb sets alpha to 255, so ToString yields
            // #AARRGGBB with an FF alpha, for example #FFFF0000 for pure red.
            var color = System.Windows.Media.Color.FromRgb((byte)frameModelDto.WallFrameColour.R, (byte)frameModelDto.WallFrameColour.G, (byte)frameModelDto.WallFrameColour.B);

            var colorName = color.ToString();

            // A string longer than 7 characters loses the two alpha digits after the #, which
            // turns #FFFF0000 into #FF0000.
            if (colorName.Length > 7)
            {
                colorName = colorName.Remove(1, 2);
            }

            var frameStatusBuilder = new StringBuilder();

            frameStatusBuilder.AppendLine("Frame                   :" + frameStatusString);
            frameStatusBuilder.AppendLine($"Thickness               :{frameModelDto.Thickness}");
            frameStatusBuilder.AppendLine("Colour                  :" + colorName);
            frameStatusBuilder.AppendLine(string.Empty);

            return frameStatusBuilder.ToString();
        }
    }
}
