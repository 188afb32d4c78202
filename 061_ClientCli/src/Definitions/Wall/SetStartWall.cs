/*
 * Starts one wall chosen by name, but refuses walls that carry error-level validation failures.
 * ExecuteAsync fetches the list, resolves the name, checks the failures and then issues the start
 * request. It returns an empty string on success.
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
using ValidationFailureSeverity = Shared.Data.Enums.ValidationFailureSeverity;

namespace Client.Cli.Definitions.Wall
{
    public class SetStartWall : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SetStartWall(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.Wall;
        }

        [CliOption("-startwall", "-startwall", "Starts the specified wall", @"
Target:
Wcmd -machine=demo-machine -startwall=blueprint
")]
        public string WallName { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var walls = await this.serviceExecutionWrapper.GetWallsAsync();

            // The first case-insensitive match is used; an unknown or null name ends with
            // WallDoesNotExist.
            var wall = walls.FirstOrDefault(w => w.WallName.Equals(WallName, StringComparison.InvariantCultureIgnoreCase));

            if (wall == null)
            {
                throw new CommandException(ExitCodes.WallDoesNotExist,"Wall does not exist");
            }

            // Only failures with Error severity block the start; lesser severities are ignored.
            // The descriptions are joined with each followed by a newline, so failures A and B
            // give A, newline, B, newline. The whole text goes into the CommandFailed message.
            if (wall.ValidationFailures.Any(x => x.Severity == ValidationFailureSeverity.Error))
            {
                string errors = wall.ValidationFailures.Aggregate(string.Empty, (current, error) => current + error.Description + Environment.NewLine);
                throw new CommandException(ExitCodes.CommandFailed, $"Wall is in the following error state: {errors}");
            }

            await serviceExecutionWrapper.StartWallAsync(wall.WallId);

            return string.Empty;
        }

        public override void ValidateContent()
        {
            // Requires a non-empty wall name; unlike the display-control commands, this check does
            // not compare against FieldBlank.GetKey.
            AllCriteriaSatisfied = string.IsNullOrEmpty(this.WallName) == false && string.IsNullOrEmpty(this.WallName) == false;
        }
    }
}
