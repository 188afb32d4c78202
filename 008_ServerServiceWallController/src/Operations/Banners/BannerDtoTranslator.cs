/*
 * Builds a BannerRegionDto from a banner region. It copies the region's id, margin and CLI
 * reference, and takes the name, id and font scaling factor from the region's definition.
 */
namespace Server.Service.WallController.Operations.Banners
{
    using System;
    using global::Core.Utility;
    using Domain.Models.Asset;
    using WebAPI.Interface.Models.Asset;
    using WebAPI.Interface.Models.Primitives;

    /// <summary>
    /// Class to help to translate between banner domain models and Dtos.
    /// </summary>
    public class BannerDtoTranslator : IBannerDtoTranslator
    {
        /// <inheritdoc/>
        public BannerRegionDto CreateBannerRegionDto(IBannerRegion bannerRegion)
        {
            // Only the region itself is checked. A null BannerDefinition or FontModel is not
            // checked and would fail inside the initializer below.
            ValueGuard.ThrowIfNull(bannerRegion, nameof(bannerRegion));

            // If the area's coordinates are fractional, Convert.ToInt32 rounds them to the nearest
            // integer with ties to even (10.5 becomes 10, 11.5 becomes 12) instead of truncating
            // like a cast.
            return new BannerRegionDto
            {
                BannerRegionId = bannerRegion.BannerRegionId,
                BannerArea = new RectangleDto
                {
                    X = Convert.ToInt32(bannerRegion.BannerArea.X),
                    Y = Convert.ToInt32(bannerRegion.BannerArea.Y),
                    Width = Convert.ToInt32(bannerRegion.BannerArea.Width),
                    Height = Convert.ToInt32(bannerRegion.BannerArea.Height),
                },
                BannerDefinitionId = bannerRegion.BannerDefinition.BannerDefinitionId,
                Margin = bannerRegion.DisplayMargin,
                Name = bannerRegion.BannerDefinition.BannerName,
                CliReferenceId = bannerRegion.CliReferenceId,
                ScalarPtToPx = bannerRegion.BannerDefinition.FontModel.FontScalingFactor,
            };
        }
    }
}
