using System;
using System.Linq;
using System.Threading.Tasks;

using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;

using Core.Utility;

using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Definitions.Banners
{
    /// <summary>
    /// Lets you switch to another banner from the command line.
    /// </summary>
    public class SwitchBannerRequestDefinition : RequestDefinition
    {
        private readonly IDtoRequestFactory requestFactory;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchBannerRequestDefinition"/> class.
        /// </summary>
        /// <param name="requestFactory">
        /// Contains a converter to turn input string into useful information (example: Colors & Fonts)
        /// </param>
        /// <param name="serviceExecutionWrapper">
        /// Needed to access service WebApi layer
        /// </param>
        /// <param name="sourceDefinitionService">
        /// Needed to resolve source info for requests
        /// </param>
        public SwitchBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.requestFactory = requestFactory;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        /// <summary>
        /// Gets or sets the name of the Banner being targeted, used as part of open/switch Banner.
        /// </summary>
        /// <value>
        /// The name of the Banner being targeted, used as part of open/switch Banner.
        /// </value>
        [CliOption(
            "-bnn",
            "-bannername",
            "The name of the Banner being targeted, used as part of open/switch Banner.",
            "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080\r\n\r\nor\r\n\r\nWcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name>")]
        public string BannerName { get; set; }

        /// <summary>
        /// Gets or sets the id of the Banner being targeted, used as part of open/switch/move/close Banner.
        /// </summary>
        [CliOption(
            "-bnid",
            "-bannerid",
            "Allows you to target a specific Banner using its unique Id.  Only one banner can exist on the wall at any one time with this Id.  Used with all open Banner commands",
            "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080")]
        public string BannerId { get; set; }

        /// <summary>
        /// Checks that the banner name and id were supplied and are not blank.
        /// </summary>
        public override void ValidateContent()
        {
            this.AllCriteriaSatisfied = this.BannerName != FieldBlank.GetKey &&
                                        !ValueGuard.IsNullOrEmpty(this.BannerName) &&
                                        !ValueGuard.IsNullOrEmpty(this.BannerId) &&
                                        this.BannerId != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            var bannerSupportedResult = await this.serviceExecutionWrapper.GetBannerSupportedAsync();

            if (!bannerSupportedResult)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, string.Format("The servers license or driver does not support {0}", "Banners"));
            }

            var bannerDefintions = await this.serviceExecutionWrapper.GetBannerDefinitionAsync();

            var bannerDefinition =
                bannerDefintions.FirstOrDefault(
                    x => string.Equals(x.Name, this.BannerName, StringComparison.InvariantCultureIgnoreCase));

            if (bannerDefinition == null)
            {
                throw new CommandException(ExitCodes.BannerNotFound, string.Format("The {0} was not found", "Banner"));
            }

            var id = this.requestFactory.ConvertInputToInt(this.BannerId, "bannerid");

            var bannerRegions = await this.serviceExecutionWrapper.GetOpenBannerRegionsAsync();

            if (bannerRegions.All(x => x.CliReferenceId != id))
            {
                throw new CommandException(ExitCodes.BannerNotFound, "Open Banner region was not found");
            }

            var currentBannerRegion = bannerRegions.FirstOrDefault(x => x.CliReferenceId == id);

            SwitchBannerRequest request = new SwitchBannerRequest
            {
                CurrentBannerRegionId = currentBannerRegion.BannerRegionId, 
                NewBannerDefinitionId = bannerDefinition.BannerDefinitionId
            };

            await this.serviceExecutionWrapper.SwitchBannerRegionAsync(request);

            return string.Empty;
        }
    }
}
