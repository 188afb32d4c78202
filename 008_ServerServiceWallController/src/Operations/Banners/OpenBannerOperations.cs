/*
 * Opens a banner from a stored definition. It refreshes the definition's font scaling and works
 * out the region's wall rectangle, font size and margin. It then opens the native RSS or
 * plain-text banner at the matching desktop position. Only after the open succeeds is the region
 * stored, announced to clients and reported as a layout change. Callers can pass a fixed region id
 * and command-line reference, or let new ones be generated.
 */
using System;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.Service.WallController.Operations.Layouts;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Interfaces;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;

namespace Server.Service.WallController.Operations.Banners
{
    public class OpenBannerOperations : IOpenBannerOperations
    {
        private readonly IBannerDefinitionRepository bannerDefinitionRepository;
        private readonly IBannerDefinitionOperations bannerDefinitionOperations;
		private readonly IBannerDtoTranslator dtoTranslator;
		private readonly IBannerRegionRepository bannerRegionRepository;
		private readonly ICallbackHubService callbackHubService;
		private readonly IBannerSimpleTextService bannerSimpleTextService;
		private readonly IBannerLocationConversionService bannerLocationConversionService;
		private readonly IBannerRssService bannerRssService;
		private readonly ICurrentLayoutService currentLayoutService;

        public OpenBannerOperations( IBannerDefinitionRepository bannerDefinitionRepository, IBannerDefinitionOperations bannerDefinitionOperations, IBannerDtoTranslator dtoTranslator,
			IBannerLocationConversionService bannerLocationConversionService, IBannerRegionRepository bannerRegionRepository,
			IBannerRssService bannerRssService, IBannerSimpleTextService bannerSimpleTextService, ICallbackHubService callbackHubService, ICurrentLayoutService currentLayoutService )
		{
			this.bannerDefinitionRepository = bannerDefinitionRepository;
			this.bannerDefinitionOperations = bannerDefinitionOperations;
			this.dtoTranslator = dtoTranslator;
			this.bannerRegionRepository = bannerRegionRepository;
			this.callbackHubService = callbackHubService;
			this.bannerSimpleTextService = bannerSimpleTextService;
			this.bannerLocationConversionService = bannerLocationConversionService;
			this.bannerRssService = bannerRssService;
			this.currentLayoutService = currentLayoutService;
		}

        public async Task OpenBannerAsync(NewBannerRequest bannerRequest )
        {
	        // Guid.Empty makes CreateBannerRegion generate a fresh region id.
	        await this.OpenBannerWithRegionIdAsync(bannerRequest, Guid.Empty );
        }

        public async Task OpenBannerWithRegionIdAsync( NewBannerRequest bannerRequest, Guid regionId )
		{
			ValueGuard.ThrowIfNull( bannerRequest, nameof(bannerRequest) );
			var bannerDefinition = this.bannerDefinitionRepository.GetBannerDefinition(bannerRequest.BannerDefinitionId);

			// Scaling must be updated before GetBannerRegion, which reads
			// FontModel.FontScalingFactor to compute the margin.
			var fontInformation = this.bannerDefinitionOperations.GenerateFontInformation(bannerDefinition.FontName);
			bannerDefinition.UpdateFontScaling(fontInformation);

			var newBannerRegion = this.GetBannerRegion(bannerRequest, bannerDefinition, regionId );

			// A reference of 0 or -1 counts as unset and is replaced by the repository's next
			// command-line id. Any other value, such as one carried over by a switch, is kept.
			if(newBannerRegion.CliReferenceId is 0 or (- 1))
			{
				newBannerRegion.CliReferenceId = this.bannerRegionRepository.GenerateNextCommandLineId();
			}

			var regionDesktopCoordinates = this.bannerLocationConversionService.AdjustWallToDesktopCoordinates(newBannerRegion.BannerArea);
			// The banner is placed by its desktop top-left corner. Height and right edge are
			// passed separately.
			var origin = new Point(regionDesktopCoordinates.X, regionDesktopCoordinates.Y);

			if( bannerDefinition.IsRssStream )
			{
				await this.bannerRssService.OpenAsync( newBannerRegion, origin, regionDesktopCoordinates.Height, regionDesktopCoordinates.Right );
			}
			else
			{
				await this.bannerSimpleTextService.OpenAsync( newBannerRegion, bannerDefinition.TextField, origin, regionDesktopCoordinates.Height, regionDesktopCoordinates.Right );
			}

			// Only add to repository once open succeeds.
			this.bannerRegionRepository.Add( newBannerRegion );
			// Clients are notified only after the region is in the repository, and the layout
			// change follows that.
			await this.callbackHubService.BannerRegionOpenedAsync( this.dtoTranslator.CreateBannerRegionDto( newBannerRegion ) );
			await this.currentLayoutService.LayoutChangedAsync();
		}

