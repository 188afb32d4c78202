/*
 * Adds a new Web or IpDecode source definition to the server. ValidateContent requires a provider,
 * an input and an alias. ExecuteAsync then picks a factory method by provider name to build an
 * AddNewSourceDefinitionRequest from the input. It applies the optional read-only, stream
 * credential, location, tag and shared settings, sets the alias as the definition name, and sends
 * the request through the wrapper. Any other provider name ends in a CommandException instead of a
 * server call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Set
{
    public class SetNewSourceRequestDefinition : RequestDefinition
    {
        readonly IServiceExecutionWrapper serviceExecutionWrapper;
        /// <summary>
        /// The same factory instance the base class receives, kept under its own name for the
        /// source-building calls.
        /// </summary>
        readonly IDtoRequestFactory dtoRequestFactory;

        public SetNewSourceRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.dtoRequestFactory = requestFactory;
            // Fixed values for every instance: processing order 3, the remote-command target and
            // the Set category.
            ProcessingOrder = 3;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To retrieve a list of all providers please see the -providers command switch for more information")]
        public string Provider { get; set; }
        
        [CliOption("-ai", "-addinput", "Adds a new source. Currently only available for Web and IpDecode sources.", @"
The following example adds a new source to the target wall

The default operation for this command (if the -shared and -readonly switches are not used) is to add the source to the global list of sources (-shared=true) and set the editability of the source to true (-readonly=false)

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true")]
        public string Input { get; set; }

        [CliOption("-a", "-alias", @"Alias for a source being added using the -addinput switch", @"Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true")]
        public string Alias { get; set; }

        [CliOption("-sh", "-shared", @"Used in conjunction with the -addinput or -banneradd switch. Used to specify a global or local wall content repository", @"
The following example adds a new source, favourite or banner and sets the shared switch to false which constrains the element to the specified wall
Setting the -shared switch to true would mean that the element is a shared resource across walls

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true

or

Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -shared=false", true)]
        public string Shared { get; set; }

        [CliOption("-ro", "-readonly", @"Used in conjunction with the -addinput switch. Used to specify if the source alias is editable", @"
The following example adds a new source and sets the read-only switch to true, this means that the source alias will not be editable in the client UI

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true", true)]
        public string ReadOnly { get; set; }

        [CliOption("-sun", "-streamusername", @"Used in conjunction with the -addinput switch. Used to specify if the stream source has a username", @"
The following example adds a new source and sets the username

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -streampassword=password - streamusername=username", true)]
        public string StreamUsername { get; set; }

        [CliOption("-spwd", "-streampassword", @"Used in conjunction with the -addinput switch. Used to specify if the stream source has a password", @"
The following example adds a new source and sets the password.

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -streampassword=password - streamusername=username", true)]
        public string StreamPassword { get; set; }

        [CliOption("-tag", "-tags", @"Used in conjunction with the -addinput switch. Used to add one or multiple tags to the source. To add multiple tags use a comma separated list", @"
The following example adds a new source and sets the list of tags

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -tags=""HomeCameras,FrontCameras""", true)]
        public string Tags { get; set; }

        [CliOption("-loc", "-location", @"Used in conjunction with the -addinput switch. Used to set the location tag for the source", @"
The following example adds a new source and sets the location tag

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -location=""London""", true)]
        public string Location { get; set; }

        public override void ValidateContent()
        {
            // Provider, Input and Alias must all be present and not equal to FieldBlank.GetKey.
            // Every other switch is optional.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Provider) && Provider != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Input) && Input != FieldBlank.GetKey &&
                                   !string.IsNullOrEmpty(Alias) && Alias != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            AddNewSourceDefinitionRequest newSourceDefinitionRequest = null;

            bool shared;

            // Provider names are compared case-insensitively, so "web", "WEB" and "webprovider"
            // all select the web branch.
            if (Provider.Equals("Web", StringComparison.InvariantCultureIgnoreCase) || Provider.Equals("webprovider", StringComparison.InvariantCultureIgnoreCase))
            {
                newSourceDefinitionRequest = dtoRequestFactory.GetWebSourceDefinition(Input);

                // ReadOnly is applied only when it parses as a boolean. A value such as "yes", or
                // no value at all, leaves the factory's default.
                if (ReadOnly != null && bool.TryParse(ReadOnly, out var readOnly))
                {
                    newSourceDefinitionRequest.NewWebSourceDetails.IsReadOnly = readOnly;
                }
            }

            // The two if blocks test disjoint names, so at most one of them builds the request.
            // This branch handles stream sources.
            if (Provider.Equals("IpDecode", StringComparison.InvariantCultureIgnoreCase) || Provider.Equals("sqxprovider", StringComparison.InvariantCultureIgnoreCase))
            {
                newSourceDefinitionRequest = dtoRequestFactory.GetSQXSourceDefinition(Input);

                if (ReadOnly != null && bool.TryParse(ReadOnly, out var readOnly))
                {
                    newSourceDefinitionRequest.NewStreamSourceDetails.IsReadOnly = readOnly;
                }
                
                // Credentials are set together when a username is given and the password is not
                // null. An empty password, as in -streamusername=u -streampassword=, still sets
                // both.
                if (!string.IsNullOrEmpty(StreamUsername) && StreamPassword != null)
                {
                    newSourceDefinitionRequest.NewStreamSourceDetails.Password = StreamPassword;
                    newSourceDefinitionRequest.NewStreamSourceDetails.Username = StreamUsername;
                }
                else if (!string.IsNullOrEmpty(StreamUsername) && StreamPassword == null || string.IsNullOrEmpty(StreamUsername) && !string.IsNullOrEmpty(StreamPassword))
                {
                    // Reached when only one half is given: a username with a null password, or a
                    // non-empty password with no username (&& binds before ||). An empty username
                    // with an empty or missing password sets no credentials and passes.
                    throw new CommandException(ExitCodes.InvalidCommand,
                        "If trying to add a source with authentication, you must specify both Username and Password key pairs.");
                }
            }

            // Null here means the provider matched neither branch, for example -provider=Capture,
            // and the command ends with ExitCodes.UnsupportedRequestForProvider.
            if (newSourceDefinitionRequest == null)
            {
                throw new CommandException(ExitCodes.UnsupportedRequestForProvider,
                    $"Command Only valid for IpDecode and Web sources");
            }

            // Locations that are only whitespace are ignored.
            if (!string.IsNullOrWhiteSpace(Location))
            {
                newSourceDefinitionRequest.Location = Location;
            }

            if (!string.IsNullOrEmpty(Tags))
            {
                // Entries are split on commas, blank ones are dropped, and exact duplicates are
                // removed without trimming. So "A,,B,A" gives ["A","B"], while "A, B" keeps " B"
                // with its space. A Tags value of only whitespace yields an empty list.
                var tags = new List<string>(Tags.Split(',').Where(t => !string.IsNullOrWhiteSpace(t)).Distinct());
                newSourceDefinitionRequest.Tags = tags;
            }

            // The alias becomes the definition name on every path that reaches the server call.
            newSourceDefinitionRequest.SourceDefinitionName = Alias;

            // Only "true" or "false", in any case, set IsGlobal. Any other value leaves the
            // request's default.
            if (bool.TryParse(Shared, out shared))
            {
                newSourceDefinitionRequest.IsGlobal = shared;
            }

            // The debug line logs the raw switch values and does not include the stream
            // credentials.
            Logger.Debug($"Executing: {GetType()}, Provider:{Provider}, Alias:{Alias}, Input:{Input}, Shared:{Shared}, Readonly:{ReadOnly}");
            await serviceExecutionWrapper.SourcesDefinitionsAddAsync(newSourceDefinitionRequest);

            // Success prints nothing.
            return string.Empty;
        }
    }
}
