/*
 * Prints a text report of wall settings and states, either for one named wall or for every wall
 * the server returns. ExecuteAsync fetches the list once and picks the single-wall or all-walls
 * path from WallName. DumpWallState formats each wall into a block of labelled lines.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.WebAPI.DesktopServer;
using Newtonsoft.Json.Serialization;

namespace Client.Cli.Definitions.Wall
{
    public class GetWallState : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        
        public GetWallState(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;

            Target = UsageTarget.RemoteCommand;
            Category = Category.Wall;
        }

        [CliOption("-wallstate", "-wallstate", "Gets the current state of the walls", @"
If is possible to get the current state of all of the walls or an individual wall by specifying its name

An example of getting all the wall states

Target:
Wcmd -machine=demo-machine -wallstate

An example of getting a specific wall state

Target:
Wcmd -machine=demo-machine -wallstate=blueprint
")]
        public string WallName { get; set; }


        public override async Task<string> ExecuteAsync()
        {
            var stringBuilder = new StringBuilder();
            var walls = await this.serviceExecutionWrapper.GetWallsAsync();

            // A blank name, or one equal to FieldBlank.GetKey, selects the all-walls report
            // instead of a lookup.
            if (string.IsNullOrEmpty(WallName) == false && WallName.Equals(FieldBlank.GetKey) == false)
            {
                // The lookup ignores case. An unknown name stops with WallDoesNotExist rather than
                // falling back to the all-walls report.
                var wall = walls.FirstOrDefault(w => w.WallName.Equals(WallName, StringComparison.InvariantCultureIgnoreCase));

                if (wall == null)
                {
                    throw new CommandException(ExitCodes.WallDoesNotExist, "Wall does not exist");
                }

                var result = DumpWallState(wall);

                return result.ToString();
            }

            // Each block already ends with an empty line, and AppendLine adds one more newline, so
            // blocks in the combined report are separated by blank lines. An empty wall list
            // yields an empty string.
            foreach (var wall in walls)
            {
               var wallState = DumpWallState(wall);
               stringBuilder.AppendLine(wallState.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds one fixed-layout block: each label is padded to a common width and followed by a
        /// colon and the value. DesktopRelativeBounds is rendered through ToJson, and the block
        /// ends with an empty line.
        /// </summary>
        private StringBuilder DumpWallState(WallDto dto)
        {

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine($"Wall Id                : {dto.WallId}");
            stringBuilder.AppendLine($"Wall Name              : {dto.WallName}");
            stringBuilder.AppendLine($"WallPort               : {dto.WallPort}");
            stringBuilder.AppendLine($"Cli Port               : {dto.CliPort}");
            stringBuilder.AppendLine($"AutoStart              : {dto.AutoStart}");
            stringBuilder.AppendLine($"Is Partition           : {dto.IsPartition}");
            stringBuilder.AppendLine($"Is Blueprint           : {dto.IsBlueprintWall}");
            stringBuilder.AppendLine($"Current State          : {dto.ConfigState}");
            stringBuilder.AppendLine($"Operation State        : {dto.OperationalState}");
            stringBuilder.AppendLine($"DesktopRelativeBounds  : {dto.DesktopRelativeBounds.ToJson()}");
            stringBuilder.AppendLine($"");

            return stringBuilder;
        }



        public override void ValidateContent()
        {
            // Unlike ExecuteAsync, this check does not compare against FieldBlank.GetKey; only
            // null or empty text fails.
            AllCriteriaSatisfied = string.IsNullOrEmpty(WallName) == false;
        }
    }
}
