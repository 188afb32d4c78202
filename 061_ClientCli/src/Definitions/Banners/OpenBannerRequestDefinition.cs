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
    /// Lets you open Banner from the command line.
    /// </summary>
    public class OpenBannerRequestDefinition : RequestDefinition
    {
        private readonly IDtoRequestFactory requestFactory;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenBannerRequestDefinition"/> class.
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
        public OpenBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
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
        /// Gets or sets the dimensions and placement of the Banner on the screen, used as part of open/move Banner.
        /// </summary>
        /// <value>
        /// The dimensions and placement of the Banner on the screen, used as part of open/move Banner.
        /// </value>
        [CliOption(
            "-area", 
            "-area", 
            "Sets a rectangle in the format x, y, width, height, used as part of open/move Banner",
            "\r\nTarget:\r\nWcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080\r\n\r\nor\r\n\r\nWcmd.exe -machine=demo-machine:8081 -bannerid=1 -area=0,0,1920,1080")]
        public string BannerArea { get; set; }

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
        /// Checks that the banner name, area and id were all supplied and are not blank.
        /// </summary>
        public override void ValidateContent()
        {
            this.AllCriteriaSatisfied = !ValueGuard.IsNullOrEmpty(this.BannerName) && this.BannerArea != FieldBlank.GetKey &&
                                        !ValueGuard.IsNullOrEmpty(this.BannerArea) && 
                                        this.BannerName != FieldBlank.GetKey && !ValueGuard.IsNullOrEmpty(this.BannerId) &&
                                        this.BannerId != FieldBlank.GetKey;
        }

        /// <summary>
        /// Executes the specified request call
        /// </summary>
        /// <exception cref="CommandException">
        /// Banner is not supported
        /// Banner Definition (Structure or shape of banner) was not found
        /// </exception>
        /// <returns>
        /// Task completion
        /// </returns>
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

            // Parse the area up front so a bad value fails before any open banner is closed
            this.requestFactory.ToRectangleDto(this.BannerArea);

            var bannerRegions = await this.serviceExecutionWrapper.GetOpenBannerRegionsAsync();

            if (bannerRegions.Any(x => x.CliReferenceId == id))
            {
                var alreadyOpenBannerRegion = bannerRegions.First(x => x.CliReferenceId == id);
                
                // Need to close it down else we will get an error saying we cannot have 2 banners opened with the same Id
                await this.serviceExecutionWrapper.CloseBannerRegionAsync(alreadyOpenBannerRegion.BannerRegionId);
            }

            await this.OpenBanner(bannerDefinition, id);

            return string.Empty;
        }

        private async Task OpenBanner(BannerDefinitionDto bannerDefinition, int id)
        {
            var locationToOpen = this.requestFactory.ToRectangleDto(this.BannerArea);

            NewBannerRequest body = new NewBannerRequest
            {
                BannerDefinitionId = bannerDefinition.BannerDefinitionId, 
                CliReferenceId = id,
                OverrideDimensions = true,
                DimensionsAreaOverride = locationToOpen
            };

            await this.serviceExecutionWrapper.OpenBannerRegionAsync(body);
        }
    }
}
