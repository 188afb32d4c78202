using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.Translators
{
    public interface IBannerDefinitionTranslator
    {
        BannerDefinition TranslateAddBannerDefinition(BannerDefinitionAddedDto dto);
        IBannerDefinition TranslateBannerDefinition(BannerDefinitionDto dto);
    }
}
