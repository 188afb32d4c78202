/*
 * Answers -inputs by asking the source definition service for its text listing of sources and
 * returning that text unchanged after a debug log line. Validation passes only when the GetInputs
 * property holds a non-empty string.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetInputsDefinition : RequestDefinition
    {
        public GetInputsDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-inp",
                   "-inputs",
                   "Returns a list of all available inputs",
                   @"
Displays a list of the inputs which are currently available for the wall that you are connecting to

Target:
Wcmd.exe -machine=demo-machine:8081 -inputs")]
        public string GetInputs { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            // The listing comes entirely from SourceDefinitionService; this class adds no
            // formatting of its own.
            var inputString = await SourceDefinitionService.GetSourcesAsTextAsync();
            Logger.Debug($"Executing: {GetType()}");
            return inputString;
        }

        public override void ValidateContent()
        {
            // A null or empty GetInputs leaves AllCriteriaSatisfied false.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(GetInputs);
        }
    }
}
