/*
 * Creates a cropped child source on the server from an existing source, driven by command-line
 * options. ExecuteAsync resolves the provider name to a source definition type and limits the
 * command to four provider names. It then looks up the parent source and has the request factory
 * build the crop definition from the alias, crop rectangle and source size. Crops whose name
 * already exists under the same parent are rejected, and stream sources get a crop step-size
 * check. Only then is the create request sent through the execution wrapper, while ValidateContent
 * separately requires all five option strings to be filled.
 */
using System;
using System.Threading.Tasks;
using Castle.Core.Internal;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;

namespace Client.Cli.Definitions.Set
{
    public class SetSourceCropping : RequestDefinition
    {
        /// <summary>
        /// Horizontal step for stream-source crops: the crop width must be a multiple of this
        /// value.
        /// </summary>
        private readonly int minCroppingWidth = 4;
        /// <summary>
        /// Vertical step for stream-source crops: the crop height must be a multiple of this value.
        /// </summary>
        private readonly int minCroppingHeight = 2;
        private readonly IProviderNameTranslationService providerNameTranslationService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetSourceCropping(IDtoRequestFactory requestFactory, 
                                 IProviderNameTranslationService providerNameTranslationService,
                                 IServiceExecutionWrapper serviceExecutionWrapper, 
                                 ISourceDefinitionService sourceDefinitionService) 
                                : base(requestFactory, sourceDefinitionService)
        {
            this.providerNameTranslationService = providerNameTranslationService;
            this.serviceExecutionWrapper        = serviceExecutionWrapper;
            Target       = UsageTarget.RemoteCommand;
            Category     = Category.Set;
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

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", 
            "\r\nTarget:" +
            "\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080" + 
            "\r\n\r\nTo retrieve a list of all providers please see the -providers command switch for more information")]
        public string Provider { get; set; }

        [CliOption("-a", "-alias", "Alias for a source being added using the -addinput switch",
            "Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=\"MyNewCamera\" -addinput=\"rtsp://10.0.0.5:553/Camera1?type=h264\" -shared=false -readonly=true")]
        public string Alias { get; set; }

        /// <summary>
        /// Kept as raw "x,y,width,height" text; it is parsed only by the request factory, together
        /// with SourceSize.
        /// </summary>
        [CliOption("-cc", "-createcrop", "Creates a crop of the specified input ", 
            "\r\nCreate a crop using an existing source\r\n" +
            "\r\n\r\nTarget:" +
            "\r\n-createcrop=x,y,width,height" +
            "\r\n-sourcesize=width,height" + 
            "\r\n\r\nwcmd.exe -machine=demo-machine:8081 -provider=Capture -input=1 -alias=\"MyNewCrop_1\" -createcrop=100,100,300,300 -sourcesize=1920,1080")]
        public string CreateCrop { get; set; }
        
        [CliOption("-sz", "-sourcesize", "Sets the source size, used in conjunction with -createCrop",
            "\r\nCreate a crop using an existing source\r\n" +
            "\r\n\r\nTarget:" +
            "\r\n-createcrop=x,y,width,height" +
            "\r\n-sourcesize=width,height" +
            "\r\n\r\nwcmd.exe -machine=demo-machine:8081 -provider=Capture -input=1 -alias=\"MyNewCrop_1\" -createcrop=100,100,300,300 -sourcesize=1920,1080")]
        public string SourceSize { get; set; }
        public override async Task<string> ExecuteAsync()
        {
            // An unrecognised provider name maps to NotSet and is rejected before any server call
            // is made.
            var sourceDefinitionType = providerNameTranslationService.ToSourceDefinitionType(Provider);

            if (sourceDefinitionType == SourceDefinitionType.NotSet)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, $"Provider '{Provider}' was not recognised as a valid source provider. Please use the -providers switch to see a list of valid/active source providers");
            }

            // Case-insensitive match; only Capture, rgbprovider, IpDecode and sqxprovider get past
            // this check, even when the translation service recognised the name.
            if (!Provider.Equals("Capture", StringComparison.InvariantCultureIgnoreCase) 
                && !Provider.Equals("rgbprovider", StringComparison.InvariantCultureIgnoreCase)
                && !Provider.Equals("IpDecode", StringComparison.InvariantCultureIgnoreCase)
                && !Provider.Equals("sqxprovider", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new CommandException(ExitCodes.UnsupportedRequestForProvider, "Command Only valid for IpDecode and Web sources");
            }

            // For RGB sources a numeric input is treated as one-based and made zero-based before
            // lookup, e.g. -input=1 becomes "0"; a non-numeric input such as a name is left
            // unchanged.
            if (sourceDefinitionType == SourceDefinitionType.RgbSourceDefinition)
            {
                if (int.TryParse(Input, out var sourceId))
                {
                    sourceId--;
                    Input = sourceId.ToString();
                }
            }

            // The lookup uses the possibly adjusted Input and the provider string as typed; a null
            // result means no matching source.
            var sourceDefinition = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, Provider);

            if (sourceDefinition == null)
            {
                throw new CommandException(ExitCodes.SourceDoesNotExist, "Source does not exist");
            }

            // The factory parses the crop and size strings and links the new crop to the found
            // source as its parent.
            var cropDefinition = RequestFactory.GetCroppedSourceDefinition(Alias, CreateCrop, SourceSize, sourceDefinition);

            var allSources = await SourceDefinitionService.GetAllSourcesAsync();

            // A crop counts as a duplicate when another source has the same parent id and the
            // exact, case-sensitive name; a null or empty source list skips the check.
            if (!allSources.IsNullOrEmpty() && allSources.Exists(s => s.ParentSourceDefinitionId == cropDefinition.ParentSourceDefinitionId && s.Name == cropDefinition.SourceDefinitionName))
            {
                throw new CommandException(ExitCodes.FailedToCreateCrop, $"'{cropDefinition.SourceDefinitionName}' Already Exists");
            }

            // Only stream sources get the step check. Example: a 300x300 crop gives remainders 0
            // and 0 and passes, while 302x300 gives a width remainder of 2 and throws.
            if (sourceDefinition.SourceDefinitionType == SourceDefinitionType.StreamSourceDefinition)
            {
                var widthRemainder = cropDefinition.CropArea.Width % minCroppingWidth;
                var heightRemainder = cropDefinition.CropArea.Height % minCroppingHeight;

                if (widthRemainder != 0 || heightRemainder != 0)
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue,"Invalid cropping size. Stream sources have an incremental step limitation of 4 in the horizontal and 2 vertically");
                }
            }

            // Reached only after every check has passed, so a rejected command creates nothing on
            // the server.
            await serviceExecutionWrapper.CreateCropSourceAsync(cropDefinition);

            // The command prints no text on success.
            return string.Empty;
        }

        /// <summary>
        /// Sets AllCriteriaSatisfied instead of throwing; each of the five options must be
        /// non-empty and not equal to FieldBlank.GetKey, so that placeholder value counts as
        /// missing.
        /// </summary>
        public override void ValidateContent() => AllCriteriaSatisfied = !string.IsNullOrEmpty(Provider) && Provider != FieldBlank.GetKey
                                                                         && !string.IsNullOrEmpty(Alias) && Alias != FieldBlank.GetKey
                                                                         && !string.IsNullOrEmpty(Input) && Input != FieldBlank.GetKey && !string.IsNullOrEmpty(CreateCrop)
                                                                         && CreateCrop != FieldBlank.GetKey
                                                                         && !string.IsNullOrEmpty(SourceSize) && SourceSize != FieldBlank.GetKey;
    }
}
