/*
 * Carries the desktop-server port switch as a connection parameter processed at order zero. It
 * defaults to "19821" when the switch is not given, and it is valid only when the text parses as
 * an integer. Executing it only writes the port to the debug log.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Connection
{
    public class ConnectionDesktopDefinition : RequestDefinition
    {
        public ConnectionDesktopDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 0;
            Target = UsageTarget.ConnectionParameter;
            Category = Category.Connection;
        }

        [CliOption("-sp", "-serverport", "User to specify a custom port number which should be used to communicate with the desktop server", "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -serverport=22991 -id=1 -aspectratio=true\r\n")]
        public string ServerPort { get; set; } = "19821";

        public override void ValidateContent()
        {
            // A null or empty port fails at once. Otherwise the result is whether int.TryParse
            // accepts the text, so "22991" passes and "abc" fails.
            if (string.IsNullOrEmpty(ServerPort))
            {
                AllCriteriaSatisfied = false;
                return;
            }

            AllCriteriaSatisfied = !string.IsNullOrEmpty(ServerPort) && int.TryParse(ServerPort, out _);
        }

        public override async Task<string> ExecuteAsync()
        {
            await Task.Run(() => { Logger.Debug($"Executing: {GetType()}, ServerPort:{ServerPort}"); });

            return string.Empty;
        }
    }
}
