/*
 * Reports the streaming state of capture sources for -streamstatus. With no -input, every source
 * that has an active RGB definition and no crop definition is listed. With an input, that one
 * capture source is looked up and must meet the same conditions, or a CommandException ends the
 * request. Input numbers are one-based on the command line and zero-based in source identities, so
 * the code converts in both directions. Each listed source becomes one line with its alias, input,
 * streaming flag and stream URL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;

namespace Client.Cli.Definitions.Get
{
    public class GetStreamStatusDefinition : RequestDefinition
    {
        public GetStreamStatusDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-in",
                   "-input",
                   "The name of the input to target on the server",
                   @"
To open a Capture source, input is the Capture input number.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

or

To open a stream or a web source, input is either the friendly name or the URL of the source.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=google -window=0,0,1920,1080
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=http://www.goggle.com -window=0,0,1920,1080

or

To open sources backed by real files, input is either the friendly name or the filename of the real file.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage -window=0,0,1920,1080
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage.png -window=0,0,1920,1080",
                   true)]
        public string Input { get; set; }

        [CliOption("-sstat",
                   "-streamstatus",
                   "Returns the stream information of an input source that is currently enabled",
                   @"The following example returns the stream information of an input source that is currently enabled
        
Wcmd.exe -machine=demo-machine:8081 -input=""2"" -sstat
        
Not specifying the input parameter returns the stream information of all input sources that are currently enabled
        
Wcmd.exe -machine=demo-machine:8081 -sstat")]
        public string GetStream { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            Logger.Debug($"Executing: {GetType()}");
            var streamStatusString = new StringBuilder();
            var rgbSources = new List<SourceDefinitionDto>();
            // Single-input lookups always use the Capture provider.
            var provider = "Capture";

            if (ValueGuard.IsNull(Input))
            {
                var availableSources = await SourceDefinitionService.GetAllSourcesAsync();
                // A source is eligible when it has a non-null RGB definition that is active and no
                // crop definition. The same test is repeated for the single-input case below.
                rgbSources = availableSources.Where(source => !ValueGuard.IsNull(source.RgbSourceDefinition) &&
                                                              source.RgbSourceDefinition.IsActive &&
                                                              ValueGuard.IsNull(source.CropSourceDefinition))
                                             .ToList();
            }
            else
            {
                // A numeric input is shifted from one-based to zero-based and written back into
                // Input, so -input=2 looks up identity "1" and an input of 0 becomes "-1". A
                // non-numeric input, such as a friendly name, is passed through unchanged.
                if (int.TryParse(Input, out var inputNumber))
                {
                    Input = (inputNumber - 1).ToString();
                }

                var source = await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync(Input, provider);

                if (source == null)
                {
                    // An unknown input ends the request with the SourceDoesNotExist exit code.
                    throw new CommandException(ExitCodes.SourceDoesNotExist, "Source does not exist");
                }

                if (!ValueGuard.IsNull(source.RgbSourceDefinition) &&
                    source.RgbSourceDefinition.IsActive &&
                    ValueGuard.IsNull(source.CropSourceDefinition))
                {
                    rgbSources.Add(source);
                }
                else
                {
                    // A source that exists but is inactive, lacks an RGB definition or has a crop
                    // definition ends the request with InvalidRgbSource.
                    throw new CommandException(ExitCodes.InvalidRgbSource,
                                               "Must be an eligible Rgb source. Check that the source is enabled and is not a child source.");
                }
            }

            foreach (var source in rgbSources)
            {
                // A numeric identity is shifted back up by one for display, so identity "1" prints
                // as Input='2', matching what the user typed; any other identity prints as stored.
                // Each line reads like Alias='<name>', Input='2', IsStreaming='True',
                // StreamURL='<uri>'.
                if (int.TryParse(source.Identity, out var identityNumber))
                {
                    streamStatusString.AppendLine(string.Format("{0}'{1}', {2}'{3}', IsStreaming='{4}', StreamURL='{5}'",
                                                                "Alias=",
                                                                source.Name,
                                                                "Input=",
                                                                identityNumber + 1,
                                                                source.RgbSourceDefinition.IsStreaming,
                                                                source.RgbSourceDefinition.StreamUri));
                }
                else
                {
                    streamStatusString.AppendLine(string.Format("{0}'{1}', {2}'{3}', IsStreaming='{4}', StreamURL='{5}'",
                                                                "Alias=",
                                                                source.Name,
                                                                "Input=",
                                                                source.Identity,
                                                                source.RgbSourceDefinition.IsStreaming,
                                                                source.RgbSourceDefinition.StreamUri));
                }
            }

            // In the unfiltered case, if no source is eligible, the result is an empty string.
            return streamStatusString.ToString();
        }


        public override void ValidateContent()
        {
            // Validation looks only at GetStream; an omitted -input is handled in ExecuteAsync
            // rather than rejected here.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(GetStream);
        }
    }
}
