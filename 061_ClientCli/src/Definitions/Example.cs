/*
 * A remote command in the Set category that takes a window id. Executing it resolves the window
 * for that id, fetches all sources, and looks up one source from fixed input and provider text.
 * Every result is discarded and an empty string is returned. Validation only requires the id to be
 * non-empty.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions
{
    public class Example : RequestDefinition
    {
        private readonly IWindowResolutionService windowResolutionService;

        public Example(IDtoRequestFactory requestFactory, 
            ISourceDefinitionService sourceDefinitionService,
            IWindowResolutionService windowResolutionService) 
            : base(requestFactory, sourceDefinitionService)
        {
            this.windowResolutionService = windowResolutionService;

            // No ProcessingOrder is assigned, so it stays at the int default of zero.
            Target = UsageTarget.RemoteCommand;
            Category = Category.Set;
        }

        [CliOption("-id", "-id", "Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID", "\r\nWcmd.exe -machine=demo-machine:8081 -id=<window id>\r\n\r\nYou will use this with any command that interacts with a window.  An example of its usage could be\r\n\r\nWcmd.exe -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nYou can also set various window properties using only the Id, an example of these is shown below\r\n\r\n\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -audio=on\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=borderandtitlebar\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false\r\n")]
        public string Id { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            await windowResolutionService.GetWindowByCommandLineIdAsync(Id);

            await SourceDefinitionService.GetAllSourcesAsync();
            // The literal arguments are passed as input first, then provider. This is the same
            // argument order OpenWindowRequestDefinition uses with its Input and Provider values.
            await SourceDefinitionService.GetSourceDefinitionFromProviderAndInputAsync("Identity", "Provider");

            return string.Empty;
        }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(Id);
        }
    }
}
