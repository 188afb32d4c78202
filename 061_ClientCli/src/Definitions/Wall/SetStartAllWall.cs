/*
 * Starts walls on the server in bulk: either only those flagged AutoStart or all of them,
 * depending on the text given to -startwalls. ExecuteAsync fetches the list, decides the mode and
 * checks the text. It then starts each selected wall in turn and reports how many carried
 * validation failures.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Client.Cli.WebAPI.DesktopServer;

namespace Client.Cli.Definitions.Wall
{
    public class SetStartAllWall : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        
        public SetStartAllWall(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.Wall;
        }

        [CliOption("-startwalls", "-startwalls", "Starts all the walls on the sepecified server", @"
To start all walls on the server you can use the syntax

Target:
Wcmd -machine=demo-machine -startwalls

By default, this will only start all walls set to AutoStart, if you require it to start all walls regardless of the AutoStart setting

Target:
Wcmd -machine=demo-machine -startwalls=yes
")]
        public string OnlyWallsWithAutoStart { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var walls = await serviceExecutionWrapper.GetWallsAsync();

            // FieldBlank.GetKey, or true in any case, selects the AutoStart-only mode. Any other
            // text selects all walls, subject to the check below.
            var onlyAutoStartWalls = OnlyWallsWithAutoStart.Equals(FieldBlank.GetKey) || OnlyWallsWithAutoStart.ToLower().Equals("true");

            var valid = new string[]{"yes", "all", "false"};

            if (!onlyAutoStartWalls)
            {
                // Outside AutoStart-only mode the text must be yes, all or false in any case. For
                // example, -startwalls=no stops here with InvalidCommandValue before any wall is
                // started.
                if (!valid.Contains(OnlyWallsWithAutoStart?.ToLower()))
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid -startwalls parameter, either provide no parameter, or =all to start all walls including non-autostart walls");
                }
            }

            // Counts walls that have any validation failure. Such walls are still sent a start
            // request; the count only shapes the returned message.
            int wallInError = 0;

            if (onlyAutoStartWalls)
            {
                Logger.Debug("Starting autostart walls only");

                foreach (var wall in walls.Where(w => w.AutoStart))
                {
                    if (wall.ValidationFailures.Any())
                    {
                        wallInError++;
                    }

                    Logger.Debug("Starting wall: " + wall.WallName);

                    // Starts are awaited one at a time in list order, so an exception from one
                    // start leaves the later walls unstarted.
                    await serviceExecutionWrapper.StartWallAsync(wall.WallId);
                }
            }
            else
            {
                Logger.Debug("Starting all walls regardless of autostart state");
                foreach (var wall in walls)
                {
                    if (wall.ValidationFailures.Any())
                    {
                        wallInError++;
                    }

                    Logger.Debug("Starting wall: " + wall.WallName);
                    await serviceExecutionWrapper.StartWallAsync(wall.WallId);
                }
            }

            Logger.Debug("All Walls Started");

            // Three flagged walls give "3 walls failed to start."; with none, the output is empty.
            return wallInError > 0 ? $"{wallInError} walls failed to start." : string.Empty;
        }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = string.IsNullOrEmpty(this.OnlyWallsWithAutoStart) == false;
        }
    }
}
