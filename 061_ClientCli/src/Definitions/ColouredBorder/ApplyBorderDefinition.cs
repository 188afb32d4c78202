/*
 * Applies a coloured border to one wall window from command-line options. ExecuteAsync resolves
 * the window from Id and fetches the border already set on its display region, or the region's
 * default border when none is set. It then builds a new ColourBorderDto. Each option left empty
 * keeps the fetched value, and each option given is parsed and replaces it. The private Get
 * helpers share one pattern: empty input returns the model's field, a recognised word maps to a
 * value, and anything else throws a CommandException with ExitCodes.InvalidCommandValue.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;
using BorderFlashSpeed = Server.WebAPI.Interface.Models.Enums.BorderFlashSpeed;

namespace Client.Cli.Definitions.ColouredBorder
{
	public class ApplyBorderDefinition : RequestDefinition
	{
		private readonly IDtoRequestFactory requestFactory;
		private readonly IServiceExecutionWrapper serviceExecutionWrapper;
		private readonly IWindowResolutionService windowResolutionService;

		public ApplyBorderDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService) 
			: base(requestFactory, sourceDefinitionService)
		{
			this.requestFactory = requestFactory;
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
		/// This is the command's trigger. ValidateContent requires it to be non-empty, but its
		/// value is not read anywhere else in this class.
		/// </summary>
		[CliOption("-bdr", "-border",
			"Apply the Coloured Border for the given window, using the default or already apply information and any overrides.",
			@"
Target, apply default options:
Wcmd -machine=demo-machine -id=1 -border

or  with overrides

Wcmd -machine=demo-machine -id=1 -border -bordercolour=128,255,79,79 -bordercolouralt=0,0,0,0 -borderthickness=10,10,20,20 -borderflash=Fast -bordereasing=Off -borderscaling=Scaled")]
		public string Border { get; set; }		
		
		[CliOption("-bdrc", "-bordercolour",
			"Sets the Coloured Border colour, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a Coloured Border, default \"128,255,79,79\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -bordercolour=255,0,0,0", DisplayDefaultValue = true)]
		public string Colour { get; set; }
		
		[CliOption("-bdrca", "-bordercolouralt",
			"Sets the Coloured Border alternative colour used whilst flashing enabled, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a Coloured Border, default \"0,255,255,255\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -bordercolouralt=255,0,0,0", DisplayDefaultValue = true)]
		public string AltColour { get; set; }
		
		[CliOption("-bdrt ", "-borderthickness",
			"Sets the border thickness for the Coloured Border, in the format left, top, right, bottom side. Used as part of the definition of a Coloured Border, default \"30,30,30,30\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -borderthickness=10,10,20,20", DisplayDefaultValue = true)]
		public string Thickness { get; set; }

		[CliOption("-bdrf", "-borderflash",
			"Sets the flashing speed for the Coloured Border, using \"Off\", \"Slow\", \"Medium\" or \"Fast\". Used as part of the definition of a Coloured Border, default \"Off\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -borderflash=Slow", DisplayDefaultValue = true)]
		public string Flash { get; set; }

		[CliOption("-bdre", "-bordereasing",
			"Sets the Easing for the Coloured Border whilst flashing, using \"Off\"|\"False\" or \"On\"|\"True\". Used as part of the definition of a Coloured Border, default \"Off\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -bordereasing=On", DisplayDefaultValue = true)]
		public string Easing { get; set; }

		[CliOption("-bdrs", "-borderscaling",
			"Sets the Coloured Border thickness to scale with window size or be fixed sized using \"scaled\" or \"fixed\". Used as part of the definition of a Coloured Border, default \"fixed\".",
			"\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -border -borderscaling=Fixed", DisplayDefaultValue = true)]
		public string Scaling { get; set; }

		public override void ValidateContent()
		{
			// Id and Border must both be non-empty, and Id must not equal FieldBlank.GetKey. The
			// colour, thickness, flash, easing and scaling options are not checked here, because
			// empty values fall back to the fetched model.
			AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey && !string.IsNullOrEmpty(Border);			
		}

		public override async Task<string> ExecuteAsync()
		{
			var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
			if (window == null)
			{
				throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
			}

			// A border already set on the display region takes priority. Only when that call
			// returns null is the region's default border requested, so the overrides are layered
			// on whatever the window currently has.
			var colourModel = await serviceExecutionWrapper.GetColouredBorderAsync(window.DisplayRegionId)
				?? await serviceExecutionWrapper.GetDefaultColouredBorderAsync(window.DisplayRegionId);

			// Reached when neither the current border nor the default border could be retrieved.
			// Every fallback below reads from colourModel, so execution cannot continue without
			// it.
			if (colourModel == null)
			{
				throw new CommandException(ExitCodes.ColouredBorderError, "Unknown error - unable to retrieve the Coloured Border model.");
			}
				
			// The four thickness values travel in a Rect: X is left, Y is top, Width is right and
			// Height is bottom. For example, "10,10,20,20" gives left 10, top 10, right 20 and
			// bottom 20.
			Rect rect = GetRectangle(colourModel, Thickness, "Coloured Border Thickness");

			// The (int) casts truncate any fractional part that Rect.Parse accepted, so
			// "10.9,0,0,0" sends a left width of 10. DimensionLinked and UseCarouselDefaultColours
			// are always sent as false, whatever the fetched model held.
			ColourBorderDto colourBorder = new ColourBorderDto
			{
				LeftBorderWidth = (int)rect.X,
				TopBorderWidth = (int)rect.Y,
				RightBorderWidth = (int)rect.Width,
				BottomBorderWidth = (int)rect.Height,
				FlashSpeed = GetFlashSpeed(colourModel),
				BorderColour = ValueGuard.IsNullOrEmpty(Colour) ? colourModel.BorderColour : requestFactory.ConvertInputToColourDtoWithAlpha(Colour, "Coloured Border Colour"),
				BorderAltColour = ValueGuard.IsNullOrEmpty(AltColour) ? colourModel.BorderAltColour : requestFactory.ConvertInputToColourDtoWithAlpha(AltColour, "Coloured Border Alternative Colour"),
				UseEasing = GetEasing(colourModel),
				ScaleWithSourceSize = GetScaling(colourModel),
				DimensionLinked = false,
				UseCarouselDefaultColours = false
			};

			// The whole DTO is sent, so fields the user did not override are sent again with the
			// values read earlier.
			await serviceExecutionWrapper.UpdateBorderAsync(window.DisplayRegionId, colourBorder);

			// An empty result means the command prints nothing on success; failures surface as a
			// CommandException.
			return string.Empty;
		}

		/// <summary>
		/// Matching is case-insensitive through ToLower, so "Fast" and "FAST" both map to
		/// BorderFlashSpeed.Fast. An empty Flash keeps the model's current speed.
		/// </summary>
		private BorderFlashSpeed GetFlashSpeed(ColourBorderDto colourModel)
		{
			if (ValueGuard.IsNullOrEmpty(Flash))
			{
				return colourModel.FlashSpeed;
			}

			switch (Flash.ToLower())
			{
				case "off":
					{
						return BorderFlashSpeed.Off;
					}
				case "slow":
					{
						return BorderFlashSpeed.Slow;
					}
				case "medium":
					{
						return BorderFlashSpeed.Medium;
					}
				case "fast":
					{
						return BorderFlashSpeed.Fast;
					}
			}

			// Any non-empty word outside the four speeds ends up here, for example "quick".
			throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("Invalid {0} Speed format value, off, slow, medium or fast.", "Flash"));
		}

		/// <summary>
		/// "off" and "false" both turn easing off, and "on" and "true" both turn it on. Any other
		/// non-empty text throws.
		/// </summary>
		private bool GetEasing(ColourBorderDto colourModel)
		{
			if (ValueGuard.IsNullOrEmpty(Easing))
			{
				return colourModel.UseEasing;
			}

			switch (Easing.ToLower())
			{
				case "off":
				case "false":
					{
						return false;
					}
				case "on":
				case "true":
					{
						return true;
					}
			}

			throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Easing format value, on or off.");
		}

		/// <summary>
		/// "fixed" maps ScaleWithSourceSize to false and "scaled" maps it to true, ignoring case.
		/// An empty Scaling keeps the model's value.
		/// </summary>
		private bool GetScaling(ColourBorderDto colourModel)
		{
			if (ValueGuard.IsNullOrEmpty(Scaling))
			{
				return colourModel.ScaleWithSourceSize;
			}

			switch (Scaling.ToLower())
			{
				case "fixed":
					{
						return false;
					}
				case "scaled":
					{
						return true;
					}
			}

			throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Scaled format value, scaled or fixed");
		}

		/// <summary>
		/// With no override, this returns the model's four widths packed into a Rect. Otherwise it
		/// parses the text with Rect.Parse, which expects four comma-separated numbers.
		/// </summary>
		private Rect GetRectangle(ColourBorderDto colourModel, string dimensions, string errorText)
		{
			if (ValueGuard.IsNullOrEmpty(dimensions))
			{
				return new Rect(colourModel.LeftBorderWidth, colourModel.TopBorderWidth, colourModel.RightBorderWidth, colourModel.BottomBorderWidth);
			}

			try
			{
				var rect = Rect.Parse(dimensions);
				if (rect.X < 0 || rect.Y < 0 || rect.Width < 0 || rect.Height < 0)
				{
					throw new CommandException(ExitCodes.InvalidCommandValue, $"{dimensions} value must be a positive integer.");
				}

				return rect;
			}
			catch
			{
				throw new CommandException(ExitCodes.InvalidCommandValue, $"'{errorText}' must be integer in the format \"0,0,0,0\"");
			}
		}
	}
}
