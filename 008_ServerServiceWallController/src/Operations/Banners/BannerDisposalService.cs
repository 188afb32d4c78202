/*
 * Sends the disposal of a banner region to one of two services based on the region's banner
 * definition. RSS stream banners go to the RSS banner service, and every other banner goes to the
 * simple text service. The class keeps no state other than these two injected services.
 */
namespace Server.Service.WallController.Operations.Banners
{
    using global::Core.Utility;
    using Domain.Models.Asset;
    using System.Threading.Tasks;
    using Domain.Models.Windows;
    
    /// <summary>
    /// Banner Disposal Service.
    /// </summary>
    public class BannerDisposalService : IBannerDisposalService
    {
        private readonly IBannerRssService bannerRssService;

        private readonly IBannerSimpleTextService bannerSimpleTextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerDisposalService"/> class.
        /// </summary>
        /// <param name="bannerRssService">The banner rss service.</param>
        /// <param name="bannerSimpleTextService">The banner simple text service.</param>
        public BannerDisposalService(IBannerRssService bannerRssService, IBannerSimpleTextService bannerSimpleTextService)
        {
            this.bannerRssService = bannerRssService;
            this.bannerSimpleTextService = bannerSimpleTextService;
        }

        /// <inheritdoc/>
        public async Task DisposeBannerAsync(IBannerRegion region)
        {
            // Both guards run before the branch because the choice below reads
            // region.BannerDefinition.IsRssStream. This way a null region or a null definition
            // fails here instead of inside a service.
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(region.BannerDefinition, nameof(region.BannerDefinition));

            if (region.BannerDefinition.IsRssStream)
            {
                await this.bannerRssService.DisposeBannerAsync(region);
            }
            else
            {
                // Any definition with IsRssStream false ends up here, so the simple text service
                // is the fallback for every non-RSS banner.
                await this.bannerSimpleTextService.DisposeBannerAsync(region);
            }
        }
    }
}
