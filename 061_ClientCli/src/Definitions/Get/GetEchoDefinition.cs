/*
 * Implements the -echo help definition. The constructor fixes its processing order, Help target
 * and Get category, and validation always passes. Execution only writes a debug log entry on a
 * thread-pool task and then returns an empty string, so the request itself prints nothing.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetEchoDefinition : RequestDefinition
    {
        public GetEchoDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 1;
            Target = UsageTarget.Help;
            Category = Category.Get;
        }

        [CliOption("-echo",
                   "-echo",
                   "Returns the exit code to the console window for the command line request that was executed",
                   @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=true -echo
")]
        public string GetExitCode { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            // The log write runs inside Task.Run and is awaited, so the empty result is returned
            // only after the debug entry has been written.
            await Task.Run(() =>
                           {
                               Logger.Debug($"Executing: {GetType()}");
                               return;
                           });

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Validation never fails for -echo, whatever value the switch carries.
            AllCriteriaSatisfied = true;
        }
    }
}
