/*
 * Changes one wall's power state from text given on the command line. ExecuteAsync resolves the
 * wall by name first, so an unknown wall fails before the state text is parsed. It then parses the
 * state into the shared PowerState enum, wraps it in a SetWallPowerStateRequest and sends it for
 * that wall's id. ValidateContent requires both the wall name and the state, and success returns
 * an empty string.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.DesktopServer;
using System;
using System.Linq;
using System.Threading.Tasks;
using PowerState = Shared.Data.Enums.PowerState;

namespace Client.Cli.Definitions.DisplayControl
{
    public class SetWallPowerState : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetWallPowerState(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.DisplayControl;
        }

        [CliOption("-wn", "-wall", "Used to target a wall by name instead of using the wall port number", @"
This has been added so that users are not required to know about the random port numbers for direct connection to a wall, they can still be specified if required but not used in conjunction with the
-wall=<wallname> switch as the value returned by the wall name will override anything provided by the user as part of the -machine=<server>:<port> command.

Target:
Wcmd.exe -machine=demo-machine -wall=blueprint -layouts
")]
        public string WallName { get; set; }

        [CliOption("-sps", "-setpowerstate", "Sets the power state for the specified wall", @"
Requires that your displays are capable of this configuration setting and the relevant drivers are installed

Target:
Wcmd -machine=demo-machine -wall=blueprint -setpowerstate=eco

to retrieve the current power state

Wcmd -machine=demo-machine -wall=blueprint -getpowerstate

if the screens are in a transitional state the value returned by the -getpowerstate query can be 'Transitioning'

Valid settings are:-
Mixed
Off
On
")]
        public string PowerState { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var walls = await this.serviceExecutionWrapper.GetWallsAsync();

            // The first case-insensitive name match is used, and a null name matches nothing.
            var wall = walls.FirstOrDefault(w => w.WallName.Equals(WallName, StringComparison.InvariantCultureIgnoreCase));

            if (wall == null)
            {
                throw new CommandException(ExitCodes.WallDoesNotExist,"Wall does not exist");
            }

            // Here the type argument names the aliased enum and the first argument is the string
            // property. Parsing ignores case, so on gives PowerState.On.
            if (Enum.TryParse<PowerState>(PowerState, true, out PowerState powerState))
            {
                // Numeric text such as 7 parses successfully into a value with no defined member.
                // This check turns that into PowerStateUnsupported rather than sending it to the
                // server.
                if (!Enum.IsDefined(typeof(PowerState), powerState))
                {
                    throw new CommandException(ExitCodes.PowerStateUnsupported, powerState.ToString());
                }
                var request = new SetWallPowerStateRequest { PowerState = powerState };
                await serviceExecutionWrapper.SetPowerStateAsync(wall.WallId, request);
            }
            else
            {
                // Text that names no member is echoed in the exception message as given.
                throw new CommandException(ExitCodes.PowerStateUnsupported, PowerState);
            }

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Empty text or FieldBlank.GetKey in either option leaves the command unsatisfied.
            AllCriteriaSatisfied = string.IsNullOrEmpty(WallName) == false &&
                                   WallName != FieldBlank.GetKey &&
                                   string.IsNullOrEmpty(PowerState) == false &&
                                   PowerState != FieldBlank.GetKey;
        }
    }
}
