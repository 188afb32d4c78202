/*
 * Prints a readable summary of the coloured border configured on one window. ExecuteAsync resolves
 * the window from Id and fetches the border for its display region. It formats the colours, flash
 * speed, easing, scaling and widths into a block of aligned label-and-value lines, which becomes
 * the command output. No default border is used as a fallback, so a window without a configured
 * border produces an error.
 */
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.ColouredBorder
{
	public class BorderStatusDefinition : RequestDefinition
	{
		private readonly IServiceExecutionWrapper serviceExecutionWrapper;
		private readonly IWindowResolutionService windowResolutionService;

		public BorderStatusDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService)
			: base(requestFactory, sourceDefinitionService)
		{
			this.serviceExecutionWrapper = serviceExecutionWrapper;
			this.windowResolutionService = windowResolutionService;
		}

		[CliOption("-id", "-id",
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

		/// <summary>
		/// Only marks the command. Its value is neither read nor validated in this class.
		/// </summary>
		[CliOption("-bdrst", "-borderstatus",
			"Display the Coloured Border information for the given window.",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -borderstatus")]
		public string BdrStatus { get; set; }

		public override void ValidateContent()
		{
			// Only Id is required here; BdrStatus is not checked.
			AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey;
		}

		public override async Task<string> ExecuteAsync()
		{
			var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
			if (window == null)
			{
				throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
			}

			// Only the configured border is read, and a null result is treated as no border being
			// set.
			var borderModel = await serviceExecutionWrapper.GetColouredBorderAsync(window.DisplayRegionId);
			if (borderModel == null)
			{
				throw new CommandException(ExitCodes.InvalidCommandValue, $"Window id does not contain a configured Coloured Border.");
			}

			// The DTO's channel values are narrowed to bytes to build a WPF Color. Its ToString
			// then prints them as hex, so 128,255,79,79 becomes #80FF4F4F.
			var primary = Color.FromArgb((byte)borderModel.BorderColour.A, (byte)borderModel.BorderColour.R, (byte)borderModel.BorderColour.G, (byte)borderModel.BorderColour.B);
			var alternative = Color.FromArgb((byte)borderModel.BorderAltColour.A, (byte)borderModel.BorderAltColour.R, (byte)borderModel.BorderAltColour.G, (byte)borderModel.BorderAltColour.B);

			// The two booleans are turned into words for display.
			var easing = borderModel.UseEasing ? "On" : "Off";
			var scaling = borderModel.ScaleWithSourceSize ? "Scale" : "Fixed";

			StringBuilder sb = new StringBuilder();

			sb.AppendLine(string.Format("Primary Colour          :{0}", primary));
			sb.AppendLine(string.Format("Alternative Colour      :{0}", alternative));
			// FlashSpeed is formatted through the enum's name, such as Off or Fast.
			sb.AppendLine(string.Format("Flash Speed             :{0}", borderModel.FlashSpeed));
			sb.AppendLine("Easing                  :" + easing);
			sb.AppendLine("Scaling                 :" + scaling);
			// When dimensions are linked, only TopBorderWidth is printed, as the single Width.
			// Otherwise all four sides are listed separately.
			if (borderModel.DimensionLinked)
			{
				sb.AppendLine("Dimension Linked        :On");
				sb.AppendLine(string.Format("Width                   :{0}", borderModel.TopBorderWidth));
			}
			else
			{
				sb.AppendLine("Dimension Linked        :Off");
				sb.AppendLine(string.Format("Left Width              :{0}", borderModel.LeftBorderWidth));
				sb.AppendLine(string.Format("Top Width               :{0}", borderModel.TopBorderWidth));
				sb.AppendLine(string.Format("Right Width             :{0}", borderModel.RightBorderWidth));
				sb.AppendLine(string.Format("Bottom Width            :{0}", borderModel.BottomBorderWidth));
			}
			
			// Ends the block with a blank line.
			sb.AppendLine(string.Empty);

			return sb.ToString();
		}
	}
}
