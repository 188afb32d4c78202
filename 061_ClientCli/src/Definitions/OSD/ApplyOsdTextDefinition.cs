/*
 * Applies text-based on-screen display settings to the window named by -id. ExecuteAsync resolves
 * the window and loads the region's current OSD model, or the server default when the region has
 * none. That model supplies every value the user left empty, so only the options given on the
 * command line change. Font options are checked against the server's available fonts. Margins,
 * scaling, background and alignment come from the inherited CreateBackgroundPositionDto, and the
 * finished UpdateOsdRequest is sent for the window's display region with no output on success.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.OSD
{
    public class ApplyOsdTextDefinition : OsdBaseDefinition
    {
        #region Private Properties

        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        readonly IWindowResolutionService windowResolutionService;
        #endregion

        public ApplyOsdTextDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IWindowResolutionService windowResolutionService) :base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.windowResolutionService = windowResolutionService;
        }

        #region Public Properties
        /// <summary>
        /// Required: ValidateContent is only satisfied when this is non-empty, and it is always
        /// sent as the OSD text as given.
        /// </summary>
        [CliOption("-osdt", "-osdtext", "Sets the OSD text content, required for all OSD calls.", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text>\r\n\r\nor\r\n\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextwrapping=true -osdtextbold=true -osdtextitalic=true -osdtextunderlined=true -osdfontcolour=255,0,0 -osdfontsize=48 -osdfont=arial -osdbtransparent=false -osdbcolour=255,0,0,0 -osdscaled=fixed -osdvalignment=top -osdhalignment=left -osdmargins=10,10,20,20")]
        public string TextInput { get; set; }

        [CliOption("-osdtw", "-osdtextwrapping", "Sets the OSD text wrapping, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"true\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextwrapping=true", true)]
        public string IsTextWrapped { get; set; }

        [CliOption("-osdtb", "-osdtextbold", "Sets the OSD text to be Bold, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextbold=true", true)]
        public string IsBold { get; set; }

        [CliOption("-osdti", "-osdtextitalic", "Sets the OSD text to be Italic, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextitalic=true", true)]
        public string IsItalic { get; set; }

        [CliOption("-osdtu", "-osdtextunderlined", "Sets the OSD text to be Underlined, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextunderlined=true", true)]
        public string IsUnderlined { get; set; }

        /// <summary>
        /// Parsed as an integer with bounds 1 and 1000; when omitted, the size is taken from the
        /// fetched OSD model instead.
        /// </summary>
        [CliOption("-osdfs", "-osdfontsize", "Sets the OSD's Font size, in the range 1-1000.  Used as part of the definition of an OSD, default \"36\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfontsize=48", true)]
        public string FontSize { get; set; }

        /// <summary>
        /// Takes only red,green,blue: ExecuteAsync prefixes an alpha of 255 before parsing, so
        /// '255,0,0' becomes '255,255,0,0', giving A=255, R=255, G=0, B=0.
        /// </summary>
        [CliOption("-osdfc", "-osdfontcolour", "Sets the OSD content's Font colour, in the format \"red,green,blue\" in the range 0-255.  Used as part of the definition of an OSD, default \"255,79,79\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfontcolour=255,255,255", true)]
        public string FontColour { get; set; }

        /// <summary>
        /// Compared case-insensitively with the server's font list; when empty, ExecuteAsync
        /// assigns the chosen font back to this property, so it stays set on the instance.
        /// </summary>
        [CliOption("-osdf", "-osdfont", "Sets the OSD's Font using the name of an installed font.  Used as part of the definition of an OSD, default \"Consolas\" or \"<first alphabetical found font>\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfont=arial", true)]
        public string FontName { get; set; }

        #endregion

        public override async Task<string> ExecuteAsync()
        {
            // The window is resolved first, so an unknown Id fails with WindowDoesNotExist before
            // any OSD data is fetched.
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
            if (window == null)
            {
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }
            // get the default settings first
            var osdModelDto = await serviceExecutionWrapper.GetRegionsOnScreenDisplayAsync(window.DisplayRegionId) ?? await serviceExecutionWrapper.GetDefaultOsdModel();
            if (osdModelDto == null)
            {
                throw new CommandException(ExitCodes.OsdModelError, "Unknown error - unable to retrieve the OSD model.");
            }
            // Only wrapping falls back to the model here; the text itself always comes from
            // TextInput.
            var osdTextModel = new OsdTextDto
            {
                OsdText = TextInput,
                IsTextWrappingEnabled = ValueGuard.IsNullOrEmpty(IsTextWrapped) ? osdModelDto.TextDto.IsTextWrappingEnabled : RequestFactory.ConvertInputToBool(IsTextWrapped),
            };

            var osdAvailableSettings = await serviceExecutionWrapper.GetOsdAvailableSettingsLists();
            // With no font given, the literal 'consolas' is used when the server lists it in any
            // casing; otherwise the alphabetically first listed font is picked.
            if (string.IsNullOrEmpty(FontName))
            {
                if (osdAvailableSettings.Fonts.Any(x => x.Equals("consolas", StringComparison.InvariantCultureIgnoreCase)))
                {
                    FontName = "consolas";
                }
                else
                {
                    // The fonts are copied into a new list before sorting, so the collection
                    // returned by the service keeps its order; with an empty font list First()
                    // throws InvalidOperationException.
                    var sortedFonts = new System.Collections.Generic.List<string>(osdAvailableSettings.Fonts);
                    sortedFonts.Sort();
                    FontName = sortedFonts.First();
                }

            }
            else if (!osdAvailableSettings.Fonts.Any(x => x.Equals(FontName, StringComparison.InvariantCultureIgnoreCase)))
            {
                // A font the server does not list stops the command before any update is sent;
                // because matching ignores case, 'arial' matches 'Arial'.
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{FontName} font not found. Use -osdfonts to get a list of supported/installed fonts for this server");
            }

            // Each style flag, the size and the colour fall back to the model's FontDto only when
            // their option is null or empty; FontName is always the name resolved or validated
            // above.
            var osdFontDto = new OsdFontDto
            {
                IsBold = ValueGuard.IsNullOrEmpty(IsBold) ? osdModelDto.FontDto.IsBold : RequestFactory.ConvertInputToBool(IsBold),
                IsUnderlined = ValueGuard.IsNullOrEmpty(IsUnderlined) ? osdModelDto.FontDto.IsUnderlined : RequestFactory.ConvertInputToBool(IsUnderlined),
                IsItalic = ValueGuard.IsNullOrEmpty(IsItalic) ? osdModelDto.FontDto.IsItalic : RequestFactory.ConvertInputToBool(IsItalic),
                FontSize = ValueGuard.IsNullOrEmpty(FontSize) ? osdModelDto.FontDto.FontSize : RequestFactory.ConvertInputToInt(FontSize, "OSD Font Size", 1, 1000),
                FontColour = ValueGuard.IsNullOrEmpty(FontColour) ? osdModelDto.FontDto.FontColour : GetColourDto("255," + FontColour, "OSD Font Colour", false),
                FontName = FontName
            };

            // OsdId and IsTextBasedOsd are copied unchanged from the fetched model, while the
            // background part merges the user's position options with the model's
            // BackgroundPositionDto.
            var updateOsdRequest = new UpdateOsdRequest
            {
                OsdId = osdModelDto.OsdId,
                IsTextBasedOsd = osdModelDto.IsTextBasedOsd,
                TextDto = osdTextModel,
                FontDto = osdFontDto,
                BackgroundPositionDto = CreateBackgroundPositionDto(osdModelDto.BackgroundPositionDto)
            };

            // The update is addressed by the window's DisplayRegionId, the same key used to read
            // the current model.
            await serviceExecutionWrapper.OnScreenDisplayUpdateAsync(window.DisplayRegionId, updateOsdRequest);

            return string.Empty;
        }

        public override void ValidateContent()
        {
            base.ValidateContent();
            // Keeps the base check on Id and also requires TextInput to be non-empty and different
            // from FieldBlank.GetKey.
            AllCriteriaSatisfied = AllCriteriaSatisfied && !string.IsNullOrEmpty(TextInput) && TextInput != FieldBlank.GetKey;
        }
    }
}
