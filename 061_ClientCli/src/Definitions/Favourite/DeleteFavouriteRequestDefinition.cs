/*
 * Deletes a saved favourite by name. ExecuteAsync asks the server wrapper whether the feature is
 * supported, fetches all favourite definitions, picks the one whose name matches FavouriteName and
 * deletes it by its Id. ValidateContent must first have set AllCriteriaSatisfied for a non-empty
 * name.
 */
using System.Linq;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

using Core.Utility;

namespace Client.Cli.Definitions.Favourite
{
    public class DeleteFavouriteRequestDefinition : RequestDefinition
    {
        readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public DeleteFavouriteRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-fvd", "-favouritedelete", "Delete Favourite with given name.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favouritedelete=<favourite name>")]
        public string FavouriteName { get;  set; }

        public override void ValidateContent()
        {
            // A name equal to FieldBlank.GetKey counts as missing, the same as a null or empty
            // one.
            AllCriteriaSatisfied = !ValueGuard.IsNullOrEmpty(FavouriteName) && FavouriteName != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var supported = await serviceExecutionWrapper.GetBannerSupportedAsync();

            if (!supported)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, $"The servers license or driver does not support {"Favourites"}");
            }

            var definitions = await serviceExecutionWrapper.GetFavouriteDefinitionsAsync();

            // The == comparison is exact and case-sensitive. When several definitions share the
            // name, only the first one is deleted.
            var definition = definitions.FirstOrDefault(x => x.Name == FavouriteName);

            if (definition == null)
            {
                throw new CommandException(ExitCodes.FavouriteNotFound, $"The {"Favourite"} was not found");
            }
            await serviceExecutionWrapper.DeleteFavouriteDefinitionAsync(definition.Id);
            // Nothing is printed on success. Failures surface as a CommandException with a
            // distinct exit code.
            return string.Empty;
        }
    }
}
