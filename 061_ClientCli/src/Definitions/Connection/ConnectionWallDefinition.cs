/*
 * Carries the wall connection switches: a host address with an optional port, and a wall name. It
 * is a connection parameter at order zero. It is valid whenever the host address is non-empty and
 * differs from the FieldBlank marker. Executing it only logs the host, the wall name and a fixed
 * default port.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Connection
{
    public class ConnectionWallDefinition : RequestDefinition
    {      
        [CliOption("-m", "-machine", "Specifies the machine to connect to that will process the command line", "\r\nTo allow you to target different machines or walls the -machine switch allows you to specify a machine by its DNS or ip-address and port number\r\nFor example:\r\n\r\nWcmd.exe -machine=demo-machine:8081\r\n\r\nor\r\n\r\nWcmd.exe -machine=10.20.0.165:58821")]
        public string HostAddress { get; set; } = "localhost:8081";

        /// <summary>
        /// Unlike the switches around it, this property has no CliOption attribute. It is stored as
        /// text with a default of "false".
        /// </summary>
        public string UseHttps { get; set; } = "false";

        public ConnectionWallDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 0;
            Target = UsageTarget.ConnectionParameter;
            Category = Category.Connection;
        }                  

        /// <summary>
        /// Fixed at 8081 whatever the input, and read only by the debug log in this class.
        /// HostAddress itself is not parsed or split here.
        /// </summary>
        public int DefaultPort => 8081;

        [CliOption("-wn", "-wall", "Used to target a wall by name instead of using the wall port number", "\r\nThis has been added so that users are not required to know about the random port numbers for direct connection to a wall, they can still be specified if required but not used in conjunction with the\r\n-wall=<wallname> switch as the value returned by the wall name will override anything provided by the user as part of the -machine=<server>:<port> command.\r\n\r\nTarget:\r\nWcmd.exe -machine=demo-machine -wall=blueprint -layouts\r\n")]
        public string WallName { get; set; }

        public override void ValidateContent()
        {
            // A HostAddress equal to the FieldBlank marker is rejected. When nothing else is
            // assigned, the "localhost:8081" default passes.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(HostAddress) && HostAddress != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            await Task.Run(() => { Logger.Debug($"Executing: {GetType()}, HostAddress:{HostAddress}, Wall:{WallName}, DefaultPort:{DefaultPort}"); });

            return string.Empty;
        }
    }
}