		private IBannerRegion GetBannerRegion(NewBannerRequest bannerRequest, IBannerDefinition definition, Guid regionId)
		{
			var adjustedRect = this.GetRegionArea(bannerRequest, definition);

			// Example: a definition size of 40 and a scaling factor of 1.5 give a scaled size of
			// round(60.0) = 60, and that scaled size is used to compute the margin. The region
			// itself stores the unscaled 40.
			var fontSize = bannerRequest.OverrideFontSize ? bannerRequest.FontSizeOverride : definition.FontSize;
            var displayMargin = this.bannerLocationConversionService.GetMarginFromHeightAndFontSize(adjustedRect.Height, (int)Math.Round(fontSize * definition.FontModel.FontScalingFactor));
            return CreateBannerRegion(definition, bannerRequest.CliReferenceId, adjustedRect, displayMargin, fontSize, regionId);
		}

		private Rectangle GetRegionArea(NewBannerRequest bannerRequest, IBannerDefinition definition)
		{
			Rectangle adjustedRect;

			// With an override, the given rectangle is used as it is. Otherwise a default-size
			// rectangle is centred on the drop point.
			if(bannerRequest.OverrideDimensions)
			{
				// An override flag without an area throws instead of falling back to the drop
				// point.
				ValueGuard.ThrowIfNull(bannerRequest.DimensionsAreaOverride, nameof(bannerRequest.DimensionsAreaOverride));
				adjustedRect = new Rectangle(bannerRequest.DimensionsAreaOverride.X, bannerRequest.DimensionsAreaOverride.Y, bannerRequest.DimensionsAreaOverride.Width, bannerRequest.DimensionsAreaOverride.Height);
			}
			else
			{
				//move the point to top-left from the middle of the band.
				var rect = new Rectangle(bannerRequest.BannerDropPoint.Width, bannerRequest.BannerDropPoint.Height, definition.DefaultWidth, definition.DefaultHeight );
				adjustedRect = this.bannerLocationConversionService.CenterOnDropPoint(rect);
			}

			// Both paths are clipped to the wall, so an override rectangle can still shrink.
			return this.bannerLocationConversionService.ClipRectToWallDimensions(adjustedRect);
		}

		private BannerRegion CreateBannerRegion(IBannerDefinition definition, int bannerNumber, Rectangle adjustedRectangle, int displayMargin, int fontSize, Guid specifiedRegionId )
		{
			var bannerRegion = new BannerRegion
			{
				BannerArea = adjustedRectangle,
				BannerDefinition = definition,
			};

			// A specified id is reused. Only Guid.Empty causes a new one to be generated.
			bannerRegion.BannerRegionId = specifiedRegionId.Equals(Guid.Empty) ? Guid.NewGuid() : specifiedRegionId;
			bannerRegion.DisplayFontSize = fontSize;
			bannerRegion.DisplayMargin = displayMargin;
			bannerRegion.CliReferenceId = bannerNumber;
			// Called last, so it sees the font size, margin and reference id assigned above.
			bannerRegion.AdjustDisplayFontSize();
			return bannerRegion;
		}
    }
}
