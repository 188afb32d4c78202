/*
 * Reapplies an edited banner definition to every region that shows it. Font scaling is refreshed
 * first. Each matching region then gets the new definition and is moved to its current area, so it
 * is laid out again with the new settings. Per-region banner failures are collected so the
 * remaining regions still reload, and they are raised once the loop ends.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
    public class BannerReloadService : IBannerReloadService
    {
        private readonly IBannerRegionRepository regionRepository;
        private readonly IFontInformationRepository fontInformationRepository;
        private readonly IMoveBannerOperations moveBannerOperation;

        public BannerReloadService(
            IBannerRegionRepository regionRepository,
            IFontInformationRepository fontInformationRepository,
            IMoveBannerOperations moveBannerOperation)
        {
            this.regionRepository = regionRepository;
            this.fontInformationRepository = fontInformationRepository;
            this.moveBannerOperation = moveBannerOperation;
        }

        public async Task ReloadBannersAsync(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));

            // Scaling is updated before any region is touched, so each move/resize below lays out
            // with the new font metrics.
            bannerDefinition.UpdateFontScaling(this.fontInformationRepository.GetFontInformation(bannerDefinition.FontName));

            // The query is lazy and runs only when the foreach below enumerates it, matching
            // regions by definition id.
            var associatedRegions = this.regionRepository.BannerRegions.Where(x => x.BannerDefinition.BannerDefinitionId == bannerDefinition.BannerDefinitionId);

            var isFontOutOfRange = false;
            BannersException bannersException = null;
            var listOfErrorRegions = new List<Guid>();

            foreach (var region in associatedRegions)
            {
                region.BannerDefinition = bannerDefinition;
                try
                {
                    // Moving the region to the area it already occupies leaves its size unchanged
                    // but makes the move operation lay the banner out again.
                    await this.moveBannerOperation.MoveResizeBannerRegionAsync(new MoveBannerRequest
                    {
                        BannerRegionId = region.BannerRegionId,
                        AreaMoveTo = new RectangleDto
                        {
                            X = region.BannerArea.X,
                            Y = region.BannerArea.Y,
                            Width = region.BannerArea.Width,
                            Height = region.BannerArea.Height
                        }
                    }).ConfigureAwait(false);
                }
                catch (BannersException e)
                {
                    // Only BannersException is caught here; any other exception leaves the loop at
                    // once and skips the remaining regions.
                    if (e is BannerFontOutOfRangeException)
                    {
                        listOfErrorRegions.Add(region.BannerRegionId);
                        isFontOutOfRange = true;
                    }
                    else
                    {
                        // Only the most recent non-font error is kept; an earlier one is
                        // overwritten by a later failure.
                        bannersException = e;
                    }

                    continue;
                }
            }

            // A font-out-of-range result is raised with the ids of every failing region and takes
            // precedence, so any other banner error kept above is then not thrown.
            if (isFontOutOfRange)
            {
                throw new BannerFontOutOfRangeException("100069", listOfErrorRegions);
            }

            if (bannersException != null)
            {
                throw bannersException;
            }
        }
    }
}
