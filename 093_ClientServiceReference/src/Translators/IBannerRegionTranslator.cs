/*
 * Maps banner region DTOs to domain regions, with one overload per DTO type: the wall server
 * client model and the server interface model.
 */
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IBannerRegionTranslator
    {
        IBannerRegion Translate(BannerRegionDto dto);
        IBannerRegion Translate(Server.WebAPI.Interface.Models.Asset.BannerRegionDto dto);
    }
}
