/*
 * Stops one wall chosen by name. ExecuteAsync fetches the wall list, resolves the name
 * case-insensitively and sends a stop request for that wall's id, returning an empty string.
 * Unlike starting a wall, stopping does not check validation failures first.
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

namespace Client.Cli.Definitions.Wall
{
    public class SetStopWall : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetStopWall(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.Wall;
        }

        [CliOption("-stopwall", "-stopwall", "Stops the specified wall", @"
Target:
Wcmd -machine=demo-machine -stopwall=blueprint
")]
        public string WallName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var walls = await this.serviceExecutionWrapper.GetWallsAsync();

            // The first wall whose name matches, ignoring case, is used; a null name matches
            // nothing.
            var wall = walls.FirstOrDefault(w => w.WallName.Equals(WallName, StringComparison.InvariantCultureIgnoreCase));

            if (wall == null)
            {
                // An unknown name fails with WallDoesNotExist before any stop request is sent.
                throw new CommandException(ExitCodes.WallDoesNotExist, "Wall does not exist");
            }

            await serviceExecutionWrapper.StopWallAsync(wall.WallId);

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Only emptiness is checked here; whether the wall exists is verified in ExecuteAsync.
            AllCriteriaSatisfied = string.IsNullOrEmpty(this.WallName) == false;
        }
    }
}
