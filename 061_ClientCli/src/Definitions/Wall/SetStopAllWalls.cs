/*
 * Stops every wall the server lists, one after another, and returns an empty string.
 * ValidateContent requires the option text to be non-empty, but ExecuteAsync stops every wall
 * whatever that text is.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Wall
{
    public class SetStopAllWalls: RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetStopAllWalls(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.Wall;
        }

        [CliOption("-stopwalls", "-stopwalls", "Stops all the walls on the specified server", @"
To stop all walls on the server you can use the syntax

Target:
Wcmd -machine=demo-machine -stopwalls
")]
        public string WallName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var walls = await this.serviceExecutionWrapper.GetWallsAsync();

            // Stops are awaited sequentially in the server's list order, so if one throws, the
            // remaining walls are not stopped. An empty list stops nothing and still returns an
            // empty string.
            foreach (var wall in walls)
            {
                Logger.Debug("Stopping wall: " + wall.WallName);

                await serviceExecutionWrapper.StopWallAsync(wall.WallId);
            }

            Logger.Debug("All Walls Stopped");

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Only non-empty option text satisfies the command.
            AllCriteriaSatisfied = string.IsNullOrEmpty(this.WallName) == false;
        }
    }
}
