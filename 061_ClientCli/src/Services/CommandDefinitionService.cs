/*
 * Loads the request definitions for the command line and sets up the service proxy from them.
 * SetServiceProxy initialises the desktop side from the stored connection info. It then resolves
 * the wall port and initialises the wall side with the updated connection. UserRequestingHelp and
 * EnumerateDefinitions both walk the shared definition repository by reflection. They look at each
 * property that carries a CliOptionAttribute and check its short and long switches against the
 * parsed argument dictionary.
 */
namespace Client.Cli.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Client.Cli.Attributes;
    using Client.Cli.Definitions;
    using Client.Cli.Definitions.Authentication;
    using Client.Cli.Definitions.Connection;
    using Client.Cli.Enums;
    using Client.Cli.Exceptions;
    using Client.Cli.Infrastructure;
    using Client.Cli.Repository;

    public class CommandDefinitionService : ICommandDefinitionService
    {
        private readonly ICliServiceProxy cliServiceProxy;
        private readonly IRequestDefinitionRepository definitionRepository;
        private readonly IConnectionInfoService connectionInfoService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public CommandDefinitionService(ICliServiceProxy cliServiceProxy, IRequestDefinitionRepository definitionRepository, IConnectionInfoService connectionInfoService, IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.cliServiceProxy = cliServiceProxy;
            this.definitionRepository = definitionRepository;
            this.connectionInfoService = connectionInfoService;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        /// <summary>
        /// Builds a new list on every read, holding only the RequestDefinition entries whose Target
        /// is Help, so changing the list does not change the repository.
        /// </summary>
        public List<RequestDefinition> UserHelp => this.definitionRepository.Items.OfType<RequestDefinition>().Where(i => i.Target == UsageTarget.Help).ToList();

        /// <summary>
        /// The wall port lookup runs after the desktop proxy is initialised and before the wall
        /// proxy is, so InitialiseWall receives the resolved port instead of the stored one.
        /// </summary>
        public async Task SetServiceProxy()
        {
            var connection = this.connectionInfoService.GetConnectionInfo();
            this.cliServiceProxy.InitialiseDesktop(connection);

            connection.WallPort = await this.GetWallPort(connection.WallPort);

            this.cliServiceProxy.InitialiseWall(connection);
        }

        /// <summary>
        /// Returns defaultPort unchanged when the repository has no ConnectionWallDefinition or its
        /// WallName is null or empty. Otherwise it asks the server for its topology and returns the
        /// port of the wall whose name matches.
        /// </summary>
        private async Task<string> GetWallPort(string defaultPort)
        {
            var definition = this.definitionRepository.Items.ToList().FirstOrDefault(t => t is ConnectionWallDefinition) as ConnectionWallDefinition;

            if (!string.IsNullOrEmpty(definition?.WallName))
            {
                // The name match ignores case under the invariant culture, so a WallName of "main"
                // finds a wall named "Main"; if several walls match, the first one listed wins.
                var wall = (await this.serviceExecutionWrapper.GetServerInformationAsync()).ServerTopology.Walls.FirstOrDefault(w => w.WallName.Equals(definition.WallName, StringComparison.InvariantCultureIgnoreCase));
                if (wall == null)
                {
                    // A named wall that the server does not report stops the command with the
                    // WallDoesNotExist exit code instead of falling back to the default port.
                    throw new CommandException(ExitCodes.WallDoesNotExist, "Wall does not exist");
                }
                else
                {
                    return wall.WallPort.ToString();
                }
            }

            return defaultPort;
        }

        /// <summary>
        /// Returns null when no Help or LocalQuery definition has a switch present in the
        /// arguments. Because the callback overwrites outputDefinition each time, the last matching
        /// definition in repository order wins.
        /// </summary>
        public RequestDefinition UserRequestingHelp(Dictionary<string, string> arguments)
        {
            RequestDefinition outputDefinition = null;

            this.EnumerateDefinitions(
                d => d.Target == UsageTarget.Help || d.Target == UsageTarget.LocalQuery,
                arguments, 
                (definition, attributes) =>
            {
                // Only the first CliOptionAttribute on a property is checked; any further
                // attributes on the same property are ignored here.
                var option = attributes.ToList().First();

                if (arguments.ContainsKey(option.ShortSwitch) || arguments.ContainsKey(option.LongSwitch))
                {
                    outputDefinition = definition;
                }
            });

            return outputDefinition;
        }

        /// <summary>
        /// The callback is invoked once per attributed property rather than once per definition, so
        /// a definition with three option properties triggers three calls.
        /// </summary>
        public void EnumerateDefinitions(Func<RequestDefinition, bool> constraint, Dictionary<string, string> arguments, Action<RequestDefinition, CliOptionAttribute[]> callback)
        {
            foreach (var item in this.definitionRepository.Items.Where(constraint))
            {
                foreach (var p in item.GetType().GetProperties().ToList())
                {
                    // The returned array holds only attributes of the requested type, and
                    // inherited attributes are excluded by the false argument.
                    var options = p.GetCustomAttributes(typeof(CliOptionAttribute), false) as CliOptionAttribute[];
                    if (options.Any())
                    {
                        callback.Invoke(item, options);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a public method named ValidateContent on the runtime type and invokes it with
        /// no arguments. If no such method exists, GetMethod returns null and the Invoke call
        /// throws.
        /// </summary>
        private void TriggerDefinitionParseComplete(RequestDefinition definition)
        {
            definition.GetType().GetMethod("ValidateContent").Invoke(definition, BindingFlags.InvokeMethod, null, null, System.Globalization.CultureInfo.CurrentCulture);
        }

        private bool HasDefinitionCriteraBeenSatisfied(RequestDefinition definition)
        {
            // Reads a property named AllCriteriaSatisfied by reflection; the cast throws unless
            // that property exists and holds a bool.
            return (bool)definition.GetType().GetProperty("AllCriteriaSatisfied").GetValue(definition);
        }
    }
}
