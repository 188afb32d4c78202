/*
 * Maps wall server banner definition DTOs to domain objects: a concrete class for the added DTO,
 * the interface otherwise.
 */
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IBannerDefinitionTranslator
    {
        BannerDefinition TranslateAddBannerDefinition(BannerDefinitionAddedDto dto);
        IBannerDefinition TranslateBannerDefinition(BannerDefinitionDto dto);
    }
}
