/*
 * Lists the names of every favourite definition on the server, one per line, after the same
 * support check the other favourite commands use.
 */
using System.Text;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Favourite
{
    public class GetFavouritesRequestDefinition : RequestDefinition
    {
        readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public GetFavouritesRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-favs", "-favourites", "Displays a list of Favourites", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favourites")]
        public string Favourites { get; set; }

        public override void ValidateContent()
        {
            // No input is needed, so validation always passes, and the Favourites value itself is
            // never read.
            AllCriteriaSatisfied = true;
        }

        public override async Task<string> ExecuteAsync()
        {
            // If the wrapper reports no support, a CommandException with
            // ExitCodes.UnsupportedCommand ends the command before any definitions are fetched.
            var supported = await serviceExecutionWrapper.GetBannerSupportedAsync();

            if (!supported)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, $"The servers license or driver does not support {"Favourites"}");
            }

            var definitionsDto = await serviceExecutionWrapper.GetFavouriteDefinitionsAsync();

            var builder = new StringBuilder();

            foreach (var fav in definitionsDto)
            {
                builder.AppendLine($"{fav.Name}");
            }
            // With no definitions the result is an empty string. Each name ends with the line
            // terminator added by AppendLine.
            return builder.ToString();
        }
    }
}
