/*
 * Removes the coloured border from one wall window. ExecuteAsync looks the window up by its
 * command-line Id and fails with ExitCodes.WindowDoesNotExist if there is none. Otherwise it asks
 * the service to remove the border on the window's display region. Nothing is printed on success.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.ColouredBorder
{
	public class RemoveBorderDefinition : RequestDefinition
	{
		private readonly IServiceExecutionWrapper serviceExecutionWrapper;
		private readonly IWindowResolutionService windowResolutionService;

		public RemoveBorderDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService)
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
		/// Acts only as the command trigger. ValidateContent does not require it, and its value is
		/// not used here.
		/// </summary>
		[CliOption("-rbdr", "-removeborder",
			"Removes Coloured Border for the given window.",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -removeborder")]
		public string RemoveBdr { get; set; }

		public override void ValidateContent()
		{
			// Only Id is checked: it must be non-empty and must not equal FieldBlank.GetKey.
			AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey;
		}

		public override async Task<string> ExecuteAsync()
		{
			var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
			if (window == null)
			{
				throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
			}

			// The border is addressed by the window's DisplayRegionId rather than the command-line
			// Id. No check is made here that a border exists before the removal call.
			await serviceExecutionWrapper.RemoveColouredBorderAsync(window.DisplayRegionId);			

			return string.Empty;
		}
	}
}
