/*
 * Deletes a source definition from the server, as a remote command run at processing order 3.
 * Validation needs a provider and an input that are both non-empty and different from the blank
 * marker. Execution first rejects providers outside a fixed list. It then fetches the source
 * definitions, matches the input against identity or name within the provider's translated type,
 * and deletes the match by its id. If nothing matches, it raises a SourceDoesNotExist command
 * error.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Delete
{
    public class DeleteExistingSourceRequestDefinition : RequestDefinition
    {
        /// <summary>
        /// Turns the provider text into a SourceDefinitionType, so a match is limited to sources of
        /// that type.
        /// </summary>
        private readonly IProviderNameTranslationService providerNameTranslationService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public DeleteExistingSourceRequestDefinition(IDtoRequestFactory requestFactory,
            IProviderNameTranslationService providerNameTranslationService,
            IServiceExecutionWrapper serviceExecutionWrapper,
            ISourceDefinitionService sourceDefinitionService) :
            base(requestFactory, sourceDefinitionService)
        {
            this.providerNameTranslationService = providerNameTranslationService;
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            ProcessingOrder = 3;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Delete;
        }

        [CliOption("-pr", "-provider", "The name of the provider to target on the server", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nTo retrieve a list of all providers please see the -providers command switch for more information")]
        public string Provider { get; set; }

        [CliOption("-di", "-deleteinput", "Deletes an existing source. Currently only available for Web and IpDecode sources.", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -provider=IpDecode -deleteinput=\"Camera1\"")]
        public string Input { get; set; }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Provider) && Provider != FieldBlank.GetKey && !string.IsNullOrEmpty(Input) && Input != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            // Case-insensitive allow-list of five provider names. Any other name, for example
            // "Image", throws UnsupportedRequestForProvider before any server call is made.
            if (!Provider.Equals("Web", StringComparison.InvariantCultureIgnoreCase) &&
                !Provider.Equals("Capture", StringComparison.InvariantCultureIgnoreCase) &&
                !Provider.Equals("rgbprovider", StringComparison.InvariantCultureIgnoreCase) &&
                !Provider.Equals("IpDecode", StringComparison.InvariantCultureIgnoreCase) &&
                !Provider.Equals("sqxprovider", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new CommandException(ExitCodes.UnsupportedRequestForProvider, "Command Only valid for IpDecode and Web sources");
            }

            // Find returns the first source whose Identity or Name equals Input, ignoring case,
            // and whose type matches the translated provider. If several sources share that text,
            // only the first one found is deleted.
            var delete = (await serviceExecutionWrapper.GetSourcesDefinitionsAsync()).Find(s => (s.Identity.Equals(Input, StringComparison.InvariantCultureIgnoreCase) || s.Name.Equals(Input, StringComparison.InvariantCultureIgnoreCase)) && s.SourceDefinitionType == providerNameTranslationService.ToSourceDefinitionType(Provider));

            if (delete == null)
            {
                throw new CommandException(ExitCodes.SourceDoesNotExist, $"'{Input}' Cannot be found");
            }

            // The debug entry is written only after a match is found. A failed lookup therefore
            // leaves no entry from this method.
            Logger.Debug($"Executing: {GetType()}, Provider:{Provider}, Input:{Input}");

            await serviceExecutionWrapper.DeleteSourcesDefinitionAsync(delete.SourceDefinitionId);

            return string.Empty;
        }
    }
}
