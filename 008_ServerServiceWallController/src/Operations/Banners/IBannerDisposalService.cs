/*
 * Declares one asynchronous disposal call that takes an IBannerRegion.
 */
using Server.Domain.Models.Asset;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerDisposalService
  {
    Task DisposeBannerAsync(IBannerRegion region);
  }
}
