/*
 * Declares a translator that builds a BannerRegionDto from a domain IBannerRegion.
 */
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerDtoTranslator
  {
    BannerRegionDto CreateBannerRegionDto(IBannerRegion bannerRegion);
  }
}
