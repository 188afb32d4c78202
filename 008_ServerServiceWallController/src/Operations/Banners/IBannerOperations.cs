/*
 * Declares one query that returns the banner regions as a list of BannerRegionDto.
 */
using Server.WebAPI.Interface.Models.Asset;
using System.Collections.Generic;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerOperations
  {
    List<BannerRegionDto> GetBannerRegions();
  }
}
