/*
 * Declares asynchronous calls for an RSS banner in an IBannerRegion. It can be opened at an origin
 * point with a height and a right edge, moved to a Rectangle, checked for whether an update is
 * needed, updated and disposed.
 */
using Server.Domain.Models.Asset;
using System.Drawing;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerRssService
  {
    Task OpenAsync(IBannerRegion region, Point origin, int height, int right);

    Task MoveAsync(IBannerRegion bannerRegion, Rectangle position);

    Task<bool> IsBannerUpdateRequired(IBannerRegion region);

    Task UpdateBannerAsync(IBannerRegion region);

    Task DisposeBannerAsync(IBannerRegion region);
  }
}
