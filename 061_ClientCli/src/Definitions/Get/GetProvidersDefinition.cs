/*
 * Answers -providers by returning the source definition service's text listing of installed
 * providers unchanged, after writing a debug line; this class formats nothing itself.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetProvidersDefinition : RequestDefinition
    {
        public GetProvidersDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-prs",
                   "-providers",
                   "Displays a list of the installed providers",
                   @"
Displays a list of all the installed providers

Target:
Wcmd.exe -machine=demo-machine:8081 -providers")]
        public string GetProviders { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            // All of the content comes from GetProvidersAsTextAsync.
            var providerString = await SourceDefinitionService.GetProvidersAsTextAsync();

            Logger.Debug($"Executing: {GetType()}");
            return providerString;
        }


        public override void ValidateContent()
        {
            // Validation passes only when GetProviders holds a non-empty string; a null or empty
            // value leaves AllCriteriaSatisfied false.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(GetProviders);
        }
    }
}
