/*
 * Replaces the banner in an existing region with one from a different definition. It keeps the
 * region's id, area and command-line reference, closes the current banner, and opens the new one
 * in the same rectangle through OpenBannerOperations. A static semaphore makes switches run one at
 * a time across every instance of this class. Validation and a size check all run before anything
 * is closed.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using NLog;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Primitives;
using Shared.Sources.Interfaces;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
    public class SwitchBannerOperations : ISwitchBannerOperation
    {
        private readonly IBannerRegionRepository bannerRegionRepository;
        private readonly IBannerDefinitionRepository bannerDefinitionRepository;
        private readonly IOpenBannerOperations openBannerOperations;
        private readonly ICloseBannerOperations closeBannerOperations;
        private readonly IFontInformationRepository fontInformationRepository;
        private readonly IBannerLocationConversionService bannerLocationConversionService;
        /// <summary>
        /// Static, so the lock is shared by all instances, unlike the per-instance lock in the text
        /// service.
        /// </summary>
        private static readonly SemaphoreSlim SynchronisationSemaphore = new(initialCount: 1, maxCount: 1);
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public SwitchBannerOperations(IBannerDefinitionRepository bannerDefinitionRepository, IBannerRegionRepository bannerRegionRepository,
            IBannerLocationConversionService bannerLocationConversionService, ICloseBannerOperations closeBannerOperations,
            IFontInformationRepository fontInformationRepository, IOpenBannerOperations openBannerOperations)
        {
            this.bannerDefinitionRepository = bannerDefinitionRepository;
            this.bannerRegionRepository = bannerRegionRepository;
            this.bannerLocationConversionService = bannerLocationConversionService;
            this.closeBannerOperations = closeBannerOperations;
            this.fontInformationRepository = fontInformationRepository;
            this.openBannerOperations = openBannerOperations;
        }

        public async Task SwitchBannerRegionAsync(SwitchBannerRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));
            Logger.Info($"Switching from existing banner with region id: {request.CurrentBannerRegionId} to definition with id: {request.NewBannerDefinitionId}");

            // This operation closes then opens banners.  Should one fail, the state of the back end will remain consistent,
            // but the UI will be left behind.  However given the box and band operations are treated as distinct
            // callbacks a UI update should be processed anyway.
            await SwitchBannerOperations.SynchronisationSemaphore.WaitAsync();

            // The finally block releases the lock on every exit path, including the early return
            // and all throws.
            try
            {
                if (!this.bannerRegionRepository.RegionExist(request.CurrentBannerRegionId))
                {
                    throw new BannerNotFoundException(nameof(request.CurrentBannerRegionId));
                }

                var newBannerDefinition = this.bannerDefinitionRepository.BannerDefinitions.FirstOrDefault(x => x.BannerDefinitionId.Equals(request.NewBannerDefinitionId));
                if (newBannerDefinition is null)
                {
                    throw new BannerNotFoundException(nameof(request.NewBannerDefinitionId));
                }

                // Scaling is refreshed here as well because CheckSizeAndThrowOnError reads
                // FontModel.FontScalingFactor before OpenBannerWithRegionIdAsync refreshes it
                // again.
                newBannerDefinition.UpdateFontScaling(this.fontInformationRepository.GetFontInformation(newBannerDefinition.FontName));

                var currentBanner = this.bannerRegionRepository.GetRegionById(request.CurrentBannerRegionId);

                // Switching to the definition already shown changes nothing and returns quietly.
                if (currentBanner.BannerDefinition.BannerDefinitionId.Equals(request.NewBannerDefinitionId))
                {
                    return;
                }

                // Runs before the close, so an unsuitable size stops the switch while the old
                // banner is still open.
                this.CheckSizeAndThrowOnError(currentBanner, newBannerDefinition);

                // The current area is copied before the close, because the region is gone
                // afterwards.
                RectangleDto dimensionsOverrideArea = new() { X = currentBanner.BannerArea.X, Y = currentBanner.BannerArea.Y, Width = currentBanner.BannerArea.Width, Height = currentBanner.BannerArea.Height };

                // Remove current banner first so the text field is available.
                var oldRegionId = currentBanner.BannerRegionId;
                await this.closeBannerOperations.CloseBannerAsync(oldRegionId, true);

                // Now the area has been cleared and banner closed, open the new banner.
                NewBannerRequest newBannerRequest = new()
                {
                    BannerDefinitionId = newBannerDefinition.BannerDefinitionId,
                    CliReferenceId = currentBanner.CliReferenceId,
                    DimensionsAreaOverride = dimensionsOverrideArea,
                    OverrideDimensions = true,
                };

                // Passing the old id and CliReferenceId means the new banner keeps both, unless
                // the reference was 0 or -1. The dimensions override reopens it in the same
                // rectangle, clipped to the wall again.
                await this.openBannerOperations.OpenBannerWithRegionIdAsync(newBannerRequest, oldRegionId);
            }
            finally
            {
                SwitchBannerOperations.SynchronisationSemaphore.Release();
            }
        }

        private void CheckSizeAndThrowOnError(IBannerRegion currentBannerRegion, IBannerDefinition newBannerDefinition)
        {
            // The margin result is discarded. The call is made only so that any exception it
            // raises for this height and scaled font size stops the switch.
            _ = this.bannerLocationConversionService.GetMarginFromHeightAndFontSize(currentBannerRegion.BannerArea.Height, (int)Math.Round(newBannerDefinition.FontSize * newBannerDefinition.FontModel.FontScalingFactor));
        }
    }
}
