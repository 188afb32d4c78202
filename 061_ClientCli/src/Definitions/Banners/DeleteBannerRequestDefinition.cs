/*
 * Implements the delete-banner command. After confirming that the server supports banners, it
 * finds the stored banner definition whose name matches the option exactly and deletes it by its
 * definition Id.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Core.Utility;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Cli.Definitions.Banners
{
    public class DeleteBannerRequestDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public DeleteBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        [CliOption("-bnd", "-bannerdelete", "Delete Banner with given name.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerdelete=<banner name>")]
        public string BannerName { get; set; }

        public override void ValidateContent()
        {
            // The -bannerdelete value is the banner name itself, so it must be non-empty and not
            // the FieldBlank key.
            AllCriteriaSatisfied = !ValueGuard.IsNullOrEmpty(BannerName) && BannerName != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var isEnabled = await serviceExecutionWrapper.GetBannerSupportedAsync();
            if (!isEnabled)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, string.Format("The servers license or driver does not support {0}", "Banners"));
            }

            var existingBannerDefinitions = await serviceExecutionWrapper.GetBannerDefinitionAsync();
            // Name matching is case-sensitive; if several definitions shared a name, only the
            // first would be deleted.
            var definition = existingBannerDefinitions.FirstOrDefault(x => x.Name == BannerName);
            // A name with no match reports BannerNotFound instead of calling delete.
            if (definition == null)
            {
                throw new CommandException(ExitCodes.BannerNotFound, string.Format("The {0} was not found", "Banner"));
            }

            // Deletion goes by BannerDefinitionId, not by name.
            await serviceExecutionWrapper.DeleteBannerDefinitionAsync(definition.BannerDefinitionId);

            return string.Empty;
        }        
    }
}
