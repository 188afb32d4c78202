/*
 * Starts or stops streaming for an RGB capture source. ExecuteAsync converts a numeric input from
 * one-based to zero-based and looks the source up under the fixed "Capture" provider. It then
 * checks that the source is an active RGB source with no crop definition. The property service is
 * called only when the current streaming state differs from the requested one, and ValidateContent
 * requires both the input and the streaming value to be present.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Services;
using Core.Utility;

namespace Client.Cli.Definitions.Set
{
    public class SetSourceStreamingStatus : RequestDefinition
    {
        private readonly ISourcePropertyDefinitionService sourcePropertyDefinitionService;

        public SetSourceStreamingStatus(IDtoRequestFactory requestFactory,
            ISourceDefinitionService sourceDefinitionService,
            ISourcePropertyDefinitionService sourcePropertyDefinitionService)
        : base(requestFactory, sourceDefinitionService)
        {
            this.sourcePropertyDefinitionService = sourcePropertyDefinitionService;
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-in", "-input", "The name of the input to target on the server",
            "\r\nTo open a Capture source, input is the Capture input number.\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080" +
            "\r\n\r\nor" +
            "\r\n\r\nTo open a stream or a web source, input is either the friendly name or the URL of the source." +
            "\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=google -window=0,0,1920,1080" +
            "\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=http://www.goggle.com -window=0,0,1920,1080" +
            "\r\n\r\nor" +
            "\r\n\r\nTo open sources backed by real files, input is either the friendly name or the filename of the real file." +
            "\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage -window=0,0,1920,1080" +
            "\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage.png -window=0,0,1920,1080")]
        public string Input { get; set; }

        [CliOption("-stream", "-streaming", "Either starts or stops streaming an eligible source depending on whether the -streaming switch is set to true/false", 
            "The following example sets an eligible source to start streaming\r\n" +
            "\r\nTarget:" +
            "\r\nWcmd.exe -machine=demo-machine:8081 -input=\"2\" -streaming=true")]
        public string SetStreamStatus { get; set; }

        /// <summary>
        /// Both options must be non-empty and not the FieldBlank.GetKey placeholder; the result is
        /// stored in AllCriteriaSatisfied.
        /// </summary>
        public override void ValidateContent() => AllCriteriaSatisfied = !string.IsNullOrEmpty(Input) 
                                                                         && Input != FieldBlank.GetKey
                                                                         && !string.IsNullOrEmpty(SetStreamStatus) 
                                                                         && SetStreamStatus != FieldBlank.GetKey;

        public override async Task<string> ExecuteAsync()
        {
            Logger.Debug($"Executing: {GetType()}");
            // The provider is fixed here; this command reads no -provider option.
            var captureProvider = "Capture";

            // Any numeric input is shifted to zero-based, e.g. -input="2" looks up "1"; names pass
            // through unchanged.
            if (int.TryParse(Input, out var sourceId))
            {
                Input = (sourceId - 1).ToString();
            }

            var sourceDefinition = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, captureProvider);

            if (sourceDefinition == null)
            {
                throw new CommandException(ExitCodes.SourceDoesNotExist, "Source does not exist");
            }

            // Eligible means an RGB definition exists, it is active, and the source has no crop
            // definition; anything else, including inactive sources or crop children, throws
            // InvalidRgbSource.
            if (!ValueGuard.IsNull(sourceDefinition.RgbSourceDefinition) && sourceDefinition.RgbSourceDefinition.IsActive && ValueGuard.IsNull(sourceDefinition.CropSourceDefinition))
            {
                // The request factory turns the -streaming text into the requested state.
                var shouldBeStreaming = RequestFactory.ConvertInputToBool(SetStreamStatus);

                // The service call receives only the source id and not the requested state, so it
                // is made only when the current IsStreaming differs; asking for the state already
                // in effect does nothing.
                if (sourceDefinition.RgbSourceDefinition.IsStreaming != shouldBeStreaming)
                {
                    await sourcePropertyDefinitionService.SetStreamingStatusAsync(sourceDefinition.SourceDefinitionId);
                }
            }
            else
            {
                throw new CommandException(ExitCodes.InvalidRgbSource,
                    "Must be an eligible Rgb source. Check that the source is enabled and is not a child source.");
            }

            // Returns an empty result on success, as no text is printed.
            return string.Empty;
        }
    }
}
