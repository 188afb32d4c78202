/*
 * Opens a source in a numbered window, or updates that window if it already exists, as a remote
 * command at order 2 built on the window-property definition. Execution translates the provider
 * name, finds the source from the input, and then resolves the window by its command-line id. For
 * an existing window, the source is switched only when it differs, the window is moved only when
 * its rectangle compares unequal, and the source properties are then updated. When no window is
 * found, one is created from the source, id and rectangle, and optional source and window
 * properties are applied from the response.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Definitions.Set;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Open
{
    public class OpenWindowRequestDefinition : SetWindowPropertyRequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        private readonly IProviderNameTranslationService providerNameTranslationService;
        private readonly IWindowResolutionService windowResolutionService;

        public OpenWindowRequestDefinition(IDtoRequestFactory requestFactory,
            IServiceExecutionWrapper serviceExecutionWrapper,
            ISourceDefinitionService sourceDefinitionService,
            ISourcePropertyDefinitionService sourcePropertyDefinitionService,
            IProviderNameTranslationService providerNameTranslationService,
            IWindowResolutionService windowResolutionService)
            : base(requestFactory, serviceExecutionWrapper, sourceDefinitionService, sourcePropertyDefinitionService, windowResolutionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.providerNameTranslationService = providerNameTranslationService;
            this.windowResolutionService = windowResolutionService;

            ProcessingOrder = 2;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Open;
        }

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nTo retrieve a list of all providers please see the -providers command switch for more information")]
        public string Provider { get; set; }

        [CliOption("-in", "-input", "The name of the input to target on the server", "\r\nTo open a Capture source, input is the Capture input number.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nor\r\n\r\nTo open a stream or a web source, input is either the friendly name or the URL of the source.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=google -window=0,0,1920,1080\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=http://www.goggle.com -window=0,0,1920,1080\r\n\r\nor\r\n\r\nTo open sources backed by real files, input is either the friendly name or the filename of the real file.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage -window=0,0,1920,1080\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage.png -window=0,0,1920,1080")]
        public string Input { get; set; }

        [CliOption("-w", "-window", "Sets the size and position of a window the format x, y, width, height should be used (for example: -Window=100,239,450,500). Used with the -ID command switch", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nTo move or resize a window the following example can be used Wcmd.exe -id=1 -window=500,500,500,500")]
        public string Window { get; set; }

        public override void ValidateContent()
        {
            // All four values (Id, Provider, Input and Window) must be non-empty and differ from
            // the blank marker. The inherited window-property values, such as WindowStyle or
            // Rotate, are not required.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Provider) && Provider != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Input) &&
                                   Input != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Window) &&
                                   Window != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var sourceProvider = providerNameTranslationService.ToSourceDefinitionType(Provider);

            // NotSet is the translation result for a name that was not recognised. The command
            // stops here with InvalidCommandValue, before any source lookup.
            if (sourceProvider == SourceDefinitionType.NotSet)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, $"Provider '{Provider}' was not recognised as a valid source provider. Please use the -providers switch to see a list of valid/active source providers");
            }

            SqxOpenSourceParamDto sqxOpenSource = null;

            SourceDefinitionDto source;

            switch (sourceProvider)
            {
                case SourceDefinitionType.RgbSourceDefinition:
                    // Numeric input is lowered by one before the lookup, so -input=1 searches for
                    // "0". Non-numeric input is used as given. Input itself is overwritten, so
                    // later log lines show the lowered value.
                    if (int.TryParse(Input, out var oldInput))
                    {
                        oldInput--;
                        Input = oldInput.ToString();
                    }

                    source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, Provider);
                    break;
                //As we don't know what the name of the source is on the server, if it is one of the providers that maintains an internal index
                //let's check if the user may have passed in the filename, which may be an easier way to remember/lookup rather than the internal
                //name of the source shown in the CMS
                case SourceDefinitionType.ImageSourceDefinition:
                case SourceDefinitionType.MsWordSourceDefinition:
                case SourceDefinitionType.PdfSourceDefinition:
                case SourceDefinitionType.VideoSourceDefinition:
                    // Path.GetFileName strips any directory part, so "C:\media\TestImage.png" is
                    // first tried as "TestImage.png". If that finds nothing, the original input is
                    // tried, which also covers friendly names. For "TestImage", both lookups use
                    // the same text.
                    var filename = Path.GetFileName(Input);

                    source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(filename, Provider);

                    if (source == null)
                    {
                        source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, Provider);
                    }

                    break;
                default:

                    // Every other provider, for example Web or Capture, looks up the input text
                    // unchanged.
                    source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, Provider);
                    break;
            }

            // A null source from any branch ends the command with SourceDoesNotExist before any
            // window call is made.
            if (source == null)
            {
                throw new CommandException(ExitCodes.SourceDoesNotExist, $"Source does not exist");
            }

            // A null result means no window carries this id, and that selects the create branch
            // below.
            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            if (window != null)
            {
                // The switch is skipped when the window already shows this source, so running the
                // same command again sends no switch request.
                if (window.CurrentSource.SourceDefinitionId != source.SourceDefinitionId)
                {
                    await serviceExecutionWrapper.SwitchSourceAsync(new NewRegionSourcesRequestV2
                    {
                        WindowHandle = window.WindowHandle,
                        Sources = new System.Collections.Generic.List<SourceOpenParamsDto>
                        {
                            new SourceOpenParamsDto
                            {
                                SourceId=source.SourceDefinitionId,
                                SqxOpenSourceParamDto = sqxOpenSource
                            }
                        }
                    });
                }

                //Position the window
                var position = RequestFactory.ToRectangleDto(Window);

                // The rectangle is parsed from Window by the request factory just above. A move
                // request is sent only when the window's current WindowRect and that parsed
                // rectangle compare unequal.
                if (window.WindowRect != position)
                {
                    await serviceExecutionWrapper.MoveWindowAsync(window.WindowHandle, new ChangeWindowPositionRequest
                    {
                        Position = position
                    });
                }

                // Source properties are updated on every pass through this branch, even when
                // neither the source nor the position changed. The translated provider type is
                // passed in.
                await UpdateSourceProperties(sourceProvider);
            }
            //Window doesn't exist so create it
            else
            {
                await OpenWindow(source, sourceProvider);
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the window in this order: check the id, build the open request from the source,
        /// id and rectangle, apply the border style, and send the request. It then applies source
        /// properties to the first source in the response, and finally applies window properties.
        /// </summary>
        private async Task OpenWindow(SourceDefinitionDto source, SourceDefinitionType resolvedProvider)
        {
            Logger.Debug($"OpenWindow");

            //Open a window on the server
            if (!int.TryParse(Id, out var requestId) || requestId < 1)
            {
                // Reached when Id is not an integer or is below 1, for example "0", "-3" or "abc".
                // Existing windows are looked up by id before this point, so this check only
                // guards creating a new window.
                throw new CommandException(ExitCodes.InvalidCommandValue, "Window id needs to be a unique positive integer greater or equal to 1.");
            }

            var openWindowRequest = RequestFactory.GetOpenWindowRequest(source, requestId, Window);

            SetWindowBorders(openWindowRequest);

            Logger.Debug($"Executing: {GetType()}, Id:{Id}, Provider:{Provider}, Input:{Input}, Window:{Window}, WindowStyle:{WindowStyle}, Rotate:{Rotate}, Audio:{AudioEnabled}, SendTo:{SendTo}, AspectRatio:{AspectRatio}");

            var windowResponse = await serviceExecutionWrapper.OpenWindowAsync(openWindowRequest);

            // Only the first returned source gets the optional source properties. An empty list
            // skips that step, but window properties are still applied afterwards.
            var scheduleDto = windowResponse.Sources.FirstOrDefault();

            if (scheduleDto != null)
            {
                Logger.Debug("Setting Source Properties");

                await SetOptionalSourceProperties(resolvedProvider, scheduleDto,windowResponse.WindowHandle,windowResponse.DisplayRegionId);
            }

            await UpdateWindowProperties(windowResponse);
        }

        private void SetWindowBorders(OpenWindowRequestV2 openWindowRequest)
        {
            // Only the two exact style names, compared ignoring case, change ShowBorders. An empty
            // or unknown style leaves whatever value the factory put on the request.
            if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("borderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
            {
                openWindowRequest.ShowBorders = true;
            }


            if (!string.IsNullOrEmpty(WindowStyle) && WindowStyle.Equals("noborderandtitlebar", StringComparison.InvariantCultureIgnoreCase))
            {
                openWindowRequest.ShowBorders = false;
            }
        }
    }
}
