using System.Threading.Tasks;
using Server.WebAPI.Interface.Models.Asset;

namespace Server.Service.WallController.Interface.Asset
{
    public interface ISwitchBannerOperation
    {
        Task SwitchBannerRegionAsync(SwitchBannerRequest request);
    }
}
