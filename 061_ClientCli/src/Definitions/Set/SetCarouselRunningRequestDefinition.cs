/*
 * Starts or stops the carousel of one wall window. ExecuteAsync resolves the window and rejects
 * windows that are not carousels. It then reads Carousel as "start" or "stop", ignoring case, and
 * checks the request against the window's current state before sending a
 * ChangeCarouselStateRequest. A request that matches the current state is refused with
 * ExitCodes.InvalidCommand rather than sent.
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
using ChangeCarouselStateRequest = Server.WebAPI.Interface.Models.Requests.ChangeCarouselStateRequest;

namespace Client.Cli.Definitions.Set
{
	public class SetCarouselRunningRequestDefinition : RequestDefinition
	{
		private readonly IServiceExecutionWrapper serviceExecutionWrapper;
		private readonly IWindowResolutionService windowResolutionService;

		public SetCarouselRunningRequestDefinition
		(
			IDtoRequestFactory requestFactory, 
			IServiceExecutionWrapper serviceExecutionWrapper, 
			ISourceDefinitionService sourceDefinitionService,
			IWindowResolutionService windowResolutionService
		)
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

		[CliOption("-car", "-carousel",
			"Start or stop a carousel window from running, using format \"start\" or \"stop\".",
			"\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -carousel=start")]
		public string Carousel { get; set; }

		public override void ValidateContent()
		{
			// Id and Carousel must both be present, and neither may equal FieldBlank.GetKey.
			// Whether the value is "start" or "stop" is only checked during execution.
			AllCriteriaSatisfied = 
				!string.IsNullOrEmpty(Id) && 
				Id != FieldBlank.GetKey &&
				!string.IsNullOrEmpty(Carousel) && 
				Carousel != FieldBlank.GetKey;
		}

		public override async Task<string> ExecuteAsync()
		{
			var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
			if (window == null)
			{
				throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
			}

			// Checked before the start/stop word, so a window without a carousel gets this message
			// whatever value was given.
			if (!window.IsCarousel)
			{
				throw new CommandException(ExitCodes.InvalidCommand, "Window does not contain a carousel.");
			}

			// Every branch that does not throw assigns this, so it is definitely set when the
			// request is built.
			bool isStarting;
			
			if (string.Equals(Carousel, "start", StringComparison.InvariantCultureIgnoreCase))
			{
				isStarting = true;

				if (window.IsCarouselActive)
				{
					throw new CommandException(ExitCodes.InvalidCommand, "Carousel is already running.");
				}

				// Starting needs at least two sources: a window with zero or one source is
				// refused, and two or more is allowed.
				if (window.Sources.Count < 2)
				{
					throw new CommandException(ExitCodes.InvalidCommand, "Insufficient sources to start carousel.");
				}
			}
			else if (string.Equals(Carousel, "stop", StringComparison.InvariantCultureIgnoreCase))
			{
				isStarting = false;

				if (!window.IsCarouselActive)
				{
					throw new CommandException(ExitCodes.InvalidCommand, "Carousel is already stopped.");
				}

			}
			else
			{
				// Any other word, for example "pause", is rejected here.
				throw new CommandException(ExitCodes.InvalidCommand, "Invalid Carousel formatting, must be in \"start\" or \"stop\"");
			}

			// The state change is addressed by WindowHandle, whereas the border commands use
			// DisplayRegionId.
			var windowHandle = window.WindowHandle;

			// IsCarouselActive carries the desired state, true to start, and TemplateCellName is
			// copied from the resolved window.
			ChangeCarouselStateRequest request = new ChangeCarouselStateRequest
			{
				IsCarouselActive = isStarting,
				TemplateCellName = window.TemplateCellName
			};

			await serviceExecutionWrapper.ChangeCarouselStateAsync(windowHandle, request);

			return string.Empty;
		}
	}
}
