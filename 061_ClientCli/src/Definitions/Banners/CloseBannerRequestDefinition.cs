/*
 * Implements the close-banner command, which closes one open banner region chosen by the numeric
 * Id printed by the open-banners listing. ExecuteAsync checks banner support, parses the Id, looks
 * it up among the server's open regions and asks the server to close the matching region.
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
    public class CloseBannerRequestDefinition : RequestDefinition
    {
        private readonly IDtoRequestFactory requestFactory;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public CloseBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            this.requestFactory = requestFactory;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        /// <summary>
        /// Only its presence matters: ValidateContent checks that it is non-null, and its value is
        /// not read.
        /// </summary>
        [CliOption("-bnc", "-bannerclose", "Closes the specified Banner", @"
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannerclose")]
        public string Close { get; set; }

        [CliOption("-bnid", "-bannerid", "Allows you to target a specific Banner using its unique Id.  Only one banner can exist on the wall at any one time with this Id.  Used with all open Banner commands", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080")]
        public string BannerId { get; set; }

        public override void ValidateContent()
        {
            // Requires the close switch plus a non-empty banner Id that is not the FieldBlank key.
            AllCriteriaSatisfied = Close != null && !ValueGuard.IsNullOrEmpty(BannerId) && BannerId != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var isEnabled = await serviceExecutionWrapper.GetBannerSupportedAsync();
            if (!isEnabled)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, string.Format("The servers license or driver does not support {0}", "Banners"));
            }

            // The Id must parse as an int from 0 to int.MaxValue. It is compared with each
            // region's CliReferenceId, not its BannerRegionId.
            var id = requestFactory.ConvertInputToInt(BannerId, "bannerid", 0, int.MaxValue);
            var openRegions = await serviceExecutionWrapper.GetOpenBannerRegionsAsync();
            // All is true for an empty list, so with no open regions the command fails with
            // BannerNotFound. After this check FirstOrDefault is sure to find a region, and it
            // takes the first if several share the Id.
            if (openRegions.All(x => x.CliReferenceId != id))
            {
                throw new CommandException(ExitCodes.BannerNotFound, "Open Banner region was not found");
            }
            var region = openRegions.FirstOrDefault(x => x.CliReferenceId == id);
            await serviceExecutionWrapper.CloseBannerRegionAsync(region.BannerRegionId);
            return string.Empty;
        }
    }
}
