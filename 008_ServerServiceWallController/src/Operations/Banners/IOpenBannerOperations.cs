/*
 * Declares asynchronous banner opening from a NewBannerRequest, plus an overload that also takes a
 * region Guid.
 */
using Server.WebAPI.Interface.Models.Asset;
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IOpenBannerOperations
  {
    Task OpenBannerAsync(NewBannerRequest bannerRequest);

    Task OpenBannerWithRegionIdAsync(NewBannerRequest bannerRequest, Guid regionId);
  }
}
