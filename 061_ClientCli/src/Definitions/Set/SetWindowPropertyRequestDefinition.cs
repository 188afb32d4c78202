/*
 * Applies optional window and source settings to a window found by its command-line Id.
 * ExecuteAsync resolves the window and sets the requested title-bar style on the fetched object.
 * It sends the border flag and optional z-order through UpdateWindowProperties. It then looks up
 * the first source's definition type and hands it to SetOptionalSourceProperties, which forwards
 * each supplied option only to the setter for that type. UpdateSourceProperties is a second entry
 * point: it takes the type from its caller, re-fetches the window, applies source settings first
 * and window settings last.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using WallWindowStyle = Server.WebAPI.Interface.Models.Enums.WindowStyle;

namespace Client.Cli.Definitions.Set
{
    /// <summary>
    /// Option properties are filled from command-line switches, and none of the values is parsed
    /// here. WindowStyle is compared as text; every other value goes to the services as the raw
    /// string the user typed.
    /// </summary>
    public class SetWindowPropertyRequestDefinition : RequestDefinition
    {
        /// <summary>
        /// Carries the window-level update (the border flag) to the server.
        /// </summary>
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        /// <summary>
        /// Owns every per-source setter plus the z-order call used for SendTo.
        /// </summary>
        readonly ISourcePropertyDefinitionService sourcePropertyDefinitionService;
        /// <summary>
        /// Maps the user-facing Id to the server's window record, because the server does not keep
        /// that Id itself.
        /// </summary>
        readonly IWindowResolutionService windowResolutionService;

        /// <summary>
        /// Services come in by injection; requestFactory and sourceDefinitionService go to the base
        /// class, which exposes the latter as SourceDefinitionService.
        /// </summary>
        public SetWindowPropertyRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper,
            ISourceDefinitionService sourceDefinitionService, ISourcePropertyDefinitionService sourcePropertyDefinitionService,
            IWindowResolutionService windowResolutionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.sourcePropertyDefinitionService = sourcePropertyDefinitionService;
            this.windowResolutionService = windowResolutionService;
            // Set to 2 here, compared with 1 for the save-layout definition.
            ProcessingOrder = 2;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-pr", "-provider", @"The name of the provider to target on the server", "\r\n"
                                                                                           + "Target:\r\n"
                                                                                           + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\n"
                                                                                           + "To retrieve a list of all providers please see the -providers command switch for more information", true)]
        public string Provider { get; set; }

        /// <summary>
        /// The one required option (see ValidateContent). It is resolved to a window again in each
        /// entry point rather than being cached between calls.
        /// </summary>
        [CliOption("-id", "-id", @"Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID", "\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=<window id>\r\n\r\n"
                                                                                                                                                                + "You will use this with any command that interacts with a window.  An example of its usage could be\r\n\r\n"
                                                                                                                                                                + "Wcmd.exe -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\n"
                                                                                                                                                                + "You can also set various window properties using only the Id, an example of these is shown below\r\n\r\n\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=on\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=borderandtitlebar\r\n"
                                                                                                                                                                + "Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false\r\n")]
        public string Id { get; set; }

        /// <summary>
        /// Matched case-insensitively: "borderandtitlebar" becomes ThreeDBorderWindow and
        /// "noborderandtitlebar" becomes None. Any other non-empty text leaves the window's fetched
        /// style in place, so the border flag sent afterwards reflects that unchanged style.
        /// </summary>
        [CliOption("-ws", "-windowstyle", "Sets the window title bar style. Use BorderAndTitleBar to show the "
                                          + "title bar and NoBorderAndTitleBar to hide it, the default hides the title bar", "\r\n"
                                                                                                                             + "Displays the window title bar, this can be used when the window is created for example:\r\n\r\n"
                                                                                                                             + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -windowstyle=BorderAndTitleBar\r\n\r\n"
                                                                                                                             + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                             + "Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=BorderAndTitleBar\r\n\r\n"
                                                                                                                             + "or\r\n\r\n"
                                                                                                                             + "Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=NoBorderAndTitleBar\r\n", true)]
        public string WindowStyle { get; set; }

        /// <summary>
        /// Only reaches the server when the source type is Rgb or Video. It is keyed by the window
        /// handle rather than by source instance, unlike the other source options.
        /// </summary>
        [CliOption("-au", "-audio", "Enables or Disables audio for selected input", "\r\n"
                                                                                   + "Switches on/off the audio of the source currently shown in the window. Setting the audio state of a source in a template cell is not currently supported.\r\n\r\n"
                                                                                   + "Valid values are true|on or false|off\r\n\r\n"
                                                                                   + "Example Usage:\r\n\r\n"
                                                                                   + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -audio=true\r\n"
                                                                                   + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -audio=on\r\n\r\n"
                                                                                   + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                   + "Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=false\r\n"
                                                                                   + "Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=off\r\n", true)]
        public string AudioEnabled { get; set; }

        /// <summary>
        /// Forwarded only when the first source's type is RgbSourceDefinition; any other type drops
        /// it without an error.
        /// </summary>
        [CliOption("-rx", "-rotate", "Sets the rotation of a Capture source. Valid values are 0, 90, 180, 270", "\r\n"
                                                                                                              + "Sets the angle of rotation for the source in the window. Angles that are valid are: 0, 90, 180, 270.\r\n"
                                                                                                              + "- Free rotation is not currently supported.\r\n"
                                                                                                              + "- Rotation of sources inside template cells is not currently supported.\r\n\r\n"
                                                                                                              + "Example Usage:\r\n\r\n"
                                                                                                              + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -rotate=90\r\n\r\n"
                                                                                                              + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                              + "Wcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90\r\n", true)]
        public string Rotate { get; set; }

        /// <summary>
        /// Not gated by source type. UpdateWindowProperties sends it as a z-order change after the
        /// border update, so it works for windows with no sources at all.
        /// </summary>
        [CliOption("-st", "-sendto", "Sends the specified window to the back or to the front, valid values are front | back", "\r\n"
                                                                                                                            + "Allows the user to alter the z-index of the window on the wall\r\n"
                                                                                                                            + "Valid values are true|front or false|back\r\n\r\n"
                                                                                                                            + "Example Usage:\r\n\r\n"
                                                                                                                            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -sendto=true\r\n"
                                                                                                                            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -sendto=front\r\n\r\n"
                                                                                                                            + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=false\r\n"
                                                                                                                            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back\r\n", true)]
        public string SendTo { get; set; }

        /// <summary>
        /// Forwarded for Rgb, Stream and Video source types; ignored for Web and Pdf.
        /// </summary>
        [CliOption("-ar", "-aspectratio", "Sets the aspect ration of IpDecode, Capture and Video Sources. Valid values are true | false", "\r\n"
                                                                                                                                      + "Allows the user to set the aspect ratio of the source in the window.\r\n"
                                                                                                                                      + "This is not currently supported for sources inside of window templates\r\n"
                                                                                                                                      + "Valid values are true|false\r\n\r\n"
                                                                                                                                      + "Example Usage:\r\n\r\n"
                                                                                                                                      + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -aspectratio=true\r\n"
                                                                                                                                      + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -aspectratio=false\r\n\r\n"
                                                                                                                                      + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                                      + "Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=true\r\n"
                                                                                                                                      + "Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false\r\n", true)]
        public string AspectRatio { get; set; }

        /// <summary>
        /// Forwarded only for WebSourceDefinition sources, as the raw text passed to the
        /// refresh-interval setter.
        /// </summary>
        [CliOption("-rf", "-refresh", "Can be used in conjunction with the web provider. Will refresh the web page at the specified interval in seconds ", "\r\n"
                                                                                                                                                      + "Target:\r\n"
                                                                                                                                                      + "-refresh=<seconds>\r\n\r\n"
                                                                                                                                                      + "wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=\"Google\" -window=0,0,1920,1080 -refresh=5\r\n\r\n"
                                                                                                                                                      + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                                                      + "Wcmd.exe -machine=demo-machine:8081 -id=1 -refresh=5\r\n", true)]
        public string Refresh { get; set; }

        /// <summary>
        /// Routes to the web or the Pdf vertical-scroll setter depending on the source type, and is
        /// ignored for all other types.
        /// </summary>
        [CliOption("-vs", "-vscroll", "Can be used in conjunction with the web and Pdf providers. Specifies a vertical scroll offset within the web page or Pdf specified in pixels", "\r\n"
                                                                                                                                                                         + "Target:\r\n"
                                                                                                                                                                         + "-vscroll=<pixels>\r\n\r\n"
                                                                                                                                                                         + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=\"Google\" -window=0,0,1920,1080 -vscroll=2000\r\n\r\n"
                                                                                                                                                                         + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                                                                         + "Wcmd.exe -machine=demo-machine:8081 -id=1 -vscroll=2000\r\n", true)]
        public string VScroll { get; set; }

        /// <summary>
        /// Same Web/Pdf routing as VScroll, using the horizontal-scroll setters.
        /// </summary>
        [CliOption("-hs", "-hscroll", "Can be used in conjunction with the web and Pdf providers. Specifies a horizontal scroll offset within the web page or Pdf specified in pixels", "\r\n"
                                                                                                                                                                           + "Target:\r\n"
                                                                                                                                                                           + "-hscroll=<pixels>\r\n\r\n"
                                                                                                                                                                           + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=\"Google\" -window=0,0,1920,1080 -hscroll=1000\r\n\r\n"
                                                                                                                                                                           + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                                                                           + "Wcmd.exe -machine=demo-machine:8081 -id=1 -hscroll=1000\r\n", true)]
        public string HScroll { get; set; }

        /// <summary>
        /// Same Web/Pdf routing as the scroll options. The value is passed on unchanged, so this
        /// class does not enforce the range in the help text.
        /// </summary>
        [CliOption("-zm", "-zoom", "Can be used in conjunction with the web and Pdf providers. Specifies a zoom as a percentage", "\r\n"
                                                                                                                               + "Target:\r\n"
                                                                                                                               + "-zoom=<percentage>\r\n\r\n"
                                                                                                                               + "Minimum zoom is 25%\r\n"
                                                                                                                               + "Maximum zoom is 500%\r\n\r\n"
                                                                                                                               + "Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=\"Google\" -window=0,0,1920,1080 -zoom=150\r\n\r\n"
                                                                                                                               + "or it can be used with windows already displayed on the wall for example:\r\n\r\n"
                                                                                                                               + "Wcmd.exe -machine=demo-machine:8081 -id=1 -zoom=150\r\n", true)]
        public string Zoom { get; set; }

        /// <summary>
        /// Forwarded only for StreamSourceDefinition sources. Along with Cache, it is one of only
        /// two options that also send the window's DisplayRegionId.
        /// </summary>
        [CliOption("-jt", "-jitter", "Can be used in conjunction with the IpDecode. Specifies a RTSP jitter buffer duration in milliseconds", "\r\n"
                                                                                                                                           + "Target:\r\n"
                                                                                                                                           + "-jitter=<milliseconds>\r\n\r\n"
                                                                                                                                           + "Wcmd.exe -machine=demo-machine:8081 -id=1 -jitter=1000", true)]
        public string Jitter { get; set; }

        /// <summary>
        /// Stream-only, like Jitter, and likewise sent with the DisplayRegionId.
        /// </summary>
        [CliOption("-ca", "-cache", "Can be used in conjunction with the IpDecode. Specifies a decoded video cache duration in milliseconds", "\r\n"
                                                                                                                                          + "Target:\r\n"
                                                                                                                                          + "-cache=<milliseconds>\r\n\r\n"
                                                                                                                                          + "Wcmd.exe -machine=demo-machine:8081 -id=1 -cache=1000", true)]
        public string Cache { get; set; }

        /// <summary>
        /// Forwarded only when the source type is RgbSourceDefinition.
        /// </summary>
        [CliOption("-pf", "-pixelformat", "Can be used in conjunction with the Capture decode. Specifies a pixel format for the Capture source : Auto, RGB565, RGB888 or YUY2", "\r\n"
                                                                                                                                                                         + "Target:\r\n"
                                                                                                                                                                         + "-pixelformat=<foramt>\r\n\r\n"
                                                                                                                                                                         + "Auto, RGB565, RGB888 or YUY2\r\n\r\n"
                                                                                                                                                                         + "Wcmd.exe -machine=demo-machine:8081 -id=1 -pixelformat=yuy2", true)]
        public string PixelFormat { get; set; }

        /// <summary>
        /// Pdf-only; the on/off text goes through unchanged to SetPdfToolbarEnabledAsync.
        /// </summary>
        [CliOption("-tool", "-toolbar", "Can be used in conjunction with the Pdf provider. Specifies whether the toolbar is enabled, valid values are true|on, false|off", "\r\n"
                                                                                                                                                                    + "Target:\r\n"
                                                                                                                                                                    + "Wcmd.exe -machine=demo-machine:8081 -id=1 -toolbar=on", true)]
        public string Toolbar { get; set; }

        /// <summary>
        /// Pdf-only, passed as text, so no page-range check happens in this class.
        /// </summary>
        [CliOption("-page", "-pagenumber", "Can be used in conjunction with the Pdf provider. Specifies which page to display.", "\r\n"
                                                                                                                             + "Target:\r\n"
                                                                                                                             + "Wcmd.exe -machine=demo-machine:8081 -id=1 -pagenumber=10", true)]
        public string PageNumber { get; set; }

        /// <summary>
        /// Pdf-only; the mode name is forwarded unchanged.
        /// </summary>
        [CliOption("-view", "-viewmode", "Can be used in conjunction with the Pdf provider. Specifies a view mode for the Pdf source : fit, fitV, fitH or zoom", "\r\n"
                                                                                                                                                              + "Target:\r\n"
                                                                                                                                                              + "-viewmode=<mode>\r\n\r\n"
                                                                                                                                                              + "fit, fitV, fitH or zoom\r\n\r\n"
                                                                                                                                                              + "Wcmd.exe -machine=demo-machine:8081 -id=1 -viewmode=zoom", true)]
        public string ViewMode { get; set; }

        /// <summary>
        /// Rgb-only, forwarded as typed.
        /// </summary>
        [CliOption("-int", "-interlacing", "Can be used in conjunction with the Rgb provider. Specifies the interlacing status for the Rgb source, valid values are bob|weave", "\r\n"
                                                                                                                                                                          + "Target:\r\n"
                                                                                                                                                                          + "Wcmd.exe -machine=demo-machine:8081 -id=1 -interlacing=weave", true)]
        public string Interlacing { get; set; }

        /// <summary>
        /// This option and each one after it (link rate through saturation) is forwarded only for
        /// RgbSourceDefinition sources. Each goes with the first source's definition and instance
        /// ids.
        /// </summary>
        [CliOption("-cd", "-colourdomain", "Can be used in conjunction with the Rgb provider. Specifies the colour domain for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall. Valid values are rgb709full, yuv709full, yuv601full, yuv709studio, yuv601studio, rgb709studio, yuv2020full, yuv2020studio, rgb601full, rgb601studio, rgb2020full, rgb2020studio or auto", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -colourdomain=rgb709studio", true)]
        public string ColourDomain { get; set; }

        /// <summary>
        /// Rgb-only; the link-rate name is forwarded unchanged.
        /// </summary>
        [CliOption("-lr", "-linkrate", "Can be used in conjunction with the Rgb provider. Specifies the link rate for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall. Valid values are rgbLinkrateRbr, rgbLinkrateHbr or rgbLinkrateHbr2", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -linkrate=rgbLinkrateRbr", true)]
        public string LinkRate { get; set; }

        /// <summary>
        /// Rgb-only; the number stays a string until the service receives it.
        /// </summary>
        [CliOption("-eq", "-equalisation", "Can be used in conjunction with the Rgb provider. Specifies the equalisation for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -equalisation=100", true)]
        public string Equalisation { get; set; }

        /// <summary>
        /// Rgb-only, forwarded as text.
        /// </summary>
        [CliOption("-br", "-brightness", "Can be used in conjunction with the Rgb provider. Specifies the brightness for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -brightness=30", true)]
        public string Brightness { get; set; }

        /// <summary>
        /// Rgb-only, forwarded as text.
        /// </summary>
        [CliOption("-con", "-contrast", "Can be used in conjunction with the Rgb provider. Specifies the contrast for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -contrast=128", true)]
        public string Contrast { get; set; }

        /// <summary>
        /// Rgb-only, forwarded as text.
        /// </summary>
        [CliOption("-hu", "-hue", "Can be used in conjunction with the Rgb provider. Specifies the hue for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -hue=128", true)]
        public string Hue { get; set; }

        /// <summary>
        /// Rgb-only, forwarded as text; it is the last setter applied in
        /// SetOptionalSourceProperties.
        /// </summary>
        [CliOption("-sat", "-saturation", "Can be used in conjunction with the Rgb provider. Specifies the saturation for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.", "\r\n"
            + "Target:\r\n"
            + "Wcmd.exe -machine=demo-machine:8081 -id=1 -saturation=128", true)]
        public string Saturation { get; set; }

        /// <summary>
        /// Only Id is checked, so a command carrying just an Id passes. For example, with Id "1"
        /// alone ExecuteAsync still resolves window 1 and re-sends its current border flag, and
        /// every optional setter is skipped.
        /// </summary>
        public override void ValidateContent()
        {
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id);
        }

        public override async Task<string> ExecuteAsync()
        {
            // The client supplies an option Id which is effectively a hardcoded index
            // so that each window can remain unique even when 2+ sources or windows are shared.
            // This ID is not preserved on the server and cannot be included in the GetSourcesAsync call
            // so we have to retrieve the window by it's Id first and then find the correct sources.
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
            // The service returns null for an unknown Id, which this turns into a CommandException
            // with the WindowDoesNotExist exit code before anything is sent.
            if (window == null)
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"A window does not exist with the id {Id}");

            // Must run before UpdateWindowProperties, because HasBorders is read from
            // window.WindowStyle. Swapping the two calls would send the style the window had
            // before this command.
            SetWindowBorders(window);

            // Runs before any source lookup, so border and z-order changes are applied even when
            // the window has no source or its definition cannot be found.
            await UpdateWindowProperties(window);

            // Get Source
            var firstSource = window.Sources.FirstOrDefault();
            // Only the first source is considered. A window with several sources gets its settings
            // on that one alone, and a window with none skips straight to the return.
            if (firstSource != null)
            {
                // The window's source record holds only the definition id, so the definition is
                // fetched to learn its type, which picks the setters.
                var sourceDefinition = await SourceDefinitionService.GetSourceDefinitionAsync(firstSource.SourceDefinitionId);
                // A null definition skips every source option without an error; the window changes
                // made above stay in place.
                if (sourceDefinition != null)
                {
                    var resolvedProvider = sourceDefinition.SourceDefinitionType;
                    Logger.Debug("Setting Source Properties");
                    // Passes the window handle and DisplayRegionId as well, because the audio
                    // setter is keyed by handle and the jitter and cache setters need the region
                    // id.
                    await SetOptionalSourceProperties(resolvedProvider, firstSource, window.WindowHandle, window.DisplayRegionId);
                }
            }

            // Returns no text for output; errors surface as exceptions from the awaited calls.
            return string.Empty;
        }

        /// <summary>
        /// Unlike ExecuteAsync, the source type comes from the caller instead of a definition
        /// lookup. The window is fetched again by Id, so the settings apply to its current server
        /// state. Source settings are applied before the window style here, the reverse of
        /// ExecuteAsync.
        /// </summary>
        internal async Task UpdateSourceProperties(SourceDefinitionType resolvedProvider)
        {
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            // Get Source, sometimes web pages need time to load
            var firstSource = window.Sources.FirstOrDefault();
            if (firstSource != null)
            {
                // Only web sources wait; every other type gets its settings immediately.
                if (resolvedProvider == SourceDefinitionType.WebSourceDefinition)
                {
                    // Half a second; this delay is fixed and does not depend on the options
                    // supplied.
                    await Task.Delay(500);
                }

                Logger.Debug("Setting Source Properties");
                await SetOptionalSourceProperties(resolvedProvider, firstSource, window.WindowHandle, window.DisplayRegionId);
            }

            // Same two-way mapping as SetWindowBorders, applied to the freshly fetched window. An
            // unrecognised value leaves its style unchanged.
            if (!string.IsNullOrEmpty(WindowStyle))
            {
                if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("borderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
                {
                    window.WindowStyle = WallWindowStyle.ThreeDBorderWindow;
                }

                if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("noborderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
                {
                    window.WindowStyle = WallWindowStyle.None;
                }
            }

            // Always sent, so the border flag is re-asserted even when no WindowStyle was given.
            await UpdateWindowProperties(window);

        }

        /// <summary>
        /// Builds a request carrying only HasBorders. It is true only when the style is
        /// ThreeDBorderWindow, so None and every other style send false. For example,
        /// "BorderAndTitleBar" gives ThreeDBorderWindow and HasBorders true; "NoBorderAndTitleBar"
        /// gives None and false. The update goes out on every call, and the z-order change follows
        /// only if SendTo is set.
        /// </summary>
        internal async Task UpdateWindowProperties(DisplayRegionDto window)
        {
            Logger.Debug($"Executing: {GetType()}, Id:{Id}, WindowHandle:{window.WindowHandle}, WindowStyle:{WindowStyle}, Rotate:{Rotate}, Audio:{AudioEnabled}, SendTo:{SendTo}, AspectRatio:{AspectRatio}");

            var updateWindowPropertiesRequest = new UpdateWindowPropertiesRequest { HasBorders = window.WindowStyle == WallWindowStyle.ThreeDBorderWindow };

            await serviceExecutionWrapper.UpdateWindowPropertiesAsync(window.WindowHandle, updateWindowPropertiesRequest);

            // Applied after the border update, so its request always follows the window-property
            // request.
            if (!string.IsNullOrEmpty(SendTo))
            {
                await sourcePropertyDefinitionService.SetZIndexAsync(window.WindowHandle, SendTo);
            }
        }

        /// <summary>
        /// Changes only the in-memory object and sends nothing; the change reaches the server
        /// through the next UpdateWindowProperties call. The two checks compare against different
        /// strings, so at most one of them can match.
        /// </summary>
        void SetWindowBorders(DisplayRegionDto displayRegionDto)
        {
            if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("borderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
            {
                displayRegionDto.WindowStyle = WallWindowStyle.ThreeDBorderWindow;
            }

            if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("noborderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
            {
                displayRegionDto.WindowStyle = WallWindowStyle.None;
            }
        }

        /// <summary>
        /// Each option is checked on its own, in a fixed order, and every call is awaited in turn,
        /// so an exception from one setter stops the ones after it. An option that does not fit the
        /// source type is ignored without error. For example, a Pdf source given zoom 150 and
        /// rotate 90 skips the rotation and calls SetPdfZoomAsync with "150". windowId is used only
        /// for audio and displayRegionId only for jitter and cache.
        /// </summary>
        internal async Task SetOptionalSourceProperties(SourceDefinitionType resolvedProvider,
            SourceScheduleDto firstSource,
            string windowId,
            Guid displayRegionId)
        {
            if (!string.IsNullOrEmpty(Rotate))
            {
                // The only type that takes a rotation here.
                if (resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetRotationAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        Rotate);
                }
            }

            if (!string.IsNullOrEmpty(AudioEnabled))
            {
                // Rgb and Video are the two types accepted for audio.
                if (resolvedProvider == SourceDefinitionType.RgbSourceDefinition ||
                    resolvedProvider == SourceDefinitionType.VideoSourceDefinition)
                {
                    // Keyed by window handle, not by the source's definition and instance ids.
                    await sourcePropertyDefinitionService.SetAudioAsync(
                        windowId, AudioEnabled);
                }
            }

            if (!string.IsNullOrEmpty(AspectRatio))
            {
                // Rgb, Stream and Video take aspect ratio; Web and Pdf do not.
                if (resolvedProvider == SourceDefinitionType.RgbSourceDefinition ||
                    resolvedProvider == SourceDefinitionType.StreamSourceDefinition ||
                    resolvedProvider == SourceDefinitionType.VideoSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetAspectRatioAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        AspectRatio);
                }
            }

            // The type check sits inside the same condition, so a Refresh on a non-web source is
            // dropped.
            if (!string.IsNullOrEmpty(Refresh) &&
                resolvedProvider == SourceDefinitionType.WebSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetWebPageRefreshIntervalAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Refresh);
            }

            if (!string.IsNullOrEmpty(VScroll))
            {
                // Web and Pdf use separate setters for the same option; any other type falls
                // through both branches and nothing is sent.
                if (resolvedProvider == SourceDefinitionType.WebSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetWebPageVerticalScrollAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        VScroll);
                }
                else if (resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetPdfVerticalScrollAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        VScroll);
                }
            }

            if (!string.IsNullOrEmpty(HScroll))
            {
                // Mirrors the VScroll routing for the horizontal axis.
                if (resolvedProvider == SourceDefinitionType.WebSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetWebPageHorizontalScrollAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        HScroll);
                }
                else if (resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetPdfHorizontalScrollAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        HScroll);
                }
            }

            if (!string.IsNullOrEmpty(Zoom))
            {
                // Web goes to SetWebPageZoomAsync and Pdf to SetPdfZoomAsync; the percentage stays
                // text.
                if (resolvedProvider == SourceDefinitionType.WebSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetWebPageZoomAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        Zoom);
                }
                else if (resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
                {
                    await sourcePropertyDefinitionService.SetPdfZoomAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        Zoom);
                }
            }

            // Stream sources only; the region id lets the setter address this window's instance.
            if (!string.IsNullOrEmpty(Jitter) &&
                resolvedProvider == SourceDefinitionType.StreamSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetSQXJitterAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Jitter,
                    displayRegionId);
            }

            // Stream sources only, with the same region id as Jitter.
            if (!string.IsNullOrEmpty(Cache) &&
                resolvedProvider == SourceDefinitionType.StreamSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetSQXCacheAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Cache,
                    displayRegionId);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(PixelFormat) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetPixelFormatAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    PixelFormat);
            }

            // Pdf sources only; the page number stays a string.
            if (!string.IsNullOrEmpty(PageNumber) &&
                resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetPdfPageNumberAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    PageNumber);
            }

            // Pdf sources only.
            if (!string.IsNullOrEmpty(Toolbar) &&
                resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetPdfToolbarEnabledAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Toolbar);
            }

            // Pdf sources only.
            if (!string.IsNullOrEmpty(ViewMode) &&
                resolvedProvider == SourceDefinitionType.PdfSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetPdfViewModeAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    ViewMode);
            }

            // Rgb sources only, like every setter from here to the end.
            if (!string.IsNullOrEmpty(Interlacing) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbInterlacingAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Interlacing);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(ColourDomain) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbColourDomainAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    ColourDomain);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(LinkRate) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbLinkRateAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    LinkRate);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(Equalisation) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbEqualisationAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Equalisation);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(Brightness) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbBrightnessAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Brightness);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(Contrast) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await
                    sourcePropertyDefinitionService.SetRgbContrastAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        Contrast);
            }

            // Rgb sources only.
            if (!string.IsNullOrEmpty(Hue) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await
                    sourcePropertyDefinitionService.SetRgbHueAsync(
                        firstSource.SourceDefinitionId,
                        firstSource.SourceInstanceId,
                        Hue);
            }

            // Last setter in the sequence, so it runs only if every earlier awaited call completed
            // without an exception.
            if (!string.IsNullOrEmpty(Saturation) &&
                resolvedProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                await sourcePropertyDefinitionService.SetRgbSaturationAsync(
                    firstSource.SourceDefinitionId,
                    firstSource.SourceInstanceId,
                    Saturation);
            }

          }
      }
}
