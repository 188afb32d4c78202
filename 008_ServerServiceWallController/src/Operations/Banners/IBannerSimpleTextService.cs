/*
 * Declares asynchronous calls for a plain-text banner in an IBannerRegion. Unlike the RSS banner,
 * OpenAsync and UpdateAsync receive the text string directly.
 */
using Server.Domain.Models.Asset;
using System.Drawing;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerSimpleTextService
  {
    Task OpenAsync(IBannerRegion region, string text, Point origin, int height, int right);

    Task UpdateAsync(IBannerRegion region, string text);

    Task MoveAsync(IBannerRegion bannerRegion, Rectangle position);

    Task DisposeBannerAsync(IBannerRegion region);
  }
}
