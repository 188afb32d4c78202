/*
 * Builds the client BannerRegion from either of two BannerRegionDto types: the one generated for
 * the wall-server client and the one from the server interface assembly. Both overloads copy the
 * same fields. The banner area is rebuilt as a NordeviaRect from its X, Y, Width and Height.
 */
using Core.Utility;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;
using DtoBannerRegionDto = Server.WebAPI.Interface.Models.Asset.BannerRegionDto;

namespace Client.ServiceReference.Translators
{
    public class BannerRegionTranslator : IBannerRegionTranslator
    {
        public IBannerRegion Translate(BannerRegionDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));

            return new BannerRegion()
            {
                BannerRegionId = dto.BannerRegionId,
                BannerArea = new NordeviaRect(dto.BannerArea.X, dto.BannerArea.Y , dto.BannerArea.Width, dto.BannerArea.Height),
                BannerDefinitionId = dto.BannerDefinitionId,
                Margin = dto.Margin,
                Name = dto.Name,
                ScalarPtToPx = dto.ScalarPtToPx
            };
        }
      
        /// <summary>
        /// This overload takes the server interface DTO, aliased as DtoBannerRegionDto. It reads
        /// dto directly, so a null argument fails on the first member access rather than through
        /// ValueGuard.
        /// </summary>
        public IBannerRegion Translate(DtoBannerRegionDto dto)
        {
            return new BannerRegion()
            {
                BannerRegionId = dto.BannerRegionId,
                BannerArea = new NordeviaRect(dto.BannerArea.X, dto.BannerArea.Y, dto.BannerArea.Width, dto.BannerArea.Height),
                BannerDefinitionId = dto.BannerDefinitionId,
                Margin = dto.Margin,
                Name = dto.Name,
                ScalarPtToPx = dto.ScalarPtToPx
            };
        }
    }
}
