/*
 * Moves or resizes an existing banner region. It clips the requested wall rectangle and stores it
 * in the region repository, converts it to desktop coordinates, and hands it to the RSS or
 * plain-text banner service based on the region's definition. If the banner layer fails with
 * BannersException, the region is dropped and clients are told it closed. Otherwise the layout is
 * reported as changed.
 */
using System.Drawing;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.Service.WallController.Operations.Layouts;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Banners
{
	public class MoveBannerOperations : IMoveBannerOperations
	{
		private readonly IBannerRegionRepository bannerRegionRepository;
		private readonly IBannerSimpleTextService bannerSimpleTextService;
		private readonly IBannerLocationConversionService bannerLocationConversionService;
		private readonly IBannerRssService bannerRssService;
		private readonly ICallbackHubService callbackHubService;
		private readonly ICurrentLayoutService currentLayoutService;

		public MoveBannerOperations( IBannerRegionRepository bannerRegionRepository, IBannerSimpleTextService bannerSimpleTextService,
			IBannerLocationConversionService bannerLocationConversionService,
			IBannerRssService bannerRssService, ICallbackHubService callbackHubService, ICurrentLayoutService currentLayoutService )
		{
			this.bannerRegionRepository = bannerRegionRepository;
			this.bannerSimpleTextService = bannerSimpleTextService;
			this.bannerLocationConversionService = bannerLocationConversionService;
			this.bannerRssService = bannerRssService;
			this.callbackHubService = callbackHubService;
			this.currentLayoutService = currentLayoutService;
		}

		public async Task MoveResizeBannerRegionAsync( MoveBannerRequest request )
		{
			ValueGuard.ThrowIfNull( request, nameof(request) );

            // An unknown region id fails before anything is changed.
            if (!this.bannerRegionRepository.RegionExist(request.BannerRegionId))
            {
                throw new BannerNotFoundException(nameof(this.MoveResizeBannerRegionAsync));
            }

			var moveTo = new Rectangle(request.AreaMoveTo.X,request.AreaMoveTo.Y,request.AreaMoveTo.Width,request.AreaMoveTo.Height);
			moveTo = this.bannerLocationConversionService.ClipRectToWallDimensions(moveTo);

			// The repository gets the clipped wall rectangle before the native banner is moved.
			// Only a BannersException from the move undoes this, by removing the region.
			this.bannerRegionRepository.MoveResizeRegion(request.BannerRegionId, moveTo);
			var bannerRegion = this.bannerRegionRepository.GetRegionById(request.BannerRegionId);

			// The native services take desktop coordinates, while the repository keeps wall
			// coordinates.
			var regionMoveToDesktop = this.bannerLocationConversionService.AdjustWallToDesktopCoordinates(moveTo);

			try
			{
				if( bannerRegion.BannerDefinition.IsRssStream)
				{
					await this.bannerRssService.MoveAsync( bannerRegion, regionMoveToDesktop );
				}
				else
				{
					await this.bannerSimpleTextService.MoveAsync( bannerRegion, regionMoveToDesktop );
				}
			}
			catch (BannersException)
			{
				// Removal and the close callback happen before the rethrow, so the caller still
				// sees the failure.
				this.bannerRegionRepository.Remove(bannerRegion.BannerRegionId);
				await this.callbackHubService.BannerRegionClosedAsync(bannerRegion.BannerRegionId);
				throw;
			}
			
			// Reached only when the move succeeded.
			await this.currentLayoutService.LayoutChangedAsync();
		}
	}
}
