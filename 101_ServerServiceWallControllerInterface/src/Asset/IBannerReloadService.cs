using System.Threading.Tasks;
using Server.Domain.Models.Asset;

namespace Server.Service.WallController.Interface.Asset
{
    public interface IBannerReloadService
    {
        Task ReloadBannersAsync(IBannerDefinition bannerDefinition);
    }
}
