/*
 * Switches the source shown in an existing window. ExecuteAsync maps the provider name to a source
 * type, finds the source definition from the provider and input, and finds the window by its
 * command-line Id. It then asks the server to replace the window's sources with that single
 * source. Both lookups finish, and throw CommandException on failure, before any change is sent.
 * After the switch, the inherited UpdateSourceProperties runs with the resolved source type.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Source
{
    public class SwitchSourceRequestDefinition : Client.Cli.Definitions.Set.SetWindowPropertyRequestDefinition
    {
        #region Private Properties

        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        readonly IProviderNameTranslationService providerNameTranslationService;
        readonly IWindowResolutionService windowResolutionService;

        #endregion

        public SwitchSourceRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, ISourcePropertyDefinitionService sourcePropertyDefinitionService, IProviderNameTranslationService providerNameTranslationService, IWindowResolutionService windowResolutionService) : base(requestFactory, serviceExecutionWrapper, sourceDefinitionService, sourcePropertyDefinitionService, windowResolutionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.providerNameTranslationService = providerNameTranslationService;
            this.windowResolutionService = windowResolutionService;
        }

        #region Public Properties

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nTo retrieve a list of all providers please see the -providers command switch for more information")]
        public string Provider { get; set; }

        [CliOption("-in", "-input", "The name of the input to target on the server", "\r\nTo open a Capture source, input is the Capture input number.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nor\r\n\r\nTo open a stream or a web source, input is either the friendly name or the URL of the source.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=google -window=0,0,1920,1080\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=http://www.goggle.com -window=0,0,1920,1080\r\n\r\nor\r\n\r\nTo open sources backed by real files, input is either the friendly name or the filename of the real file.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage -window=0,0,1920,1080\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage.png -window=0,0,1920,1080")]
        public string Input { get; set; }
        #endregion

        public override void ValidateContent()
        {
            // Id, Provider and Input must each be non-empty and different from FieldBlank.GetKey;
            // this replaces the inherited validation rather than calling it.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && Id != FieldBlank.GetKey && !string.IsNullOrEmpty(Provider) && Provider != FieldBlank.GetKey && !string.IsNullOrEmpty(Input) && Input != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            // An unrecognised provider name translates to NotSet, which is rejected before any
            // lookup.
            var sourceProvider = providerNameTranslationService.ToSourceDefinitionType(Provider);
            if (sourceProvider == SourceDefinitionType.NotSet)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, $"Provider '{Provider}' was not recognised as a valid source provider. Please use the -providers switch to see a list of valid/active source providers");
            }

            if (sourceProvider == SourceDefinitionType.RgbSourceDefinition)
            {
                // For the RGB provider a numeric input is shifted down by one before lookup, so
                // '-input=1' becomes '0'; non-numeric input passes through unchanged. The Input
                // property itself is overwritten.
                if (int.TryParse(Input, out var rgbIndex))
                {
                    rgbIndex--;
                    Input = rgbIndex.ToString();
                }
            }

            // The lookup uses the possibly adjusted Input together with the raw provider name
            // string, not the translated type.
            var source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, Provider);
            if (source == null)
            {
                throw new CommandException(ExitCodes.SourceDoesNotExist, "Source does not exist");
            }

            var window = await windowResolutionService.GetWindowByCommandLineIdAsync(Id);
            if (window == null)
            {
                throw new CommandException(ExitCodes.WindowDoesNotExist, $"Window with Id'{Id}' does not exist");
            }

            // No queue parameters are sent, so SqxOpenSourceParamDto is null in the request.
            SqxOpenSourceParamDto queueParam = null;

            // The request carries exactly one source and targets the window by WindowHandle rather
            // than by the command-line Id.
            await serviceExecutionWrapper.SwitchSourceAsync(new NewRegionSourcesRequestV2
            {
                Sources = new System.Collections.Generic.List<SourceOpenParamsDto>
                {
                    new SourceOpenParamsDto
                    {
                        SourceId = source.SourceDefinitionId,
                        SqxOpenSourceParamDto = queueParam
                    }
                },
                WindowHandle = window.WindowHandle
            });

            // Runs only after the switch has completed, with the translated source type; the empty
            // return means nothing is printed.
            await UpdateSourceProperties(sourceProvider);
            return string.Empty;
        }


    }
}
