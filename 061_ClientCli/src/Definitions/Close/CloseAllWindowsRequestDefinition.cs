/*
 * Adds a remote command that clears the wall. When a non-empty value for the -cw / -closewindows
 * option passes ValidateContent, ExecuteAsync closes every window and then every banner through
 * the service wrapper, and returns no output text.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Close
{    
    public class CloseAllWindowsRequestDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public CloseAllWindowsRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            // Processing order, target and category are fixed per definition; the close
            // definitions both use 999, while the help and layout queries use 0 and 1.
            ProcessingOrder = 999;
            Target = UsageTarget.RemoteCommand;
            Category = Category.Close;
        }

        [CliOption("-cw", "-closewindows", "Indicates if all the windows should be closed", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -closewindows

It is also possible to use the short version of this which is -cw")]
        public string CloseWindows { get; set; }

        public override void ValidateContent()
        {
            // Any non-empty string satisfies this check, so the option's actual value is never
            // read by ExecuteAsync.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(CloseWindows);
        }

        public async override Task<string> ExecuteAsync()
        {
            Logger.Debug($"Executing: {GetType()}");

            // The banner call is awaited only after the window call completes, so the two
            // operations never overlap.
            await serviceExecutionWrapper.CloseAllWindowsAsync();
            await serviceExecutionWrapper.CloseAlBannersAsync();
            return string.Empty;
        }
    }
}
